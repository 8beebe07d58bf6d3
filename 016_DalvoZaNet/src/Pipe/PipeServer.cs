/*
 * Serves request/reply exchanges over a named pipe, one client at a time, and passes each request
 * to an IPipeCallbackHandler. Start launches a worker thread. That thread creates a message-mode
 * server stream, arms an asynchronous connection wait and then blocks on a stop event. Each
 * connection runs RequestHandlerThread on a callback thread, which reads a header message and a
 * data message, gets a reply from the handler, writes it through ProcessResponse, disconnects and
 * arms the next wait. Stop signals the event and closes the stream. The stream, thread and event
 * fields are shared by all of these, and together they decide IsRunning.
 */
using System;
using System.IO;
using System.IO.Pipes;
using System.Threading;

namespace DalvoZa.Net.Pipe
{
    public class PipeServer
    {
        /// <summary>
        /// Checked for null by the constructor, then called once per connection with the parsed
        /// header and the raw data bytes.
        /// </summary>
        private IPipeCallbackHandler _hanlder;
        /// <summary>
        /// Created by the worker thread rather than by Start, and shared with the connection
        /// callbacks, ProcessResponse and Stop; this single instance serves each client in turn.
        /// </summary>
        private NamedPipeServerStream _pipeStream;
        private Thread _mainServerThread;
        private string _PipeName=string.Empty;
        /// <summary>
        /// Auto-reset event whose only waiter is the worker thread; Stop sets it to end that
        /// thread's wait.
        /// </summary>
        private EventWaitHandle _StopServerEvent;

