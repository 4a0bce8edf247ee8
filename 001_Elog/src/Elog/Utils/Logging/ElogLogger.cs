using NLog;
using NLog.Config;
using NLog.Targets;
using static Elog.Classes.VersionHandler;
using System.IO;
using System.Runtime.InteropServices;

namespace Elog.Utils.Logging;

public static class ElogLogger
{

    private const string ArchiveFilePath = @"C:\Elog logs\Elog klient\archive\";
    
    public static NLog.ILogger NLog;
    public static string overwriteMaxArchiveFilesFromConfig;
    public static string overwriteMinLogLevelProdFromConfig;
    public static Boolean enableConsoleLogFromConfig;

    [DllImport("kernel32.dll")]
    static extern bool AllocConsole();

    public static void Setup(RuntimeEnvironments env)
    {
        TryEnableConsoleLog(env);
        NLog = LogManager.GetCurrentClassLogger();
        var config = LogManager.Configuration;
        createArchiveDir(ArchiveFilePath);
        setMaxArchiveFiles(config);
        if (env == RuntimeEnvironments.DEV || env == RuntimeEnvironments.PREPROD){
            SetMinimumLogLevel(config);
        }
        LogManager.ReconfigExistingLoggers();
    }

    private static void TryEnableConsoleLog(RuntimeEnvironments env)
    {
        if (enableConsoleLogFromConfig && (env == RuntimeEnvironments.DEV || env == RuntimeEnvironments.TEST))
        {
            AllocConsole();
        }
    }

    /// <summary>
    /// Writes a debug-level message to the log file and console
    /// </summary>
    /// <param name="message">The message to be written.</param>
    public static void Debug(string message)
    {
        NLog.Debug(message);
        #if DEBUG
            System.Diagnostics.Debug.WriteLine("DEBUG: " + message);
        #endif
    }

    /// <summary>
    /// Writes a info-level message to the log file and console.
    /// </summary>
    /// <param name="message">The message to be written.</param>
    public static void Info(string message)
    {
        NLog.Info(message);
        #if DEBUG
            System.Diagnostics.Debug.WriteLine("INFO: " + message);
        #endif
    }

    /// <summary>
    /// Writes a warn-level message to the log file and console.
    /// </summary>
    /// <param name="message">The message to be written.</param>
    public static void Warn(string message)
    {
        NLog.Warn(message);
        #if DEBUG
            System.Diagnostics.Debug.WriteLine("WARN: " + message);
        #endif
    }

    /// <summary>
    /// Writes an error-level message to the log file and console.
    /// </summary>
    /// <param name="message">The message to be written.</param>
    public static void Error(string message)
    {
        NLog.Error(message);
        #if DEBUG
            System.Diagnostics.Debug.WriteLine("ERROR: " + message);
        #endif
    }

    /// <summary>
    /// Writes an error-level message with exception to the log file and console.
    /// </summary>
    /// <param name="ex">The exception to be written.</param>
    /// <param name="message">The message to be written.</param>
    public static void Error(Exception ex, string message)
    {
        NLog.Error(ex, message);
        #if DEBUG
            System.Diagnostics.Debug.WriteLine($"ERROR: {message} - Exception: {ex}");
        #endif
    }

    /// <summary>
    /// This method will create the directory for the Nlog archive logfile if it doesn't allready exist.
    /// </summary>
    /// <param name="ArchiveFilePath">The path to be created.</param>
    private static void createArchiveDir(string ArchiveFilePath){
        if (!Directory.Exists(ArchiveFilePath))
        {
            Directory.CreateDirectory(ArchiveFilePath);
        }
    }

    /// <summary>
    /// Will override the max archive files property from config if present in config.xml. Otherwise it will be set to the value in NLog-config.xml.
    /// This is due to the location of the log files being subject to a variable number of users in the same AD and also it is one of the few kinds of files that gets runthrough in CI/CD process with releases.
    /// </summary>
    /// <param name="config">The NLog configuration being set at start.</param>
    private static void setMaxArchiveFiles(LoggingConfiguration config)
    {
        var fileTarget = config.FindTargetByName<FileTarget>("logfile");
        if (fileTarget != null && !string.IsNullOrEmpty(overwriteMaxArchiveFilesFromConfig))
        {
            try
            {            
                fileTarget.MaxArchiveFiles = int.Parse(overwriteMaxArchiveFilesFromConfig);
            }
            catch(Exception ex)
            {
                NLog.Warn(ex, "Could not set maxArchiveFiles, value " + overwriteMaxArchiveFilesFromConfig + " could not be parsed as an integer.");
            }
        }
    }

    /// <summary>
    /// Will override the minimum log level property from config if present in config.xml to production. Otherwise it will be defaulted to Error.
    /// This is the same as the default config.xml given at installation - as such it will result in no changes for users not utilising config.xml
    /// </summary>
    /// <param name="config">The NLog configuration being set at start.</param>
    private static void SetMinimumLogLevel(LoggingConfiguration config)
    {
        LogLevel minLevel = LogLevel.Error;
        try { minLevel = LogLevel.FromString(overwriteMinLogLevelProdFromConfig); } catch (Exception ex) { NLog.Warn(ex, "Could not set minimumLogLevel, value " + overwriteMinLogLevelProdFromConfig + " could not be translated to a LogLevel."); }
        foreach (var rule in config.LoggingRules)
        {
            rule.EnableLoggingForLevel(minLevel);
            rule.SetLoggingLevels(minLevel, LogLevel.Fatal);
        }
    }
}
