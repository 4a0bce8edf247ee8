/*
 * Settable IMineArt record; its string fields may be null, and both extra boolean flags start
 * false.
 */
using Elog.Interfaces;

namespace Elog.Classes;

public class MineArt : IMineArt
{
    public int Id { get; set; }
    public bool Valgt { get; set; }
    public string? FAOKode { get; set; }
    public string? ArtsNavn { get; set; }
    public string? DNKKode { get; set; }
    public bool SkalTaelles { get; set; } = false;
    public bool ToSkalledeBloeddyr { get; set; } = false;
}
