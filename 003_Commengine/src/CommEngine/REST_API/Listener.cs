using CommEngine.Controller;
using CommEngine.Logging;
using ElogSupport.Services;
using ElogSupport.Services.Utility;
using Newtonsoft.Json;
using System.Diagnostics;
using System.Net;
using System.Xml.Linq;
using static ElogSupport.Services.Utility.GpsData;
using ElogSupport.Services.Utility.Src;

namespace CommEngine.REST_API
{
    public class Listener
    {
        /// <summary>
        /// StartListening creates and disposes this listener, and the stop methods also use it; it
        /// is null when nothing has been started or after CloseListener.
        /// </summary>
        private static HttpListener listener;
        /// <summary>
        /// This is the loop guard. While true, StartListening keeps taking requests and restarts
        /// after an error; once false, the loop ends and no restart happens.
        /// </summary>
        private static bool flag;
        
        public static bool IsRunning()
        {
            if (listener != null)
            {
                return listener.IsListening;
            }
            return false;
        }

        /// <summary>
        /// Unlike StopListening, this also closes the listener and sets the field to null. Clearing
        /// flag first means the GetContext failure caused by Stop lands in StartListening's catch
        /// without a restart.
        /// </summary>
        public static void CloseListener()
        {
            try
            {
                if (listener != null)
                {
                    flag = false;
                    listener.Stop(); 
                    listener.Close();
                    listener = null;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Stops without closing or clearing the field; StartListening's using block disposes the
        /// listener once its loop is left through the catch.
        /// </summary>
        public static void StopListening()
        {
            if (listener != null)
            {
                flag = false;
                listener.Stop();
            }
        }

        /// <summary>
        /// Because this is async void, callers get no completion or exception. Requests are handled
        /// one at a time: GetContext blocks until the next one arrives, and each handler is awaited
        /// before the loop continues.
        /// </summary>
        public static async void StartListening()
        {
            try
            {
                flag = true;
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity(string.Format("[CommEngine er startet]"));

                await Logger.LogLine_Activity(string.Format("[Fartøjs ID er {0}] - fartøjs ID modtaget fra eLog klient", CEController.kend_id));
                await Logger.LogLine_Activity("========================================================================================================================");

                // Assigning inside the using points the static field at the live listener. The
                // using disposes the listener whenever the block is left, including on an
                // exception before a restart.
                using (listener = new HttpListener())
                {
                    // Binding to loopback only means just local processes can reach these routes.
                    listener.Prefixes.Add("http://127.0.0.1:8090/");
                    listener.Start();

                    Console.WriteLine("listener listening on: http://127.0.0.1:80903/");
                    while (flag)
                    {
                        var context = listener.GetContext();

                        // Cases are tried in order against the lowercased raw URL with Contains,
                        // so the first fragment found anywhere in the URL, query included, picks
                        // the handler. The HTTP method is never checked.
                        switch (context.Request.RawUrl.ToLowerInvariant())
                        {
                            case string request when request.Contains("comm_engine/minute_status/pos_data"): // minutstatus
                                string data = "";
                                using (var reader = new StreamReader(context.Request.InputStream,
                                    context.Request.ContentEncoding))
                                {
                                    data = reader.ReadToEnd();
                                }

                                // Removes every backslash, then, if the body starts with a quote,
                                // drops its first and last characters. For example, a quoted,
                                // escaped body "{\"lat\":1}" becomes {"lat":1}. The Length > 1
                                // check stops a lone quote from producing a negative Substring
                                // length.
                                string raw_data = data.Replace(@"\", "");
                                if (raw_data.Length > 1 && raw_data[0].Equals('"'))
                                {
                                    raw_data = raw_data.Substring(1, raw_data.Length-2);
                                }

                                try 
                                {
                                    // The route depends on whether a process named Elog is
                                    // running. If it is, the data is parsed and forwarded; if not,
                                    // it is appended to status.txt as one CRLF-ended line.
                                    if (Process.GetProcessesByName("Elog").Length != 0)
                                    {
                                        //Send til eLog klient direkte
                                        GpsData gpdat = JsonConvert.DeserializeObject<GpsData>(raw_data);

                                        // Invalid JSON throws before this point and gets the 400
                                        // below. A null result, as from the body null, keeps the
                                        // last stored position.
                                        if (gpdat != null)
                                        {
                                            CEController.gpsData = gpdat;
                                        }

                                        // The wrapper forwards the cleaned JSON text, not the
                                        // parsed object, with empty CE, ID, Channel and Extra1
                                        // elements.
                                        var wrapper = new XDocument(new XElement("CEWrapper",
                                    new XElement("Type", CommMsgType.MinuteStatus),
                                    new XElement("CE", ""),
                                    new XElement("ID", ""),
                                    new XElement("Data", raw_data),
                                    new XElement("Channel", ""),
                                    new XElement("Extra1", "")));

                                        await TrafficController.SendPosDataToClient(wrapper);
                                    }
                                    else
                                    {
                                        File.AppendAllText("C:/CEeLog/status/status.txt", raw_data + "\r\n");
                                    }

                                    // The status is set before Respond writes, because the first
                                    // write to the output stream sends the headers.
                                    context.Response.StatusCode = 200;
                                    await Respond("succes", context.Response.OutputStream);
                                }
                                catch (Exception ex)
                                {
                                    // The 400 body carries the full exception text.
                                    context.Response.StatusCode = 400;
                                    await Respond("failure, med stor sandsynlighed fejl ved konvertering af positions data / json-input: " + ex.ToString(), context.Response.OutputStream);
                                }       
                                
                                break;

                            // Interval data is forwarded unchanged, without the backslash or quote
                            // cleanup, and tagged with channel INT. With no local catch, a failure
                            // here goes to the outer catch, which logs and restarts the listener.
                            case string request when request.Contains("comm_engine/interval/pos_data"):
                                string datamin;
                                using (var reader = new StreamReader(context.Request.InputStream,
                                    context.Request.ContentEncoding))
                                {
                                    datamin = reader.ReadToEnd();
                                }

                                Console.WriteLine(datamin);

                                var wrapperint = new XDocument(new XElement("CEWrapper",
                                    new XElement("Type", CommMsgType.PositionData),
                                    new XElement("CE", ""),
                                    new XElement("ID", ""),
                                    new XElement("Data", datamin),
                                    new XElement("Channel", "INT"),
                                    new XElement("Extra1", "")));

                                await TrafficController.SendPosDataToClient(wrapperint);

                                context.Response.StatusCode = 200;
                                await Respond("succes", context.Response.OutputStream);
                                break;

                            case string request when request.Contains("comm_engine/re_send_receipt"):

                                //Send til eLog klient direkte
                                string resend_data;
                                using (var reader = new StreamReader(context.Request.InputStream,
                                    context.Request.ContentEncoding))
                                {
                                    resend_data = reader.ReadToEnd();
                                }

                                await Logger.LogLine_Activity(string.Format("Data modtaget på CommEngine kvitterings gen-send endpoint"));
                                await Logger.LogLine_Activity(string.Format("Kvittering modtaget som skal gensendes da eLog klient ikke kørte første gang: {0}", resend_data));

                                Console.WriteLine(resend_data);

                                // Malformed XML throws here and ends in the outer catch, so no
                                // response is written for this request.
                                var resend_doc = XDocument.Parse(resend_data);

                                Console.WriteLine(resend_doc);
                                await Logger.LogLine_Activity(string.Format("Data modtaget på 8090: {0}", resend_doc.ToString()));

                                // The message type picks the handler; any type not listed goes to
                                // MessageReceivedFromLand.
                                var type = await XOperations.RetrieveMsgType(resend_doc);

                                switch (type)
                                {
                                    case CommMsgType.FileSent:
                                        await TrafficController.UpdateFileSent(resend_doc);
                                        break;
                                    case CommMsgType.FileAcknowledgement:
                                        await TrafficController.UpdateFileAcknowledgement(resend_doc);
                                        break;
                                    // This case differs from the file_comm route: resent receipts
                                    // go to ReceiptReReceived instead of ReceiptReceived.
                                    case CommMsgType.ReceiptAcknowledgement:
                                        await TrafficController.ReceiptReReceived(resend_doc);
                                        break;
                                    case CommMsgType.TransferNotification:
                                        await TrafficController.NotifyClient(resend_doc);
                                        break;
                                    default:
                                        await TrafficController.MessageReceivedFromLand(resend_doc);
                                        break;
                                }

                                context.Response.StatusCode = 200;
                                await Respond("succes", context.Response.OutputStream);

                                break;

                            case string request when request.Contains("comm_engine/file_comm"):
                                string fragment_data;
                                using (var reader = new StreamReader(context.Request.InputStream,
                                    context.Request.ContentEncoding))
                                {
                                    fragment_data = reader.ReadToEnd();
                                }

                                await Logger.LogLine_Activity(string.Format("Data modtaget på CommEngine kvitterings satellit endpoint"));
                                await Logger.LogLine_Activity(string.Format("Data modtaget på 8090: {0}", fragment_data));

                                Console.WriteLine(fragment_data);

                                // Uses the same parse-and-dispatch flow as re_send_receipt, and a
                                // malformed body likewise ends in the outer catch.
                                var doc = XDocument.Parse(fragment_data);

                                Console.WriteLine(doc);
                                await Logger.LogLine_Activity(string.Format("Data modtaget på 8090: {0}", doc.ToString()));

                                var typeFrag = await XOperations.RetrieveMsgType(doc);

                                switch (typeFrag)
                                {
                                    case CommMsgType.FileSent:
                                        await TrafficController.UpdateFileSent(doc);
                                        break;
                                    case CommMsgType.FileAcknowledgement:
                                        await TrafficController.UpdateFileAcknowledgement(doc);
                                        break;
                                    case CommMsgType.ReceiptAcknowledgement:
                                        // Receipts arriving here for the first time go to
                                        // ReceiptReceived.
                                        await TrafficController.ReceiptReceived(doc);
                                        break;
                                    case CommMsgType.TransferNotification:
                                        await TrafficController.NotifyClient(doc);
                                        break;
                                    default:
                                        await TrafficController.MessageReceivedFromLand(doc);
                                        break;
                                }

                                context.Response.StatusCode = 200;
                                await Respond("succes", context.Response.OutputStream);

                                break;

                            default: // no matches, send bad request
                                await ReturnBadInput(context);
                                break;
                        }
                    }

                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.StackTrace);
                Console.WriteLine(ex.Message);
                await Logger.LogLine_Exception(@"internal error", ex.Message, ex.StackTrace, "NA", LogType.Error);
                // After StopListening or CloseListener, Stop makes GetContext throw and flag is
                // false, so the error is logged but no restart follows.
                if (flag)
                    StartListening();
            }
        }

        /// <summary>
        /// Disposes both the writer and the passed stream. For a response output stream, closing it
        /// completes the response, so nothing more can be sent for that request.
        /// </summary>
        private static async Task Respond(string response, Stream _stream)
        {
            
          await Task.Run(() => {
              using (var stream = _stream)
              using (var writer = new StreamWriter(stream))
              {
                  writer.Write(response);
              }
          });
        }
  
        /// <summary>
        /// Any path that no case matches gets a 400 with a fixed text body.
        /// </summary>
        private static async Task ReturnBadInput(HttpListenerContext context)
        {
            context.Response.StatusCode = 400;
                    
            var fix_task = Respond("Bad Request, Fejl i Input", context.Response.OutputStream);
            await fix_task;
        }
    }
}
