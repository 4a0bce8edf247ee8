/*
 * Plain data row for IHavn; the arrival and departure forms list LoCode with Navn and look Navn up
 * by LoCode.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class Havn : IHavn
{
    public int Id { get; set; }
    public int No { get; set; }
    public string? LoCode { get; set; }
    public string? Navn { get; set; }
    public string? ISO3Code { get; set; }
    public decimal? Latitude { get; set; }
    public decimal? Longitude { get; set; }
}
