/*
 * Plain settable data row for IHailAreas: Id, Kode and Beskrivelse.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class HailAreas : IHailAreas
{
    public int Id { get; set; }
    public string? Kode { get; set; }
    public string? Beskrivelse { get; set; }
}
