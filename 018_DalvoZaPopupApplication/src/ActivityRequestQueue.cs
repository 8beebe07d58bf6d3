/*
 * Queues activity dispatch requests for the popup window and tracks which one is being processed.
 * Add checks a request, then either treats it as an update to the request in progress (same sender
 * and request type) or merges or appends it into the queue, and raises ActivityQueueNotify with
 * type 2 and the request for an update, or type 1 otherwise. GetNext removes the head of the
 * queue, records it as the current request and returns a copy. The current request is cleared by
 * the main window's OnCompleteRequest event or by OnCompleteRequest. _AccessLock guards the queue
 * and _CurrentRequestLock the current request, and GetNext takes them in that order.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using DalvoZa.Data;

using Cyvaro.FrameWork;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.DataCache;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// Event payload for ActivityQueueNotify; Add fills RequestData only when RequestType is 2.
    /// </summary>
    public class ActivityEventArgs : EventArgs
    {
        /// <summary>
        /// Holds the incoming request when it updates the one being processed; stays null for
        /// queued requests.
        /// </summary>
        public object RequestData = null;
        public int RequestType = 1; // 1- new 2, update
    }

    public class ActivityRequestQueue
    {
        /// <summary>
        /// Guards _queue; GetNext takes it before _CurrentRequestLock.
        /// </summary>
        private object _AccessLock = new object();
        /// <summary>
        /// Pending requests in FIFO order; CheckAddRequestToQueue folds a request into an entry
        /// with the same sender and type instead of adding a second one.
        /// </summary>
        private ArrayList _queue = new ArrayList();
        public event EventHandler<ActivityEventArgs> ActivityQueueNotify;
        private MainWindow _mainWindow;
        /// <summary>
        /// The request last taken by GetNext, or null when nothing is being processed; new requests
        /// are matched against it to detect updates.
        /// </summary>
        private ActivityDispatchRequest _CurrentProcessingRequest = null;
        private object _CurrentRequestLock = new object();

        /// <summary>
        /// Subscribing here lets the window's completion clear the current request, so later
        /// requests from that sender get queued again.
        /// </summary>
        public void RegisterMainWindow(MainWindow mainwnd)
        {
            _mainWindow = mainwnd;
            _mainWindow.OnCompleteRequest += new EventHandler<EventArgs>(MainWindow_OnCompleteRequest);
        }

        /// <summary>
        /// After this, requests matching the finished one go to the queue instead of being reported
        /// as updates.
        /// </summary>
        void MainWindow_OnCompleteRequest(object sender, EventArgs e)
        {
            try
            {
                lock (_CurrentRequestLock)
                {
                    _CurrentProcessingRequest = null;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("RequestQueue.MainWindow_OnCompleteRequest", ex);
            }
           
        }

        /// <summary>
        /// True only for a non-empty activity list; any null along the chain yields false.
        /// </summary>
        private bool ValidateRequest(ActivityDispatchRequest request)
        {
            try
            {
                if(request != null)
                    if(request.List != null)
                        if(request.List.Activities !=null)
                            if (request.List.Activities.Count > 0)
                                    return true;
            }
            catch(Exception ex)
            {
                LogManager.Trace("Aq.ValidateRequest",ex);
            }
            return false;
        }

        /// <summary>
        /// Tells the window that no update is available only when the request matches the one in
        /// progress and a window is registered; otherwise it does nothing.
        /// </summary>
        public void PorcessForOnNoUpdateAvalible(ActivityDispatchRequest request)
        {
            try
            {
                if (request != null)
                {
                    bool status = ChecKIstheUpdateForCurrentRequest(request);
                    if (status)
                        if (_mainWindow != null)
                        {
                            LogManager.Trace("AQ.PorcessForOnNoUpdateAvalible", TraceCategoryType.Critical, "-- noupdate avalible and current request is updated");
                            _mainWindow.OnDownloadedActivity(DataCacheDownloadStatus.NoUpdate, request, false);
                        }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("AQ.PorcessForOnNoUpdateAvalible",ex);
            }
        }

        public void Add(ActivityDispatchRequest request)
        {
            try
            {
                // Requests with missing or empty activity lists are logged and dropped without
                // raising the event.
                if (!ValidateRequest(request))
                {
                    LogManager.Trace("AQ.Add", TraceCategoryType.Critical, "activities of size 0 ignoring the request");
                    return;
                }
               
                // A request matching the in-flight one is not queued; listeners receive it as an
                // update instead.
                bool status = ChecKIstheUpdateForCurrentRequest(request);

                if(!status)
                    CheckAddRequestToQueue(request);
                
                // Copying the delegate to a local keeps the null check and the call on the same
                // subscriber list.
                EventHandler<ActivityEventArgs> evnt = ActivityQueueNotify;
                if (evnt != null)
                {
                    ActivityEventArgs args1 = new ActivityEventArgs();
                    if (status)
                    {   args1.RequestType = 2; args1.RequestData = (object)request; }
                    else args1.RequestType = 1;
                    evnt(this, args1);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ActivityRequestQueue.Add", ex);
            }
        }

        /// <summary>
        /// Returns null when the queue is empty; otherwise the caller gets a copy while the
        /// original stays as _CurrentProcessingRequest for sender and type matching.
        /// </summary>
        public ActivityDispatchRequest GetNext()
        {
            ActivityDispatchRequest dispatch1 = null;
            try 
            {
                lock (_AccessLock)
                {
                    if (_queue.Count > 0)
                    {
                        lock (_CurrentRequestLock)
                        {
                            _CurrentProcessingRequest = (ActivityDispatchRequest)_queue[0];
                            _queue.RemoveAt(0);

                            // A null queue entry leaves the current request null, and null is
                            // returned.
                            if (_CurrentProcessingRequest != null)
                                dispatch1 = ActivityDispatchRequest.Copy(_CurrentProcessingRequest);
                        }
                    }
                }
            }
                
            catch (Exception ex)
            {
                LogManager.Trace("ActivityRequestQ.GetNext", ex);
            }
            return dispatch1;
        }

        /// <summary>
        /// Has the same effect as the window's completion event, so the next matching request is
        /// queued.
        /// </summary>
        public void OnCompleteRequest()
        {
            try
            {
                _CurrentProcessingRequest = null;
            }
            catch (Exception ex)
            {
                LogManager.Trace("ActivityRequestQ.OnCompleteRequest", ex);
            }
        }

        private void NotifyWindowAboutRequestUpdate(ActivityDispatchRequest newRequest)
        {
        }


        /// <summary>
        /// For LabelData, appends the queued request's activities after the new request's own and
        /// returns the new request; for other types the new request replaces the queued one
        /// unchanged. Example: queued [A, B], new [C] gives [C, A, B].
        /// </summary>
        private ActivityDispatchRequest CheckAndMergeRequest(ActivityDispatchRequest reqInq, ActivityDispatchRequest newReq)
        {
            try
            {
                if (reqInq.RequestType == RequestType.LabelData)
                {
                    if (reqInq.List != null)
                        if (reqInq.List.Activities != null)
                        {
                            foreach (var item in reqInq.List.Activities)
                            {
                                newReq.List.Activities.Add(item);
                            }
                        }
                }
            }
            catch(Exception ex)
            {
                LogManager.Trace("CheckAndMergeRequest", ex);
            }
            return newReq;
        }

        /// <summary>
        /// Finds the first queued entry with the same sender and request type and replaces it in
        /// place with the merge result, keeping its queue position; with no match the request goes
        /// to the end.
        /// </summary>
        private void CheckAddRequestToQueue(ActivityDispatchRequest newRequest)
        {
            try
            {
                lock (_AccessLock)
                {
                        bool status = false;
                        int index = -1;

                        for (int i = 0; i < _queue.Count; i++)
                        {
                            ActivityDispatchRequest reqInq = (ActivityDispatchRequest)_queue[i];
                            if (CheckIsSenderSame(reqInq.Sender, newRequest.Sender))
                                if (newRequest.RequestType == reqInq.RequestType)
                                {
                                    status = true;
                                    index = i;
                                    break;
                                }
                        }
                        if (status && (index != -1) && (index <= _queue.Count))
                            _queue[index] = (object)CheckAndMergeRequest((ActivityDispatchRequest)_queue[index], newRequest);
                        else
                            _queue.Add((object)newRequest);                   
                }
            }
            catch(Exception ex)
            {
                LogManager.Trace("CheckAddRequestToQueue", ex);
            }
        }

        /// <summary>
        /// False when nothing is in progress or an exception occurs; true only when both sender and
        /// request type match the current request.
        /// </summary>
        private bool ChecKIstheUpdateForCurrentRequest(ActivityDispatchRequest newRequest)
        {
            try
            {
                lock (_CurrentRequestLock)
                {
                    if (_CurrentProcessingRequest != null)
                        return CheckIsSenderSame(newRequest.Sender, _CurrentProcessingRequest.Sender) &&
                               _CurrentProcessingRequest.RequestType == newRequest.RequestType;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ActivityRequestQueue.ChecKIstheUpdateForCurrentRequest", ex);
            }
            return false;
        }

        /// <summary>
        /// Uses the first non-empty identifier of info1, in the order Name, Fqdn, IPAddress, and
        /// matches it against any of info2's Name, Fqdn or IPAddress. Either argument null gives
        /// false. Example: info1 Name "HOST1" and info2 Fqdn "host1" both lower to "host1", so the
        /// result is true.
        /// </summary>
        private bool CheckIsSenderSame(SenderInfo info1, SenderInfo info2)
        {
            bool status = false;
            if ((info1 != null) && (info2 != null))
            {
                // A missing Name or Fqdn on info2 matches nothing.
                string otherName = (info2.Name ?? string.Empty).ToLower();
                string otherFqdn = (info2.Fqdn ?? string.Empty).ToLower();
                if (!string.IsNullOrEmpty(info1.Name))
                {
                    string name1 = info1.Name.ToLower();
                    if ((name1 == otherName) ||
                         (name1 == info2.IPAddress) ||
                           (name1 == otherFqdn))
                        status = true;
                }
                else if (!string.IsNullOrEmpty(info1.Fqdn))
                {
                    string name2 = info1.Fqdn.ToLower();
                    if ((name2 == otherName) ||
                         (name2 == info2.IPAddress) ||
                           (name2 == otherFqdn))
                        status = true;
                }
                else if (!string.IsNullOrEmpty(info1.IPAddress))
                {
                    // The address is compared without lowercasing, as info2.IPAddress is in every
                    // branch.
                    string name3 = info1.IPAddress;
                    if ((name3 == otherName) ||
                         (name3 == info2.IPAddress) ||
                           (name3 == otherFqdn))
                        status = true;
                }
            }
            return status;

        }

        /// <summary>
        /// Counts queued requests of the given type, plus one if the current request has that type;
        /// the type defaults to Activity.
        /// </summary>
        public int GetRequestCount(RequestType type = RequestType.Activity)
        {
            int totalActivity = 0;
            try 
            {
                lock (_AccessLock)
                {
                        if (_CurrentProcessingRequest != null)
                            if (_CurrentProcessingRequest.RequestType == type)
                                totalActivity = totalActivity + 1;

                        if (_queue != null)
                            if (_queue.Count > 0)
                                foreach (ActivityDispatchRequest item in _queue)
                                {
                                    if (item.RequestType == type)
                                        totalActivity = totalActivity + 1;
                                }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("GetRequestCount", ex);
            }

            return totalActivity;
        }
    }
}
