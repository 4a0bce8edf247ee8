/*
 * Names the program editions. SIMPLE is value 0 and the default.
 */
namespace ElogSupport.Services.Utility.Src
{
    public enum ProgramVersion
    {
        SIMPLE, ADVANCED
    }
}
