/*
 * Flags when a vessel position comes near one of a set of boundary lines built from data records.
 * LoadData turns each record into a Line with two endpoints, a threshold in kilometres and a
 * description. CheckAreaChange then asks CloseToLine for a line whose threshold covers the
 * vessel's distance to it. That distance comes from ShortestDistance, which searches along the
 * line using ExtrapolatePosition and the great-circle distances of ShortestSphereicDistance. The
 * result sets the label's text, colour, font and tooltip, and Clear resets them when no line
 * matches.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Elog.Classes;

namespace Elog
{
    /// <summary>
    /// Latitude and longitude in degrees, held as floats.
    /// </summary>
    public class Position
    {
        public float latitude;
        public float longitude;
        public Position(float latitude, float longitude)
        {
            this.latitude = latitude;
            this.longitude = longitude;
        }
        /// <summary>
        /// float.Parse reads the text under the current culture and throws on text that is not a
        /// number.
        /// </summary>
        public Position(string latitude, string longitude)
        {
            this.latitude = float.Parse(latitude);
            this.longitude = float.Parse(longitude);
        }
        /// <summary>
        /// Neither GetPosition overload reads this instance's fields; the parameterless one always
        /// returns a new position at 0,0.
        /// </summary>
        public Position GetPosition()
        {
            return new Position(0f, 0f);
        }
        public Position GetPosition(float latitude, float longitude)
        {
            return new Position(latitude, longitude);
        }
    }
    /// <summary>
    /// A segment between two positions; dist is the threshold in km that CloseToLine compares
    /// against ShortestDistance, and description becomes the label text.
    /// </summary>
    public class Line
    {
        public int ID { get; set; }
        public Position from { get; set; }
        public Position to { get; set; }
        public decimal dist { get; set; }
        public string description { get; set; }
        /// <summary>
        /// The decimal coordinates are narrowed to float, which keeps only about seven significant
        /// digits.
        /// </summary>
        public Line(decimal p1Lat, decimal p1Lon, decimal p2Lat, decimal p2Lon, decimal dist, string description)
        {
            this.from = new Position((float)p1Lat, (float)p1Lon);
            this.to = new Position((float)p2Lat, (float)p2Lon);
            this.dist = dist;
            this.description = description;
        }
    }
    public class ucAreaChange : UserControl
    {
        private System.Windows.Forms.Label lbAreaName;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.ComponentModel.IContainer components = null;

        #region Properties
        public string AreaName
        {
            set 
            { 
                lbAreaName.Text = value; 
            }
        }
        /// <summary>
        /// At or under 3 km the label turns red and bold, with a tooltip giving the distance to one
        /// decimal. Above 3 km it returns to black and regular but keeps whatever tooltip it had.
        /// </summary>
        public decimal Proximity
        {
            set
            {
                if (value <= 3)
                {
                    lbAreaName.ForeColor = System.Drawing.Color.Red;
                    lbAreaName.Font = new System.Drawing.Font(lbAreaName.Font, System.Drawing.FontStyle.Bold);
                    toolTip1.SetToolTip(lbAreaName, "Fartøj er inden for " + value.ToString("N1") + " km af farvandsskifte linje.");
                }
                else
                {
                    lbAreaName.ForeColor = System.Drawing.Color.Black;
                    lbAreaName.Font = new System.Drawing.Font(lbAreaName.Font, System.Drawing.FontStyle.Regular);
                }
            }
        }
        /// <summary>
        /// Changes only the colour, not the font or tooltip.
        /// </summary>
        public bool Proximity2
        {
            set
            {
                if (value)
                    lbAreaName.ForeColor = System.Drawing.Color.Red;
                else
                    lbAreaName.ForeColor = System.Drawing.Color.Black;
            }
        }
        private List<FarvandSkifteLinier> _data;
        /// <summary>
        /// Each record is converted and appended to lines, which is the only list CloseToLine
        /// scans.
        /// </summary>
        public List<FarvandSkifteLinier> LoadData
        {
            set
            {
                _data = value;
                PositionUtilities(_data);
            }
        }
        private List<Line> lines = new List<Line>();
        #endregion
        public ucAreaChange()
        {
            InitializeComponent();
        }
        public void Clear()
        {
            lbAreaName.Text = string.Empty;
            lbAreaName.ForeColor = System.Drawing.Color.Black;
            lbAreaName.Font = new System.Drawing.Font(lbAreaName.Font, System.Drawing.FontStyle.Regular);
            toolTip1.SetToolTip(lbAreaName, "");
        }
        /// <summary>
        /// The tooltip with the line's threshold is set before Proximity, so that within 3 km the
        /// measured distance replaces it. For example, a threshold of 5 and a measured 2.4 km
        /// leaves a tooltip showing 2.4.
        /// </summary>
        public void CheckAreaChange(decimal Latitude, decimal Longitude)
        {
            var result = CloseToLine(Latitude, Longitude);
            if (result.HasValue)
            {
                AreaName = result.Value.Line.description;
                toolTip1.SetToolTip(lbAreaName, "Fartøj er inden for " + result.Value.Line.dist.ToString() + " km af farvandsskifte linje.");
                Proximity = result.Value.ShortestDistance;
            }
            else
            {
                Clear();
            }
        }
        #region utils
        public void PositionUtilities(List<FarvandSkifteLinier> skilleLinier)
        {
            foreach (var newLine in skilleLinier)
            {
                lines.Add(new Line(newLine.P1Bredde, newLine.P1Laengde, newLine.P2Bredde, newLine.P2Laengde, newLine.Afstand, newLine.Beskrivelse));
            }
        }
        #region Check position with positions from DB
        /// <summary>
        /// Lines are checked in list order, and the first one whose threshold is at or above the
        /// measured distance is returned. That line need not be the nearest. Returns null when
        /// nothing matches or the list is empty.
        /// </summary>
        public (Line Line, decimal ShortestDistance)? CloseToLine(decimal lattitude, decimal longitude)
        {
            // My Position
            Position p = new Position((float)lattitude, (float)longitude);
            for (int i = 0; i < lines.Count; i++)
            {
                Line line = lines[i];
                // Get shortest distance
                decimal dist = ShortestDistance(line, p);
                if (line.dist >= dist)
                {
                    return (line, dist);
                }
            }
            return null;
        }
        #endregion
        /// <summary>
        /// Fraction 0 gives from and 1 gives to. The simple path interpolates degrees linearly. The
        /// other interpolates tangents and maps back through arctangent: from latitude 0 to 60 at
        /// 0.5, tangents 0 and 1.732 average 0.866, giving about 40.9 degrees rather than 30.
        /// </summary>
        public Position ExtrapolatePosition(bool simple, float fraktion, Line line)
        {
            if (simple)
            {
                float startLat = line.to.latitude - line.from.latitude;
                float startLon = line.to.longitude - line.from.longitude;
                float newLat = line.from.latitude + startLat * fraktion;
                float newLon = line.from.longitude + startLon * fraktion;
                return new Position(newLat, newLon);
            }
            else
            {
                float lat1 = TanD(line.from.latitude);
                float lon1 = TanD(line.from.longitude);
                float lat2 = TanD(line.to.latitude);
                float lon2 = TanD(line.to.longitude);
                float startLat = lat2 - lat1;
                float startLon = lon2 - lon1;
                float newLatTan = lat1 + startLat * fraktion;
                float newLonTan = lon1 + startLon * fraktion;
                return new Position(ArcTan(newLatTan), ArcTan(newLonTan));
            }
        }
        #region Suport Functions
        /// <summary>
        /// Spherical law of cosines on colatitudes and the longitude difference, scaled by a 6370
        /// km radius. Two equator points one degree apart give acos(cos 1°) = 0.01745 rad, about
        /// 111 km.
        /// </summary>
        public decimal ShortestSphereicDistance(Position p1, Position p2)
        {
            float t1 = Rad(90 - p1.latitude);
            float t2 = Rad(90 - p2.latitude);
            float f = Rad(p1.longitude - p2.longitude);
            decimal cos = (decimal)(Math.Cos(t1) * Math.Cos(t2) + Math.Cos(f) * Math.Sin(t1) * Math.Sin(t2));
            // Rounding can push cos to 1 or above for nearly identical points, where Acos has no
            // real result, so zero is returned instead.
            if (cos >= 1) return 0;
            else return (decimal)(6370d * Math.Acos((double)cos));
        }
        /// <summary>
        /// Sa starts as the nearer endpoint's distance. kk holds the fraction of the best point
        /// found so far, and kkk the other bound of the search.
        /// </summary>
        public decimal ShortestDistance(Line l, Position p)
        {
            decimal Sa = ShortestSphereicDistance(l.from, p);
            decimal Sb = ShortestSphereicDistance(l.to, p);
            float k = 0.0f;
            if (Sa >= Sb)
            {
                k = 1.0f;
                Sa = Sb;
            }
            float kk = k;
            float kkk = 1 - k;
            // Each pass measures the midpoint g. If g is farther than the best, the far bound
            // moves to g. Otherwise the old best becomes the far bound and g becomes the best.
            // With ends at 0 and 1, the first g is 0.5, and the search stops when the bounds are
            // within 0.001.
            while (Math.Abs(kk - kkk) > 0.001f)
            {
                float g = (kk + kkk) / 2;
                Position s = ExtrapolatePosition(false, g, l);
                decimal Ss = ShortestSphereicDistance(s, p);
                if (Ss > Sa) kkk = g;
                else
                {
                    kkk = kk;
                    kk = g;
                    Sa = Ss;
                }
            }
            // The result is in km and never exceeds the nearer endpoint's distance.
            return Sa;
         }

        private float Deg(float rad)
        {
            return 180f * rad / (float)Math.PI;
        }
        private float Rad(float deg)
        {
            return (float)Math.PI * deg / 180f;
        }
        private float TanD(float deg)
        {
            return (float)Math.Tan(Rad(deg));
        }
        private float ArcTan(float tan)
        {
            return Deg((float)Math.Atan(tan));
        }

        #endregion

        
        /// <summary>
        /// Lays out one right-aligned transparent label. The tooltip is created on components, so
        /// Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lbAreaName = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.SuspendLayout();
            // 
            // lbAreaName
            // 
            this.lbAreaName.BackColor = System.Drawing.Color.Transparent;
            this.lbAreaName.ForeColor = System.Drawing.Color.Red;
            this.lbAreaName.Location = new System.Drawing.Point(3, 2);
            this.lbAreaName.Name = "lbAreaName";
            this.lbAreaName.Size = new System.Drawing.Size(184, 19);
            this.lbAreaName.TabIndex = 0;
            this.lbAreaName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // ucAreaChange
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lbAreaName);
            this.Name = "ucAreaChange";
            this.Size = new System.Drawing.Size(190, 22);
            this.ResumeLayout(false);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        #endregion
    }
}
