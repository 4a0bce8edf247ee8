/*
 * Settable catch-line record with a sequence number, codes, a decimal Kg weight, an integer count
 * and several string fields; it implements no interface.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class OnBoardCatch 
{
    public int Id { get; set; }
    public int SequenceNo { get; set; }
    public string LogbldNr { get; set; }
    public string FAOKode { get; set; }
    public string Farvand { get; set; }
    public string EEZ { get; set; }
    public decimal Kg { get; set; }
    public int Antal { get; set; }
    public bool BMS { get; set; }
    public string ActionType { get; set; }
    public string OpbevaringsEnhed { get; set; }
}
