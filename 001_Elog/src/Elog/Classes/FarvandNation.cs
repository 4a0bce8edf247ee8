/*
 * Implements IFarvandNation, pairing a Nation string with a Farvand string.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class FarvandNation : IFarvandNation
{
    public int Id { get; set; }
    public string? Nation { get; set; }
    public string? Farvand { get; set; }
}
