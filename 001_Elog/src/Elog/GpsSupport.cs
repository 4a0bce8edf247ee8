/*
 * Converts coordinates between decimal degrees and whole degrees plus decimal minutes, and formats
 * them with a hemisphere letter. It also uses GPS fixes to check or fill in a position.
 * ErIndenforAfstand and both AutoPos overloads each create a new GpsListSupport and call
 * GetGpsData(1, time), so no GPS state is kept between calls. ErIndenforAfstand tests a given
 * position against a box around the first returned fix. AutoPos writes a fix's position and time
 * into a ucPosition and a ucDateTime control.
 */
using System;
using System.Collections.Generic;
using Elog.Classes;
using ElogSupport.Services.Utility;

namespace Elog
{
    public class GpsSupport
    {
        /// <summary>
        /// The sign is split off first, so degrees and minutes come from the absolute value; zero
        /// counts as positive. Example: -12.5083 gives plusminus -1, deg 12, and minDec 0.5083 * 60
        /// = 30.498, rounded to 30.50.
        /// </summary>
        public static void FromDecimalDegreesToDegreeDecimalMinute(Decimal decimalDegrees, ref int deg, ref decimal minDec, ref int plusminus)
        {
            plusminus = decimalDegrees < 0 ? -1 : 1;
            decimalDegrees = Math.Abs(decimalDegrees);

            //Extract the degrees
            deg = (int)decimalDegrees;

            //Extract the minutes
            decimal decMinutes = (decimalDegrees - (decimal)deg) ;

            minDec = Math.Round(decMinutes * 60, 2);
        }

        /// <summary>
        /// The sign is applied to the whole sum, so deg and minDec are taken as non-negative.
        /// Example: 12, 30.5, -1 gives 12 + 30.5/60 = 12.508333..., negated and rounded to six
        /// places: -12.508333.
        /// </summary>
        public static Decimal FromDegreeDecimalMinuteToDecimalDegrees(int deg, decimal minDec, int plusminus)
        {
            decimal degreesDecimal = (decimal)deg;
            // converts the minutes into a fraction of a degree and adds it to the degrees
            decimal test = degreesDecimal + (minDec / 60.0m);

            //return the decimal/GPS coordinate back
            return(decimal.Round(test * plusminus, 6));
        }
        /// <summary>
        /// Produces text such as "12° 30.50' N", with the current culture's decimal separator.
        /// latlong is compared case-sensitively with "LAT", and any other value gives E or W.
        /// </summary>
        public static string GdmFormat(Decimal DecimalDegrees, string latlong)
        {

            string hem;

            int deg = 0;
            int plus = 0;
            decimal min;

            min = 0;

            FromDecimalDegreesToDegreeDecimalMinute(DecimalDegrees, ref deg, ref min, ref plus);


            if (latlong == "LAT")
            {
                hem = plus == 1 ? "N" : "S";
            }
            else
            {
                hem = plus == 1 ? "E" : "W";
            }
			
			return $"{deg}° {min}' {hem}";
        }

        public enum IndenForAfstandSvar
        {
            Fejl = 0,
            Usikker = 1,
            Ok = 2
        }

        /// <summary>
        /// Only the first element of the returned list is used. Fejl is returned when the list is
        /// empty. A time gap strictly larger than MargenMinutter gives Usikker; a gap equal to it
        /// still goes on to the position test.
        /// </summary>
        public static IndenForAfstandSvar ErIndenforAfstand(DateTime LokalDatoTid, int MargenMinutter, decimal MargenISømil, decimal CurrentLatitude, decimal CurrentLongitude)
        {
            IndenForAfstandSvar ret = IndenForAfstandSvar.Fejl;

            GpsListSupport myGPS = new GpsListSupport();

            List<GpsData> positions = new List<GpsData>();
            positions = myGPS.GetGpsData(1, LokalDatoTid);

            if (positions.Count > 0)
            {
                // Pickedup a valid GPS position
                if (Math.Abs((positions[0].ts - LokalDatoTid).TotalMinutes) > MargenMinutter)
                {
                    //Usikker, position is unsure
                    ret = IndenForAfstandSvar.Usikker;
                }
                else
                {
                    decimal Sm = 0.01666666667m; // one nautical mile in degrees
                    // For MargenISømil 3 the latitude margin is 0.05 degrees.
                    decimal gpsMarginSecMilesDegrees = MargenISømil * Sm;

                    decimal latfrom = positions[0].gps.lat - gpsMarginSecMilesDegrees;
                    decimal latto = positions[0].gps.lat + gpsMarginSecMilesDegrees;

                    // The longitude margin is the latitude margin times 1.852, so for 3 the box
                    // spans ±0.0926 degrees east and west of the fix.
                    decimal longfrom = positions[0].gps.lon - gpsMarginSecMilesDegrees * (decimal)1.852;
                    decimal longto = positions[0].gps.lon + gpsMarginSecMilesDegrees * (decimal)1.852;

                    // The text lists the four box corners as longitude-latitude pairs and repeats
                    // the first corner at the end.
                    FormSupport.Dp((longfrom).ToString() + " " + latfrom.ToString() + ", " +
                                    (longto).ToString() + " " + latfrom.ToString() + ", " +
                                    (longto).ToString() + " " + latto.ToString() + ", " +
                                    (longfrom).ToString() + " " + latto.ToString() + ", " +
                                    (longfrom).ToString() + " " + latfrom.ToString());

                    // All four bounds are inclusive, so a position exactly on an edge counts as
                    // inside.
                    if (CurrentLatitude >= latfrom && CurrentLatitude <= latto && CurrentLongitude >= longfrom && CurrentLongitude <= longto)
                        ret = IndenForAfstandSvar.Ok;
                    else
                        ret = IndenForAfstandSvar.Fejl;
                }
                


            }



            return ret;
        }

