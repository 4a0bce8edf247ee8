/*
 * Carries one ELOG_OUT receipt, and ELOG_OUT_Data.InsertReceipt writes every property except ID.
 * The constructor's sent_to parameter fills ftj_id and logbook_id fills logbook_no. seqnos is kept
 * unwrapped, and the insert adds the semicolons.
 */
using System;

namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class ELOG_OUT
    {
        public int ID { get; set; }
        public DateTime receipt_sent { get; set; }
        public string data { get; set; }
        public string ftj_id { get; set; }
        public int in_ID { get; set; }
        public int logbook_no { get; set; }
        public string seqnos { get; set; }

        public ELOG_OUT(int iD, DateTime receipt_sent, string data, string sent_to, int in_ID, int logbook_id, string seqnos)
        {
            ID = iD;
            this.receipt_sent = receipt_sent;
            this.data = data;
            ftj_id = sent_to;
            this.in_ID = in_ID;
            logbook_no = logbook_id;
            this.seqnos = seqnos;
        }
    }
}
