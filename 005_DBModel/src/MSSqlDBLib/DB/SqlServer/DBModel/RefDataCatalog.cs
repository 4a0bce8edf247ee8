/*
 * Holds five values. The constructor copies each argument into the property of the same name
 * without checking it, and OracleSql is kept as an ordinary string.
 */
namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class RefDataCatalog
    {
        public int ID { get; set; }
        public string TableID { get; set; }
        public string TableDescription { get; set; }
        public int Activeversion { get; set; }
        public string OracleSql { get; set; }

        public RefDataCatalog(int iD, string tableID, string tableDescription, int activeversion, string oracleSql)
        {
            ID = iD;
            TableID = tableID;
            TableDescription = tableDescription;
            Activeversion = activeversion;
            OracleSql = oracleSql;
        }
    }
}
