/*
 * Flags a cell value as invalid when its text is not empty, whole digits, or digits with a dot or
 * comma decimal part; null counts as valid.
 */
using System.Text.RegularExpressions;

namespace Elog.Utils;

public static class InputValidationUtilities
{
    public static bool CellHasInvalidNumberData(object data)
    {
        if (data != null)
        {
            var pattern = @"^(\d+([.,]\d+)?|\d*)$";
            var isMatch = Regex.IsMatch(data.ToString(), pattern);
            if (!isMatch)
            {
                return true;
            }
        }
        return false;
    }
}
