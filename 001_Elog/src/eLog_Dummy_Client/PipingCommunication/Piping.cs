/*
 * Sends XML requests to a local named-pipe server called CommEngine, receives replies on a pipe
 * server called ElogClient, and starts, stops and queries the Windows service named by
 * CommEngineServiceName. The send methods share one path: open a new client connection, wait up to
 * timeout milliseconds to connect, build the payload with a Wrapper call, write its ToString text,
 * then close. Each connection carries a single write. Receiving is separate: StartListening loops
 * on the calling thread for as long as the shared static flag is true, so flag must be set before
 * it is called. Each non-empty incoming message is handed to
 * ClientController.ProcessCommunication.
 */
using System;
using System.IO;
using System.IO.MemoryMappedFiles;
using System.IO.Pipes;
using System.ServiceProcess;
using System.Xml.Linq;
using System.Diagnostics;
using System.Threading.Tasks;
using Elog.Classes;
using ElogSupport.Services.Utility.Src;
using System.Xml.Serialization;
using System.Buffers.Text;
using System.Net.Mail;
using eLog_Dummy_Client.Controller;
using System.Security.Cryptography;

namespace eLog_Dummy_Client.PipingCommunication;

public class Piping
{
    /// <summary>
    /// Service name that IsCEServiceRunning, StartCEService and StopCEService pass to
    /// ServiceController to find the service.
    /// </summary>
    private static string CommEngineServiceName = "JALTANIX eLog CommEngine";

    /// <summary>
    /// Loop condition for StartListening. Setting it to false takes effect only after the current
    /// blocking wait returns and that message has been handled.
    /// </summary>
    public static bool flag { get; set; }

