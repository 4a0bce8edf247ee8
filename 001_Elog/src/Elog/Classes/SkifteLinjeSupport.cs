using Elog.Interfaces;

namespace Elog.Classes;
public class SkifteLinjeSupport
{
    IModel SQL;
    
    public void Init(IModel model)
    {
        SQL = model;
    }
    /// <summary>
    /// Calculates the distance from point (px,py) to the line segment
    /// (x1,y1) - (x2,y2).
    /// </summary>
    /// <param name="_x1">x1-coord. for the line segment.</param>
    /// <param name="_y1">y1-coord. for the line segment.</param>
    /// <param name="_x2">x2-coord. for the line segment.</param>
    /// <param name="_y2">y2-coord. for the line segment.</param>
    /// <param name="_px">Indicating a px-coord.</param>
    /// <param name="_py">Indicating a py-coord.</param>
    /// <returns>A double indicating the distance in a straight line</returns>
    public double CalculateDistance(decimal _x1, decimal _y1, decimal _x2, decimal _y2, decimal _px, decimal _py)
    {
        double x1 = 0.0; // X-coord. point A on line segment
        double y1 = 0.0; // Y-coord. point A on line segment
        double x2 = 0.0; // X-coord. point B on line segment
        double y2 = 0.0; // Y-coord. point B on line segment
        double px = 0.0; // X-coord. "the distant point"
        double py = 0.0; // Y-coord. "the distant point"
        double distance = 0.0; // Distance
                               // Convert to variables
        x1 = Convert.ToDouble(_x1);
        y1 = Convert.ToDouble(_y1);
        x2 = Convert.ToDouble(_x2);
        y2 = Convert.ToDouble(_y2);
        px = Convert.ToDouble(_px);
        py = Convert.ToDouble(_py);
        // Algorithm below.
        double len2 = Math.Pow((x2 - x1), 2.0) + Math.Pow((y2 - y1), 2.0);
        // t projects the point onto the segment and is clamped to 0..1 so the nearest point stays
        // between the endpoints. When both endpoints coincide, len2 is 0 and t is 0, giving the
        // distance to point A. Example: segment (0,0)-(2,0), point (3,1): t = 6/4 = 1.5, clamped
        // to 1, so the distance is 1.
        double t = len2 == 0.0 ? 0.0 : Math.Clamp(((px - x1) * (x2 - x1) + (py - y1) * (y2 - y1)) / len2, 0.0, 1.0);
        distance = Math.Sqrt(Math.Pow(px - (x1 + t * (x2 - x1)), 2.0) + Math.Pow(py - (y1 + t * (y2 - y1)), 2.0));

        // Return the result
        return distance;
    }

    /// <summary>
    /// ErIndenForSkifteLinje - Sees if a position is in an area
    /// </summary>
    /// <param name="Latitude"></param>
    /// <param name="Longitude"></param>
    /// <returns></returns>
    public string ErIndenForSkifteLinje(decimal Latitude, decimal Longitude)
    {
        List<FarvandSkifteLinier> liste = new List<FarvandSkifteLinier>();
        string findes = "";

        // Init must have run first, or SQL is null here.
        liste = SQL.GetAreasShiftLines();

        // Find ud af om vores position er indenfor en af skiftelinjerne i listen...

        foreach (FarvandSkifteLinier skifteLinje in liste)
        {
            double distance = 0;

            // Latitude is passed as x and longitude as y. The result is in coordinate units, which
            // is what Afstand is compared against.
            distance = CalculateDistance(skifteLinje.P1Bredde, skifteLinje.P1Laengde, skifteLinje.P2Bredde,
                                           skifteLinje.P2Laengde, Latitude, Longitude);

            if ((Convert.ToDecimal(distance) <= skifteLinje.Afstand))
            {
                // There is no break, so the last matching line in the list wins. An empty string
                // means no match or an empty list.
                findes = skifteLinje.Beskrivelse;
            }
        }
        return findes;
    }
}
