/*
 * Implements IFarvandICES, pairing an IcesKode string with a Farvand string under an Id.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class FarvandICES : IFarvandICES
{
    public int Id { get; set; }
    public string? IcesKode { get; set; }
    public string? Farvand { get; set; }
}
