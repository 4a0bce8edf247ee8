/*
 * Names the deployment environments. TEST is value 0 and the default.
 */
namespace ElogSupport.Services.Utility.Src
{
    public enum EnvironmentVersion
    {
        TEST, DEV, PREPROD, PROD
    }
}
