using ElogSupport.Services.Utility;
using Newtonsoft.Json;

namespace Elog.Classes;

/// <summary>The vessel's GPS positions as the forms and GpsSupport ask for them: read from the
/// positions table (Vms) through Model.</summary>
public class GpsListSupport
{
    /// <summary>Up to howMany positions from the given time on (and as many before it).</summary>
    public List<GpsData> GetGpsData(int howMany, DateTime from) => new Model().GetPositions(from, howMany);

    /// <summary>The positions between from and to.</summary>
    public List<GpsData> GetGpsDataDateRange(DateTime from, DateTime to) => new Model().GetPositions(from, to);

    /// <summary>The satellite driver's latest position and signal strength (1-5) from CommEngine's status file
    /// (FolderInfo.ComEngineStatus), where it appends the driver's position posts, one GpsData JSON line each.
    /// Leaves the arguments as they are when there is no file or no readable line.</summary>
    public void GetSatComStatus(ref DateTime SignalDateTime, ref int Signal, ref decimal Latitude, ref decimal Longitude, string file)
    {
        try
        {
            string path = Path.Combine(FolderInfo.ComEngineStatus, file);
            if (!File.Exists(path)) return;
            string last = File.ReadAllLines(path).LastOrDefault(l => l.Trim() != "");
            if (last == null) return;
            GpsData gps = JsonConvert.DeserializeObject<GpsData>(last);
            SignalDateTime = gps.ts.ToLocalTime();
            if (int.TryParse(gps.sig, out int sig)) Signal = sig;
            Latitude = gps.gps.lat;
            Longitude = gps.gps.lon;
        }
        catch (Exception ex)
        {
            Logger.Log("Fejl i GetSatComStatus: " + ex.Message);
        }
    }
}
