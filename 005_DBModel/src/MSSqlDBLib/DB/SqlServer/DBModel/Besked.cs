/*
 * Holds one message as settable properties. The parameterless constructor leaves them at their
 * defaults, and the other sets each from its argument. FromShipMessages.SaveMessage reads
 * Afsender, BeskedTekst and DatoTid, and UpdateMessage_Read reads Id and Læst.
 */
using System;

namespace MSSqlDBLib.DB.SqlServer.DBModel
{
    public class Besked
    {
        #region properties
        public long Id { get; set; }
        public DateTime DatoTid { get; set; }
        public string Afsender { get; set; }
        public string Modtager { get; set; }
        public string BeskedTekst { get; set; }
        
        public bool Læst { get; set; }
        public long MessageId { get; set; }
        #endregion

        #region constructors
        public Besked()
        {
        }

        public Besked(long id, DateTime datoTid, string afsender, string modtager, string beskedTekst, bool læst, long messageId)
        {
            Id = id;
            DatoTid = datoTid;
            Afsender = afsender;
            Modtager = modtager;
            BeskedTekst = beskedTekst;
            Læst = læst;
            MessageId = messageId;
        }
        #endregion
    }
}
