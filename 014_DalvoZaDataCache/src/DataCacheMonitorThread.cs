/*
 * Runs a background thread that keeps a DataCache current. On start it loads a cache saved as XML
 * in the temp folder, or downloads one if that fails. It then loops, downloading a fresh cache
 * each time the interval elapses or a refresh is requested. Callers on other threads only set
 * manual-reset events; ThreadMain, running on the worker, waits on them and does the work. Each
 * cache built or downloaded is handed to the IDataCacheCallbackHandler and then disposed here,
 * with each disposal counted by ProcessMemoryManager. The loop also registers the client with the
 * server and, on its first pass, starts an asynchronous check for pending activities.
 */
using System;
using System.Threading;

using DalvoZa.Common.PopupApplication;
using DalvoZa.Data;

using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;
using System.Diagnostics;
using System.IO;

namespace DalvoZa.DataCache
{
    public class DataCacheMonitorThread
    {
        /// <summary>
        /// The worker reads these two fields when it begins running, so Start stores them before
        /// calling StartThread.
        /// </summary>
        IApplication _popupApplication;
        IDataCacheCallbackHandler _callbackHandler;        
        /// <summary>
        /// Used to tell the current worker apart from one that a later start replaced.
        /// </summary>
        private Thread _thread;
        //eventIndex
        private const int EventIndex_RefreshCache = 0;
        private const int EventIndex_RefreshCacheManual = 1;
        private const int EventIndex_DownloadFavAuto = 2;
        private const int EventIndex_DownalodFavManual = 3;
        /// <summary>
        /// Highest index. WaitAny reports the lowest signalled index, so when a refresh and a stop
        /// are both pending, the refresh runs first and the stop is seen on the following wait.
        /// </summary>
        private const int EventIndex_Stop = 4;
        
        /// <summary>
        /// Manual-reset events stay signalled until ThreadMain resets the one it is about to
        /// handle.
        /// </summary>
        private WaitHandle[] _eventHandles = new WaitHandle[] {   new ManualResetEvent(false),//EventIndex_RefreshCache
                                                                  new ManualResetEvent(false),//EventIndex_RefreshCacheManual 
                                                                  new ManualResetEvent(false),//EventIndex_DownloadFavAuto 
                                                                  new ManualResetEvent(false), //EventIndex_DownalodFavManual 
                                                                  new ManualResetEvent(false)// Stop
                                                              };
        public DataCacheMonitorThread()
        {
            
        }
        /// <summary>
        /// Only sets the event. The preferences download runs later on the worker, which reports it
        /// through OnDownloadManualPreferences. If the thread is not running, the call only logs.
        /// </summary>
        public void DownloadPreferencesManual()
        {
            try
            {
                if (!IsRunning)
                {

                    LogManager.Trace("DataCacheThread.DownloadPreferencesManual", TraceCategoryType.Information, "Main thread is not runing");
                    return;
                }
                ((ManualResetEvent)(_eventHandles[EventIndex_DownalodFavManual])).Set();
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheThread.DownloadPreferencesManual", ex);
            }
        }
        /// <summary>
        /// Requests an immediate cache download on the worker. Because the event is manual-reset,
        /// several calls made before the worker wakes collapse into one download.
        /// </summary>
        public void DownloadDataCacheManual() {

            try
            {
                if (!IsRunning)
                {

                    LogManager.Trace("DataCacheThread.DownloadDataCacheManual", TraceCategoryType.Information, "Main thread is not runing");
                    return;
                }
                ((ManualResetEvent)(_eventHandles[EventIndex_RefreshCacheManual])).Set();
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheThread.DownloadDataCacheManual", ex);
            }

        }
        /// <summary>
        /// Refuses to start while IsRunning is true, so a second Start does not create a second
        /// worker.
        /// </summary>
        public bool Start(IApplication popupApplication, IDataCacheCallbackHandler pCallbackHandler)
        {

            try
            {
                if (IsRunning)
                {
                    LogManager.Trace("DataCacheDownloader.Start", TraceCategoryType.Information, "Already running");
                    return false;
                }
                _popupApplication = popupApplication;
                _callbackHandler = pCallbackHandler;
               
                StartThread();
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheDownloader.Start", ex);
            }
            return false;
        }
        /// <summary>
        /// Signals the worker to stop without waiting for it. The worker finishes any download in
        /// progress and exits at its next wait, while IsRunning is cleared here straight away.
        /// </summary>
        public bool Stop()
        {
            try
            {
                if (IsRunning)
                {
                    StopThread();
                    IsRunning = false;
                    return true;
                }
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DatacacheThread.Stop",ex);
            }
            return false;
        }

