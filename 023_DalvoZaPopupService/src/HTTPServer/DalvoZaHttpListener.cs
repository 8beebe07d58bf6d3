/*
 * Serves HTTP or HTTPS requests on one port by passing each request to a callback on the .NET
 * thread pool. The constructor caps the process-wide pool. Start creates the listener and launches
 * a dedicated ServerThread. That thread waits until the port is free on the loopback address, then
 * starts the listener and runs a blocking accept loop that queues every context to the static
 * OnNewRequest. Stop raises the shared stop flag and tears the listener down, which ends that loop
 * on its next pass.
 */
using DalvoZa.LogManagement;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace DalvoZa.Popup.Service.HTTPServer
{
    /// <summary>
    /// Implemented by the code that answers requests; calls arrive on thread-pool threads, so
    /// several can run at the same time.
    /// </summary>
    public interface IDalvoZaHttpListenerHandler
    {
        void OnNewRequest(HttpListenerContext context);
    }

    /// <summary>
    /// Carries the context and the handler through the single object argument that WaitCallback
    /// allows.
    /// </summary>
    public class ThreadParam
    {
        public HttpListenerContext _context;
        public IDalvoZaHttpListenerHandler _callbackHandler;
    }

    public class DalvoZaHttpListener
    {
        IDalvoZaHttpListenerHandler _callback;
        bool _StopSignal = false;
        bool _IsRunning = false;

        private uint _ThreadCount = 20;
        private uint _Port;
        private bool _SSL;

        private HttpListener _httpServer;
        private Thread _connectionThread;

        public DalvoZaHttpListener(uint Port, uint ThreadCount, bool SSL, IDalvoZaHttpListenerHandler callback)
        {
            _Port = Port;
            _ThreadCount = ThreadCount;
            _SSL = SSL;
            _callback = callback;

            // SetMaxThreads applies to the whole process, so every other thread-pool user in the
            // service shares this cap.
            InitThreadPool();
        }

        /// <summary>
        /// Returns false and does nothing when a listener already exists or is running. The
        /// listener is only started later on ServerThread, so IsRunning is still false when this
        /// returns true.
        /// </summary>
        public bool Start()
        {
            try
            {

                if ((_httpServer == null) && (!_IsRunning))//not running and not already started
                {
                    _httpServer = new HttpListener();
                    _StopSignal = false;

                    LogHelper.LogInformation("-- starting http server port={0},ssl={1}", _Port.ToString(), _SSL);


                    if (_SSL)
                        _httpServer.Prefixes.Add("https://*:" + _Port.ToString() + "/");
                    else
                        _httpServer.Prefixes.Add("http://*:" + _Port.ToString() + "/");

                    _connectionThread = new Thread(new ThreadStart(ServerThread));
                    _connectionThread.Start();

                    return true;
                }
                else
                    return false;

            }
            catch (Exception e)
            {
                LogHelper.LogException(e);
                throw (e);
            }
        }

        /// <summary>
        /// Acts only after ServerThread has set _IsRunning. A Stop issued while the port is still
        /// being polled returns false and leaves that thread running.
        /// </summary>
        public bool Stop()
        {
            try
            {
                if ((_IsRunning) && (_httpServer != null))//running
                {
                    // The flag is raised before the listener is torn down, so the accept loop
                    // exits after the GetContext call that the teardown interrupts.
                    _StopSignal = true;
                    _IsRunning = false;

                    _httpServer.Stop();
                    _httpServer.Abort();
                    _httpServer = null;
                    LogHelper.LogDebug("http listener stopped..");

                    return true;
                }
            }
            catch (Exception e)
            {
                LogHelper.LogException(e);
                return false;
            }

            return false;
        }

        public bool IsRunning
        {
            get
            {
                return _IsRunning;
            }
        }

        public uint Port
        {
            get
            {
                return this._Port;
            }
        }

        public void ServerThread()
        {
            try
            {
                if (_httpServer != null)
                {
                    int retryCount = 10;

                    while (true)
                    {
                        // Polls at most ten times, five seconds apart. If the port stays busy,
                        // retryCount runs from 10 to 0 over ten checks and about 50 seconds. The
                        // loop then breaks, and the throw below ends the thread; the outer catch
                        // logs it.
                        if ((retryCount < 1) || (this.IsPortAvailable("127.0.0.1", (int)this._Port)))
                            break;

                        LogHelper.LogInformation("Popup service trying to start HttpListener.. but port = " + this._Port.ToString() + " is not available. Retrying..");

                        Thread.Sleep(5 * (1000));
                        retryCount--;
                    }

                    if (retryCount >= 1)
                    {
                        // _IsRunning is set before the listener starts, so Stop can take effect
                        // from this point on.
                        _IsRunning = true;
                        _httpServer.Start(); //start servic

                        LogHelper.LogInformation("HTTPListener started : port = " + this._Port.ToString());
                    }
                    else
                    {
                        throw new Exception("HTTPListener failed to start due to port = " + this._Port.ToString() + " unavailibility");
                    }


                    HttpListenerContext ctx;
                    do
                    {
                        try
                        {
                            // Blocks until a request arrives. Exceptions are logged, and the loop
                            // keeps accepting until _StopSignal is set.
                            ctx = _httpServer.GetContext();
                            //treat request

                            ThreadParam tp = new ThreadParam();
                            tp._callbackHandler = this._callback;
                            tp._context = ctx;


                            // Queuing hands the request off, so the loop can go straight back to
                            // GetContext. Once the capped pool is busy, further requests wait in
                            // the pool queue.
                            System.Threading.ThreadPool.QueueUserWorkItem(new WaitCallback(OnNewRequest), tp);
                        }
                        catch (Exception e)
                        {
                            LogHelper.LogInformation("HTTPServer.DalvoZaHttpListener.ServerThread :" + e.Message);
                        }
                    } while (_StopSignal != true);
                }

            }
            catch (Exception e)
            {
                LogHelper.LogException(e);
            }
        }

        /// <summary>
        /// Static, so the pool callback needs nothing from the listener instance; everything it
        /// uses arrives in the ThreadParam.
        /// </summary>
        private static void OnNewRequest(object threadparam)
        {
            try
            {
                ThreadParam tp = (ThreadParam)threadparam;

                if (tp != null)
                {
                    if (tp._context != null && tp._callbackHandler != null)
                        tp._callbackHandler.OnNewRequest(tp._context);
                    else
                    {
                        // When there is no handler, the client still receives a plain ASCII body
                        // before the response is closed.
                        LogHelper.LogError("no hanlder.. sending default response");
                        byte[] _responseArray = Encoding.ASCII.GetBytes("Failed  internal server error");
                        tp._context.Response.OutputStream.Write(_responseArray, 0, _responseArray.Length);
                        tp._context.Response.Close();///error clossed
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogException(e);
            }
        }
        private void InitThreadPool()
        {
            try
            {
                uint threadCount = this._ThreadCount;
                System.Threading.ThreadPool.SetMaxThreads((int)threadCount, (int)threadCount);
            }
            catch(Exception ex)
            {
                LogHelper.LogError(ex);
            }
        }

        /// <summary>
        /// Counts the port as available when nothing accepts a TCP connection on it: a successful
        /// connect gives false, and a SocketException gives true.
        /// </summary>
        private bool IsPortAvailable(string host, int port)
        {
            bool result = false;

            string strHostName = host;
            int nPortNumber = port;

            try
            {
                // Resolve hostname to IP address.
                IPAddress ipAddress = Dns.GetHostAddresses(strHostName)[0];

                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                socket.Connect(ipAddress, nPortNumber);

                if (socket.Connected)
                    result = false;

                socket.Close();

                return result;
            }
            catch (SocketException)
            {
                return true;
            }
        }


    }
}
