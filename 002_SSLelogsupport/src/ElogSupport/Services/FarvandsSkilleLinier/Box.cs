/*
 * Models a latitude/longitude rectangle by two corner Positions and tests whether a Position lies
 * inside it. The string constructor parses each coordinate through Position's string constructor.
 */
using System;

namespace ElogSupport.Services.FarvandsSkilleLinier
{
  public class Box
  {
    public Position upperLeft;
    public Position lowerRight;

    public Box(Position upperLeft, Position lowerRight)
    {
      this.upperLeft = upperLeft;
      this.lowerRight = lowerRight;
    }

    public Box(string upperLeftLat, string upperLeftLon, string lowerRightLat, string lowerRightLon)
    {
      this.upperLeft = new Position(upperLeftLat, upperLeftLon);
      this.lowerRight = new Position(lowerRightLat, lowerRightLon);
    }

    public Box GetBox(Position p1, Position p2)
    {
      return new Box(p1, p2);
    }

    public bool Inside(Position p)
    {
      // Every edge is inclusive: the latitude must lie between lowerRight.latitude and
      // upperLeft.latitude, and the longitude between upperLeft.longitude and
      // lowerRight.longitude.
      return upperLeft.latitude >= p.latitude && lowerRight.latitude <= p.latitude && upperLeft.longitude <= p.longitude && lowerRight.longitude >= p.longitude;
    }

    /// <summary>
    /// Both bounds are inclusive, so 0 and 90 pass and -0.1 fails.
    /// </summary>
    public static bool CheckRangeLat(Decimal d)
    {
      return d >= 0 && d <= 90;
    }

    /// <summary>
    /// Accepts -90 through 90 inclusive.
    /// </summary>
    public static bool CheckRangeLon(Decimal d)
    {
      return d >= -90 && d <= 90;
    }
  }
}
