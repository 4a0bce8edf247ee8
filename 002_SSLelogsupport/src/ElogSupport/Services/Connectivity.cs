/*
 * Checks network reachability in two independent ways: a ping round trip averaged over several
 * echoes, and an HTTP GET whose status code decides the result. Both public checks write any
 * exception's message to the console and return false.
 */
using System;
using System.Net.Http;
using System.Net.NetworkInformation;
using System.Threading.Tasks;

namespace ElogSupport.Services
{
    public static class Connectivity
    {
        public static bool IsInternetAvailable(int timeout)
        {  
            try
            {
                double timerange = PingTimeAverage("ping-target.example", 4, timeout);
                // PingTimeAverage returns positive infinity when no echo succeeds, so that case
                // also ends in false; 500 is in milliseconds.
                if (timerange <= 500)
                {
                    return true;
                }
                return false;
            }
            catch(Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public static async Task<bool> IsElogServerRunning()
        {
            try
            {
                using (var httpclient = new HttpClient())
                {
                    var response = await httpclient.GetAsync("https://server-check.example");
                    return response.IsSuccessStatusCode;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine(e.Message);
                return false;
            }
        }

        public static double PingTimeAverage(string host, int echoNum, int timeout)
        {
            long totalTime = 0;
            int successCount = 0;
            int timeout2 = timeout;
            Ping pingSender = new Ping();

            for (int i = 0; i < echoNum; i++)
            {
                // The timeout is in milliseconds per echo; replies that fail or time out are
                // skipped rather than counted.
                PingReply reply = pingSender.Send(host, timeout2);
                if (reply.Status == IPStatus.Success)
                {
                    totalTime += reply.RoundtripTime;
                    successCount++;
                }
            }
            if (successCount == 0)
            {
                return double.PositiveInfinity;
            }
            // Long division truncates before conversion to double, so three replies totalling 100
            // ms average 33.
            return totalTime / successCount;
        }
    }
}
