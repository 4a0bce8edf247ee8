/*
 * Wraps a single file name behind the IDataFile interface.
 */
namespace ElogSupport.Services.Utility.JsonModels
{
    public interface IDataFile
    {
        string name { get; set; }
    }

    public class DataFile : IDataFile
    {
        public DataFile(string name)
        {
            this.name = name;
        }

        public string name { get; set; }
    }
}
