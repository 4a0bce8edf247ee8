/*
 * Settable IMuslingeOmråder record with an id, code and text that may be null.
 */
using Elog.Interfaces;

namespace Elog.Classes;

public class MuslingeOmråder : IMuslingeOmråder
{
    public int Id { get; set; }
    public string? Kode { get; set; }
    public string? Tekst { get; set; }

}
