/*
 * Shared XML names: the logbook namespace and the element names CommEngine looks up in wrapper and
 * logbook documents.
 */
using System.Xml.Linq;

namespace CommEngine.Controller
{
    public class GeneralConstants
    {
        // the logbook namespace the eLog client writes (LogbookXmlHelper)
        public static XNamespace XNamespace = "http://xml.elogbog.internal.jaltanix.dk";

        /// <summary>
        /// These are plain names without namespace; TrafficController matches Record by local name
        /// so it is found inside the logbook namespace too.
        /// </summary>
        public const string ElectronicLogbook = "ElectronicLogbook";
        public const string Record = "Record";
        public const string ID = "ID";
        public const string Type = "Type";
        public const string CE = "CE";
        public const string Data = "Data";
        public const string Channel = "Channel";
        public const string Extra1 = "Extra1";
    }

    public class StringLib
    {
        public const string seperator = "========================================================================================================================";
    }
}
