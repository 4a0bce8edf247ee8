/*
 * Plain data row for ISatteRedskaber with no behaviour. It has the FAOKode and Parameter/Value
 * pairs of MineRedskaber without the ranges, plus SequenceNo, Antal, DatoTid, decimal Breddegrad
 * and Laengdegrad, LogbldNr and Brugt.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class SatteRedskaber : ISatteRedskaber
{
    public int Id { get; set; }
    public int SequenceNo { get; set; }
    public string? Beskrivelse { get; set; }
    public string? FAOKode { get; set; }
    public string? Parameter1 { get; set; }
    public string? Parameter2 { get; set; }
    public string? Parameter3 { get; set; }
    public string? Value1 { get; set; }
    public string? Value2 { get; set; }
    public string? Value3 { get; set; }
    public int Antal { get; set; }
    public DateTime DatoTid { get; set; }
    public decimal Breddegrad { get; set; }
    public decimal Laengdegrad { get; set; }
    public string? LogbldNr { get; set; }
    public string? Brugt { get; set; }
}
