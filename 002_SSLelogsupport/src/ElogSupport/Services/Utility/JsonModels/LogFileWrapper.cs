/*
 * Carries a kend_id with log and bak text under the same JSON names.
 */
using Newtonsoft.Json;


namespace ElogSupport.Services.Utility.JsonModels
{
    public class LogFileWrapper
    {
        [JsonProperty("kend_id")]
        public string kend_id { get; set; }

        [JsonProperty("log")]
        public string log { get; set; }

        [JsonProperty("bak")]
        public string bak { get; set; }
    }
}
