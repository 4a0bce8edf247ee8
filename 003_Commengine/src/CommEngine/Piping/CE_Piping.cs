/*
 * Runs a named pipe server that receives text transmissions and passes each one to the controller.
 * It also opens short-lived client connections to a second pipe, either to send a message or to
 * test whether the process behind that pipe is running. StartListening loops over a single server
 * instance held in a static field. On any error it logs, disposes that instance and calls itself
 * again to rebuild it.
 */
using CommEngine.Controller;
using CommEngine.Logging;
using ElogSupport.Services.Utility;
using System.Diagnostics;
using System.IO.Pipes;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Text;
using ElogSupport.Services.Utility.Src;

namespace CommEngine.Piping
{
    public class CE_Piping
    {
        private static NamedPipeServerStream pipeServer;

        public async static void StartListening()
        {
            try
            {
                PipeSecurity ps = new PipeSecurity();
                // The world SID makes the access rule below grant read/write to processes running
                // under any account.
                SecurityIdentifier securityIdentifier = new SecurityIdentifier(WellKnownSidType.WorldSid, null);

                ps.SetAccessRule(new PipeAccessRule(securityIdentifier,
                                      PipeAccessRights.ReadWrite, AccessControlType.Allow));

                // A maximum of one instance means only one client can be connected at a time. The
                // zero buffer sizes leave sizing to the system.
                pipeServer = NamedPipeServerStreamAcl.Create("CommEngine",
                         PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.None,
                         0, 0, ps, HandleInheritability.None);

                // Wait for a connection
                while (true)
                {
                    await Logger.LogLine_Activity("Server started, listening/waiting for eLog client pipe to connect..");

                    // Blocks the thread synchronously until a client connects.
                    pipeServer.WaitForConnection();

                    // The reader is never disposed, because disposing it would also close
                    // pipeServer, which the loop reuses.
                    StreamReader strr = new StreamReader(pipeServer);

                    // ReadToEnd returns only after the client closes its end, so each connection
                    // delivers exactly one complete message.
                    CEController.ClientTransmissionReceived(strr.ReadToEnd());

                    // Disconnecting frees the single instance so the next WaitForConnection can
                    // accept a new client.
                    pipeServer.Disconnect();
                }
            }
            catch (Exception ex)
            {
                await Logger.LogLine_Exception("", ex.Message, ex.ToString(), "fejl ved modtagelse af transmission fra eLog klient via pipe", LogType.IncomingPipeFromELogClient);

                if (pipeServer != null && pipeServer.IsConnected)
                {
                    pipeServer.Disconnect();
                }

                pipeServer?.Dispose();
                pipeServer = null;

                // Rebuilds the server from scratch. Because the method is async void, this call is
                // not awaited.
                StartListening();
            }
        }
        
        public async static void SendMessageToClient(string msg)
        {
            try
            {
                // Sending runs on a background thread, so the caller returns at once and a pending
                // connect does not keep the process alive.
                new Thread(async () =>
                {
                    try
                    {
                        using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", "ElogClient", PipeDirection.InOut))
                            using (StreamWriter strw = new StreamWriter(pipeClient))
                            {
                                Logger.LogLine_Activity("Pipe connecting, waiting for eLog client server pipe..");

                                // Connect without a timeout waits indefinitely until the server
                                // pipe exists.
                                pipeClient.Connect();

                                // The text sits in the writer's buffer and is flushed when strw is
                                // disposed. Closing the pipe then lets the receiver's read
                                // complete.
                                strw.Write(msg);
                            }
                    }
                    catch (Exception threadEx)
                    {
                        await Logger.LogLine_Exception("", threadEx.Message, threadEx.ToString(), msg, LogType.OutgoingPipeToElogClient);
                    }
                }) { IsBackground = true }.Start();


            }
            catch (Exception ex)
            {
                await Logger.LogLine_Exception("", ex.Message, ex.ToString(), msg, LogType.OutgoingPipeToElogClient);
            }
        }

        public async static Task<bool> IsPipeConnected()
        {
            try
            {
                using (NamedPipeClientStream pipeClient = new NamedPipeClientStream(".", "ElogClient", PipeDirection.InOut))
                using (StreamWriter strw = new StreamWriter(pipeClient))
                {
                    await Logger.LogLine_Activity("Server started, waiting for connection..");

                    // Throws if no server answers within 1000 ms, which leads to the catch and a
                    // false result.
                    pipeClient.Connect(1000);
                    byte[] _buffer = Encoding.Unicode.GetBytes("");
                    pipeClient.Write(_buffer);

                    await Logger.LogLine_Activity("Kunne godt forbinde til eLog klient, eLog klient kører");

                    return true;
                }
            }
            catch (Exception ex)
            {
                await Logger.LogLine_Activity("Kunne IKKE forbinde til eLog klient, eLog klient kører IKKE");

                string stack_trace;

                if (ex.StackTrace != null)
                {
                    // Records the current call stack, with file and line information, rather than
                    // the exception's own trace.
                    stack_trace = await Logger.StacktraceSmartFilter(new StackTrace(true));
                }
                else
                {
                    stack_trace = "stacktrace was null";
                }

                await Logger.LogLine_Exception("test forbindelse til eLog klient", ex.Message, stack_trace, "eLog klient kører IKKE", LogType.OutgoingPipeToElogClient);

                return false;
            }
        }
    }
}
