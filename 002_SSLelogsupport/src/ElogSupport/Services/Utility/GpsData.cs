/*
 * Holds one GPS reading: a timestamp, a sig string, a nested lat/lon pair, and speed and course
 * kept as text.
 */
using System;

namespace ElogSupport.Services.Utility
{
  public class GpsData
  {
    public DateTime ts { get; set; }

    public string sig { get; set; }

    /// <summary>
    /// A field initialised at construction, so gps is non-null until it is reassigned.
    /// </summary>
    public _gps gps = new _gps();

    public string speed { get; set; }

    public string course { get; set; }
  }

  public class _gps
  {
    public decimal lat { get; set; }

    public decimal lon { get; set; }
  }
}
