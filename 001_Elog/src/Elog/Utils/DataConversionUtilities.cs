/*
 * Checks whether a string parses as a 32-bit int, discarding the parsed value.
 */
namespace Elog.Utils;

public static class DataConversionUtilities
{
    public static bool StringCanBeConvertedToInt(string str)
    {
        var canBeConverted = int.TryParse(str, out _);
        return canBeConverted;
    }
}
