/*
 * Settable IProductionAreas record: an id plus Nr, Navn and AnlægsNr strings that may be null.
 */
using Elog.Interfaces;

namespace Elog.Classes;

public class ProductionAreas : IProductionAreas
{
    public int Id { get; set;}
    public string? Nr { get; set; }
    
    public string? Navn { get; set; }

    public string? AnlægsNr { get; set; }
}
