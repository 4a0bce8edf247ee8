using Newtonsoft.Json;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;

namespace Elog.Classes;
public class REM
{
    /// <summary>
    /// Method that send data to a tx api
    /// </summary>
    /// <param name="data"></param>
    /// <param name="ip"></param>
    /// <param name="port"></param>
    /// <returns></returns>
    private string SendData(string data, string ip, string port)
    {
        // "ERROR" is returned when any argument is null or the request throws.
        string response = "ERROR";

        if (data != null && ip != null && port != null)
        {
            var client = new HttpClient();
            var content = new StringContent(data, Encoding.UTF8, "application/html");
            // The request goes to the bare host and port, with no path.
            var uri = "http://" + ip + ":" + port;

            try
            {
                // Blocks the calling thread until the reply body has been read.
                response = client.PutAsync(uri, content).Result.Content.ReadAsStringAsync().Result;
                client.Dispose();
            }
            catch (Exception)
            {
                // No connection or not available
            }
        }

        return response;
    }

    /// <summary>
    /// Method that send logbook numbe to a tx api
    /// </summary>
    /// <param name="logbookNo"></param>
    /// <param name="ip"></param>
    /// <param name="port"></param>
    /// <returns></returns>
    public string SendLogbookNo(string LogbookNo, string ip, string port)
    {
        string result = "ERROR";
        if (LogbookNo != null && ip != null && port != null)
        {
            // The number is inserted as given. For example, 42 gives
            // <ElectronicLogbookAPI><PageNo>42</PageNo></ElectronicLogbookAPI>.
            string data = "<ElectronicLogbookAPI><PageNo>" + LogbookNo + "</PageNo></ElectronicLogbookAPI>";
            result = SendData(data, ip, port);
        }
        return result;
    }

}
