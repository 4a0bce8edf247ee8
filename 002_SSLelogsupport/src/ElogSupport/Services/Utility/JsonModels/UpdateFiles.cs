/*
 * Holds a file name and its file content for JSON.
 */
using Newtonsoft.Json;


namespace ElogSupport.Services.Utility.JsonModels
{
    public interface IUpdateFile
    {
        string file { get; set; }
        string filename { get; set; }
    }

    public class UpdateFile : IUpdateFile
    {
        /// <summary>
        /// The constructor takes filename before file.
        /// </summary>
        public UpdateFile(string filename, string file)
        {
            this.filename = filename;
            this.file = file;
        }

        [JsonProperty("filename")]
        public string filename { get; set; }

        [JsonProperty("file")]
        public string file { get; set; }
    }
}
