/*
 * Sends an XML document as an HTTP POST to a fixed local endpoint and logs the outcome. Before
 * sending, it logs the whole document between banner lines; only the root element is posted, as
 * UTF-8 application/xml. A success status logs a success banner. Any other status, and any
 * exception on the way, ends in the catch block. That block logs the failure, records an exception
 * entry keyed by the document's first ID element, and rethrows to the caller.
 */
using System.Xml.Linq;
using CommEngine.Logging;
using CommEngine.Services;
using CommEngine.Controller;
using CommEngine.Transmissions;

namespace CommEngine.SatCom
{
    public class PSOTransmitter : ITransmitter
    {
        /// <summary>
        /// Completes normally only when the endpoint returns a success status. The document needs a
        /// root element and at least one ID element, because the error path reads the first one.
        /// </summary>
        public async Task TransmitFragment(XDocument doc)
        {
            try
            {
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[AFSENDER VIA SATELLIT] CommEngine sender fragment/forsendelse til Polaris Driver via. http!. ");
                await Logger.LogLine_Activity(doc.ToString());
                await Logger.LogLine_Activity("========================================================================================================================");

                // A new client is created and disposed on every call, so no connection state
                // carries over between fragments.
                using (HttpClient _httpClient = new HttpClient { })
                {
                    // interpolated string
                    var result = await _httpClient.PostAsync($"http://localhost:8080/comm_engine/file_comm",
                        new StringContent(doc.Root.ToString(), System.Text.Encoding.UTF8, "application/xml"));

                    // True for status codes 200 through 299, for example 200 or 204, but not 404
                    // or 500.
                    if (result.IsSuccessStatusCode)
                    {
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[FORSENDELSE VIA SATELLIT LYKKEDES] CommEngine fik succes statuskode tilbage fra Polaris Driver, forsendelse lykkedes!. ");
                        await Logger.LogLine_Activity("========================================================================================================================");
                    }
                    else
                    {
                        await Logger.LogLine_Activity("========================================================================================================================");
                        await Logger.LogLine_Activity("[FORSENDELSE FEJLEDE] CommEngine forsøgte at sende fil/fragment/forsendelse til Polaris Driver via. http, men noget gik galt. ");
                        await Logger.LogLine_Activity("========================================================================================================================");
                        // This throws HttpRequestException, which the catch below handles, so a
                        // failed status logs two failure banners before rethrowing.
                        result.EnsureSuccessStatusCode();
                    }
                }

            }
            catch (Exception ex)
            {
                // log error sending via http POST request
                await Logger.LogLine_Activity("========================================================================================================================");
                await Logger.LogLine_Activity("[X][FORSENDELSE FEJLEDE] CommEngine forsøgte at sende fil/fragment/forsendelse til Polaris Driver via. http, men noget gik galt. ");
                await Logger.LogLine_Activity("========================================================================================================================");
                // The stack trace logged here is the current stack at this catch point, with file
                // info, not the exception's own trace.
                await Logger.LogLine_Exception(doc.Descendants("ID").First().Value,//seq_number
                                                        ex.Message, //error_message
                                                        new System.Diagnostics.StackTrace(true).ToString(), //stacktrace
                                                        "fejl i forsendelse til Polaris Driver", //activity
                                                        ElogSupport.Services.Utility.Src.LogType.HTTP); //errortype
                // Rethrowing keeps the original exception, so callers still see that the send
                // failed after logging.
                throw;
            }
        }
    }
}
