/*
 * Plain settable data row for IHailGearCategoryer: Id, integer Kategori, Tekst.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class HailGearCategory : IHailGearCategoryer
{
    public int Id { get; set; }
    public int Kategori { get; set; }
    public string? Tekst { get; set; }
}
