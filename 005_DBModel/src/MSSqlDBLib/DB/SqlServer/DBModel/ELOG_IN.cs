/*
 * Carries one ELOG_IN row, and ELOG_IN_Data.InsertFragment reads every property except ID. The
 * constructor's sender parameter fills ftj_id and logbook_id fills logbook_no. seqnos is kept
 * without the surrounding semicolons, which the insert adds.
 */
using System;

namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class ELOG_IN
    {
        public int ID { get; set; }
        public DateTime sent { get; set; }
        public DateTime received { get; set; }
        public string ftj_id { get; set; }
        public string data { get; set; }
        public string seqnos { get; set; }
        public int logbook_no { get; set; }

        public ELOG_IN(int iD, DateTime sent, DateTime received, string sender, string data, string seqnos, int logbook_id)
        {
            ID = iD;
            this.sent = sent;
            this.received = received;
            ftj_id = sender;
            this.data = data;
            this.seqnos = seqnos;
            logbook_no = logbook_id;
        }
    }
}
