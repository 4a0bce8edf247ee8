/*
 * Five FileSystemWatcher instances watch an inbox and an outbox folder, each filtered to one file
 * extension, and send each new or renamed file to a static handler. Each handler checks the
 * extension, writes banner lines to the activity log, polls until XML_IO no longer reports the
 * file locked, reads it as XML and passes the document to the matching TrafficController method.
 * The .msg and .fail handlers delete the file two seconds after forwarding it, and the .received
 * handler deletes it before forwarding. All handlers share the static _doc field, which holds a
 * copy of the last document read. Their catch blocks use it to trim the Data element and write an
 * exception log entry.
 */
using System.Diagnostics;
using System.Xml.Linq;
using CommEngine.Logging;
using ElogSupport.Services;
using ElogSupport.Services.Utility.Src;
using CommEngine.Services;
using CommEngine.Controller;

namespace CommEngine.SatCom.FileWatchers
{
        /// <summary>
        /// Watches the inbox and outbox message folders for message, receipt, sent, ack and fail files.
        /// </summary>
        public class CE_FileWatcher {

            /// <summary>
            /// The path argument is neither stored nor used. All watching is set up by the static
            /// Init, and each call to Init adds another set of five watchers to the list.
            /// </summary>
            public CE_FileWatcher(string path)
            {
            }