        /// <summary>
        /// Set to true just before the worker starts. It is cleared by Stop, or by the worker when
        /// ThreadMain returns while it is still the current thread.
        /// </summary>
        public bool IsRunning { get; set; }
        /// <summary>
        /// An existing thread is signalled to stop but not joined. The new thread gets a fresh
        /// event array.
        /// </summary>
        private void StartThread()
        {
            try

            {                
                if (_thread != null)
                {
                    StopThread();
                }
                _eventHandles = new WaitHandle[] { new ManualResetEvent(false), new ManualResetEvent(false), new ManualResetEvent(false), new ManualResetEvent(false), new ManualResetEvent(false) };
                // A local copy captured by the delegate, so this worker keeps waiting on its own
                // events even after a later StartThread replaces _eventHandles.
                WaitHandle[] handles = _eventHandles;
                ThreadStart ts = delegate()
                {
                   DataCacheMonitorThread.ThreadMain(handles, _popupApplication, _callbackHandler);
                   // A worker that a later start replaced must not clear IsRunning for its
                   // successor, so only the current thread resets the flag on exit.
                   if (_thread == Thread.CurrentThread)
                       IsRunning = false;
                };
                _thread = new Thread(ts);
                IsRunning = true;
                _thread.Start();
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("DataCacheThread.StartThread", ex);
            }

        }
        /// <summary>
        /// Sets the stop event of the current array only while running, then drops the reference;
        /// the thread ends on its own.
        /// </summary>
        private void StopThread()
        {
            if (IsRunning)
            {
                ManualResetEvent ev = (ManualResetEvent)(_eventHandles[DataCacheMonitorThread.EventIndex_Stop]);
                ev.Set();
            }
            _thread = null;
        }
    
