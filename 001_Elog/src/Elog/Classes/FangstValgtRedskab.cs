/*
 * Holds the gear picked for a catch entry, mostly as strings, with SetDateTime as a DateTime.
 */
namespace Elog.Classes;
public class FangstValgtRedskab
{
    public string? GearCode { get; set; }
    public string? GearName { get; set; }
    public string? GearActivity { get; set; }
    public DateTime SetDateTime { get; set; }
    public string? GearCount { get; set; }
    public string? RecordID { get; set; }
    public string? InfoDescription { get; set; }

    /// <summary>
    /// Resets to a blank state: empty strings, DateTime.MinValue for SetDateTime, and the string
    /// "0" rather than an empty string for GearCount and RecordID.
    /// </summary>
    public void Clear()
    {
        GearCode = "";
        GearName = "";
        GearActivity = "";
        SetDateTime = DateTime.MinValue;
        GearCount = "0";
        RecordID = "0";
        InfoDescription = "";
    }
}
