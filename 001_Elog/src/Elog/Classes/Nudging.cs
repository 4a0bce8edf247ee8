/*
 * Answers whether the logbook XML from LogbookXmlHelper.Connect holds a Record date on the given
 * calendar day, ignoring dates whose DateTime sits directly in a Departure element. The first
 * match ends the scan, and any exception is logged through Logger and yields false.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace Elog.Classes;
public class Nudging
{
    /// <summary>
    /// Are there any reports on the specified date
    /// </summary>
    /// <param name="date"></param>
    /// <returns></returns>
    public static bool HaveReportedToday(DateTime date)
    {
        XElement? _xe = null;
        // Drops the time part, so the match below works on calendar day; a parsed date string with
        // no time comes out at midnight.
        date = date.Date;

        bool _retVal = false;

        try
        {
            _xe = LogbookXmlHelper.Connect();

            XNamespace _ns = "http://xml.elogbog.internal.jaltanix.dk";

            var list = _xe.Descendants(_ns + "Record").Descendants(_ns+ "DateTime").Descendants(_ns + "Date").Where(d => d.Parent.Parent.Name.LocalName != "Departure").ToList();

            List<string> dateStrList = new List<string>();
            list.ForEach(d => dateStrList.Add(d.Value));

            // Loop dates and see if one is today
            foreach (var dateStr in dateStrList)
            {
                string _dateStr = dateStr;
                // Keeps only digits, commas and hyphens, so a suffix such as a zone letter is
                // removed before parsing.
                Regex rgx = new Regex("[^0-9,-]");
                _dateStr = rgx.Replace(_dateStr, "");


                // An unparseable string throws here, and the catch then returns false even if a
                // later record would have matched.
                var date1 = Convert.ToDateTime(_dateStr);

                if (date1.Equals(date))
                {
                    _retVal = true;
                    break;
                }
            }
        }
        catch (Exception e)
        {
            // Failures from connecting, querying or parsing all end here.
            _retVal = false;
            Logger.Log("Nudging -> HaveReportedToday FEJL: " + e.Message);
        }

        return _retVal;
    }
}
