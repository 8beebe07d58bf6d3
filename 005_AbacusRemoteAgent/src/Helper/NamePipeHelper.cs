using Abacus.Remote.Data;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.IO;
using System.IO.Pipes;

namespace Abacus.RemoteAgent.Helper
{
    /// <summary>
    /// Receives the remote console's answer: serves the pipe __AbacusRemoteClient__, waits for the
    /// console to connect and reads the PipeResult XML it writes.
    /// </summary>
    public class NamePipeHelper
    {
        public const string PipeName = "__AbacusRemoteClient__";

        /// <summary>
        /// The console's result, or null when none came within timeoutInSec or it could not be read.
        /// </summary>
        public PipeResult StartPipeServer(int timeoutInSec)
        {
            try
            {
                using (NamedPipeServerStream server = new NamedPipeServerStream(PipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
                {
                    if (!server.WaitForConnectionAsync().Wait(TimeSpan.FromSeconds(timeoutInSec)))
                    {
                        LogHelper.LogError("NamePipeHelper.StartPipeServer : No reply within {0} s.", timeoutInSec);
                        return null;
                    }
                    using (StreamReader reader = new StreamReader(server))
                    {
                        return reader.ReadToEnd().FromXMLToObject<PipeResult>();
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "NamePipeHelper.StartPipeServer failed.");
                return null;
            }
        }
    }
}
