/*
 * Plain settable data row for IIndsatsOmråder: Id, Kode and Beskrivelse.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class IndsatsOmråder : IIndsatsOmråder
{
    public int Id { get; set; }
    public string? Kode { get; set; }
    public string? Beskrivelse { get; set; }
}
