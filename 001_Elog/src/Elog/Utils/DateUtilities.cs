/*
 * Converts date-times between local time, UTC transfer objects, XML elements and dash-separated
 * strings, and compares them.
 */
using System.Xml.Linq;
using Elog.ViewModels;
using static Elog.ViewModels.CatchRecordDto;

namespace Elog.Utils;

public static class DateUtilities
{

    public static DateTime ConvertUtcToLocal(DateTime utcDateTime)
    {
        return utcDateTime.ToLocalTime();
    }

    public static bool DateTimeIsInThePast(DateTime dateTime)
    {
        // Removing the seconds field from both values stops seconds alone from deciding: 10:05:40
        // against a now of 10:05:10 both become 10:05:00, giving false; sub-second parts are kept.
        var dateTimeWithoutSeconds = dateTime.AddSeconds(-1 * (dateTime.Second));
        var nowWithoutSeconds = DateTime.Now.AddSeconds(-1 * (DateTime.Now.Second));
        return dateTimeWithoutSeconds < nowWithoutSeconds;
    }
    
    public static bool IsDateTimeALaterThanDateTimeB(ucDateTime dateTimeA, ucDateTime dateTimeB)
    {
        int compareDateTime = DateTime.Compare(dateTimeA.GetDateTime(), dateTimeB.GetDateTime());
        // Equal times compare as 0 and so return false.
        if (compareDateTime > 0) {
            return true;
        }
        return false;
    }
    
    public static DateTimeDto ConvertDateTimeToUtcDateTimeDto(DateTime dateTime) {
        // Date gets a trailing Z to mark a UTC day; Hour and Minute are UTC as well and seconds
        // are dropped.
        var utcDateTime = dateTime.ToUniversalTime();
        
        var dateTimeDto = new DateTimeDto
        {
            Date = utcDateTime.Date.ToString("yyyy-MM-dd") + "Z",
            Hour = utcDateTime.Hour,
            Minute = utcDateTime.Minute
        };
        return dateTimeDto;
    }
    
    public static string GetDateFromXml(XElement dateTime)
    {
        // First throws if Date, Hour or Minute is absent; the date parts are rejoined in their
        // original order with hour and minute appended, so a-b-c with 7 and 30 yields a-b-c-7-30.
        var dateSplit = dateTime.Descendants("Date").First().Value.Split("-");
        var day = dateSplit[0];
        var month = dateSplit[1];
        var year = dateSplit[2];
        
        var hour = dateTime.Descendants("Hour").First().Value;
        var min = dateTime.Descendants("Minute").First().Value;
        
        return $"{day}-{month}-{year}-{hour}-{min}";
    }
    
    // String format: YYYY-MM-DD-HH-mm, optionally followed by -ss
    public static DateTime GetDateTimeFromString(string dateTime)
    {
        // int.Parse throws on any non-numeric part, fewer than five parts throws when indexing,
        // and out-of-range values throw in the DateTime constructor.
        var dateTimeArray = Array.ConvertAll(dateTime.Split("-"), e => int.Parse(e));
        
        var year = dateTimeArray[0];
        var month = dateTimeArray[1];
        var day = dateTimeArray[2];
        
        var hour = dateTimeArray[3];
        var min = dateTimeArray[4];
        var sec = dateTimeArray.Length > 5 ? dateTimeArray[5] : 0;
        
        return new DateTime(year, month, day, hour, min, sec);
    }

}
