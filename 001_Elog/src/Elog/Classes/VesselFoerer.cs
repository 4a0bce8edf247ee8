/*
 * Implements IVesselFoerer with an integer Id and six nullable strings, with no validation or
 * formatting.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class VesselFoerer : IVesselFoerer
{
    public int Id { get; set; }
    public string? Navn { get; set; }
    public string? Gade { get; set; }
    public string? HusNr { get; set; }
    public string? Postnr { get; set; }
    public string? ByNavn { get; set; }
    public string? LandeKode { get; set; }
}
