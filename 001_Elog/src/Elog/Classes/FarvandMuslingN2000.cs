/*
 * Implements IFarvandMuslingN2000, pairing MFarvand with N2000, both nullable strings.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class FarvandMuslingN2000 : IFarvandMuslingN2000
{
    public int Id { get; set; }
    public string? MFarvand { get; set; }
    public string? N2000 { get; set; }
}
