/*
 * Builds the XML envelopes the client sends. Each static method returns an XDocument with a
 * CEWrapper root holding a CommMsgType code in Type, a CE field, an ID field, a Data payload, a
 * Channel and an Extra1 field, in that order. Where a method takes forceSendViaSatcom, Channel
 * becomes "PS1" when it is true and "INT" otherwise. Methods that identify the vessel create an
 * Elog.Model and copy its vessel ID and CFR into KEND_ID and EUIDENT. The only state touched
 * outside a call is ClientController.no, which WrapFmcDtuMsg advances.
 */
using ElogSupport.Services.Utility.Src;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace DummyClient.Services
{
    public class Wrapper
    {
        // Client-XML - Wrapper metadata
        public static async Task<XDocument> WrapElogXML(XDocument doc, bool forceSendViaSatcom)
        {
            // doc.Root must be non-null or this line throws a NullReferenceException; the root's
            // namespace is passed on so the sequence-number lookup works in the same namespace as
            // the wrapped document.
            XNamespace ns = doc.Root.Name.Namespace;

            // A fresh model is created on each call, so KEND_ID and EUIDENT hold whatever the
            // model reports at the moment the envelope is built.
            Elog.Model model = new Elog.Model();

            // The ID value is awaited while the constructor arguments are evaluated, which is the
            // only await in this method. Data gets a new XElement built from doc.Root, which is a
            // deep copy, so the caller's document is not moved under the wrapper. Unlike the other
            // methods, this one fills Type, KEND_ID, EUIDENT, ID and Data all at once.
            XDocument _msg = new XDocument(
                new XElement("CEWrapper",
                new XElement("Type", CommMsgType.MFQ),
                new XElement("KEND_ID", model.GetVesselID()),
                new XElement("EUIDENT", model.GetVesselCFR()),
                new XElement("CE", ""),
                new XElement("ID", await ElogSupport.Services.XOperations.RetrieveSequenceNumbers(doc, ns)),
                new XElement("Data", new XElement(doc.Root)),
                new XElement("Channel", forceSendViaSatcom ? "PS1" : "INT"),
                new XElement("Extra1", "")
            )
            );

            return _msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> GetStartupWrapper()
        {
            // This method contains no await, so it runs synchronously and returns an already
            // completed task.
            Elog.Model model = new Elog.Model();

            // Unlike the other methods, the vessel ID goes inside Data, next to the runtime
            // environment's string form, rather than in KEND_ID, and no EUIDENT is sent. ID and
            // Channel are left empty.
            XDocument _msg = new XDocument(
                new XElement("CEWrapper",
                new XElement("Type", CommMsgType.CED),
                new XElement("CE", ""),
                new XElement("ID", ""),
                new XElement("Data",
                    new XElement("Vessel", model.GetVesselID()),
                    new XElement("ENV", Elog.Classes.VersionHandler.RuntimeEnvironment.ToString())
                ),
                new XElement("Channel", ""),
                new XElement("Extra1", "")
                )
            );

            return _msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> WrapFmcDtuMsg(Elog.Classes.Besked besked, bool forceSendViaSatcom)
        {

            // The model is created outside Task.Run and captured by the lambda, so its vessel ID
            // and CFR are read on the thread-pool thread.
            Elog.Model model = new Elog.Model();

            XDocument _msg = await Task.Run(() =>
            {

                // The ID uses a post-increment of the shared counter: if ClientController.no is 5,
                // the envelope carries "5" and the counter is left at 6, so the next call gets
                // "6". Data carries the fields of besked, seven of them. Extra1 is set to "FMC"
                // here, while the other methods leave it empty.
                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                    new XElement("Type", CommMsgType.MSG),
                    new XElement("KEND_ID", model.GetVesselID()),
                    new XElement("EUIDENT", model.GetVesselCFR()),
                    new XElement("CE", ""),
                    new XElement("ID", eLog_Dummy_Client.Controller.ClientController.no++.ToString()), //Vi laver et sekvensnr.
                    new XElement("Data",
                        new XElement("BeskedID", besked.Id),
                        new XElement("DatoTid", besked.DatoTid),
                        new XElement("Afsender", besked.Afsender),
                        new XElement("Modtager", besked.Modtager),
                        new XElement("BeskedTekst", besked.BeskedTekst),
                        new XElement("Læst", besked.Læst),
                        new XElement("MessageID", besked.MessageId)
                        ),

                    new XElement("Channel", forceSendViaSatcom ? "PS1" : "INT"),
                    new XElement("Extra1", "FMC")
                    )
                );
                return result;
            });

            return _msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> RequestCompleteLogbook(bool forceSendViaSatcom)
        {
            // The request carries only the CTA type and the channel choice. It has no vessel
            // identity, ID or payload.
            XDocument msg = await Task.Run(() =>
            {

                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                    new XElement("Type", CommMsgType.CTA),
                    new XElement("CE", ""),
                    new XElement("ID", ""),
                    new XElement("Data", ""),
                    new XElement("Channel", forceSendViaSatcom ? "PS1" : "INT"),
                    new XElement("Extra1", "")
                    )
            );

                return result;
            });
            return msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> CheckForDataUpdatesNoDownloadWrapper(bool forceSendViaSatcom)
        {
            // This is built the same way as the CTA request; only the Type code differs, here FCQ.
            XDocument msg = await Task.Run(() =>
            {

                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                    new XElement("Type", CommMsgType.FCQ),
                    new XElement("CE", ""),
                    new XElement("ID", ""),
                    new XElement("Data", ""),
                    new XElement("Channel", forceSendViaSatcom ? "PS1" : "INT"),
                    new XElement("Extra1", "")
                    )
                );

                return result;
            });
            return msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> CheckForDataUpdatesWrapper(bool forceSendViaSatcom)
        {
            // Same shape as the FCQ request, with Type CVQ.
            XDocument msg = await Task.Run(() =>
            {

                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                    new XElement("Type", CommMsgType.CVQ),
                    new XElement("CE", ""),
                    new XElement("ID", ""),
                    new XElement("Data", ""),
                    new XElement("Channel", forceSendViaSatcom ? "PS1" : "INT"),
                    new XElement("Extra1", "")
                    )
            );

                return result;
            });
            return msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> CheckForProgramUpdatesWrapper(bool forceSendViaSatcom)
        {
            // Same shape as the FCQ request, with Type CNQ.
            XDocument msg = await Task.Run(() =>
            {

                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                    new XElement("Type", CommMsgType.CNQ),
                    new XElement("CE", ""),
                    new XElement("ID", ""),
                    new XElement("Data", ""),
                    new XElement("Channel", forceSendViaSatcom ? "PS1" : "INT"),
                    new XElement("Extra1", "")
                    )
            );

                return result;
            });
            return msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> PingTimeoutWrapper(bool forceSendViaSatcom)
        {
            // Same shape as the FCQ request, with Type PIN, and the channel still follows
            // forceSendViaSatcom.
            XDocument msg = await Task.Run(() =>
            {

                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                    new XElement("Type", CommMsgType.PIN),
                    new XElement("CE", ""),
                    new XElement("ID", ""),
                    new XElement("Data", ""),
                    new XElement("Channel", forceSendViaSatcom ? "PS1" : "INT"),
                    new XElement("Extra1", "")
                    )
            );

                return result;
            });
            return msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> ValidateVesselInformationWrapper(bool forceSendViaSatcom)
        {
            XDocument msg = await Task.Run(() =>
            {
                // Only the payload elements under Data are qualified with this namespace.
                // CEWrapper and its direct children stay in no namespace, so a reader must look up
                // the payload with the namespace and the wrapper fields without it.
                XNamespace ns = "http://xml.elogbog.example";

                // The vessel details are literal strings written into the payload as shown, not
                // values read from Elog.Model.
                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                        new XElement("Type", CommMsgType.FVQ),
                        new XElement("CE", ""),
                        new XElement("ID", ""),
                        new XElement("Data",
                            new XElement(ns + "ElectronicLogbook",
                                new XElement(ns + "Vessel",
                                    new XElement(ns + "VisibleIdentification", "FX123"),
                                    new XElement(ns + "FlagState", "DNK"),
                                    new XElement(ns + "Name", "SeagullOfTheSevenSeas"),
                                    new XElement(ns + "RadioCallSign", "ABC99"),
                                    new XElement(ns + "EuIdent", "DNK123456789")
                                )
                            )
                        ),
                        new XElement("Channel", forceSendViaSatcom ? "PS1" : "INT"),
                        new XElement("Extra1", "")
                    )
                );

                return result;
            });
            return msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> TogglePosDataSendingWrapper(bool start_stop)
        {
            XDocument msg = await Task.Run(() =>
            {
                // The flag is turned into a number, so Data holds "1" when start_stop is true and
                // "0" when it is false.
                int xTest = 0;
                if (start_stop == true) { xTest = 1; };
                XNamespace ns = "http://xml.elogbog.example";

                // Channel is left empty here whatever the flag is, because this method has no
                // satcom parameter.
                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                        new XElement("Type", CommMsgType.SSA),
                        new XElement("CE", ""),
                        new XElement("ID", ""),
                        new XElement("Data", xTest),
                        new XElement("Channel", ""),
                        new XElement("Extra1", "")
                    )
                );

                return result;
            });
            return msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> CheckForMiscUpdatesWrapper(bool forceSendViaSatcom)
        {
            // Same shape as the FCQ request, with Type FUQ.
            XDocument msg = await Task.Run(() =>
            {

                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                    new XElement("Type", CommMsgType.FUQ),
                    new XElement("CE", ""),
                    new XElement("ID", ""),
                    new XElement("Data", ""),
                    new XElement("Channel", forceSendViaSatcom ? "PS1" : "INT"),
                    new XElement("Extra1", "")
                    )
            );

                return result;
            });
            return msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> GetResetWrapper()
        {
            // This method takes no parameters and leaves every field but Type empty, including
            // Channel.
            XDocument msg = await Task.Run(() =>
            {

                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                    new XElement("Type", CommMsgType.RAL),
                    new XElement("CE", ""),
                    new XElement("ID", ""),
                    new XElement("Data", ""),
                    new XElement("Channel", ""),
                    new XElement("Extra1", "")
                    )
            );

                return result;
            });
            return msg;
        }

        // Client-XML - Wrapper metadata
        public static async Task<XDocument> ReRequestReceipts(string seqNo, string pageno)
        {
            // The model is created before Task.Run, as in WrapFmcDtuMsg, so the lambda captures
            // it.
            Elog.Model model = new Elog.Model();
            XDocument msg = await Task.Run(() =>
            {

                // The caller's seqNo is placed in ID and pageno in Data, instead of a value from
                // the shared counter. If seqNo is null, the ToString call throws inside the task,
                // and the exception surfaces when the caller awaits this method.
                XDocument result = new XDocument(
                    new XElement("CEWrapper",
                    new XElement("Type", CommMsgType.MPQ),
                    new XElement("KEND_ID", model.GetVesselID()),
                    new XElement("EUIDENT", model.GetVesselCFR()),
                    new XElement("CE", ""),
                    new XElement("ID", seqNo.ToString()),
                    new XElement("Data", pageno),
                    new XElement("Channel", ""),
                    new XElement("Extra1", "")
                    )
            );

                return result;
            });
            return msg;
        }

    }
}
