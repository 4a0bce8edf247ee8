/*
 * Record pairing an id with an integer code and a text.
 */
namespace Elog.Classes;

public class XmlTags
{
    public int Id { get; set; }
    public int Kode { get; set; }
    public string Tekst { get; set; }
}
