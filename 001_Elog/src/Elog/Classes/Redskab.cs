/*
 * Settable IRedskab record: an id, an FAO code, two text fields, and RedskabsAktivitet and
 * RedskabsStatus strings, all of which may be null.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class Redskab : IRedskab
{
    public int Id { get; set; }
    public string? FAOKode { get; set; }
    public string? DNKTekst { get; set; }
    public string? FAOTekst { get; set; }
    public string? RedskabsAktivitet { get; set; }
    public string? RedskabsStatus { get; set; }
}
