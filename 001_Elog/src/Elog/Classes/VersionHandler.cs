// The class and this enum is used to handle the differences for all the desktop applications  
// used in the logbook and computer aided logbook where differences in the behaviour 
// is needed for the dry test version and the normal version.

namespace Elog.Classes;
public class VersionHandler
{
    public enum RuntimeEnvironments
    {
        PROD,
        PREPROD,
        TEST,
        DEV,
        NOTSET
    };

    public enum RuntimeVersions
    {
        Drift,          // true production version
        Test,           // Dry test for the current version
        NotSet,
        Normal,
        Simple
    };

    /// <summary>
    /// Until assigned, these static fields hold value 0, which is Drift and PROD, not NotSet or
    /// NOTSET.
    /// </summary>
    public static RuntimeVersions RuntimeVersion;
    public static RuntimeEnvironments RuntimeEnvironment;

}