            /// <summary>
            /// Creates a new instances of the watcher, sets the event listeners, enables it and add to the internal
            /// list of watchers inside the class.
            /// </summary>
            public static void Init()
            {
                // Inbox files ending in .msg raise only Created, which goes straight to
                // MsgExtensionInboxCreatedHandler without any conversion.
                var msgWatcher = new FileSystemWatcher("C:/CEeLog/msgfolder/inbox/")
                {
                    Filter = "*.msg",
                    EnableRaisingEvents = true
                };
                msgWatcher.Created += MsgExtensionInboxCreatedHandler;
                // The static list keeps a reference to every watcher created by Init for as long
                // as the class is loaded.
                watchers.Add(msgWatcher);

                // This is a second watcher on the same inbox folder, because a FileSystemWatcher
                // Filter holds a single pattern.
                var rcptWatcher = new FileSystemWatcher("C:/CEeLog/msgfolder/inbox/")
                {
                    Filter = "*.received",
                    EnableRaisingEvents = true
                };
                rcptWatcher.Created += ReceiptExtensionCreatedHandler;
                watchers.Add(rcptWatcher);

                // Outbox files can get their .sent extension through a rename, so both Renamed and
                // Created are routed to the same handler.
                var snntWatcher = new FileSystemWatcher("C:/CEeLog/msgfolder/outbox/")
                {
                    Filter = "*.sent",
                    EnableRaisingEvents = true 
                };
                snntWatcher.Renamed += SentExtensionRenamedHandler;
                // The lambda wraps the Created arguments in a RenamedEventArgs whose old and new
                // names are both e.Name, with the directory taken from e.FullPath. For an outbox
                // file 42.sent, the handler then sees the directory joined with 42.sent as
                // FullPath, just as it would after a real rename.
                snntWatcher.Created += (s, e) => SentExtensionRenamedHandler(s, new RenamedEventArgs(e.ChangeType, Path.GetDirectoryName(e.FullPath), e.Name, e.Name)); // Mono reports a rename into the filter as Created
                watchers.Add(snntWatcher);

                // This watcher uses the same Renamed plus synthesized-Created routing as the .sent
                // watcher, here for .ack files in the outbox.
                var ackWatcher = new FileSystemWatcher("C:/CEeLog/msgfolder/outbox/")
                {
                    Filter = "*.ack",
                    EnableRaisingEvents = true
                };
                ackWatcher.Renamed += AckExtensionRenamedHandler;
                ackWatcher.Created += (s, e) => AckExtensionRenamedHandler(s, new RenamedEventArgs(e.ChangeType, Path.GetDirectoryName(e.FullPath), e.Name, e.Name)); // Mono reports a rename into the filter as Created
                watchers.Add(ackWatcher);

                // This watcher uses the same routing again for .fail files. Its handler is the
                // only outbox handler that deletes the file afterwards.
                var failWatcher = new FileSystemWatcher("C:/CEeLog/msgfolder/outbox/")
                {
                    Filter = "*.fail",
                    EnableRaisingEvents = true 
                };
                failWatcher.Renamed += FailExtensionRenamedHandler;
                failWatcher.Created += (s, e) => FailExtensionRenamedHandler(s, new RenamedEventArgs(e.ChangeType, Path.GetDirectoryName(e.FullPath), e.Name, e.Name)); // Mono reports a rename into the filter as Created
                watchers.Add(failWatcher);

            }
            private static List<FileSystemWatcher> watchers = new List<FileSystemWatcher>();
            /// <summary>
            /// The field is null until some handler has read a document, and until then every catch
            /// block logs nothing. Each handler overwrites it, so a catch block reads whichever
            /// document was stored most recently by any handler.
            /// </summary>
            private static XDocument? _doc = null;
            /// <summary>
            /// The handler is async void, so the watcher does not wait for it. Any exception must
            /// be handled inside, which is why the whole body sits in try/catch.
            /// </summary>
            private static async void MsgExtensionInboxCreatedHandler(object sender, FileSystemEventArgs e)
            {
                try
                {
                    // The path is split on every dot and the last piece must equal "msg" exactly.
                    // For "a.b.msg" the last piece is "msg", but "A.MSG" fails the check and is
                    // ignored.
                    if (e is not null && e.Name is not null && (e.FullPath.Split(".").Last() == "msg"))
                    {
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[XI][BESKED MODTAGET FRA FMC/SOLTENIA Aqua] CommEngine har registreret en fil med ekstension .MSG i INBOX mappe!. ");
                        await Logger.LogLine_Activity("========================================================================================================================");
                        // Wait for the file to become available
                        while (XML_IO.IsFileLocked(new System.IO.FileInfo(e.FullPath)))
                        {
                            // Thread.Sleep blocks the current thread for one second per check. The
                            // loop keeps going for as long as IsFileLocked returns true, so
                            // reading starts only after the writer releases the file.
                            Thread.Sleep(1000);
                        }

                        XDocument doc = await XML_IO.ReadXML(e.FullPath);
                        // The XDocument copy constructor builds a separate tree. Later trimming of
                        // _doc in a catch block therefore does not change the doc already handed
                        // to TrafficController.
                        _doc = new XDocument(doc);
                        await TrafficController.MessageReceivedFromLand(doc);

                        // Two seconds pass after forwarding before the .msg file is removed from
                        // the inbox.
                        Thread.Sleep(2000);   //Delete the file after 2 seconds    
                        await XML_IO.DeleteFile(e.FullPath);

                    }
                }
                catch (Exception err)
                {
                    // An exception raised before any document has been read, for example while
                    // waiting on the lock or inside ReadXML on the first file, leaves _doc null
                    // and is dropped without logging.
                    if (_doc is not null)
                    {
                        //We need to remove the < some commented xml stuff that is introduced by elog in first position
                        _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4);

                        XDocument xDocUncomp = await Compressor.DeCompress(CEController.compr_dict, _doc);//We need to send uncompressed message because the XMLToObject mapping
                                                                                                          //    in Elog is done without compression
                        string filnavn = await XOperations.ParseFilename(xDocUncomp, CEController.no);
                        // new StackTrace(true) captures the current stack at this point in the
                        // catch block, with file information. err.StackTrace only decides between
                        // that filtered trace and the fixed text.
                        string stacktrace = err.StackTrace is not null ? await Logger.StacktraceSmartFilter(new StackTrace(true)) : "stacktrace was null";
                        // The sequence number from _doc, the error message, the filtered stack and
                        // the Data value after its first four characters are removed are logged
                        // under COMMENGINE_TO_CLIENT. For a Data value "abcdXYZ", the text logged
                        // is "XYZ".
                        await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(_doc)).ToString(), err.Message, stacktrace, _doc.Descendants("Data").First().Value, LogType.COMMENGINE_TO_CLIENT);
                    }
                }
            }
            /// <summary>
            /// This handler handles receipt files in the inbox, with the same lock wait and read
            /// steps as the .msg handler.
            /// </summary>
            private static async void ReceiptExtensionCreatedHandler(object sender, FileSystemEventArgs e)
            {
                try
                {
                    if (e is not null && e.Name is not null && (e.FullPath.Split(".").Last() == "received"))
                    {
                        // Wait for the file to become available
                        while (XML_IO.IsFileLocked(new System.IO.FileInfo(e.FullPath)))
                        {
                            Thread.Sleep(1000);
                        }

                        XDocument doc = await XML_IO.ReadXML(e.FullPath);
                        CommMsgType msgT = await XOperations.RetrieveMsgType(doc);
                        // Handshake confirmations skip only the banner. They are still stored,
                        // deleted and forwarded like any other receipt.
                        if (msgT != CommMsgType.HAND_SHAKE_CONFIRM_LOCAL_RECEPTION_TO_EXT)//The hand shake receipt happens often, dont log this every time
                        {
                            await Logger.LogLine_Activity("========================================================================================================================");
                            await Logger.LogLine_Activity("[10.][KVITTERING MODTAGET] CommEngine har registreret en fil med ekstension .RECEIVED i INBOX mappe!. ");
                            await Logger.LogLine_Activity("Initierer kommunikation til eLog klient for at denne opdaterer GUI (og sletter kvitteringen fra INBOX). ");
                            await Logger.LogLine_Activity("========================================================================================================================");
                        }
                       

                        

                        _doc = new XDocument(doc);

                        // The file is deleted before ReceiptReceived runs, which is possible
                        // because the document is already held in memory. The .msg and .fail
                        // handlers instead forward first and delete afterwards.
                        await XML_IO.DeleteFile(e.FullPath);
                        await TrafficController.ReceiptReceived(doc);

                    }
                }
                catch (Exception err)
                {
                    if (_doc is not null)
                    {
                        // The document and the exception go to the console first, so they remain
                        // visible even if the logging below fails.
                        Console.WriteLine(_doc);
                        Console.WriteLine(err);

                        // An inner try catches errors in the trimming or logging itself, such as a
                        // missing Data element making First throw or a value shorter than four
                        // characters making Substring throw. These are printed instead of escaping
                        // the async void method.
                        try
                        {
                            //We need to remove the < some commented xml stuff that is introduced by elog in first position
                            _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4);
                            string stacktrace = err.StackTrace is not null ? await Logger.StacktraceSmartFilter(new StackTrace(true)) : "stacktrace was null";

                            await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(_doc)).ToString(), err.Message, stacktrace, _doc.Descendants("Data").First().Value, LogType.COMMENGINE_TO_CLIENT);
                        }
                        catch (Exception logErr)
                        {
                            Console.WriteLine(logErr);
                        }
                    }
                }
            }

            /// <summary>
            /// This handler is reached both from real Renamed events and from Created events
            /// wrapped in Init.
            /// </summary>
            private static async void SentExtensionRenamedHandler(object sender, RenamedEventArgs e)
            {
                try
                {

                    // e.FullPath is the new name, so the extension is tested on the file as it is
                    // now, not on the name it had before the rename.
                    if ((e is not null) && e.Name is not null && (e.FullPath.Split(".").Last() == "sent"))
                    {
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[3.][SENT registreret] CommEngine har registeret en fil med fil-ekstension .SENT i OUTBOX mappe. ");
                        await Logger.LogLine_Activity("Initierer kommunikation til eLog klient for at denne opdaterer GUI. ");
                        await Logger.LogLine_Activity("========================================================================================================================");

                        // Wait for the file to become available
                        while (XML_IO.IsFileLocked(new System.IO.FileInfo(e.FullPath)))
                        {
                            Thread.Sleep(1000);
                        }

                        XDocument doc = await XML_IO.ReadXML(e.FullPath);
                        _doc = new XDocument(doc);
                        // The .sent file is read and forwarded but not deleted here.
                        await TrafficController.UpdateFileSent(doc);


                    }
                }
                catch (Exception err)
                {
                    if (_doc is not null)
                    {
                        // The message type read from _doc decides how the Data content is
                        // recovered for the log. Types outside both branches below are not logged.
                        CommMsgType msgT = await XOperations.RetrieveMsgType(_doc);

                        // These types are handled like the .msg case: the first four characters of
                        // Data are removed and the document is decompressed with the shared
                        // dictionary.
                        if (msgT == CommMsgType.XML_TEXT || msgT == CommMsgType.SHAPEFILE || msgT == CommMsgType.PLAIN_TEXT || msgT == CommMsgType.HAND_SHAKE_CONFIRM_LOCAL_RECEPTION_TO_EXT)
                        {
                            //We need to remove the < some commented xml stuff that is introduced by elog in first position
                            _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4);

                            XDocument xDocUncomp = await Compressor.DeCompress(CEController.compr_dict, _doc);
                            string filnavn = await XOperations.ParseFilename(xDocUncomp, CEController.no);
                            string stacktrace = err.StackTrace is not null ? await Logger.StacktraceSmartFilter(new StackTrace(true)) : "stacktrace was null";

                            await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(_doc)).ToString(), err.Message, stacktrace, _doc.Descendants("Data").First().Value, LogType.COMMENGINE_TO_CLIENT);
                        }
                        else if (msgT == CommMsgType.ENCRYPTED_MSG || msgT == CommMsgType.SIGNED_MSG)
                        {

                            // For encrypted or signed messages, the sequence number and Data come
                            // from the decrypted copy, and _doc itself is not trimmed.
                            XDocument decrypted = await Security.CustomDecrypt(_doc);
                            string stacktrace = err.StackTrace is not null ? await Logger.StacktraceSmartFilter(new StackTrace(true)) : "stacktrace was null";

                            await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(decrypted)).ToString(), err.Message, stacktrace, decrypted.Descendants("Data").First().Value, LogType.COMMENGINE_TO_CLIENT);
                        }
                    }
                }
            }

            /// <summary>
            /// This handler handles acknowledgement files in the outbox, reached from Renamed or
            /// wrapped Created events like the .sent handler.
            /// </summary>
            private static async void AckExtensionRenamedHandler(object sender, RenamedEventArgs e)
            {
                string filename;
                try
                {
                    if ((e is not null) && e.Name is not null)
                    {

                        // filename is e.Name up to its first dot, so "42.ack" gives "42" and
                        // "42.x.ack" also gives "42". If there is no dot, IndexOf returns -1 and
                        // Substring throws into the catch.
                        filename = e.Name.ToString().Substring(0, e.Name.ToString().IndexOf('.'));
                        if (e.FullPath.Split(".").Last() == "ack")
                        {
                            await Logger.LogLine_Activity("========================================================================================================================");
                            await Logger.LogLine_Activity("[6.][BEKRÆFTELSE OM MODTAGELSE FRA LES] CommEngine har registeret en fil med ekstension .ACK i OUTBOX mappe!. \n");
                            await Logger.LogLine_Activity("Initierer kommunikation til eLog klient for at denne opdaterer GUI. ");
                            await Logger.LogLine_Activity("========================================================================================================================");
                            // Wait for the file to become available
                            while (XML_IO.IsFileLocked(new System.IO.FileInfo("C:/CEeLog/msgfolder/outbox/" + filename + ".ack")))
                            {
                                // The lock check rebuilds the path as outbox folder plus filename
                                // plus ".ack". It names the same file as e.FullPath when the name
                                // has one dot, but for "42.x.ack" it checks "42.ack" instead.
                                Thread.Sleep(1000);
                            }

                            // The read itself uses e.FullPath, not the rebuilt path.
                            XDocument doc = await XML_IO.ReadXML(e.FullPath);
                            _doc = new XDocument(doc);
                            // The .ack file is left in place after forwarding.
                            await TrafficController.UpdateFileAcknowledgement(doc);

                        }
                    }
                }
                catch (Exception err)
                {
                    if (_doc is not null)
                    {
                        CommMsgType msgT = await XOperations.RetrieveMsgType(_doc);

                        if (msgT == CommMsgType.XML_TEXT || msgT == CommMsgType.SHAPEFILE || msgT == CommMsgType.PLAIN_TEXT || msgT == CommMsgType.HAND_SHAKE_CONFIRM_LOCAL_RECEPTION_TO_EXT)
                        {
                            //We need to remove the < some commented xml stuff that is introduced by elog in first position
                            _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4);
                            XDocument xDocUncomp = await Compressor.DeCompress(CEController.compr_dict, _doc);
                            string filnavn = await XOperations.ParseFilename(xDocUncomp, CEController.no);
                            // filename is reassigned here to hold the stack text passed to
                            // LogLine_Exception below.
                            filename = err.StackTrace is not null ? await Logger.StacktraceSmartFilter(new StackTrace(true)) : "stacktrace was null";

                            await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(_doc)).ToString(), err.Message, filename, _doc.Descendants("Data").First().Value, LogType.COMMENGINE_TO_CLIENT);
                        }
                        else if (msgT == CommMsgType.ENCRYPTED_MSG || msgT == CommMsgType.SIGNED_MSG)
                        {
                            XDocument decrypted = await Security.CustomDecrypt(_doc);
                            filename = err.StackTrace is not null ? await Logger.StacktraceSmartFilter(new StackTrace(true)) : "stacktrace was null";

                            await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(decrypted)).ToString(), err.Message, filename, decrypted.Descendants("Data").First().Value, LogType.COMMENGINE_TO_CLIENT);
                        }
                    }
                }
            }

            /// <summary>
            /// This handler handles .fail files in the outbox and passes the file stem along with
            /// the document, so TrafficController.SendingFailed gets both.
            /// </summary>
            private static async void FailExtensionRenamedHandler(object sender, RenamedEventArgs e)
            {
                string filename;
                try
                {
                    if ((e is not null) && e.Name is not null)
                    {
                        // The stem is the name up to its first dot, so "42.fail" becomes "42".
                        // This value reaches SendingFailed.
                        filename = e.Name.ToString().Substring(0, e.Name.ToString().IndexOf('.'));
                        if (e.FullPath.Split(".").Last() == "fail")
                        {
                            await Logger.LogLine_Activity("========================================================================================================================");
                            await Logger.LogLine_Activity("[X][AFSENDELSE FEJLEDE] CommEngine har registeret en fil med ekstension .FAIL i OUTBOX mappe!. ");
                            await Logger.LogLine_Activity("Initierer forsøg på genafsendelse. ");
                            await Logger.LogLine_Activity("========================================================================================================================");
                            // Wait for the file to become available
                            while (XML_IO.IsFileLocked(new System.IO.FileInfo(e.FullPath)))
                            {
                                Thread.Sleep(1000);
                            }

                            // The read starts only after the lock loop ends, and _doc is set
                            // before SendingFailed so the catch block has the document.
                            XDocument doc = await XML_IO.ReadXML(e.FullPath);
                            _doc = new XDocument(doc);

                            await TrafficController.SendingFailed(doc, filename);

                            Thread.Sleep(2000);//Wait 2 second in order to let the eLog client read the .fail before deleting
                            await XML_IO.DeleteFile(e.FullPath);   
                        }
                    }
                }
                catch (Exception err)
                {
                    // Unlike the .sent and .ack handlers, no message type is checked here: the
                    // document always goes through the trim-and-decompress path.
                    if (_doc is not null)
                    {
                        //This one is always expected to contain xml
                        //We need to remove the < some commented xml stuff that is introduced by elog in first position
                        _doc.Descendants("Data").First().Value = _doc.Descendants("Data").First().Value.Substring(4);

                        XDocument xDocUncomp = await Compressor.DeCompress(CEController.compr_dict, _doc);//We need to send uncompressed message because the XMLToObject mapping
                                                                                                          //    in Elog is done without compression
                        string filnavn = await XOperations.ParseFilename(xDocUncomp, CEController.no);
                        // filename is reassigned to the stack text, which is logged in the stack
                        // position of LogLine_Exception.
                        filename = err.StackTrace is not null ? await Logger.StacktraceSmartFilter(new StackTrace(true)) : "stacktrace was null";

                        await Logger.LogLine_Exception((await XOperations.RetrieveSeqNo(_doc)).ToString(), err.Message, filename, _doc.Descendants("Data").First().Value, LogType.COMMENGINE_TO_CLIENT);

                    }
                }
            }
        }
}
