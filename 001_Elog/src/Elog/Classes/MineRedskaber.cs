/*
 * Plain data row for IMineRedskaber. Parameter1-3 pair with Value1-3 by number, and frmDeparture
 * reads them as name/value pairs for the gear's display text and its FishingGear elements.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class MineRedskaber : IMineRedskaber
{
    public int Id { get; set; }
    public string? Beskrivelse { get; set; }
    public string? FAOKode { get; set; }
    public string? Parameter1 { get; set; }
    public string? Parameter2 { get; set; }
    public string? Parameter3 { get; set; }
    public string? Value1 { get; set; }
    public string? Value2 { get; set; }
    public string? Value3 { get; set; }
    public string? Value1Range { get; set; }
    public string? Value2Range { get; set; }
    public string? Value3Range { get; set; }
}
