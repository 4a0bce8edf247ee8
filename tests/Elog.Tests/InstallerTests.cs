/*
 * Runs the built installer under Mono's installutil and the UpdaterUpdater executable as child
 * processes, each in its own temporary folder. PATH is prefixed with a stubs subfolder so the
 * tools those programs call resolve there first. The tests then read the files those tools write
 * (services.txt, a lock file with a PID, msiexec.log, Updater.log) to confirm what was installed,
 * started, stopped or deleted. The folders are deleted in finally blocks, and a service process
 * still alive is killed.
 */
using System.Diagnostics;
using Xunit;

namespace Elog.Tests;

/// <summary>
/// Keeps these process-spawning tests from running alongside other collections.
/// </summary>
[CollectionDefinition("Installer", DisableParallelization = true)]
public class InstallerCollection { }

// 004 CommEngineInstaller under Mono's installutil and 006 UpdaterUpdater, run as processes in scratch working folders
// with the stand-ins of stubs/ServiceControl (sc.exe, ServiceController), stubs/msiexec and stubs/Updater.
[Collection("Installer")]
public class InstallerTests
{
    const string ServiceName = "JALTANIX eLog CommEngine";
    static readonly string Bin = Path.GetDirectoryName(new Uri(typeof(InstallManager.CEInstaller).Assembly.CodeBase).LocalPath); // not the shadow copy
    static readonly string Stubs = Path.Combine(FindRepo(Bin), "stubs");

    /// <summary>
    /// Walks up parent folders until one holds Elog.slnx. If none does, the walk reaches null and
    /// Path.Combine throws.
    /// </summary>
    static string FindRepo(string dir) => File.Exists(Path.Combine(dir, "Elog.slnx")) ? dir : FindRepo(Path.GetDirectoryName(dir));

    /// <summary>
    /// Runs program under mono with PATH starting at stubs/pathStub and env applied last, so env
    /// overrides inherited values. Stderr is read asynchronously while stdout is read to the end,
    /// so neither full pipe blocks the child. A run longer than 60 s fails the assert, and the
    /// combined output serves as assert messages.
    /// </summary>
    static string Run(string folder, string pathStub, Dictionary<string, string> env, string program, string args)
    {
        var info = new ProcessStartInfo("mono", $"\"{program}\" {args}") { UseShellExecute = false, WorkingDirectory = folder, RedirectStandardOutput = true, RedirectStandardError = true };
        info.EnvironmentVariables["PATH"] = Path.Combine(Stubs, pathStub) + ":" + Environment.GetEnvironmentVariable("PATH");
        info.EnvironmentVariables.Remove("DISPLAY"); // a MessageBox then fails instead of waiting for a click
        foreach (var pair in env) info.EnvironmentVariables[pair.Key] = pair.Value;
        using var process = Process.Start(info);
        var error = process.StandardError.ReadToEndAsync();
        string output = process.StandardOutput.ReadToEnd();
        Assert.True(process.WaitForExit(60000), "timed out: " + program);
        return output + error.Result;
    }

    /// <summary>
    /// The process counts as alive when /proc/&lt;pid&gt; exists and the state after the command
    /// name in stat is not Z, so an exited zombie child counts as dead.
    /// </summary>
    static bool Alive(int pid) => Directory.Exists("/proc/" + pid) && !File.ReadAllText($"/proc/{pid}/stat").Contains(") Z ");

    [Fact]
    public void Installutil_installs_and_starts_the_CommEngine_service_and_uninstall_stops_and_removes_it()
    {
        string folder = Path.Combine(Path.GetTempPath(), "installer-tests-" + Guid.NewGuid().ToString("N"));
        string services = Path.Combine(folder, "services");
        Directory.CreateDirectory(folder);
        File.Copy(Path.Combine(Bin, "CommEngineInstaller.dll"), Path.Combine(folder, "CommEngineInstaller.dll"));
        // Passed to every child process. The services.txt check below shows the service registered
        // with its exe in Bin and folder as its working directory.
        var env = new Dictionary<string, string>
        {
            ["SERVICES_DIR"] = services,
            ["SC_PATHMAP"] = @"C:\Program Files (x86)\JALTANIX\JALTANIX eLog CommEngine=" + Bin,
        };
        int pid = 0;
        try
        {
            string output = Run(folder, "ServiceControl", env, "/usr/lib/mono/4.5/installutil.exe", "CommEngineInstaller.dll");
            Assert.Contains($"{ServiceName}|{Path.Combine(Bin, ServiceName + ".exe")}|{folder}", File.ReadAllText(Path.Combine(services, "services.txt")));
            // The lock file holds the started service's PID, used to check its process before and
            // after uninstall.
            pid = int.Parse(File.ReadAllText(Path.Combine(services, ServiceName + ".lock")).Trim());
            Assert.True(Alive(pid), output);
            // Under folder because the service's C:/CEeLog paths resolve against its working
            // directory.
            string activityLog = Path.Combine(folder, "C:/CEeLog/src/ce_activity_log.csv");
            CommEngineFixture.WaitFor(() => File.Exists(activityLog) && File.ReadAllText(activityLog).Contains("[CommEngine er startet]"));

            output = Run(folder, "ServiceControl", env, "/usr/lib/mono/4.5/installutil.exe", "/u CommEngineInstaller.dll");
            Assert.False(Alive(pid), output);
            Assert.DoesNotContain(ServiceName, File.ReadAllText(Path.Combine(services, "services.txt")));
        }
        finally
        {
            if (pid > 0 && Alive(pid)) Process.GetProcessById(pid).Kill();
            Directory.Delete(folder, true);
        }
    }

    [Fact]
    public void UpdaterUpdater_installs_the_downloaded_Updater_deletes_the_installers_and_starts_the_Updater()
    {
        string folder = Path.Combine(Path.GetTempPath(), "updater-tests-" + Guid.NewGuid().ToString("N"));
        string updates = Path.Combine(folder, "C:/CEeLog/src/client_updates/program_updates");
        string updater = Path.Combine(folder, "C:/Program Files (x86)/JALTANIX/eLog Updater");
        Directory.CreateDirectory(updates);
        Directory.CreateDirectory(updater);
        File.WriteAllText(Path.Combine(updates, "UpdaterInstaller.msi"), "msi");
        File.WriteAllText(Path.Combine(updates, "UpdaterUpdaterInstaller.msi"), "msi");
        File.Copy(Path.Combine(Stubs, "Updater/Updater"), Path.Combine(updater, "Updater"));
        try
        {
            string output = Run(folder, "msiexec", new(), Path.Combine(Bin, "UpdaterUpdater.exe"), "");

            Assert.EndsWith("\tinstall\tC:\\CEeLog\\src\\client_updates\\program_updates\\UpdaterInstaller.msi\tnone\tALLUSERS=1\n", File.ReadAllText(Path.Combine(folder, "msiexec.log")));
            Assert.Empty(Directory.GetFiles(updates));
            Assert.EndsWith("\tUpdaterUpdater\n", File.ReadAllText(Path.Combine(updater, "Updater.log")));
        }
        finally
        {
            Directory.Delete(folder, true);
        }
    }
}
