/*
 * Wraps Windows service control on the local machine. It checks whether a service named ELOG
 * exists, lists the installed service names, and starts, stops or polls a service by name.
 */
using System.ServiceProcess;

namespace Elog.Classes;
public class SatComSupport
{
    public static bool IsSatcomDriverInstalled()
    {
        bool retVal = false;
        // Upper-cases each name, so "elog" and "Elog" match too; only the presence of the service
        // is tested, not whether it is running.
        retVal = ServiceController.GetServices().Any(serviceController => serviceController.ServiceName.ToUpper().Equals("ELOG"));

        return retVal;
    }
    public static void ShowServices() 
    {
        foreach (ServiceController sc in ServiceController.GetServices())
        {
            FormSupport.Dp(sc.ServiceName.ToString());
        }

    }
    // Start en service
    public static void StartService(string ElogServiceName)
    {
        ServiceController sc = new ServiceController();
        sc.ServiceName = ElogServiceName;

        // Status is read outside the try, so an unknown service name throws
        // InvalidOperationException to the caller.
        if (sc.Status == ServiceControllerStatus.Stopped)
        {
            // Start the service if the current status is stopped.
            try
            {
                sc.Start();
                // With no timeout, this blocks until the service reports Running.
                sc.WaitForStatus(ServiceControllerStatus.Running);
            }
            catch (InvalidOperationException)
            {
            }
        }
    }
    //Stop en service
    public static void StopService(string ElogServiceName)
    {
        ServiceController sc = new ServiceController();
        sc.ServiceName = ElogServiceName;

        // Only a Running service is stopped; a service that is paused or still starting is left as
        // it is.
        if (sc.Status == ServiceControllerStatus.Running)
        {
            // Stop the service if the current status is running.
            try
            {
                sc.Stop();
                // With no timeout, this blocks until the service reports Stopped.
                sc.WaitForStatus(ServiceControllerStatus.Stopped);
            }
            catch (InvalidOperationException)
            {
            }
        }
    }

    //Er service igang
    public static bool IsServiceRunning(string ElogServiceName)
    {

        ServiceController sc = new ServiceController();
        sc.ServiceName = ElogServiceName;

        // Every state other than Running, including StartPending, gives false.
        return sc.Status == ServiceControllerStatus.Running;
    }


}
