/*
 * Unlike FromShipMessage, Recipient here is a string while Sender stays an int. The constructor
 * copies each argument unchanged.
 */
using System;

namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class ToShipMessage
    {
        public int ID { get; set; }
        public string Recipient { get; set; }
        public int Sender { get; set; }
        public string Message { get; set; }
        public DateTime TimeStamp { get; set; }

        public ToShipMessage(int iD, string recipient, int sender, string message, DateTime timeStamp)
        {
            ID = iD;
            Recipient = recipient;
            Sender = sender;
            Message = message;
            TimeStamp = timeStamp;
        }
    }
}
