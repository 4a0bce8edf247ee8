/*
 * Plain settable data row for IKvalitet: Id, MDRKODE and TEKST.
 */
using Elog.Interfaces;

namespace Elog.Classes;
public class Kvalitet : IKvalitet
{
    public int Id { get; set; }
    public string? MDRKODE { get; set; }
    public string? TEKST { get; set; }
}
