/*
 * Builds the pieces of an 11-character release code, each as an already completed Task. Day and
 * month are one base-36 character each, so 25 March gives "P3". Then come a three-character vessel
 * hash, the two-digit year and a three-character logbook hash, followed by one check character
 * hashed over the first five pieces joined.
 */
using System.Threading.Tasks;
using System;

namespace ElogSupport.Services.ReleaseCode
{
    // The six parts of a release code: day, month, vessel, year, logbook and a check part over the first five.
    public static class ReleaseCodeCipherGenerator
  {
    const string Tegn = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

    public static Task<string> GenerateFirstCipher(DateTime release_date_time)
    {
      return Task.FromResult(Tegn[release_date_time.Day].ToString());
    }

    public static Task<string> GenerateSecondCipher(DateTime release_date_time)
    {
      return Task.FromResult(Tegn[release_date_time.Month].ToString());
    }

    public static Task<string> GenerateThirdCipher(string vessel_id)
    {
      return Task.FromResult(Hash(vessel_id, 3));
    }

    public static Task<string> GenerateFourthCipher(DateTime release_date_time)
    {
      return Task.FromResult((release_date_time.Year % 100).ToString("00"));
    }

    public static Task<string> GenerateFifthCipher(string logbook_number)
    {
      return Task.FromResult(Hash(logbook_number, 3));
    }

    public static Task<string> GenerateSixthCipher(string first_five)
    {
      return Task.FromResult(Hash(first_five, 1));
    }

    /// <summary>
    /// Rolling hash kept below 1000003, then written as base-36 digits lowest first, keeping only
    /// length of them. Null counts as empty, whose sum of 17 gives "H00" for length 3.
    /// </summary>
    static string Hash(string text, int length)
    {
      long sum = 17;
      foreach (var c in text ?? "")
        sum = (sum * 31 + c) % 1000003;

      var result = "";
      for (int i = 0; i < length; i++) {
        result += Tegn[(int)(sum % Tegn.Length)];
        sum /= Tegn.Length;
      }
      return result;
    }
  }
}
