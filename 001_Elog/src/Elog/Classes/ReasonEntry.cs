/*
 * Settable IReasonEntry record pairing an id with a code and a description.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class ReasonEntry : IReasonEntry
{
    public int Id{ get; set; }
    public string Kode { get; set; }
    public string Beskrivelse { get; set; }

}
