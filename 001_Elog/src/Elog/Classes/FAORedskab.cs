/*
 * Implements IFAORedskab, pairing a nullable FAO string with an integer Count.
 */
using Elog.Interfaces;
namespace Elog.Classes;
public class FAORedskab : IFAORedskab
{
    public string? FAO { get; set; }
    public int Count { get; set; }
}
