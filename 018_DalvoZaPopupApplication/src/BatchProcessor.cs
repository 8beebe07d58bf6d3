/*
 * Decides whether an incoming activity dispatch request can be completed automatically from stored
 * batch billing settings, or whether the billing popup must be shown. ProcessBatch checks four
 * gates in order (batch enabled, sender is the primary server, batch count below its maximum, last
 * batch time within the timeout); failing any of them resets the batch settings and returns
 * DisplayPopup. Matching print-control or release activities on the batch device get their billing
 * filled in, are marked for auto-completion and are counted. CheckandProcessUploadActivity then
 * uploads copies of the marked activities and cancels the originals. All state lives in the shared
 * _usersettings object, and any exception ends in DisplayPopup.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DalvoZa.Data;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Popup.Data;
using DalvoZa.Common;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.Popup.Application
{
    public class BatchProcessor
    {
        /// <summary>
        /// Every read and write of the batch state in this class goes through this one settings
        /// instance, including the running count saved between requests.
        /// </summary>
        private UserApplicationSettings _usersettings = new UserApplicationSettings();

        public BatchProcessor()
        {    

        }

        /// <summary>
        /// Returns NoDisplayRequired only when the upload step finds no pending items left; every
        /// early exit and every exception returns DisplayPopup.
        /// </summary>
        public ePopupActionForBatch ProcessBatch(ActivityDispatchRequest request)
        {
            try
            {
                bool bbatchenabled = _usersettings.IsBatchEnabled;
                // A disabled batch still gets reset, which also puts the tray icon back to the
                // connected one.
                if (!bbatchenabled)
                {
                    LogManager.Trace("BatchProcessor", TraceCategoryType.General, "batch not enabled");

                    ResetBatchPrinting();

                    return ePopupActionForBatch.DisplayPopup;
                }
                Program curProgramInstance = ((App)App.Current).ProgramInstance;
                int batchTimeout = curProgramInstance.DataCacheManager.BatchPrintMaxTimeout;                
                int usersetbatchcount = _usersettings.MaxUserbatchCount;
                int usercurrentbatchcount = _usersettings.CurrentbatchCount;
                DateTime userlastbatchTime = _usersettings.LastBatchTime;
                // The server address is lowercased once here; the sender's name and FQDN are
                // lowercased below, but its IP address is compared as it stands.
                string primaryserver = curProgramInstance.GetServerAddress().ToLower();
                // display the popup if the request is not from the primary server
                if (primaryserver != request.Sender.Name.ToLower() &&
                    primaryserver != request.Sender.IPAddress &&
                    primaryserver != request.Sender.Fqdn.ToLower())
                {
                    LogManager.Trace("BatchPocessor", TraceCategoryType.General, " request is not for primary server");
                    ResetBatchPrinting();
                    return ePopupActionForBatch.DisplayPopup;
                }
                // rese t the count if the count ecceedde the max count
                if (usercurrentbatchcount >= usersetbatchcount)
                {
                    LogManager.Trace("BatchProcessor", TraceCategoryType.General, "batch count exceeded");
                    ResetBatchPrinting();
                    return ePopupActionForBatch.DisplayPopup;
                }
                //if the batch last job printed is exceeding timeout x seconds initiated from db reset 
                TimeSpan timesincelastbatch = DateTime.Now - userlastbatchTime;
                TimeSpan cacheinterval = new TimeSpan(0, 0, batchTimeout);
                if (timesincelastbatch > cacheinterval)
                {
                    LogManager.Trace("BatchProcessor", TraceCategoryType.General, "--bactprinting time out");
                    ResetBatchPrinting();
                    return ePopupActionForBatch.DisplayPopup;
                }
                // The batch icon is shown as soon as all gates pass, before it is known whether
                // any activity matches.
                NotifyIconMessageArgs args = new NotifyIconMessageArgs();
                args.NotificationType = NotifyMessageType.UpdateIcon;
                args.IconName = "app_icon_batch.ico";
                args.ForceMessage = true;
                curProgramInstance.ShowNotifyMessage(this, args);
                string devicename = _usersettings.BatchPrintDevice;
                string project = _usersettings.BatchProject;
                string phase = _usersettings.BatchPhase;
                string media = _usersettings.BatchMedia;
                string notes = _usersettings.BatchNotes;
                string customfield = _usersettings.BatchCustomField;
                string billingcode = _usersettings.BatchBillingCode;
                bool cmdcancelbatch = false;
                // Activities of another type or for another device are left untouched, so they
                // stay in the request for the popup.
                foreach (ActivityDispatch activity in request.List.Activities)
                {
                    if (activity.NotifyType == EnumMessageType.SURE_TO_PRINT_CONTROL || 
                        activity.NotifyType == EnumMessageType.RELEASE)
                    {
                        // The device match ignores case.
                        if (activity.DeviceName.ToLower() == devicename.ToLower())
                        {                           
                            // Only the project and phase items carry this flag; the other four
                            // items leave Unlisted unset.
                            int unlistedselected = 0;
                            if (_usersettings.BatchUnlistedSelected)
                            {
                                unlistedselected = 1;
                            }
                            // Any billing already on the activity is replaced by six items
                            // (project, phase, billing code, media, notes and custom field), each
                            // built from the stored batch values.
                            activity.BillingInfo = new Billing();
                            activity.BillingInfo.BillingItems = new List<BillingItem>();
                            BillingItem item = new BillingItem();
                            item.FieldId = DataCache.DataCache._DefaultProjectFieldID;
                            item.Value =  project ;
                            item.Unlisted = unlistedselected;
                            activity.BillingInfo.BillingItems.Add(item);

                            item = new BillingItem();
                            item.FieldId = DataCache.DataCache._DefaultPhaseFieldID;
                            item.Value = phase;
                            item.Unlisted = unlistedselected;
                            activity.BillingInfo.BillingItems.Add(item);

                            item = new BillingItem();
                            item.FieldId = DataCache.DataCache._DefaultBillingCodeFieldID;
                            item.Value = billingcode;
                            activity.BillingInfo.BillingItems.Add(item);

                            item = new BillingItem();
                            item.FieldId = DataCache.DataCache._DefaultMediaFieldID;
                            item.Value = media;
                            activity.BillingInfo.BillingItems.Add(item);

                            item = new BillingItem();
                            item.FieldId = DataCache.DataCache._DefaultNotesFieldID;
                            item.Value = notes;
                            activity.BillingInfo.BillingItems.Add(item);

                            item = new BillingItem();
                            item.FieldId = DataCache.DataCache._DefaultCustomFieldFiledID;
                            item.Value = customfield;
                            activity.BillingInfo.BillingItems.Add(item);

                            // Only release activities get a job control value; print-control
                            // activities keep whatever they had.
                            if (activity.NotifyType == EnumMessageType.RELEASE)
                            {
                                activity.JobControl = "release";
                            }
                            // This status is what CheckandProcessUploadActivity looks for when it
                            // picks activities to upload.
                            activity.StatusEnum = eActivityStatus.MarkedForAutoCompletion;
                            args = new NotifyIconMessageArgs();
                            args.NotificationType = NotifyMessageType.ShowBalloonTip;
                            args.Title = ResourceManager.Instance.GetString("batchprint_baloontip_title");
                            args.ForceMessage = true;
                            // The balloon text joins project, phase and media with spaces,
                            // skipping empty ones. Example: project "P1", empty phase and media
                            // "A4" give "P1 A4".
                            string message = string.Empty;
                            if (!string.IsNullOrEmpty(project))
                            {
                                message = message + project ;
                            }
                            if (!string.IsNullOrEmpty(phase))
                            {
                                message = message + " " + phase ;
                            }
                            if (!string.IsNullOrEmpty(media))
                            {
                                message = message + " " + media ;
                            }
                            args.Message = string.Format(ResourceManager.Instance.GetString("batchprint_baloontip_message"), 
                                activity.DocName, message);
                            curProgramInstance.ShowNotifyMessage(this, args);                            
                            ++usercurrentbatchcount;
                            // Records that at least one activity was handled in this request.
                            cmdcancelbatch = true;
                            // Stops at the maximum, so later matching activities keep their status
                            // and stay for the popup. Example: with a maximum of 3 and a current
                            // count of 1, the second match raises the count to 3 and ends the
                            // loop.
                            if (usercurrentbatchcount >= usersetbatchcount)
                            {
                                LogManager.Trace("BatchProcessor", TraceCategoryType.General, "batchexceed as the count exceeded");                          
                                break;
                            }
                        }                       
                    }
                }
                // The settings are reset when the maximum was reached or nothing matched;
                // otherwise the new count is saved for the next request. In the example above, 3
                // >= 3 triggers a reset.
                if (usercurrentbatchcount >= usersetbatchcount || !cmdcancelbatch)
                {
                    LogManager.Trace("BatchProcessor", TraceCategoryType.General, "batchexceed as the count exceeded resetting batch count");
                    ResetBatchPrinting();
                }
                else
                {
                    _usersettings.CurrentbatchCount = usercurrentbatchcount;
                }
                // The upload step runs even after a reset in this call, so activities marked in
                // this pass are still uploaded.
                return CheckandProcessUploadActivity(request);
            }
            catch (Exception E)
            {
                LogManager.Trace("Procssbatch", E);
                return ePopupActionForBatch.DisplayPopup;
            }
        }
        /// <summary>
        /// Clears every batch value and sets both counts to 0 and IsBatchEnabled to false, so the
        /// next ProcessBatch call stops at its first check. Also switches the tray icon back to the
        /// connected one.
        /// </summary>
        public void ResetBatchPrinting()
        {
            _usersettings.IsBatchEnabled = false;
            _usersettings.BatchBillingCode = string.Empty;
            _usersettings.BatchCustomField = string.Empty;
            _usersettings.BatchMedia = string.Empty;
            _usersettings.BatchNotes = string.Empty;
            _usersettings.BatchPhase = string.Empty;
            _usersettings.BatchPrintDevice = string.Empty;
            _usersettings.BatchProject = string.Empty;
            _usersettings.CurrentbatchCount = 0;
            _usersettings.MaxUserbatchCount = 0;
            _usersettings.BatchUnlistedSelected = false;
            NotifyIconMessageArgs args = new NotifyIconMessageArgs();
            args.NotificationType = NotifyMessageType.UpdateIcon;
            args.IconName = "app_icon_connected.ico";
            args.ForceMessage = true;
            Program curProgramInstance = ((App)App.Current).ProgramInstance;
            curProgramInstance.ShowNotifyMessage(this, args);
        }
        /// <summary>
        /// Builds a second request with a copy of the sender and of each activity marked for
        /// auto-completion, then hands it to the uploader.
        /// </summary>
        private ePopupActionForBatch CheckandProcessUploadActivity(ActivityDispatchRequest currentrequest)
        {
            try
            {
                ActivityDispatchRequest newrequest = new ActivityDispatchRequest();
                newrequest.List = new ActivityDispatchList();
                newrequest.List.Activities = new List<ActivityDispatch>();
                newrequest.Sender = SenderInfo.Copy(currentrequest.Sender);
                foreach (ActivityDispatch activity in currentrequest.List.Activities)
                {
                    if (activity.StatusEnum == eActivityStatus.MarkedForAutoCompletion)
                    {
                        // The copy is taken before the original is set to Cancel, so the uploaded
                        // activity still carries MarkedForAutoCompletion.
                        ActivityDispatch newactivity = ActivityDispatch.Copy(activity);
                        activity.StatusEnum = eActivityStatus.Cancel;
                        newrequest.List.Activities.Add(newactivity);
                    }
                }
                // The uploader is called only when at least one activity was marked.
                if (newrequest.List.Activities.Count > 0)
                {
                    Program curProgramInstance = ((App)App.Current).ProgramInstance;
                    DataCache.ActivityUploader.UploadActivity(curProgramInstance, newrequest, null);
                }
                // Whether the popup is still needed depends on what the original list reports as
                // pending after the marked activities were cancelled.
                if (currentrequest.List.HasPendingItems)
                {
                    return ePopupActionForBatch.DisplayPopup;
                }
                else
                {
                    LogManager.Trace("BatchProcessor.CheckandProcessUploadActivity", TraceCategoryType.General, "there are no pending activities currently disposing the request");
                    return ePopupActionForBatch.NoDisplayRequired;
                }                
            }
            catch (Exception E)
            {
                LogManager.Trace("batchprocessor.CheckandProcessUploadActivity", E);
                return ePopupActionForBatch.DisplayPopup;
            }
        }

    }
}
