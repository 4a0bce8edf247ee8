/*
 * Holds one catch detail line; every value, including Weight and Count, is a nullable string.
 */
namespace Elog.Classes;
public class DetailRec
{
    public string? SpeciesCode { get; set; }
    public string? CatchProperty { get; set; }
    public string? Weight { get; set; }
    public string? Count { get; set; }
    public string? DiscardRecord { get; set; }
}
