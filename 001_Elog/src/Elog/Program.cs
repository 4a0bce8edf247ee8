using Elog.Classes;
using Elog.Interfaces;
using Elog.Utils.Logging;

namespace Elog;

static class Program
{
    [STAThread]
    static void Main()
    {
        VersionHandler.RuntimeVersion = VersionHandler.RuntimeVersions.Drift;
        VersionHandler.RuntimeEnvironment = VersionHandler.RuntimeEnvironments.PROD;
        Globals.isRuntimeVersionSet = true;
        Globals.isRuntimeEnvironmentSet = true;
        // The environment must be set before this call, since it decides the console and log-level
        // settings.
        ElogLogger.Setup(VersionHandler.RuntimeEnvironment);

        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);

        Directory.CreateDirectory(FolderInfo.DataFolder);
        var regbase = new RegBaseSupport();
        if (!File.Exists(Path.Combine(FolderInfo.DataFolder, "elog.mdb")))
            regbase.SetDatabaseTjek(); // a new data folder is checked as after an installation

        IModel SQL = new Model();
        if (regbase.GetDatabaseTjek() == "1")
        {
            DatabaseTjek(SQL);
            // Cleared only after the check has finished, so a check that throws runs again at the
            // next start.
            regbase.ClearDatabaseTjek();
        }

        Application.Run(new frmStart(SQL));
        Environment.Exit(0); // ClientController's pipe and REST listener threads would keep the process alive
    }

    // The tables that are missing are made, and the reference data in the data folder is loaded.
    static void DatabaseTjek(IModel SQL)
    {
        foreach (TableView table in TableViewList.GetTableList)
            if (SQL.TableNotFound(table.TableName))
                typeof(IModel).GetMethod(table.CreateMethod)?.Invoke(SQL, null);
        SQL.CreateRefDataCatalogIfPossible();
        new frmRefDataLoad(SQL, null).ShowDialog();
    }
}
