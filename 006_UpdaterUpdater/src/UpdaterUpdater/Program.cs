/*
 * Stops a running Updater process, silently installs a waiting Updater MSI from a fixed folder,
 * removes the installer files and starts the installed Updater again. If UpdaterInstaller.msi is
 * absent, only the kill step runs.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Timers;
using Timer = System.Timers.Timer;



namespace UpdaterUpdater;

static class Program
{
   

    static void Main()
    {
       
     // The async method has no await, so its whole body runs before Main returns.
     RunStuffAsync();

    }

    static bool flag = true;

    

   

    

    private async static void RunStuffAsync()
    {
        try
        {
            // Only the first process named Updater is killed, even if several are running.
            if(Process.GetProcessesByName("Updater").ToList().Count() > 0)
            {
                Process.GetProcessesByName("Updater").First().Kill();
            }

           
            if (File.Exists("C:/CEeLog/src/client_updates/program_updates/UpdaterInstaller.msi"))
            {


                if (File.Exists("C:/CEeLog/src/client_updates/program_updates/UpdaterUpdaterInstaller.msi"))
                {
                    File.Delete("C:/CEeLog/src/client_updates/program_updates/UpdaterUpdaterInstaller.msi");
                }


                var MSIPAth = $"C:\\CEeLog\\src\\client_updates\\program_updates\\UpdaterInstaller.msi";

                var p = new Process();
                p.StartInfo.FileName = "msiexec";
                p.StartInfo.Arguments = $"/quiet /i \"{MSIPAth}\" ALLUSERS=1";
                p.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                p.StartInfo.RedirectStandardOutput = true;
                p.StartInfo.UseShellExecute = false;
                p.Start();
                // Blocks until msiexec ends, so the MSI is not deleted while it is still being
                // installed.
                p.WaitForExit();

                Thread.Sleep(500);

                // Removing the installer makes the existence check above fail on the next run, so
                // the same package is not installed twice.
                if (File.Exists("C:/CEeLog/src/client_updates/program_updates/UpdaterInstaller.msi"))
                {
                    File.Delete("C:/CEeLog/src/client_updates/program_updates/UpdaterInstaller.msi");
                }

               

                var path = "C:/Program Files (x86)/JALTANIX/eLog Updater/Updater";

                var mainProcess = new Process();

                mainProcess.StartInfo.FileName = path;
                mainProcess.StartInfo.Arguments = $"UpdaterUpdater";
                mainProcess.StartInfo.RedirectStandardOutput = true;
                mainProcess.StartInfo.UseShellExecute = false;
                mainProcess.Start();

            }


        }
        catch (Exception ex)
        {
            // Any failure, such as a missing Updater executable, is only written to the console.
            Console.WriteLine(ex.ToString());
           
        }
    }
}
