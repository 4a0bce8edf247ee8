/*
 * Measures the distance from a position to a set of lines on a sphere and reports the first line
 * that lies within its own dist threshold. The constructor turns each input row into a Line.
 * CloseToLine calls ShortestDistance for each line. ShortestDistance halves a search interval
 * along the line, gets the point at each step from ExtrapolatePosition in its tangent mode, and
 * measures it with ShortestSphereicDistance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ElogSupport.Services.FarvandsSkilleLinier
{
  public class PositionUtilities
  {
    /// <summary>
    /// Filled once by the constructor and read in list order by CloseToLine.
    /// </summary>
    private List<Line> lines = new List<Line>();

    public PositionUtilities(List<OracleClientFarvandsSkilleLinie> skilleLinier)
    {
      foreach (OracleClientFarvandsSkilleLinie line in skilleLinier)
      {
        // The Bredde values become Line latitudes and the Laengde values become Line longitudes.
        this.lines.Add(new Line(line.P1Bredde, line.P1Laengde, line.P2Bredde, line.P2Laengde, line.Afstand, line.Beskrivelse));
      }
    }

    /**
     * Finder afstand mellem positionen og linien der ligger tættest på positionen.
     * Retunerer linien og den kortest mulige for positionen til linien.
     */
    public (Line, decimal)? CloseToLine(decimal lattitude, decimal longitude)
    {
      //actual position
      var actualPosition = new Position((float)lattitude, (float)longitude);

      // Tjekker først om længde/breddegrad-linierne ligger tæt på positionen
      for (int i = 0; i < this.lines.Count; i++)
      {

        // Lines are tried in list order, and the loop returns on the first match, so order decides
        // which line wins when several qualify.
        var currentLine = this.lines[i];

        // En præcis men længere udregning printer, hvor punktet ligger på linien. 
        var distance = this.ShortestDistance(currentLine, actualPosition);

        // A distance exactly equal to dist still counts as close.
        if (currentLine.dist >= distance)
          return (currentLine, distance);
      }
      return null; //Ingen linier er tæt på positionen. 
    }

    /// <summary>
    /// Gives the point at fraction fraktion along the line, where 0 is from and 1 is to. In simple
    /// mode latitude and longitude are interpolated linearly; for from (55,10), to (57,12) and 0.5
    /// the result is (56,11).
    /// </summary>
    public Position ExtrapolatePosition(bool simple, float fraktion, Line line)
    {
      Position position;

      if (simple)
      {
        float dLat = line.to.latitude - line.from.latitude;
        float dLon = line.to.longitude - line.from.longitude;

        position = new Position(line.from.latitude + dLat * fraktion, line.from.longitude + dLon * fraktion);
        return position;
      }

      // In non-simple mode the tangents of the coordinates are interpolated instead, and ArcTan
      // maps the result back into -90..90 degrees.
      float tlat1 = this.TanD(line.from.latitude);
      float tlon1 = this.TanD(line.from.longitude);

      float tlat2 = this.TanD(line.to.latitude);
      float tlon2 = this.TanD(line.to.longitude);

      float tdlat = tlat2 - tlat1;
      float tdlon = tlon2 - tlon1;

      float tlat3 = tlat1 + tdlat * fraktion;
      float tlon3 = tlon1 + tdlon * fraktion;

      position = new Position(this.ArcTan(tlat3), this.ArcTan(tlon3));
      return position;
    }

    /// <summary>
    /// Uses the spherical law of cosines on colatitudes, 90 minus the latitude, and scales the
    /// central angle by 6370.
    /// </summary>
    public Decimal ShortestSphereicDistance(Position p1, Position p2)
    {
      float t1 = this.Rad(90 - p1.latitude);
      float t2 = this.Rad(90 - p2.latitude);
      float dp1p2 = this.Rad(p1.longitude - p2.longitude);

      // For identical points this is cos²t + sin²t, which is 1.
      Decimal shortestDistInSphereic = (Decimal)(Math.Cos(t1) * Math.Cos(t2) + Math.Cos(dp1p2) * Math.Sin(t1) * Math.Sin(t2));

      // Float rounding can push the value to 1 or slightly above, and Acos is only defined up to
      // 1, so this case returns 0.
      if (shortestDistInSphereic >= 1)
        return 0;

      return (Decimal)(6370.0 * Math.Acos((float)shortestDistInSphereic));
    }

    /// <summary>
    /// Starts at the endpoint nearer to p and narrows toward the minimum along the line. Each loop
    /// halves the gap between stop1 and stop2, so the gap goes from 1 to below 0.001 in 10 passes,
    /// and the smallest distance found is returned.
    /// </summary>
    public Decimal ShortestDistance(Line l, Position p)
    {
      var fromToOurPos = this.ShortestSphereicDistance(l.from, p);
      var toToOurPos = this.ShortestSphereicDistance(l.to, p);

      float smallestPoint = 0;
      // If the to end is nearer, or both ends are equally near, the search starts at fraction 1
      // and fromToOurPos takes that end's distance.
      if (fromToOurPos >= toToOurPos)
      {
        smallestPoint = 1;
        fromToOurPos = toToOurPos;
      }

      float stop1 = smallestPoint;
      float stop2 = 1 - smallestPoint;

      while (Math.Abs(stop1 - stop2) > 0.001f)
      {
        var med = (stop1 + stop2) / 2;
        var guess = ExtrapolatePosition(false, med, l);

        Decimal d = ShortestSphereicDistance(guess, p);

        // A worse midpoint pulls the far bound in to the midpoint.
        if (d > fromToOurPos)
        {
          stop2 = med;
        }
        else
        {
          // A better midpoint becomes the new best point, and the previous best becomes the far
          // bound.
          stop2 = stop1;
          stop1 = med;
          fromToOurPos = d;
        }
      }
      return fromToOurPos;
    }

    private float Deg(float rad)
    {
      return 180 * rad / (float)Math.PI;
    }

    private float Rad(float deg)
    {
      return (float)Math.PI * deg / 180;
    }

    private float TanD(float deg)
    {
      return (float)(Math.Tan(this.Rad(deg)));
    }

    private float ArcTan(float tan)
    {
      return this.Deg((float)(Math.Atan(tan)));
    }
  }
}
