/*
 * Plain settable data row for IHailNationPNO: Id, NationKode, PNOKode, integer Frist.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class HailNationPNO : IHailNationPNO
{
    public int Id { get; set; }
    public string? NationKode { get; set; }
    public string? PNOKode { get; set; }
    public int Frist { get; set; }
}
