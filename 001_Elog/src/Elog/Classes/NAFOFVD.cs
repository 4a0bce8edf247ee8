/*
 * Settable INAFOFVD record: an id plus three string fields that may be null.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class NAFOFVD : INAFOFVD
{
    public int Id { get; set; }
    public string? Farvand { get; set; }
    public string? EEZ { get; set; }
    public string? Beskrivelse { get; set; }
}
