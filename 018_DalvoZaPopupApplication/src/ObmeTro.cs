/*
 * Runs a named pipe server for the current Windows session and answers each incoming request
 * through a new PipeRequestHandler. Start builds the pipe name from the session ID and registers
 * this object as the callback target for the PipeServer. IsRunning is true exactly while a
 * PipeServer instance is held. Start refuses when one is already held, and Stop refuses when none
 * is. Responses arriving from clients are ignored and acknowledged with 0.
 */
using System;
using DalvoZa.Net.Pipe;
using DalvoZa.Net;
using Cyvaro.FrameWork.LogManagement;
using Cyvaro.FrameWork;
using DalvoZa.Common;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// Process to process pipe comm receiver class
    /// </summary>
    public class ObmeTro : IPipeCallbackHandler
    {
        /// <summary>
        /// The {0} is filled with the current session ID, so each user session gets its own pipe
        /// name.
        /// </summary>
        private static string CLIENT_PIPE_NAME = @"__AbacusBillingClient__{0}";
        //non-global mutex will not work in different user session
        public static string CLIENT_MUTEX_NAME_FORMAT = @"Global\__AbacusClientMutex_{0}";
        private PipeServer _pipeServer = null;

        public short OnServerRequestReceived(PipeMessageHeader reqheader, byte[] reqdata, out PipeMessageHeader responseHeader, out byte[] responseData)
        {
            responseHeader = null;
            responseData = null;
            // A new handler is created for each request, so no handler state carries over from one
            // request to the next.
            PipeRequestHandler rqHandler = new PipeRequestHandler();
            return rqHandler.HandleServerRequest(reqheader, reqdata, out responseHeader, out responseData);
        }

        public short OnClientResponseReceived(PipeMessageHeader reqheader, byte[] reqdata)
        {
            return 0;        
        }

        public bool IsRunning 
        {
            get { return (_pipeServer != null); }
        }

        public bool Start()
        {
            try
            {
                if (IsRunning)
                {
                    LogManager.Trace("ObmeTro.Start", TraceCategoryType.ActionStep, "Server is already runnig");
                    return false;
                }

                // The session ID makes two logged-on users start separate servers instead of
                // competing for one pipe.
                string serverPipeName = String.Format(CLIENT_PIPE_NAME, WinOSHelper.GetCurrentUserSessionID());
                LogManager.Trace("ObmeTro.Start", TraceCategoryType.ActionStep, "pipename=",  serverPipeName);
                
                // The server is stored before Start runs. If Start returns false, IsRunning still
                // reports true and later Start calls are refused until Stop clears it.
                _pipeServer = new PipeServer(serverPipeName, this);
                bool bRet = _pipeServer.Start();

                LogManager.Trace("ObmeTro.Start", TraceCategoryType.ActionStep, "Pipe start status = "+bRet);
                return bRet;
            }
            catch (Exception ex)
            {
                LogManager.Trace("ObmeTro.Start", ex);
            }
            return false;
        }

        public bool Stop()
        {
            try
            {
                if (!IsRunning)
                {
                    LogManager.Trace("ObmeTro.Stop", TraceCategoryType.ActionStep, "Failed to stop as server is not running");
                    return false;
                }
                // If Stop throws, the reference is not cleared and IsRunning stays true.
                _pipeServer.Stop();
                _pipeServer = null;
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("ObmeTro.Stop", ex);
            }
            return false;
        }
    }
}
