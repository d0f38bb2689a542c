/*
 * Listens on a named pipe from a background thread and logs each line a client sends. Run starts
 * the thread. Receive serves one client at a time and disconnects when that client's stream ends
 * so it can wait for the next one. An exception ends the loop for good after a warning.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

using ExecuterUtility;

namespace ExecuterLib.Receiver
{
    public class RequestReceiver
    {
        public void Run()
        {
            Thread thread = new Thread(Receive);
            // A background thread does not keep the process alive once the foreground threads
            // exit.
            thread.IsBackground = true;
            thread.Start();
        }

        private void Receive()
        {
            try
            {
                using (NamedPipeServerStream pipe = new NamedPipeServerStream(ExecuterConfig.PipeName))
                using (StreamReader reader = new StreamReader(pipe))
                {
                    while (true)
                    {
                        pipe.WaitForConnection();
                        string line;
                        while ((line = reader.ReadLine()) != null)
                            EngineLog.Info("[Receiver] Request=" + line);
                        // The server must disconnect before WaitForConnection can accept another
                        // client.
                        pipe.Disconnect();
                    }
                }
            }
            catch (Exception ex)
            {
                EngineLog.Warn("[Receiver] Receive fail. (" + ex.Message + ")");
            }
        }
    }
}
