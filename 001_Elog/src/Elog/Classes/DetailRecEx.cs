/*
 * Same fields as DetailRec, plus Farvand and Eez strings, but Weight is a decimal instead of a
 * string.
 */
namespace Elog.Classes;
public class DetailRecEx
{
    public string? Farvand { get; set; }
    public string? Eez { get; set; }
    public string? SpeciesCode { get; set; }
    public string? CatchProperty { get; set; }
    public decimal Weight { get; set; }
    public string? Count { get; set; }
    public string? DiscardRecord { get; set; }
}
