using Elog.Interfaces;

namespace Elog.Classes;
public class NatRfmoMelding : INatRfmoMelding
{
    public int Id { get; set; }
    public string? NatRfmo { get; set; }
    public string? MeldingsType { get; set; }
    public string? Box { get; set; }
    /// <summary>
    /// Sortering and SorteringMT are two separate integer sort keys. Both are 0 unless set, so rows
    /// left unset sort together.
    /// </summary>
    public int Sortering { get; set; }
    public string? Krav { get; set; }
    public string? Info { get; set; }
    public string? TidsKrav { get; set; }
    public string? TidsKravsBox { get; set; }
    public int SorteringMT { get; set; }
    public string? KodeMelding {get;set;}
    public string? ForwardNation { get; set; }
    //Xml Tag fra Ref_XmlTags Tabellen som styrer hvordan det enkelte nat rfmo melding skal genereres ..
    public string? XmlTagName { get; set; }
    //The name of the Box when displaying the messages
    public string? BoxOverskrift { get; set; }
}
