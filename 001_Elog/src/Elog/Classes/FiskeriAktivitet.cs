/*
 * Plain record with an integer Id and four nullable strings, implementing no interface.
 */
namespace Elog.Classes;
public class FiskeriAktivitet
{
    public int Id { get; set; }
    public string? Kode { get; set; }
    public string? Tekst { get; set; }
    public string? Fiskeri { get; set; }
    public string? Lerk { get; set; }
}
