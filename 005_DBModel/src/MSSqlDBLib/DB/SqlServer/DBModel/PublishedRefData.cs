/*
 * Holds five values set once by the constructor. The parameter names equal the property names, so
 * `this.` is needed to assign to the properties rather than to the parameters.
 */
using System;

namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class PublishedRefData
    {
        public int ID { get; set; }
        public string TableID { get; set; }
        public int version { get; set; }
        public string data { get; set; }
        public DateTime loadDateTime { get; set; }

        public PublishedRefData(int ID, string TableID, int version, string data, DateTime loadDateTime)
        {
            this.ID = ID;
            this.TableID = TableID;
            this.version = version;
            this.data = data;
            this.loadDateTime = loadDateTime;
        }
    }
}
