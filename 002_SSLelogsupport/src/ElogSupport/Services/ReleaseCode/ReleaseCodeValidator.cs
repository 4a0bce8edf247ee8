/*
 * Reads the date back out of the code, then compares the whole code with one rebuilt from that
 * date, the vessel ID and the logbook number.
 */
using System.Threading.Tasks;
using System;

namespace ElogSupport.Services.ReleaseCode
{
    public static class ReleaseCodeValidator
  {
    // Accepts exactly the codes ReleaseCodeGenerator makes for this vessel and logbook.
    public static async Task<bool> Validate(string code, string vessel_id, string logbook_number)
    {
      if (code == null || code.Length != 11)
        return false;

      int day = Tegn(code[0]);
      int month = Tegn(code[1]);
      // The year is characters 5 and 6, after day, month and the three vessel characters.
      // DaysInMonth rejects dates such as day 30 of month 2 before the DateTime constructor could
      // throw.
      if (!int.TryParse(code.Substring(5, 2), out int year) || month < 1 || month > 12 || day < 1 || day > DateTime.DaysInMonth(2000 + year, month))
        return false;

      var release_date_time = new DateTime(2000 + year, month, day);
      var first_five = await ReleaseCodeCipherGenerator.GenerateFirstCipher(release_date_time)
                     + await ReleaseCodeCipherGenerator.GenerateSecondCipher(release_date_time)
                     + await ReleaseCodeCipherGenerator.GenerateThirdCipher(vessel_id)
                     + await ReleaseCodeCipherGenerator.GenerateFourthCipher(release_date_time)
                     + await ReleaseCodeCipherGenerator.GenerateFifthCipher(logbook_number);

      return code == first_five + await ReleaseCodeCipherGenerator.GenerateSixthCipher(first_five);
    }

    /// <summary>
    /// Gives -1 for any character outside 0-9 and A-Z, lower case included, which the range checks
    /// then reject.
    /// </summary>
    static int Tegn(char c)
    {
      return "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(c);
    }
  }
}
