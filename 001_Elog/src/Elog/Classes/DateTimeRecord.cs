/*
 * Positional record with value equality that carries a date, an hour and a minute, all as strings.
 */
namespace Elog.Classes;

public record DateTimeRecord(string Date, string Hour, string Minute);
