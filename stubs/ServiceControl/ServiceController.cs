// Stand-in for the Windows Service Control Manager as System.ServiceProcess.ServiceController reaches it (Mono's
// ServiceController throws NotImplementedException). A service here is a program run by Mono's mono-service.
// The services registered by the sc.exe stand-in (sc.exe beside this file, which must be on PATH) live in the
// folder named by SERVICES_DIR (default <temp>/services): services.txt holds one "name|exe|working folder" line
// per service, <name>.lock the pid of the running service (mono-service's lock file), <name>.log its output.
// Compiled into the programs that call it (CS0436 suppressed there), so it wins over the framework's.
using System.Diagnostics;
using System.IO;

namespace System.ServiceProcess
{
    internal class ServiceController
    {
        static string Folder => Environment.GetEnvironmentVariable("SERVICES_DIR") ?? Path.Combine(Path.GetTempPath(), "services");
        static string RegistryFile => Path.Combine(Folder, "services.txt");

        public ServiceController() { }
        public ServiceController(string name) { ServiceName = name; }

        public string ServiceName { get; set; }

        public static ServiceController[] GetServices() => Registered().Select(e => new ServiceController(e[0])).ToArray();

        static List<string[]> Registered() =>
            File.Exists(RegistryFile) ? File.ReadAllLines(RegistryFile).Where(l => l != "").Select(l => l.Split('|')).ToList() : new List<string[]>();

        string[] Entry => Registered().FirstOrDefault(e => e[0].Equals(ServiceName, StringComparison.OrdinalIgnoreCase))
            ?? throw new InvalidOperationException($"Service {ServiceName} was not found on computer '.'.");

        string LockFile => Path.Combine(Folder, ServiceName + ".lock");

        public ServiceControllerStatus Status
        {
            get
            {
                _ = Entry;
                return Pid() > 0 ? ServiceControllerStatus.Running : ServiceControllerStatus.Stopped;
            }
        }

        // The pid in the lock file, while that process lives; else 0.
        int Pid()
        {
            try
            {
                int pid = int.Parse(File.ReadAllText(LockFile).Trim());
                return Alive(pid) ? pid : 0;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        static bool Alive(int pid)
        {
            try
            {
                string stat = File.ReadAllText($"/proc/{pid}/stat");
                return stat.Substring(stat.LastIndexOf(')') + 2, 1) != "Z";
            }
            catch (Exception)
            {
                return false;
            }
        }

        public void Refresh() { }

        // The sc.exe stand-in (on PATH) starts the service and returns once it has written its pid.
        public void Start()
        {
            _ = Entry;
            var sc = Process.Start(new ProcessStartInfo("sc.exe", $"start \"{ServiceName}\"") { UseShellExecute = false, RedirectStandardOutput = true });
            string output = sc.StandardOutput.ReadToEnd();
            sc.WaitForExit();
            if (sc.ExitCode != 0)
                throw new InvalidOperationException($"Cannot start service {ServiceName} on computer '.'. {output.Trim()}");
        }

        // Sends SIGTERM (mono-service then runs the service's OnStop) and waits for the process to end.
        public void Stop()
        {
            int pid = Pid();
            if (pid == 0)
                throw new InvalidOperationException($"Cannot stop {ServiceName} service on computer '.'.");
            Process.Start(new ProcessStartInfo("kill", "-TERM " + pid) { UseShellExecute = false }).WaitForExit();
            for (int i = 0; i < 300 && Alive(pid); i++)
                Threading.Thread.Sleep(100);
            File.Delete(LockFile);
        }

        public void WaitForStatus(ServiceControllerStatus desiredStatus)
        {
            while (Status != desiredStatus)
                Threading.Thread.Sleep(250);
        }
    }
}
