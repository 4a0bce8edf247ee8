/*
 * Implements IVessel. Until assigned, Id and FK_VesselForer are 0 and ValideretDatoTid is
 * DateTime.MinValue. Nothing here checks ValideretHash or Key against the other fields.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class Vessel : IVessel
{
    public int Id { get; set; }
    public string? FtjID { get; set; }
    public string? Nation { get; set; }
    public string? Navn { get; set; }
    public string? IRCS { get; set; }
    public string? EUIdent { get; set; }
    public string? Telefon { get; set; }
    public string? Email { get; set; }
    public int FK_VesselForer { get; set; }
    public DateTime ValideretDatoTid { get; set; }
    public string? ValideretHash { get; set; }
    public string? Key { get; set; }
}