        /// <summary>
        /// Takes the first fix at or after the control's time. It is applied only if its time, with
        /// seconds cut off, is under 300 seconds away. The search stops at that fix even when it is
        /// too far away, so the fallback to the first element runs only when every fix is earlier.
        /// </summary>
        public void AutoPos(ucDateTime ucdatotid, ucPosition ucpos)
        {
            GpsListSupport myGPS = new GpsListSupport();

            List<GpsData> gpsdata = new List<GpsData>();
            gpsdata = myGPS.GetGpsData(1, ucdatotid.CombinedDateTime());
            if (gpsdata.Count > 0)
            {
                DateTime md = ucdatotid.CombinedDateTime();
                bool gpsrecord_found = false;

                foreach (GpsData d in gpsdata)
                {
                    if (d.ts >= md)
                    {
                        // Cutting the seconds can make a fix in the same minute compare as
                        // earlier. Control 10:00:30 and fix 10:00:45 give 10:00:00, so the
                        // position is set but the time is not. Control 10:00:00 and fix 10:03:42
                        // give 10:03:00, 180 seconds away, so the position is set and the time
                        // becomes 10:03:42.
                        DateTime rounded = d.ts.AddSeconds(-1 * d.ts.Second);
                        if (Math.Abs((md - rounded).TotalSeconds) < 300)
                        {
                            ucpos.DecimalPosition(d.gps.lat, d.gps.lon);
                            if (rounded > md)
                                ucdatotid.SetDateTime(d.ts, true);
                        }

                        gpsrecord_found = true;
                        break;
                    }
                }

                if (!gpsrecord_found)
                {
                    FormSupport.Dp("IKKE FUNDET I LISTE");
                    // we did not find a record equal og later than md.

                    DateTime rounded = gpsdata[0].ts.AddSeconds(-1 * gpsdata[0].ts.Second);
                    // Without a later fix, the first element is tried under the same limit; if it
                    // passes, the time is always overwritten.
                    if (Math.Abs((md - rounded).TotalSeconds) < 300)
                    {
                        ucpos.DecimalPosition(gpsdata[0].gps.lat, gpsdata[0].gps.lon);
                        ucdatotid.SetDateTime(gpsdata[0].ts, true);
                    }

                    return;
                }


            }

        }


        /// <summary>
        /// Uses the same search as the overload above, but with no 300-second limit, and passes
        /// Notify on to SetDateTime.
        /// </summary>
        public void AutoPos(ucDateTime ucdatotid, ucPosition ucpos, Boolean Notify)
        {
            GpsListSupport myGPS = new GpsListSupport();

            List<GpsData> gpsdata = new List<GpsData>();
            gpsdata = myGPS.GetGpsData(1, ucdatotid.CombinedDateTime());
            if (gpsdata.Count > 0)
            {
                DateTime md = ucdatotid.CombinedDateTime();
                bool gpsrecord_found = false;

                foreach (GpsData d in gpsdata)
                {
                    if (d.ts >= md)
                    {
                        FormSupport.Dp("GPS FUNDET I LISTE");
                        ucpos.DecimalPosition(d.gps.lat, d.gps.lon);
                        DateTime rounded = d.ts.AddSeconds(-1 * d.ts.Second);
                        if (rounded > md)
                        {
                            ucdatotid.SetDateTime(d.ts, Notify);
                        }

                        gpsrecord_found = true;
                        break;
                    }
                }

                if (gpsrecord_found == false)
                {
                    FormSupport.Dp("IKKE FUNDET I LISTE");
                    ucpos.DecimalPosition(gpsdata[0].gps.lat, gpsdata[0].gps.lon);
                    ucdatotid.SetDateTime(gpsdata[0].ts, Notify);
                }

            }

        }
    }
}
