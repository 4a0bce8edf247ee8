/*
 * Holds one segment between two Positions, plus the dist threshold and description that
 * PositionUtilities.CloseToLine checks distances against.
 */
using System;

namespace ElogSupport.Services.FarvandsSkilleLinier
{
  public class Line
  {
    public int ID { get; set; }

    public Position from { get; set; }

    public Position to { get; set; }

    public Decimal dist { get; set; }

    public String description { get; set; }

    public Line(Decimal p1Lat, Decimal p1Lon, Decimal p2Lat, Decimal p2Lon, Decimal dist, String description)
    {
      // The decimal coordinates are narrowed to float here, so digits beyond float precision are
      // lost.
      this.from = new Position((float)p1Lat, (float)p1Lon);
      this.to = new Position((float)p2Lat, (float)p2Lon);
      this.dist = dist;
      this.description = description;
    }

  }
}