        /// <summary>
        /// Rejects a null name, then an empty name, then a null handler, each with a plain
        /// Exception, so a constructed server always has both; a null name with a null handler
        /// reports the name.
        /// </summary>
        public PipeServer(string PipeName,IPipeCallbackHandler handler)
        {
            _PipeName = PipeName;
            _hanlder = handler;
            if (_PipeName == null)
            {
                throw new Exception("Invalid Pipename");
            }
            if (_PipeName == string.Empty)
            {
                throw new Exception(" Pipename Can not be Empty");
            }
            if (_hanlder == null)
            {
                throw new Exception("Invalid handler");
            }

            
        }
        /// <summary>
        /// This function can be used to start the pipe server 
        /// </summary>
        public bool Start()
        {
            Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.Start", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "New start request name=" + _PipeName);
                
            // Needs stream, thread and event all set, so a second Start while serving is logged
            // and refused with false and no side effects.
            if (IsRunning())
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.Start", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "server is already running=" + _PipeName);
                return false;
            }
             try
             {
                 // A new non-signalled event and a new thread are made on each start, so a stopped
                 // server can be started again. The stream is assigned later by the worker, so
                 // IsRunning can still read false just after Start returns true.
                 _StopServerEvent=new EventWaitHandle(false,EventResetMode.AutoReset);
                 _mainServerThread=new Thread(ServerMainThread);
                 _mainServerThread.Start();
                 Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.Start", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "Successfully started pipeserver=" + _PipeName);
                 return true;
             }
             catch (System.Exception ex)
             {
                 // A failure to create or start the thread is only logged and reported as false.
                 Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.Start", ex);
             }
             return false;
        }
        /// <summary>
             /// This function can be used to stop the pipe server 
             /// </summary>
             /// <returns></returns>
             public bool Stop()
             {
            try
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.Stop", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "Stop request received for=" + _PipeName);

                // Stop on a server that is not running, or whose worker has not yet created the
                // stream, returns false and changes nothing.
                if(!IsRunning())
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.Stop", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "Server isn not started =" + _PipeName);
                    return false;
                }
                //Send Stop Event
                _StopServerEvent.Set();
                // The brief pause gives the worker thread a chance to return from WaitOne before
                // the event and thread fields are cleared.
                Thread.Sleep(10);
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.Stop", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "Resetting for stop");
                // Clearing these makes IsRunning false, which lets a later Start build a fresh
                // event and thread.
                _StopServerEvent = null;
                _mainServerThread = null;
                // Closing the stream ends its pending wait and frees the pipe name for a later Start.
                _pipeStream.Close();
                _pipeStream = null;
                return true;
            }
            catch(System.Exception ex)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.Stop", ex);
            }
            return false;
        }
        /// <summary>
        /// Body of the worker thread: creates the server stream, arms the first connection wait and
        /// then blocks until Stop sets the event; connections themselves are handled on callback
        /// threads, not here.
        /// </summary>
        private void ServerMainThread(Object o)
        {
            try
            {
                //Start servering 
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.ServerMainThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "Starting named pipe server name=" + _PipeName);
                // Message mode keeps each client write as one message, which the request reader
                // relies on to split header from data; Asynchronous is required for
                // BeginWaitForConnection.
                _pipeStream = new NamedPipeServerStream(_PipeName, PipeDirection.InOut, NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Message, PipeOptions.Asynchronous);
                //keep waiting for clients in async manner   
                { Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.ServerMainThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "Waiting for the clients to connect"); }
                // RequestHandlerThread runs when a client connects, and it arms every later wait
                // itself.
                _pipeStream.BeginWaitForConnection(new AsyncCallback(RequestHandlerThread), null);
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.ServerMainThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "Entering to waiting loop");
                // Blocks this thread until Stop; afterwards the thread only logs and ends, and the
                // stream is closed by Stop, not here.
                _StopServerEvent.WaitOne();
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.ServerMainThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "Stop Event received for=" + _PipeName);

            }
            catch (System.Exception ex)
            {
                // If creating the stream throws, _pipeStream stays null, so IsRunning stays false
                // and Stop refuses; the thread ends with only a log entry.
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.ServerMainThread",ex);
            }

        }
        /// <summary>
        /// Runs on a callback thread for each connection and re-arms the wait in the finally block
        /// once the client is disconnected, so only one client is served at a time.
        /// </summary>
        private void RequestHandlerThread(IAsyncResult connection)
        {
            Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "-- New client request for=" + _PipeName);
            // Default reply header (status 0, type 100, size 0), sent when no request header is
            // parsed.
            PipeMessageHeader respheader = new PipeMessageHeader();
            respheader.status =0;
            respheader.type = 100;
            respheader.size = 0;
            byte[] messagedata = null;
            PipeMessageHeader reqheader = null;
            byte[] reqdata=null;
            try
            {
                try
                {
                    // Completes the wait armed by the worker thread or by the previous callback;
                    // it throws, for example, once Stop has closed the stream.
                    _pipeStream.EndWaitForConnection(connection);
                }
                catch (System.Exception ex)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread",ex);
                    // Returning here still runs the finally block; with no client connected its
                    // reply and Disconnect fail, so the wait is not re-armed.
                    return;
                }
                try
                {
               
                    byte[] readbytes;
                    int hdrbytes;
                    int totalbytes;
                    MemoryStream ms;
                    // Counts messages read: the first is the header, the second is the data, and
                    // the loop ends after two.
                    int rcvhdr = 0;
                    totalbytes = 0;
                    while (_pipeStream.CanRead)
                    {
                        // Each message is gathered in 256-byte reads until IsMessageComplete; a
                        // 600-byte message takes three reads of 256, 256 and 88 bytes.
                        readbytes = new byte[256];
                        ms = new MemoryStream();
                        do
                        {
                            hdrbytes = _pipeStream.Read(readbytes, 0, readbytes.Length);
                            ms.Write(readbytes, 0, hdrbytes);
                            totalbytes+= hdrbytes;

                           
                        } while (_pipeStream.IsMessageComplete == false);
                       
                        byte[] data;
                        data = ms.ToArray();
                        if (rcvhdr == 0)
                        {
                            // PipeMessageHeader.Marshal turns the first message's bytes into the
                            // request header object.
                            reqheader = PipeMessageHeader.Marshal(data);
                            rcvhdr++;
                        }
                        else
                        {
                            // The second message is handed to the handler as raw bytes, unparsed.
                            reqdata = data;
                            rcvhdr ++;
                        }
                        if (rcvhdr >= 2)
                            break;
                        
                    }

                    try
                    {
                        short rv;
                        if (reqheader != null)
                        {
                            if (_hanlder != null)
                            {
                                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "CallingHandler...");
                                // The handler fills the reply header and body through out
                                // parameters; its short return value is only logged. A null header
                                // from here is replaced in the finally block.
                                rv = _hanlder.OnServerRequestReceived(reqheader,reqdata, out respheader, out messagedata);
                                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "handler retvalue(rv=" + rv.ToString(), ",hdr=", (respheader == null ? "null" : "valid"), "respdata=", (messagedata == null ? "0" : messagedata.Length.ToString()));
                            }
                            else
                            {
                                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, "handler is null");
                            }
                        }
                        else
                        {
                            // With no parsed header the handler is skipped, and the default header
                            // built at the top is sent.
                            Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "reqheader is null sending default fail message");
                        }

                    }
                    catch (System.Exception ex1)
                    {
                        Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread", ex1);
                    }
                }
                catch (System.Exception ex2)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread",ex2);
                }

            }
            finally
            {
                // The reply is always attempted here, so a null header from the handler is
                // replaced with the same default values as at the top.
                if (respheader == null)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, "response header is null while sending response");
                    respheader = new PipeMessageHeader();
                    respheader.size = 0;
                    respheader.status = 0;
                    respheader.type = 100;//Response to an unknown client
                }
                byte[] data;
                // PipeMessageHeader.UnMarchal turns the header object back into bytes for the
                // first reply message.
                data = PipeMessageHeader.UnMarchal(respheader);
                // Disconnect throws when no client is connected (the wait failed) or when Stop has
                // closed the stream; the wait is then not re-armed.
                try
                {
                    // Order matters: the reply is written and drained before Disconnect, and only
                    // after Disconnect can the same instance accept the next client.
                    ProcessResponse(data, messagedata);
                    _pipeStream.Disconnect();
                    _pipeStream.BeginWaitForConnection(new AsyncCallback(RequestHandlerThread), null);
                }
                catch (System.Exception ex)
                {
                    Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread", ex);
                }
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("PipeServer.RequestHandlerThread", Cyvaro.FrameWork.LogManagement.TraceCategoryType.System, "end");
            }
        }
       
        /// <summary>
        /// The header and the data are written as two separate messages, matching the two-message
        /// request format; a null part is skipped. It returns once the client has read them, so the
        /// Disconnect that follows drops nothing.
        /// </summary>
        private void ProcessResponse(byte[] hedaerdata,byte[] responsedata)
        {
            try
            {
                // Flushes before writing; each write is skipped if the stream cannot write at that
                // moment.
                _pipeStream.Flush();
                if (hedaerdata != null)
                {
                    if (_pipeStream.CanWrite)
                        _pipeStream.Write(hedaerdata, 0, hedaerdata.Length);
                }
                if (responsedata != null)
                {
                    if (_pipeStream.CanWrite)
                        _pipeStream.Write(responsedata, 0, responsedata.Length);
                }
                _pipeStream.WaitForPipeDrain();
            }
            catch (System.Exception ex)
            {
                // Write or drain failures are only logged, so the caller still goes on to
                // Disconnect and re-arm the wait.
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("ProcessResponse",ex);
            }
            
        }
        /// <summary>
        /// True only when stream, worker thread and stop event are all set; Stop clears them, and
        /// the stream is set by the worker rather than by Start.
        /// </summary>
        private bool IsRunning()
        {
            if (_pipeStream != null && _mainServerThread != null && _StopServerEvent!=null)
                return true;
            return false;
        }
    }
}
