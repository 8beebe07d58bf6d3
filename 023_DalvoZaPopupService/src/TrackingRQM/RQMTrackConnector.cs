using System;
using System.IO;
using System.IO.Pipes;
using System.Threading.Tasks;
using DalvoZa.LogManagement;

namespace DalvoZa.Popup.Service.TrackingRQM
{
    /// <summary>
    /// Talks to the tracking client (AbacusClientTrackingService.exe /RQM, which is not in this
    /// repository) over its named pipe: one command line out, one reply line back. The pipe name
    /// and the commands are this project's own, as the client's side is not here.
    /// </summary>
    public class RQMTrackConnector
    {
        public const string TrackingPipeName = "__AbacusTrackingRQM__";
        private const int TimeoutMilliseconds = 5000;

        /// <summary>
        /// True when the client's pipe server answers a ping.
        /// </summary>
        public bool VerifyPipeCommunication()
        {
            return SendCommand("ping") != null;
        }

        /// <summary>
        /// Asks the client to read its devices again; true when it answered.
        /// </summary>
        public bool SyncDevice()
        {
            return SendCommand("syncdevice") != null;
        }

        private static string SendCommand(string command)
        {
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", TrackingPipeName, PipeDirection.InOut))
                {
                    pipe.Connect(TimeoutMilliseconds);
                    StreamWriter writer = new StreamWriter(pipe);
                    writer.WriteLine(command);
                    writer.Flush();
                    Task<string> reply = new StreamReader(pipe).ReadLineAsync();
                    if (reply.Wait(TimeoutMilliseconds))
                        return reply.Result;
                    LogHelper.LogError("RQMTrackConnector: no reply to {0}.", command);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "RQMTrackConnector: command {0} failed.", command);
            }
            return null;
        }
    }
}
