/*
 * Implements IEEZ: Id, Kode and Beskrivelse, plus an integer ReqDybde defaulting to 0.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class EEZ : IEEZ
{
    public int Id { get; set; }
    public string? Kode { get; set; }
    public string? Beskrivelse { get; set; }
    public int ReqDybde { get; set; }
}
