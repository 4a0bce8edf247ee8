/*
 * Describes a line between two points, each given as decimal Laengde and Bredde, plus a decimal
 * Afstand and a Beskrivelse.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class FarvandSkifteLinier : IFarvandSkifteLinier
{
    public int Id { get; set; }
    public decimal P1Laengde { get; set; }
    public decimal P1Bredde { get; set; }
    public decimal P2Laengde { get; set; }
    public decimal P2Bredde { get; set; }
    public decimal Afstand { get; set; }
    public string? Beskrivelse { get; set; }
}
