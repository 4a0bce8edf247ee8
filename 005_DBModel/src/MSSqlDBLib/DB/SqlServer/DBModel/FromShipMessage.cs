/*
 * Holds one FromShipMessages row as built by GetSingleMessage. Recipient and Sender are integer
 * ids, and the constructor copies each argument unchanged.
 */
using System;

namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class FromShipMessage
    {
        public int ID { get; set; }
        public int Recipient { get; set; }
        public int Sender { get; set; }
        public string Message { get; set; }
        public DateTime TimeStamp { get; set; }

        public FromShipMessage(int iD, int recipient, int sender, string message, DateTime timeStamp)
        {
            ID = iD;
            Recipient = recipient;
            Sender = sender;
            Message = message;
            TimeStamp = timeStamp;
        }
    }

}
