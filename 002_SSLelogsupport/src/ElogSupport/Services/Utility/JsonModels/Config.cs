/*
 * Defines the settings contract IConfig and the XML-serialisable Config that implements it.
 * XmlRoot and XmlElement map each property to a named element under a root named Config with no
 * namespace. The full constructor replaces a ping_timeout of 0 with 2000. Equals compares the
 * eight IConfig members and leaves out ce_type.
 */
using ElogSupport.Services.Utility.Src;

using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace ElogSupport.Services.Utility.JsonModels
{
  public interface IConfig
  {
    string location { get; set; }
    int enable_satcom { get; set; }
    int enable_internet { get; set; }
    int ping_timeout { get; set; }
    int debug { get; set; }
    int extended_logging { get; set; }
    int dict_version { get; set; }
    int sending_pos_data { get; set; }
    bool Equals(IConfig c);
  }

  [XmlRoot("Config", Namespace = "", IsNullable = false)]
  public class Config : IEquatable<IConfig>, IConfig
  {
    [XmlElement("Location")]
    public string location { get; set; }

    [XmlElement("EnableSatcom")]
    public int enable_satcom { get; set; }

    [XmlElement("EnableInternet")]
    public int enable_internet { get; set; }

    [XmlElement("PingTimeout")]
    public int ping_timeout { get; set; }

    [XmlElement("Debug")]
    public int debug { get; set; }

    [XmlElement("ExtendedLogging")]
    public int extended_logging { get; set; }

    [XmlElement("DictVersion")]
    public int dict_version { get; set; }

    [XmlElement("SendingPosData")]
    public int sending_pos_data { get; set; }

    /// <summary>
    /// A public field with no XmlElement attribute, so XmlSerializer writes it under its own name,
    /// ce_type.
    /// </summary>
    [EnumMember]
    public CEType ce_type;

    /// <summary>
    /// XmlSerializer needs a parameterless constructor. An object built this way keeps ping_timeout
    /// at 0, because only the full constructor applies the 2000 default.
    /// </summary>
    public Config() { }

    public Config(
      string location,
      int enable_satcom,
      int enable_internet,
      int ping_timeout,
      int debug,
      int extended_logging,
      CEType ce_type,
      int dict_version,
      int sending_pos_data)
    {
      this.location = location;
      this.enable_satcom = enable_satcom;
      this.enable_internet = enable_internet;
      this.ping_timeout = ping_timeout == 0 ? 2000 : ping_timeout;
      this.debug = debug;
      this.extended_logging = extended_logging;
      this.ce_type = ce_type;
      this.dict_version = dict_version;
      this.sending_pos_data = sending_pos_data;
    }

    /// <summary>
    /// Reads c's members directly, so a null argument throws NullReferenceException. Two configs
    /// that differ only in ce_type count as equal.
    /// </summary>
    public bool Equals(IConfig c)
    {
      if (location == c.location
        && enable_satcom == c.enable_satcom
        && enable_internet == c.enable_internet
        && ping_timeout == c.ping_timeout
        && debug == c.debug
        && extended_logging == c.extended_logging
        && dict_version == c.dict_version
        && sending_pos_data == c.sending_pos_data)
          return true;

      return false;
    }
  }
}
