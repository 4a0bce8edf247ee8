/*
 * Settable INation record: id, name, and ISO3 and ISO2 code strings that may be null.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class Nation : INation
{
    public int Id { get; set; }
    public string? Navn { get; set; }
    public string? ISO3Code { get; set; }
    public string? ISO2Code { get; set; } 
}
