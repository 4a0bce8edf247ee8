/*
 * Record holding a table id, its version number and a load time.
 */
namespace Elog.Classes;
public class RefData
{
    // Used by CheckRefData
    public string TableID { get; set; }
    public int Version { get; set; }
    public DateTime LoadDateTime { get; set; }
}
