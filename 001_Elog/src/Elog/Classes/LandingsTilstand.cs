/*
 * Plain settable data row for ILandingsTilstand: Id, Kode, Tekst, Beskrivelse and an integer
 * Sortering.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class LandingsTilstand : ILandingsTilstand
{
    public int Id { get; set; }
    public string? Kode { get; set; }
    public string? Tekst { get; set; }
    public string? Beskrivelse { get; set; }
    public int Sortering { get; set; }
}
