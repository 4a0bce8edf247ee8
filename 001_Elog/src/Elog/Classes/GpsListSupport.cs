using ElogSupport.Services.Utility;

namespace Elog.Classes;

/// <summary>The vessel's GPS positions as the forms and GpsSupport ask for them: read from the
/// positions table (Vms) through Model.</summary>
public class GpsListSupport
{
    /// <summary>Up to howMany positions from the given time on (and as many before it).</summary>
    public List<GpsData> GetGpsData(int howMany, DateTime from) => new Model().GetPositions(from, howMany);

    /// <summary>The positions between from and to.</summary>
    public List<GpsData> GetGpsDataDateRange(DateTime from, DateTime to) => new Model().GetPositions(from, to);
}
