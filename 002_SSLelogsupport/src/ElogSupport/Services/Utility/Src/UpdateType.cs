/*
 * Distinguishes program, data and misc updates. PROGRAM is value 0 and the default.
 */
namespace ElogSupport.Services.Utility.Src
{
    public enum UpdateType
    {
        PROGRAM, DATA, MISC
    }
}