        /// <summary>
        /// Returns true only when the saved file exists, a parser exists for the server type, and
        /// parsing yields a non-null cache that has been passed to the handler. A missing file, a
        /// server type other than IISAPI or WCF, a null result or any exception gives false, and
        /// ThreadMain then downloads instead.
        /// </summary>
        private static bool BuildDataCacheFromFile(IApplication app, IDataCacheCallbackHandler dcHandler)
        {
            FileStream fs = null;
            System.Xml.XmlReader xr = null;
            DataCache dc = null;
            WeakReference wrdc = new WeakReference(dc);
            try
            {
                //Open file
                string iniloc = app.GetTempPath();
                // The name joins the server address and the logged-on user name, so each server
                // and user pair has its own saved file. For example, address S and user U give
                // S_U.xml under the temp path.
                string fileName = app.GetServerAddress() + "_" + MPUtility.GetCurrentLoggedOnUserName() + ".xml";
                string fileloc = Path.Combine(iniloc, fileName);
                FileInfo finfo = new FileInfo(fileloc);
                if (!finfo.Exists)
                {
                    LogManager.Trace("BuildDataCacheFromFile", TraceCategoryType.Information, "DataCachefile notexists p=" + fileloc);
                    return false;
                }
                fs = new FileStream(fileloc, FileMode.Open);
                System.Xml.XmlReaderSettings settings = new System.Xml.XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;

                xr = System.Xml.XmlReader.Create(fs, settings);

                EnumServerConnectionType svrType = (EnumServerConnectionType)app.GetServerType();
                DataCacheParser pParser = null;

                AccessPolicy policytoSend = (AccessPolicy)app.GetAPL();
                switch (svrType)
                {
                    case EnumServerConnectionType.IISAPI:
                        pParser = new DataCacheParser3x(xr, policytoSend);
                        break;
                    case EnumServerConnectionType.WCF:
                        pParser = new DataCacheParser4x(xr, policytoSend);
                        break;
                }
                if (pParser != null)
                {
                    dc = null;
                    pParser.Parse(out dc);
                    if (dc != null)
                    {
                        wrdc.Target = dc;
                        LogManager.Trace("BuildDataCacheFromFile", TraceCategoryType.Information, "dc loaded from file successfully");
                        // OnNewDataCacheBuild takes dc by ref. If the handler sets it to null, the
                        // finally block has nothing to dispose; otherwise the cache is disposed
                        // there once the handler returns.
                        if (dcHandler != null)
                            dcHandler.OnNewDataCacheBuild(ref dc);
                        return true;
                    }
                }                             
            }
            catch (System.Exception ex)
            {
                LogManager.Trace("dcthread.BuildDataCacheFromFile", ex);
            }
            finally
            {
                if (xr != null)
                    xr.Close();
                xr = null;
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
                // Runs on success as well, so the cache given to the handler is disposed after the
                // call, and each disposal is counted toward the next memory trim.
                if (dc != null)
                {
                    dc.DisposeEx();
                    dc = null;
                    ProcessMemoryManager.Instance.AddGCReleaseRef();
                }
                
            }
            return false;
        }
        /// <summary>
        /// Body of the worker. A null handles array or application makes it throw into the outer
        /// catch, which logs and ends the thread before any download. A null handler is allowed and
        /// only means no callbacks are made.
        /// </summary>
        private static void ThreadMain(WaitHandle[] handles, IApplication application, IDataCacheCallbackHandler callbackHandler)
        {
            try
            {
                if (handles == null)
                    throw new Exception("Invalid handles");
                if (application == null)
                    throw new Exception("invalid popup application object");

                if (callbackHandler == null)
                    LogManager.Trace("ThreadMain", TraceCategoryType.Information, "Callback handler is null");
                //loads the dcfromfile
                if (!BuildDataCacheFromFile(application, callbackHandler))
                {                   
                    WeakReference wrTemp = null;
                    DataCache dcTemp = null;
                    wrTemp = new WeakReference(dcTemp);
                    try
                    {
                        // Fallback when no saved cache could be loaded: download once from the
                        // server before entering the loop. Here the handler hears of completion
                        // first and of the new cache second, and it is called only when a cache
                        // object came back.
                        DataCacheDownloader downloader = new DataCacheDownloader(application, callbackHandler);
                        DataCacheDownloadStatus status = downloader.Download(out dcTemp);
                        if (callbackHandler != null && dcTemp != null)
                        {
                            wrTemp.Target = dcTemp;
                            callbackHandler.OnDataCacheRequestCompleted(status, false);
                            if (dcTemp != null && status == DataCacheDownloadStatus.NewCacheDownloaded)
                                callbackHandler.OnNewDataCacheBuild(ref dcTemp);
                        }
                    }
                    catch (System.Exception ex)
                    {
                        LogManager.Trace("DCT.DoanlogacheFirsttime", ex);
                    }
                    finally
                    {
                        if (dcTemp != null)
                        {
                            dcTemp.DisposeEx();
                            dcTemp = null;
                            ProcessMemoryManager.Instance.AddGCReleaseRef();
                        }
                    }
                }

                LogManager.Trace("DataCacheThread.ThreadMain", TraceCategoryType.Information, "-- thread started ");
                bool bPending = true;
                // Registration is retried on every pass until Register returns true; after that
                // this thread does not register again.
                bool bIsRegistered = false;
                bool bIsFirsttimeact = true;
            while (bPending)
            {
                // The value is taken as seconds and re-read on every pass, so a changed setting
                // applies from the next wait. For example, 60 gives a 60000 ms wait, and 0 or a
                // negative value falls back to 300 s, which is 300000 ms.
                int cachetouse = application.GetCacheInterval();
                if(cachetouse<=0)
                    cachetouse = 5 * 60;

                cachetouse = cachetouse * 1000;


                if (!bIsRegistered)
                {
                    RegisterClient rc = new RegisterClient(application.GetServerAddress(), application.GetServerPort(), (EnumServerConnectionType)application.GetServerType(), application.GetVersion(), application.GetClientPort());
                    bIsRegistered = rc.Register();
                    LogManager.Trace("DataCacheThread.ThreadMain", TraceCategoryType.Information, "Register client status =" + bIsRegistered.ToString());
                }

                // First pass only: start an asynchronous pending-activity check whose results go
                // to the application's activity callback notifier.
                if (bIsFirsttimeact)
                {
                    bIsFirsttimeact = false;
                    LogManager.Trace("DatacacheThread.Threadmain", TraceCategoryType.Information, "Onstart checking for pending activities");
                    ActivityDownloader adownloader = new ActivityDownloader();
                    adownloader.DownloadAsync(application.GetServerType(), application.GetServerAddress(), application.GetServerPort(), (IActivityDownloadCallback)application.GetActivityCallbackNotifier(), false);
                    LogManager.Trace("DatacacheThread.Threadmain", TraceCategoryType.Information, " On send submitcheck for pending jobs");
                }
                
                // Blocks until a request event is signalled or the interval elapses; a timeout is
                // handled below like an automatic refresh.
                int id = WaitHandle.WaitAny(handles, cachetouse);
                // The chosen event must be reset here, or WaitAny would return it again at once
                // and the loop would spin without waiting.
                if (id != WaitHandle.WaitTimeout)
                    ((ManualResetEvent)handles[id]).Reset();
                switch (id)
                {
                    // Manual refresh: OnNewDataCacheBuild comes first, then
                    // OnDataCacheRequestCompleted with true. Completion is reported whatever the
                    // status, as long as a handler exists.
                    case EventIndex_RefreshCacheManual:
                        {
                            WeakReference wrTemp = null;
                            DataCache dcTemp = null;
                            wrTemp = new WeakReference(dcTemp);
                            try
                            {
                                DataCacheDownloader downloader = new DataCacheDownloader(application, callbackHandler);
                                DataCacheDownloadStatus status = downloader.Download(out dcTemp);
                                if (callbackHandler != null)
                                {
                                    if (dcTemp != null && status == DataCacheDownloadStatus.NewCacheDownloaded)
                                    {
                                        wrTemp.Target = dcTemp;
                                        callbackHandler.OnNewDataCacheBuild(ref dcTemp);
                                    }
                                    callbackHandler.OnDataCacheRequestCompleted(status, true);
                                }
                            }
                            catch (System.Exception ex)
                            {
                                LogManager.Trace("DCT.CacheManual", ex); 
                            }
                            finally
                            {

                                if (dcTemp != null)
                                {
                                    dcTemp.DisposeEx();
                                    dcTemp = null;
                                    ProcessMemoryManager.Instance.AddGCReleaseRef();
                                }
                            }
                        }
                        break;
                    case EventIndex_DownalodFavManual:
                        try
                        {
                            // Always asks for favorite projects, user details and popup
                            // preferences together. The handler receives the same flags along with
                            // the result and status, and true marks the request as manual.
                            UserPrefDownloader updownloader = new UserPrefDownloader((EnumServerConnectionType)application.GetServerType(), application.GetServerAddress(), application.GetServerPort(), MPUtility.GetCurrentLoggedOnUserName(), application.GetVersion(), application.GetClientPort());
                            PreferencesStatusFlags psflags = new PreferencesStatusFlags();
                            psflags.FavoriteProjectsFlag = true;
                            psflags.UserDetailsFlag = true;
                            psflags.PopupPreferencesFlag = true;
                            UserPreferences upref = null;
                            DataCacheDownloadStatus upstatus = updownloader.Download(psflags, out upref);
                            if (callbackHandler != null)
                                callbackHandler.OnDownloadManualPreferences(psflags, upref, upstatus, true);
                        }
                        catch (System.Exception ex)
                        {
                            LogManager.Trace("DCT.PrefManual", ex);
                        }
                        // Outside the try, so it counts even when the download throws, and a
                        // preferences download also moves the process toward the next memory trim.
                        ProcessMemoryManager.Instance.AddGCReleaseRef();
                        break;
                    // Ends the loop after this pass. ThreadMain then logs and returns, and
                    // StartThread's delegate clears IsRunning if this is still the current thread.
                    case EventIndex_Stop:
                        {
                            LogManager.Trace("DataCacheThread.ThreadMain", TraceCategoryType.Information, "Stop thread request receibed");
                            bPending = false;
                        }
                        break;
                    // A wait that times out triggers the same download as a signalled refresh. The
                    // handler is notified with false, marking the refresh as automatic.
                    case EventIndex_RefreshCache:
                    case WaitHandle.WaitTimeout:
                        {
                            WeakReference wrTemp = null;
                            DataCache dcTemp = null;
                            wrTemp = new WeakReference(dcTemp);
                            try
                            {

                                DataCacheDownloader downloader = new DataCacheDownloader(application, callbackHandler);
                                DataCacheDownloadStatus status = downloader.Download(out dcTemp);
                                if (callbackHandler != null)
                                {
                                    if (dcTemp != null && status == DataCacheDownloadStatus.NewCacheDownloaded)
                                    {
                                        wrTemp.Target = dcTemp;
                                        callbackHandler.OnNewDataCacheBuild(ref dcTemp);
                                    }
                                    callbackHandler.OnDataCacheRequestCompleted(status, false);
                                }

                            }
                            catch (System.Exception ex)
                            {
                                LogManager.Trace("DCM.Auto", ex);
                            }
                            finally
                            {
                                if (dcTemp != null)
                                {
                                    dcTemp.DisposeEx();
                                    dcTemp = null;
                                    ProcessMemoryManager.Instance.AddGCReleaseRef();
                                }
                            }
                        }
                        break;

                }//eof switch
                // Only the handled event was reset before the pass. Any request signalled while
                // the pass was running is handled on the next pass.
            }//eof while
            // Reached only through a stop request; an exception skips this and is logged by the
            // outer catch instead.
            LogManager.Trace("DataCacheThread.ThreadMain", TraceCategoryType.Information, "-- thread end");
            
        }//try
        catch (System.Exception ex)
        {
            LogManager.Trace("DataCacheThread.Threadmain", ex);
        }
        }
    }
}
