/*
 * Runs a background poll that asks the activity server for new activities and stops it on success,
 * on cancellation or after five minutes. OnNewRequest serializes callers on _lock and starts a
 * poll only when UIController has no activity request queued and no poll task is still unfinished.
 * Starting a poll arms the exit timer first and then launches PerfromActivityCheck on a task tied
 * to _tokenSource. The poll's finally block releases both the token source and the timer. If the
 * timer fires first, it cancels the token, and the loop sees that on its next pass.
 */
using DalvoZa.DataCache;
using Cyvaro.FrameWork.LogManagement;
using System;
using System.Threading;
using System.Threading.Tasks;
using System.Timers;

namespace DalvoZa.Popup.Application
{
    public class ActivityMonitor
    {
        #region PRIVATEMEMBERS

        private static ActivityMonitor _Instance = null;
        /// <summary>
        /// The current poll task; it is kept after it finishes so IsTaskRunning can read its state,
        /// and each StartTask replaces it.
        /// </summary>
        private Task _activityTask = null;
        private System.Timers.Timer _exitTimer = null;
        private const double _ExitTimerElapsedTime = 300000; /*5 * 60 * 1000; 5 mintues*/
        /// <summary>
        /// Cancels the running poll; StopTask disposes it and sets it to null, and StartTask makes
        /// a fresh one, since a cancelled source cannot be reset.
        /// </summary>
        private CancellationTokenSource _tokenSource = new CancellationTokenSource();
        /// <summary>
        /// Guards OnNewRequest so two callers cannot both see no running task and start two polls.
        /// </summary>
        private object _lock = new object();
        #endregion PRIVATEMEMBERS

        #region CTORS

        private ActivityMonitor()
        {
        }

        #endregion CTORS

        #region PUBLIC

        public static ActivityMonitor Instance
        {
            get
            {
                // Created on first access; later reads return the same instance.
                if (_Instance == null)
                {
                    _Instance = new ActivityMonitor();
                }

                return _Instance;
            }
        }

        #endregion PUBLIC

        #region METHODS

        private bool IsTaskRunning
        {
            get
            {
                if (_activityTask != null)
                {
                    // Any task not yet completed counts as running; the status checks cover cases
                    // that IsCompleted being false already covers, so a finished, faulted or
                    // cancelled task gives false.
                    if (_activityTask.IsCompleted == false
                        || _activityTask.Status == TaskStatus.Running
                        || _activityTask.Status == TaskStatus.WaitingToRun
                        || _activityTask.Status == TaskStatus.WaitingForActivation
                        )
                    {
                        return true;
                    }

                }

                return false;

            }
        }

        private void StartTask()
        {
            try
            {
                // StopTask leaves the source null after a poll ends, so a new one is made here;
                // without it the next poll would have no token to read.
                if (_tokenSource == null)
                {
                    _tokenSource = new CancellationTokenSource();
                }

                // Passing the token to StartNew only keeps the task from starting if it is already
                // cancelled; the loop reads the token itself to stop.
                _activityTask = Task.Factory.StartNew(new Action(PerfromActivityCheck), _tokenSource.Token);
                LogManager.Trace("starttask",TraceCategoryType.Production, "activity monitor task started"); 

            }
            catch (Exception ex)
            {
                LogManager.Trace("StartTask", ex);
            }

        }

