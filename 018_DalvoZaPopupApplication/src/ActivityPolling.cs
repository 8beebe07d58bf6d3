using System;
using System.Threading;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.DataCache;
using DalvoZa.Data;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// This class does activity polling from the server
    /// </summary>
    public class ActivityPolling
    {
        /// <summary>
        /// Index of the close event
        /// </summary>
        private const int _Index_Close_Event = 0;

        /// <summary>
        /// Index of the polling interval change event
        /// </summary>
        private const int _Index_OnChange_Interval = 1;

        /// <summary>
        /// Set to true by the service thread to exit the main loop
        /// </summary>
        private volatile bool _Exit = false;

        /// <summary>
        /// polling events.
        /// </summary>
        private WaitHandle[] _pollingEvents = { new ManualResetEvent(false),  // 0 = close event
                                                    new ManualResetEvent(false)    // 1 = polling value change event
                                                };

        /// <summary>
        /// Signals the running status of the polling thread
        /// </summary>
        private bool _bIsRunning = false;

        /// <summary>
        /// Polling thread
        /// </summary>
        private Thread _thread;

        /// <summary>
        /// Default polling interval value is 3 seconds
        /// </summary>
        public const int DefaultPooalingValue = 3;

        /// <summary>
        /// Current polling interval value
        /// </summary>
        private int _CurrentPollingInterval;

        /// <summary>
        /// Default contructor with default polling value
        /// </summary>
        public ActivityPolling()
        {
        }

        /// <summary>
        /// Check if the thread is running
        /// </summary>
        public bool IsRunning
        {
            get { return _bIsRunning; }
        }

        /// <summary>
        /// Gets and sets the polling interval value.
        /// Sets the polling interval value in seconds.
        /// </summary>
        public int CurrentPollingInterval
        {
            get { return _CurrentPollingInterval; }

            set
            {
                // The stored value is applied by the thread when event 1 is signalled.
                _CurrentPollingInterval = value;

                OnChangePollingInterval();
            }
        }

        /// <summary>
        /// This method passes the call from the setter to the thread.
        /// </summary>
        private void OnChangePollingInterval()
        {
            ((ManualResetEvent)_pollingEvents[_Index_OnChange_Interval]).Set();
        }

        /// <summary>
        /// Resets all the events
        /// </summary>
        private void InitalizeEvents()
        {
            if (_pollingEvents != null)
            {
                foreach (var e in _pollingEvents)
                {
                    var me = (ManualResetEvent)e;
                    me.Reset();
                }
            }
        }

        /// <summary>
        /// Creates a new thread and starts of with the specified polling interval
        /// </summary>
        /// <param name="PollingIntervalInSeconds"></param>
        /// <param name="callback"></param>
        /// <returns></returns>
        public bool Start(int PollingIntervalInSeconds, string serverAddress, int ServerPort, int nServerRtpe, IActivityDownloadCallback callback)
        {
            ThreadStart threadStart = new ThreadStart(delegate()
            {
                ThreadMain(PollingIntervalInSeconds, serverAddress, ServerPort, nServerRtpe, _pollingEvents, callback);
            });
            // The running check comes after the delegate is built; building it has no side
            // effects, so returning false here costs nothing.
            if (_bIsRunning)
            {
                LogManager.Trace("ActivityPolling", TraceCategoryType.Information, new string[] { "already running" });
                return false;
            }
            // Both flags and events are cleared before the new thread starts, so a Stop from an
            // earlier run cannot end the new loop at once.
            this._Exit = false;
            InitalizeEvents();
            _thread = new Thread(threadStart);
            _thread.Start();
            // The flag is set from the caller's thread and is not synchronised, so Start and Stop
            // are expected to be called from one thread.
            _bIsRunning = true;
            return true;
        }

        /// <summary>
        /// Stops the running thread
        /// </summary>
        /// <returns></returns>
        public bool Stop()
        {
            if (_bIsRunning && _thread != null)
            {
                // causes the caller of waitOne event returns
                ((ManualResetEvent)_pollingEvents[_Index_Close_Event]).Set();

                // signal the thread loop to exit
                _Exit = true;
                // Stop does not join the thread; a download already in progress finishes before
                // the loop notices _Exit.
                _bIsRunning = false;
                _thread = null;
                return true;
            }
            LogManager.Trace("ActivityPolling", TraceCategoryType.Information, new string[] { "Thread not started to stop" });
            return false;
        }

        /// <summary>
        /// This is the polling thread and all the activity polling from the background occurs here.
        /// </summary>
        /// <param name="PollingIntervalInSeconds"></param>
        /// <param name="events"></param>
        /// <param name="callback"></param>
        private void ThreadMain(int PollingIntervalInSeconds, string server, int ServerPort, int ServerType, WaitHandle[] events, IActivityDownloadCallback callback)
        {
            LogManager.Trace("ActivityPolling", TraceCategoryType.Information, new string[] { "Thread started" });
            try
            {
                // Intervals below 3 seconds are raised to 3, for example 1 becomes 3 and the wait
                // is 3000 ms.
                if (PollingIntervalInSeconds < 3)
                    PollingIntervalInSeconds = 3;
                int miliseconds = PollingIntervalInSeconds * 1000;
                do
                {
                    // infinite loop until the any of the events is notified
                    int nIndex = WaitHandle.WaitAny(events, miliseconds);

                    switch (nIndex)
                    {
                        case _Index_Close_Event:
                            LogManager.Trace("ActivityPollingThread", TraceCategoryType.Information, new string[] { "Polling thread stop thread received exiting the thread" });
                            break;
                        case _Index_OnChange_Interval:
                            miliseconds = _CurrentPollingInterval * 1000;
                            LogManager.Trace("ActivityPolling.Thread", TraceCategoryType.Information, new string[] { "Onchange the polling interval=" + miliseconds.ToString() });
                            break;
                        case WaitHandle.WaitTimeout:
                            ActivityDispatchRequest request = null;
                            {
                                ActivityDownloader downloader = new ActivityDownloader();
                                var status = downloader.Download(ServerType, server, ServerPort, out request);
                                // DataNotChanged counts as success, so the callback is still told
                                // about the check and gets the request as given.
                                if (status == DataCacheDownloadStatus.Success || status == DataCacheDownloadStatus.DataNotChanged)
                                {
                                    if (callback != null)
                                    {
                                        // information the activity has been checked at this time
                                        callback.LastActivityChecTime(DateTime.Now);
                                        callback.OnDownloadedActivity(status, request, false);
                                        LogManager.Trace("ActivityPollingThread", TraceCategoryType.Information, new string[] { "--new activity downloaded sending to call back" });
                                    }
                                }
                                else
                                {
                                    if (callback != null)
                                    {
                                        // Only a status other than Success or DataNotChanged calls
                                        // OnError; an exception instead jumps to the outer catch
                                        // and ends the polling thread.
                                        callback.OnError("Failed to download activity", -1);
                                        LogManager.Trace("ActivityPollingThread", TraceCategoryType.Warning, new string[] { "Failed to download activity statu=", status.ToString() });
                                    }
                                }
                            }
                            break;
                    }

                    // Events are reset only while the loop is still running, so a close signal set
                    // during a download is kept and ends the next wait at once.
                    if (!_Exit && _thread == Thread.CurrentThread)
                    {
                        foreach (WaitHandle wh in events)
                        {
                            var mre = (ManualResetEvent)wh;
                            if (mre != null)
                                mre.Reset();
                        }
                    }
                    LogManager.Trace("ActivityPollingThread", TraceCategoryType.Information, new string[] { "after reset events entering into loop" });

                } while (!_Exit && _thread == Thread.CurrentThread);
            }
            catch (Exception ex)
            {
                LogManager.Trace("ActivityPolling.ThreadMain", ex);
                if (_thread == Thread.CurrentThread)
                    _bIsRunning = false;
            }
            LogManager.Trace("ActivityPolling", TraceCategoryType.Information, new string[] { "Thread end" });
        }
    }
}