    /// <summary>
    /// Declared async void, so callers cannot await it or observe its errors; a connect timeout or
    /// a wrapper failure is only written to debug output.
    /// </summary>
    public static async void SendStartupData(int timeout)
    {
        try
        {

            using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
            // Throws TimeoutException if the CommEngine server does not accept within timeout
            // milliseconds, and the catch below handles it.
            pipeClient.Connect(timeout);
            using StreamWriter stream = new StreamWriter(pipeClient);
            {
                var strr = await DummyClient.Services.Wrapper.GetStartupWrapper();
                stream.Write(strr.ToString());
                // Closing the writer flushes its buffered text and closes the pipe with it.
                stream.Close();
                pipeClient.Close();
                pipeClient.Dispose();
            }
        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex);
        }
    }

    /// <summary>
    /// Wraps the single element in a new XDocument and passes it to WrapElogXML with the
    /// forceSendViaSatcom flag; errors are logged, not rethrown.
    /// </summary>
    public static async Task SendFragment(XElement element, int timeout, bool forceSendViaSatcom = false)
    {
        try
        {
            using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
            using StreamWriter stream = new StreamWriter(pipeClient);
            {
                // A timeout here throws before anything is written, so the payload is never built.
                pipeClient.Connect(timeout);
                if (pipeClient.IsConnected)
                {
                    var strr = await DummyClient.Services.Wrapper.WrapElogXML(new XDocument(element), forceSendViaSatcom);
                    stream.Write(strr.ToString());
                    // Flush pushes the buffered text onto the pipe before the writer and the pipe
                    // are closed.
                    stream.Flush();
                    stream.Close();
                    pipeClient.Close();
                }
            }

        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex);
        }
    }

    /// <summary>
    /// Follows the same send sequence as SendFragment, but builds the payload from a Besked through
    /// WrapFmcDtuMsg.
    /// </summary>
    public static async Task SendMessage(Besked besked, int timeout, bool forceSendViaSatcom = false)
    {
        try
        {
            using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
            using StreamWriter stream = new StreamWriter(pipeClient);
            {
                pipeClient.Connect(timeout);
                if (pipeClient.IsConnected)
                {
                    // The wrapper call runs as a thread-pool task, but it is awaited, so writing
                    // starts only after the document is built.
                    var doc = await Task.Run(async () =>
                    {
                        return await DummyClient.Services.Wrapper.WrapFmcDtuMsg(besked, forceSendViaSatcom);
                    });
                    stream.Write(doc.ToString());
                    stream.Flush();
                    stream.Close();
                    pipeClient.Close();
                }
            }

        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex);
        }
    }

    /// <summary>
    /// seqNo and pageno go to the wrapper exactly as given; nothing here checks them.
    /// </summary>
    public static async Task ReRequestReceipts(string seqNo, string pageno, int timeout)
    {
        try
        {
            using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
            using StreamWriter stream = new StreamWriter(pipeClient);
            {
                pipeClient.Connect(timeout);
                if (pipeClient.IsConnected)
                {
                    var doc = await Task.Run(async () =>
                    {
                        return await DummyClient.Services.Wrapper.ReRequestReceipts(seqNo, pageno);
                    });
                    stream.Write(doc.ToString());
                    stream.Flush();
                    stream.Close();
                    pipeClient.Close();
                }
            }

        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex);
        }
    }

    /// <summary>
    /// There is no try/catch, so a connect timeout or a wrapper exception faults the returned Task
    /// and reaches the caller that awaits it.
    /// </summary>
    public static async Task RequestNewComplete(int timeout, bool forceSendViaSatcom = false)
    {
        using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
        using StreamWriter stream = new StreamWriter(pipeClient);
        {
            {
                pipeClient.Connect(timeout);

                if (pipeClient.IsConnected)
                {
                    var doc = await Task.Run(async () =>
                    {
                        return await DummyClient.Services.Wrapper.RequestCompleteLogbook(forceSendViaSatcom);
                    });
                    stream.Write(doc.ToString());
                    stream.Flush();
                    stream.Close();
                    pipeClient.Close();
                }
            }

        }
    }
    /// <summary>
    /// Private and without error handling; exceptions reach the caller through the returned Task.
    /// </summary>
    private static async Task CheckForMiscUpdate(int timeout, bool forceSendViaSatcom = false)
    {
        using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
        using StreamWriter stream = new StreamWriter(pipeClient);
        {
            {
                pipeClient.Connect(timeout);
                if (pipeClient.IsConnected)
                {
                    var doc = await Task.Run(async () =>
                    {
                        return await DummyClient.Services.Wrapper.CheckForMiscUpdatesWrapper(forceSendViaSatcom);
                    });
                    stream.Write(doc.ToString());
                    stream.Flush();
                    stream.Close();
                    pipeClient.Close();
                }
                
            }

        }
    }

    /// <summary>
    /// Uses the no-download wrapper; failures are written to debug output and not rethrown.
    /// </summary>
    public static async Task CheckForDataUpdateNoDownload(int timeout, bool forceSendViaSatcom = false)
    {
        try
        {
            using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
            using StreamWriter stream = new StreamWriter(pipeClient);
            {
                {

                    pipeClient.Connect(timeout);
                    if (pipeClient.IsConnected)
                    {
                        var doc = await Task.Run(async () =>
                        {
                            return await DummyClient.Services.Wrapper.CheckForDataUpdatesNoDownloadWrapper(forceSendViaSatcom);
                        });
                        stream.Write(doc.ToString());
                        stream.Flush();
                        stream.Close();
                        pipeClient.Close();
                    }
                }

            }
        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex);
        }
    }

    public static async Task CheckForDataUpdate(int timeout, bool forceSendViaSatcom = false)
    {
        try
        {
            using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
            using StreamWriter stream = new StreamWriter(pipeClient);
            {
                {

                    pipeClient.Connect(timeout);
                    if (pipeClient.IsConnected)
                    {
                        var doc = await Task.Run(async () =>
                        {
                            return await DummyClient.Services.Wrapper.CheckForDataUpdatesWrapper(forceSendViaSatcom);
                        });
                        stream.Write(doc.ToString());
                        stream.Flush();
                        stream.Close();
                        pipeClient.Close();
                    }
                }

            }
        }
        catch (Exception ex)
        {
            // The exception is caught and discarded without logging, so the returned Task
            // completes normally even when the send failed.
            ex.ToString();
        }
    }

    /// <summary>
    /// No try/catch here: connect and wrapper failures surface through the returned Task.
    /// </summary>
    public static async Task CheckForProgramUpdate(int timeout, bool forceSendViaSatcom = false)
    {
        using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
        using StreamWriter stream = new StreamWriter(pipeClient);
        {
            {
                pipeClient.Connect(timeout);
                if (pipeClient.IsConnected)
                {
                    var doc = await Task.Run(async () =>
                    {
                        return await DummyClient.Services.Wrapper.CheckForProgramUpdatesWrapper(forceSendViaSatcom);
                    });
                    stream.Write(doc.ToString());
                    stream.Flush();
                    stream.Close();
                    pipeClient.Close();
                }
                
            }

        }
    }

    /// <summary>
    /// Sends the request built by ValidateVesselInformationWrapper; exceptions propagate to the
    /// caller.
    /// </summary>
    public static async Task ValidateVesselInformation(Besked besked, int timeout, bool forceSendViaSatcom = false)
    {
        using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
        using StreamWriter stream = new StreamWriter(pipeClient);
        {
            {
                pipeClient.Connect(timeout);
                if (pipeClient.IsConnected)
                {
                    var doc = await Task.Run(async () =>
                    {
                        return await DummyClient.Services.Wrapper.ValidateVesselInformationWrapper(forceSendViaSatcom);
                    });
                    stream.Write(doc.ToString());
                    stream.Flush();
                    stream.Close();
                    pipeClient.Close();
                }
            }

        }
    }

    /// <summary>
    /// Sends the request built by PingTimeoutWrapper; errors are logged only.
    /// </summary>
    public static async Task GetPingTimeout(int timeout, bool forceSendViaSatcom = false)
    {
        try
        {
            using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
            using StreamWriter stream = new StreamWriter(pipeClient);
            {
                {
                    pipeClient.Connect(timeout);
                    if (pipeClient.IsConnected)
                    {
                        var doc = await Task.Run(async () =>
                        {
                            return await DummyClient.Services.Wrapper.PingTimeoutWrapper(forceSendViaSatcom);
                        });
                        stream.Write(doc.ToString());
                        stream.Flush();
                        stream.Close();
                        pipeClient.Close();
                    }
                }

            }
        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex);
        }
    }

    /// <summary>
    /// start_stop is forwarded to TogglePosDataSendingWrapper; exceptions propagate to the caller.
    /// </summary>
    public static async Task TogglePosDataSending(bool start_stop, int timeout, bool forceSendViaSatcom = false)
    {
        using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
        using StreamWriter stream = new StreamWriter(pipeClient);
        {
            {
                pipeClient.Connect(timeout);
                if (pipeClient.IsConnected)
                {
                    var doc = await Task.Run(async () =>
                    {
                        return await DummyClient.Services.Wrapper.TogglePosDataSendingWrapper(start_stop);
                    });
                    stream.Write(doc.ToString());
                    stream.Flush();
                    stream.Close();
                    pipeClient.Close();
                }
            }

        }
    }


    public static void StopListening()
    {
    }

    /// <summary>
    /// Blocks the calling thread until flag becomes false, so callers that must keep working need
    /// to run it on a separate thread; it returns at once if flag is false on entry.
    /// </summary>
    public static void StartListening() {

        
        // The try statement is the body of this outer loop, so after an exception is logged,
        // listening starts again as long as flag is still true.
        while (flag)
        try
        {
            while (flag)
            {
                // A fresh server is created on each round, limited to one instance and byte mode,
                // and it is disposed when the iteration ends.
                using var pipeServer = new NamedPipeServerStream("ElogClient", PipeDirection.InOut,
                    1, PipeTransmissionMode.Byte, PipeOptions.None);
                StreamReader sr = new StreamReader(pipeServer);
                // Blocks until a client connects; flag is not checked again during this wait.
                pipeServer.WaitForConnection();
                    // Reads until the client closes its end, so one message is everything a single
                    // client writes before it closes.
                    string xmldata = sr.ReadToEnd();

                    // An empty read means the client closed without writing anything; it is logged
                    // and not passed on.
                    if(xmldata.Equals(""))
                    {
                        Debug.WriteLine("Der gik noget galt - empty string modtaget fra CommEngine");
                    }
                    else
                    {
                        ClientController.ProcessCommunication(xmldata);
                    }


                    // Drops the client if it is still attached before the server is disposed and
                    // the next round begins.
                    if (pipeServer.IsConnected)
                        pipeServer.Disconnect();

            }

        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex.ToString());

        }
    }

    public static bool IsPipeConnected() //Doesnt work correct
    {
        try
        {
            return true;
        }
        catch (Exception)
        {
            return false;
        }

    }
    /// <summary>
    /// Returns false when the service is in any state other than Running, and also when querying it
    /// throws, for example when the service is not installed.
    /// </summary>
    public static bool IsCEServiceRunning()
    {
        try
        {
            ServiceController controller = new ServiceController(CommEngineServiceName);
            return controller.Status == ServiceControllerStatus.Running;
        }
        catch (Exception)
        {
            return false;
        }

    }

    /// <summary>
    /// Requests a start and returns without waiting for the Running state; failures are logged by
    /// their message only.
    /// </summary>
    public static void StartCEService()
    {
        try
        {
            ServiceController controller = new ServiceController(CommEngineServiceName);
            controller.Start();
        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex.Message);
        }
    }

    /// <summary>
    /// Requests a stop without waiting for the Stopped state; failures are logged by their message
    /// only.
    /// </summary>
    public static void StopCEService()
    {
        try
        {
            ServiceController controller = new ServiceController(CommEngineServiceName);
            controller.Stop();
        }
        catch (Exception ex)
        {
            Debug.WriteLine(ex.Message);
        }
    }

    /// <summary>
    /// Returns immediately; the work runs on a background thread, which does not keep the process
    /// alive at exit.
    /// </summary>
    public static void SendResetActivityLogRequest()
    {
        try
        {
             new System.Threading.Thread(async () =>
            {
                try
                {
                // Sending is skipped when the service is not running, because the parameterless
                // Connect below waits with no timeout.
                if (!IsCEServiceRunning())
                    return;

                using var pipeClient = new NamedPipeClientStream(".", "CommEngine", PipeDirection.InOut);
                using StreamWriter stream = new StreamWriter(pipeClient);
                {
                    pipeClient.Connect();

                    stream.Write((await DummyClient.Services.Wrapper.GetResetWrapper()).ToString());

                    stream.Flush();
                    stream.Close();

                    pipeClient.Close();
                    pipeClient.Dispose();
                }
                }
                catch (Exception ex)
                {
                    // Errors raised inside the thread are logged here; the outer catch covers only
                    // creating and starting the thread.
                    Debug.WriteLine(ex);
                }
            }) { IsBackground = true }.Start();
        }
        catch (Exception)
        {
        }

        
    }

}
