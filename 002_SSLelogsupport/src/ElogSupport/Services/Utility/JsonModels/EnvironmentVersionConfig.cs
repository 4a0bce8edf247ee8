using ElogSupport.Services.Utility.Src;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;


namespace ElogSupport.Services.Utility.JsonModels
{
  /// <summary>
  /// Pairs an environment with a program edition for JSON. StringEnumConverter writes each enum as
  /// its member name, for example "PROD" and "SIMPLE", not as a number.
  /// </summary>
  public class EnvironmentVersionConfig
  {
    [JsonProperty("environment_version")]
    [JsonConverter(typeof(StringEnumConverter))]
    public EnvironmentVersion environment_version { get; set; }
    
    [JsonProperty("program_version")]
    [JsonConverter(typeof(StringEnumConverter))]
    public ProgramVersion program_version { get; set; }

    public EnvironmentVersionConfig(
      EnvironmentVersion environment_version,
      ProgramVersion program_version)
    {
      this.environment_version = environment_version;
      this.program_version = program_version;
    }
    
  }
}
