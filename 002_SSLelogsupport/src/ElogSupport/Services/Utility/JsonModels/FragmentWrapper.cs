/*
 * Describes a JSON envelope for one fragment, with its data, program and table file lists and a
 * total size. The wrapper property exists only on the class and is not part of IFragmentWrapper.
 */
using Newtonsoft.Json;

using System.Collections.Generic;

namespace ElogSupport.Services.Utility.JsonModels
{
  public interface IFragmentWrapper
  {
    string kend_id { get; set; }
    string fragment { get; set; }
    List<DataFile> data_files { get; set; }
    List<ProgramFile> program_files { get; set; }
    List<UpdateTable> tablefiles { get; set; }
    /// <summary>
    /// A double, so sizes are not restricted to whole numbers.
    /// </summary>
    double totalFileSize { get; set; }
  }
  public class FragmentWrapper : IFragmentWrapper
  {
    [JsonProperty("totalFileSize")]
    public double totalFileSize { get; set; }

    [JsonProperty("fragment")]
    public string fragment { get; set; }

    [JsonProperty("wrapper")]
    public string wrapper { get; set; }

    [JsonProperty("data_files")]
    public List<DataFile> data_files { get; set; }

    [JsonProperty("program_files")]
    public List<ProgramFile> program_files { get; set; }
    
    [JsonProperty("tablefiles")]
    public List<UpdateTable> tablefiles { get; set; }

    [JsonProperty("kend_id")]
    public string kend_id { get; set; }
  }
}