        private void StopTask()
        {
            try
            {
                // Only an unfinished task is cancelled; the poll also calls this from its own
                // finally block, where its task is still unfinished, so that path disposes and
                // clears the source too.
                if (IsTaskRunning)
                {
                    if (_tokenSource != null)
                        _tokenSource.Cancel();

                    _tokenSource.Dispose();

                    _tokenSource = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("StopTask", ex);
            }

        }

        private void CreateTerminateTimer()
        {
            // Any earlier timer is stopped and dropped before a new one is made, so each poll has
            // one countdown.
            if (_exitTimer != null)
            {
                StopTerminateTimer();
            }

            _exitTimer = new System.Timers.Timer(_ExitTimerElapsedTime);
            _exitTimer.Elapsed += _exitTimer_Elapsed;
            _exitTimer.Start();
        }

        /// <summary>
        /// Runs on a thread-pool thread once five minutes pass; if the poll is still going, it
        /// cancels the token and stops the timer, and the loop exits at its next cancellation check
        /// after the current download returns.
        /// </summary>
        void _exitTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            try
            {
                if (IsTaskRunning)
                {
                    LogManager.Trace("acm terminate task", TraceCategoryType.Debug, "Spool Print task running more than 5m killin task");
                    StopTask();
                    StopTerminateTimer();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("_terminateTimer_Tick", ex);
            }
        }

        private void StopTerminateTimer()
        {
            try
            {
                if (_exitTimer != null)
                {
                    // Stopping before clearing the field keeps the old timer from firing again
                    // once it is no longer referenced.
                    _exitTimer.Stop();

                    _exitTimer = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("StopTerminateTimer", ex);
            }

        }

        public void OnNewRequest()
        {
            try
            {
                // The lock makes the check-and-start in VerifyAndProcessRequest one step;
                // exceptions are logged, not passed to the caller.
                lock (_lock)
                {
                    VerifyAndProcessRequest();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("AM.OnNewRequest", ex);
            }

        }

        private void PerfromActivityCheck()
        {
            try
            {
                LogManager.Trace("PerfromActivityCheck", TraceCategoryType.Production, "Started");
                // The token is read once, so the loop keeps watching the source that was live when
                // it started, even after StopTask swaps _tokenSource.
                CancellationToken token = _tokenSource.Token;
                Program program = ((App)(App.Current)).ProgramInstance;
                var loop = false;

                do
                {
                    // A fresh downloader is built on every pass, and the server details are read
                    // from the program each time.
                    ActivityDownloader downloader = new ActivityDownloader();
                    DataCacheDownloadStatus status = downloader.DownloadEx(
                                                  program.GetServerType(),
                                                  program.GetServerAddress(),
                                                  program.GetServerPort(),
                                                  program.GetActivityCallbackNotifier(), false);

                    // A new activity ends the poll at once; any other status keeps polling unless
                    // cancellation was requested.
                    if (status == DataCacheDownloadStatus.NewActivtyAvailable)
                    {
                        LogManager.Trace("PerfromActivityCheck", TraceCategoryType.Production, "--new activity recevied ending task");
                        loop = true;
                        break;
                    }
                    else
                    {
                        if (token.IsCancellationRequested == true)
                        {
                            loop = true;
                            LogManager.Trace("actmon", TraceCategoryType.Production, "Cancel Task called");
                            break;
                        }

                        // Waits five seconds between passes, so a five-minute poll makes at most
                        // about sixty downloads before the timer cancels it.
                        if (loop == false)
                            Thread.Sleep(1000 * 5); // 5 Secons refresh rate
                    }
                } while (loop == false);
            }
            catch (Exception ex)
            {
                LogManager.Trace("PerfromActivityCheck", ex);
            }
            finally
            {
                // Whether the loop ended by success, cancellation or exception, the token source
                // and the exit timer are released here, so the next OnNewRequest can start a fresh
                // poll.
                LogManager.Trace("PerfromActivityCheck", TraceCategoryType.Production, "end");

                StopTask();
                StopTerminateTimer();
            }
        }

        private void CheckForActivity()
        {
            try
            {

                // The timer is armed before the task starts, so the five-minute limit covers the
                // whole poll.
                CreateTerminateTimer();
                StartTask();
            }
            catch (Exception ex)
            {
                LogManager.Trace("CheckForActivity", ex);
            }
        }

        private void VerifyAndProcessRequest()
        {
            try
            {
                bool isValidNcCheckConfigured = true;
                Program prg = ((App)(App.Current)).ProgramInstance;

                bool isActivityRequestInQueue = UIController.Instance.IsActivityRequestInQueue();

                // The poll is skipped while an activity request still waits in the UI queue or a
                // poll is unfinished; for example, a request arriving two seconds into a poll does
                // nothing.
                if (isActivityRequestInQueue || IsTaskRunning)
                    isValidNcCheckConfigured = false;

                if (isValidNcCheckConfigured)
                {
                    CheckForActivity();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("VerifyAndProcessRequest", ex);
            }
        }
        #endregion METHODS
    }
}
