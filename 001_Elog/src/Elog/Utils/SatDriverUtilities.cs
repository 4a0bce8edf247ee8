/*
 * Finds running processes whose names start with usc, ignoring case, and returns the lowercased
 * one with the highest number, or null.
 */
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace Elog.Utils;

class SatDriverUtilities
{
    public static string? GetLatestRunningSatDriver()
    {
        // Reading ProcessName can throw if the process exits; such entries become empty and fail
        // the prefix test.
        var satProcesses = Process.GetProcesses().Select(e => { try { return e.ProcessName; } catch (InvalidOperationException) { return ""; } }).Where(e => e.ToLower().StartsWith("usc")).ToList(); // a process may end meanwhile
        
        if (satProcesses.Count > 0) 
        {   
            // Only the first digit run counts, so usc12 ranks above usc9; names without digits
            // rank last.
            satProcesses = satProcesses.OrderByDescending(e => CompareVersion(e)).ToList();
            return satProcesses.FirstOrDefault().ToLower();
        }
        else
        {
            Debug.WriteLine("No 'usc' process found.");
            return null;
        }
    }

    private static int CompareVersion(string input)
    {
        Match match = Regex.Match(input, @"\d+");
        if (match.Success)
        {
            return int.Parse(match.Value);
        }

        return Int32.MinValue;
    }
}
