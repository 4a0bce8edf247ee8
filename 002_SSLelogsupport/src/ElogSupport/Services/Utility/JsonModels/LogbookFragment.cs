/*
 * Represents one logbook record with its sequence number and send/receipt flags.
 * ConvertToJsonObject returns an anonymous object with the four values. ConvertToJsonString
 * serialises that same shape with Newtonsoft, so a fragment 3 that was sent and has no receipt
 * gives {"sequenceNo":3,"sent":true,"receiptReceived":false,"record":...}.
 */
using Newtonsoft.Json;

using System;

namespace ElogSupport.Services.Utility.JsonModels
{
    public interface ILogbookFragment
    {
        int sequenceNo { get; set; }
        bool sent { get; set; }
        bool receiptReceived { get; set; }
        string record { get; set; }
        object ConvertToJsonObject();
        string ConvertToJsonString();
        bool Equals(ILogbookFragment r);
    }

    public class LogbookFragment : IEquatable<ILogbookFragment>, ILogbookFragment
    {
        public LogbookFragment(int sequenceNo, bool sent, bool receiptReceived, string record)
        {
            this.sequenceNo = sequenceNo;
            this.sent = sent;
            this.receiptReceived = receiptReceived;
            this.record = record;
        }

       

        public int sequenceNo { get; set; }

        public bool sent { get; set; }

        public bool receiptReceived { get; set; }

        public string record { get; set; }

        public object ConvertToJsonObject()
        {
          var logRecord = new
          {
            sequenceNo = this.sequenceNo,
            sent = this.sent,
            receiptReceived = this.receiptReceived,
            record = this.record,
          };

          return logRecord;
        }

        public string ConvertToJsonString()
        {
          var logRecord = new
          {
            sequenceNo = this.sequenceNo,
            sent = this.sent,
            receiptReceived = this.receiptReceived,
            record = this.record,
          };
          
          return JsonConvert.SerializeObject(logRecord);
        }

        /// <summary>
        /// Compares sequence number and both flags but ignores record. Fragments with different
        /// text and the same state count as equal, and a null r throws.
        /// </summary>
        public bool Equals(ILogbookFragment r)
        {
            if (sequenceNo == r.sequenceNo &&
                sent == r.sent &&
                receiptReceived == r.receiptReceived)
                    return true;

            return false;
        }
    }
}
