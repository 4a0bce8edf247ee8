/*
 * Settable record with an id, a number and text fields that may be null; it implements no
 * interface.
 */
namespace Elog.Classes;

public class Panel
{
    public int Id { get; set; }
    public int Nr { get; set; }
    public string? Tekst { get; set; }
    public string? TekstLang { get; set; }
    public string? LovligFarvand { get; set; }
}
