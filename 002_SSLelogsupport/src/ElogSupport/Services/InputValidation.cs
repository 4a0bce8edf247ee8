/*
 * Static regex checks that accept a whole string only when every character fits the allowed set; a
 * null argument makes IsMatch throw.
 */
using System.Text.RegularExpressions;

namespace ElogSupport.Services
{
    public class InputValidation
    {
        public static bool ValidateBNo(string b_number)
        {
            Regex regex = new Regex("^[0-9][0-9][0-9][0-9][0-9][0-9]$");
            return regex.IsMatch(b_number);
        }

        public static bool ValidateWindowName(string window_name)
        {
            Regex regex = new Regex("^[A-Za-z]+$");
            return regex.IsMatch(window_name);
        }

        public static bool ValidateWindowAccessRole(string role)
        {
            Regex regex = new Regex("^[A-Z]+$");
            return regex.IsMatch(role);
        }

        public static bool ValidateRefDataCatalog_Name(string name)
        {
            // The star quantifier lets an empty name pass, and lowercase æøå are allowed beside
            // the uppercase letters.
            Regex regex = new Regex("^[A-Z0-9æøåÆØÅ]*$");
            return regex.IsMatch(name);
        }

        public static bool ValidateRefDataCatalog_Version(string version)
        {
            // \d also matches non-ASCII digits, so only the first character is limited to 0-9.
            Regex regex = new Regex(@"^[0-9]\d*$");
            return regex.IsMatch(version);
        }
    }
}
