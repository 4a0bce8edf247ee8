/*
 * Settable IOpkober record: an id plus ISO3Code, Navn, CvrNo and No strings.
 */
using Elog.Interfaces;

namespace Elog.Classes;

public class Opkoeber : IOpkober
{
    public int Id { get; set; }
    public string ISO3Code { get; set; }
    public string Navn { get; set; }
    public string CvrNo { get; set; }
    public string No { get; set; }
}
