/*
 * Stores one latitude/longitude pair as floats.
 */
using System;

namespace ElogSupport.Services.FarvandsSkilleLinier
{
  public class Position
  {
    public float latitude;
    public float longitude;

    public Position(float latitude, float longitude)
    {
      this.latitude = latitude;
      this.longitude = longitude;
    }

    public Position(String latitude, String longitude)
    {
      // float.Parse follows the current culture's number format and throws on text it cannot
      // parse.
      this.latitude = float.Parse(latitude);
      this.longitude = float.Parse(longitude);
    }

    /// <summary>
    /// These helpers ignore the instance's own fields and return new objects; the parameterless one
    /// gives (0, 0).
    /// </summary>
    public Position GetPosition()
    {
      return new Position(0, 0);
    }

    public Position GetPosition(float latitude, float longitude)
    {
      return new Position(latitude, longitude);
    }
  }
}
