using System.ServiceProcess;
using System.Threading;
using CommEngine.Controller;
using CommEngine.Piping;
using CommEngine.REST_API;
using CommEngine.SatCom.FileWatchers;
using CommEngine.Services;
using ElogSupport.Services;

namespace CommEngine
{
    /// <summary>
    /// The Windows service "JALTANIX eLog CommEngine": starts the pipe server, the REST listener for the driver,
    /// the file watchers and the receipt checks.
    /// </summary>
    public class CommEngineService : ServiceBase
    {
        public const string Name = "JALTANIX eLog CommEngine";

        private CEController controller;

        public CommEngineService()
        {
            ServiceName = Name;
        }

        public static void Main()
        {
            Run(new CommEngineService());
        }

        protected override void OnStart(string[] args)
        {
            // Blocks until the config file is loaded, before the controller and anything below
            // run.
            JsonService.LoadConfigFile().Wait();
            controller = new CEController();

            // This runs after the controller constructor, which creates C:/CEeLog/src. The shipped
            // dictionary is copied only when none exists there, so an existing one is kept.
            if (!File.Exists("C:/CEeLog/src/dictionary.xml"))
                File.Copy(Path.Combine(Path.GetDirectoryName(new Uri(typeof(CommEngineService).Assembly.CodeBase).LocalPath), "dictionary.xml"), "C:/CEeLog/src/dictionary.xml");
            CEController.compr_dict = XOperations.ParseDictionarySync();

            // Background thread, so a listener that is still running does not hold the process
            // open after the service stops.
            new Thread(Listener.StartListening) { IsBackground = true }.Start();
            CE_FileWatcher.Init();
            CEController.CheckReceiptsJson();
            RecordReceipts.CheckReceiptStatus();
            CE_Piping.SendMessageToClient(XOperations.CreateIniWrapper()); // asks the eLog client for its vessel ID (its answer is a CED)
        }

        protected override void OnStop()
        {
            Listener.CloseListener();
            controller = null;
        }
    }
}
