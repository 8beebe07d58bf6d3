/*
 * Holds the popup's UI-side state in one shared instance: the hidden main window, the queue of
 * activity requests waiting for the popup, the snooze flag, and helpers for the settings window.
 * As the download callback, OnDownloadedActivity first hands a new request to BatchProcessor and
 * queues it only if the popup must still be shown. A no-update result is passed on to the queue.
 * ActivityMonitor reads IsActivityRequestInQueue to hold off new polls while such a request waits.
 */
using DalvoZa.DataCache;
using System;
using System.Collections.Generic;
using DalvoZa.Data;
using System.Windows;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.Popup.Application
{
    public class UIController : IActivityDownloadCallback
    {
        #region PRIVATEMEMBERS

        private static UIController _Instance = null;
        private ActivityRequestQueue _RequestQueue = new ActivityRequestQueue();
        /// <summary>
        /// Set once by CreateMainWindow, which creates the window hidden.
        /// </summary>
        public MainWindow _mainFrame = null;
        

        #endregion PRIVATEMEMBERS

        public event EventHandler<EventArgs> OnEndSnoozeFromMneu;
        public void OnclickEndSnoozeRequest() 
        
        {
            // The handler is copied first so a subscriber leaving between the null check and the
            // call cannot cause a call on null.
            EventHandler<EventArgs> handler = OnEndSnoozeFromMneu;
            if (handler != null)
            {
                EventArgs arg = new EventArgs();

                handler(this, arg);
            }

        

        }

        #region CTORS

        private UIController()
        {
        }

        #endregion CTORS

        #region METHODS

        public void InitApplicationUI()
        {
            CreateMainWindow();
        }

        public void OnDownloadedActivity(DataCacheDownloadStatus status,
            ActivityDispatchRequest request,
            bool bIsManualRequest)
        {
            // A new activity needs a non-null request; statuses other than the two handled here
            // are ignored.
            if (status == DataCacheDownloadStatus.NewActivtyAvailable
                && request != null)
            {
                BatchProcessor processor = new BatchProcessor();
                ePopupActionForBatch error = processor.ProcessBatch(request);

                // Only a request that still needs the popup is queued. A request that batch
                // processing finished is logged as having no pending activities.
                if (error == ePopupActionForBatch.DisplayPopup)
                {
                    _RequestQueue.Add(request);
                }
                else
                {
                    LogManager.Trace("UiManager.OnDownloadedActivity", TraceCategoryType.Production, "batch processor processed all the activites. No pending activities.");
                }
            }
            else if (status == DataCacheDownloadStatus.NoUpdateAvailable)
            {
                LogManager.Trace("OnDownloadedActivity", TraceCategoryType.Production, "DataCacheDownloadStatus.NoUpdateAvailable checking for current rqeust update");
                // The request is passed to the queue as received.
                _RequestQueue.PorcessForOnNoUpdateAvalible(request);
            }
        }

        public void OnError(string Error, int ErrorMessage)
        { 
            
        }

        private void CreateMainWindow()
        { 
            // Only the first call creates the window; later calls leave the existing one as it is.
            if(_mainFrame == null)
            {
                _mainFrame = new MainWindow();
                _mainFrame.Visibility = Visibility.Hidden;
            }
        }

        public void LastActivityChecTime(DateTime time)
        {
            Program prg = ((App)(App.Current)).ProgramInstance;
            // Stores the time of the latest activity check on the program instance.
            prg.LastActivityCheckTime = time;
        }
        #endregion METHODS


        #region PUBLIC


        public static UIController Instance
        {
            get
            {

                // Created on first access; later reads return the same instance.
                if (_Instance == null)
                {
                    _Instance = new UIController();
                }

                return _Instance;
            }

        }


        public ActivityRequestQueue Queue
        {
            get
            {
                return _RequestQueue;
            }
        }

        /// <summary>
        /// Plain stored flag; this class only holds it and never reads it.
        /// </summary>
        public bool IsSnoozed
        {
            get;
            set;
        }

        public void HideSettingsWindow()
        {
            // Closes only the first visible settings window found, then stops looking.
            foreach (Window wnd in App.Current.Windows)
            {
                PopupSettingsWindow settingsWnd = wnd as PopupSettingsWindow;
                if (settingsWnd != null && settingsWnd.IsVisible == true)
                {
                    settingsWnd.Close();
                    break;
                }
            }
        }

        public bool IsSettingsWindowActive
        {
            get
            {
                // The first settings window in App.Current.Windows decides the answer even if it
                // is hidden; with none open the result is false.
                foreach (Window wnd in App.Current.Windows)
                {
                    PopupSettingsWindow settingsWnd = wnd as PopupSettingsWindow;
                    if (settingsWnd != null)
                    {
                        return settingsWnd.IsVisible;
                    }
                }

                return false;
            }
        }

        #endregion PUBLIC

        public bool IsActivityRequestInQueue()
        {
            bool isExists = false;

            // True when one or more requests of type Activity are queued; a null queue counts as
            // none.
            if (_RequestQueue != null)
            {
                int count = _RequestQueue.GetRequestCount(RequestType.Activity);
                if (count >= 1)
                {
                    isExists = true;
                }
            }

            return isExists;
        }
    }
}
