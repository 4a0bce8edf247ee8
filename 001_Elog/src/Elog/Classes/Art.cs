/*
 * Mutable record implementing IArt: an id, FAOKode, DNKKode, ArtsNavn and two boolean flags.
 */
using Elog.Interfaces;

namespace Elog.Classes;

public class Art : IArt
{
    public int Id { get; set; }
    public string FAOKode { get; set; }
    public string ArtsNavn { get; set; }
    public string DNKKode { get; set; }
    public bool SkalTaelles { get; set; }
    public bool ToSkalledeBloeddyr { get; set; }
}
