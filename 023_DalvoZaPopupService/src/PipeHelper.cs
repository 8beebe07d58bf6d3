using System;
using System.IO.Pipes;
using System.Text;
using DalvoZa.Business.Entity.DC;
using DalvoZa.Common;
using DalvoZa.LogManagement;

namespace DalvoZa.Popup.Service
{
    /// <summary>
    /// Sends a PopupMessage to the popup host of every active user session, over the host's pipe
    /// (Constants.CLIENT_PIPE_NAME with the session id) in the form that DalvoZa.Net.Pipe.PipeServer
    /// reads: a 12-byte header message (size, type, status) and then the message as XML. The host
    /// answers with a header of its own.
    /// </summary>
    public class PipeHelper
    {
        private const int ConnectTimeoutMilliseconds = 5000;

        /// <summary>
        /// True when at least one host took the message. Failures are logged, never thrown.
        /// </summary>
        public bool ProcessMessage(PopupMessage message)
        {
            bool delivered = false;
            try
            {
                byte[] data = Encoding.UTF8.GetBytes(message.ToXml());
                foreach (WindowsUserSession session in new WinOSHelper().QueryWindowsSessions(string.Empty, true))
                {
                    delivered |= SendToSession(session.SessionID, data);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PipeHelper.ProcessMessage failed.");
            }
            return delivered;
        }

        private static bool SendToSession(int sessionId, byte[] data)
        {
            string pipeName = string.Format(Constants.CLIENT_PIPE_NAME, sessionId);
            try
            {
                using (NamedPipeClientStream pipe = new NamedPipeClientStream(".", pipeName, PipeDirection.InOut))
                {
                    pipe.Connect(ConnectTimeoutMilliseconds);
                    pipe.ReadMode = PipeTransmissionMode.Message;
                    byte[] header = new byte[12];
                    BitConverter.GetBytes((uint)data.Length).CopyTo(header, 0);
                    BitConverter.GetBytes(unchecked((uint)Constants.PipeMessageTypeToHost)).CopyTo(header, 4);
                    pipe.Write(header, 0, header.Length);
                    pipe.Write(data, 0, data.Length);
                    pipe.Flush();
                    pipe.Read(header, 0, header.Length);
                    return true;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PipeHelper: no host answered on {0}.", pipeName);
                return false;
            }
        }
    }
}
