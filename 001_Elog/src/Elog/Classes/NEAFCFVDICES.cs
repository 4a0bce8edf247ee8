/*
 * Settable INEAFCFVDICES record: an id plus IcesKode, Farvand and EEZ strings that may be null.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class NEAFCFVDICES : INEAFCFVDICES
{
    public int Id { get; set; }
    public string? IcesKode { get; set; }
    public string? Farvand { get; set; }
    public string? EEZ { get; set; }
}
