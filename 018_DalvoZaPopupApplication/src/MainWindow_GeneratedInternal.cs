/*
 * Handles a popup request of activities. On record, selected activities are validated against the
 * billing field rules, given billing items built from the combo boxes and marked Complete, and
 * ProcessUploadActivity then sends every Complete, non-file-only activity through
 * ActivityUploader. On cancel, selected print jobs get JobControl "cancel" and are uploaded the
 * same way. Afterwards the list is re-rendered while any activity is Initializing or Pending;
 * otherwise the completion handler, OnPreEndRequest, clearing _currentRequest and OnEndRequest run
 * in that order. RenderWindow builds the UI in separately guarded steps, and
 * ProcessUIForAutoSelectLastItems restores the "recent" values that recording saved in
 * _userSettingsReader.
 */
namespace DalvoZa.Popup.Application {
    using DalvoZa.DataCache;
    using Cyvaro.FrameWork.LogManagement;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Markup;
    
    
    /// <summary>
    /// MainWindow
    /// </summary>
    public partial class MainWindow : System.Windows.Window, DalvoZa.DataCache.IActivityDownloadCallback, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {

        /// <summary>
        /// Builds a new dispatch request from _currentRequest, keeping the sender and only the
        /// activities that are Complete and not file-only. Each kept activity passes through
        /// ActivityDispatch.Copy, and the result is what gets edited and added, while the entry in
        /// _currentRequest is moved to PendingUpload. Example: of three activities, one file-only,
        /// one Pending and one Complete, only the Complete one is added and uploaded.
        /// </summary>
        private void ProcessUploadActivity()
        {
            DalvoZa.Data.ActivityDispatchRequest request = new DalvoZa.Data.ActivityDispatchRequest();
            request.Sender = DalvoZa.Data.SenderInfo.Copy(_currentRequest.Sender);
            request.List = new DalvoZa.Data.ActivityDispatchList();
            request.List.Activities = new List<DalvoZa.Data.ActivityDispatch>();
            foreach (DalvoZa.Data.ActivityDispatch cloneAct in _currentRequest.List.Activities)
            {
                // File-only activities are left out of the upload and keep their status.
                if (cloneAct.IsFileOnlyActivity == true)
                {
                    continue;
                }
                // Only activities already marked Complete, by ProcessRecordRequest or
                // ProcssCanCelEvent, are sent; the rest stay in the request unchanged.
                if (cloneAct.StatusEnum != DalvoZa.Data.eActivityStatus.Complete)
                {
                    continue;
                }
                    
                DalvoZa.Data.ActivityDispatch outAct;
                outAct = DalvoZa.Data.ActivityDispatch.Copy(cloneAct);
                // For Notify and Email activities, the routing options and message are nulled on
                // the outgoing object before upload; other notify types keep their notification as
                // returned by Copy.
                if (outAct.NotifyType ==  DalvoZa.Data.EnumMessageType.Notify || outAct.NotifyType == DalvoZa.Data.EnumMessageType.Email)
                {
                    if (outAct.notification != null)
                    {
                        if (outAct.notification != null)
                        {
                            outAct.notification.RoutingOptions = null;
                            outAct.notification.Message = null;
                        }
                    }
                }
                // Moving the request's own entry to PendingUpload takes it out of the Complete
                // set, so a later call here does not send it again, and HasAnyPendingActivities no
                // longer counts it.
                cloneAct.StatusEnum = DalvoZa.Data.eActivityStatus.PendingUpload;
                request.List.Activities.Add(outAct);
            }

            if (request.List != null)
            {
                if (request.List.Activities != null)
                {
                    // The upload runs only when at least one activity qualified; it receives the
                    // running Program instance and the new request, with null as its third
                    // argument.
                    if (request.List.Activities.Count > 0)
                    {
                        LogManager.Trace("ProcessRecordActivity", TraceCategoryType.Information, new string[] { "--uploadactivity count" + request.List.Activities.Count});
                        DalvoZa.DataCache.ActivityUploader.UploadActivity(ProgramInstance, request, null);
                    }
                }
            }
        }    

        /// <summary>
        /// Returns false if nothing is selected, a required billing field is empty, batch settings
        /// fail validation or a device rejects the media; an error dialog is shown for the empty
        /// selection and the missing field. Returns true once batch processing reports that no
        /// display is required, or once the selected activities are filled in, the recent values
        /// are saved and the upload has run.
        /// </summary>
        private bool ProcessRecordRequest()
        {
            // A null selection and an empty selection both show the same "select document" error
            // and stop.
            if (ListBox_activities.SelectedItems == null)
            {
                this.ShowErrorDialog(ResourceManager.Instance.GetString("message_selectdocumnet"), ModalDialog.Severity.Error, false);
                return false;
            }
            if (ListBox_activities.SelectedItems.Count == 0)
            {
                this.ShowErrorDialog(ResourceManager.Instance.GetString("message_selectdocumnet"), ModalDialog.Severity.Error, false);
                return false;
            }            

            // Both checks run before SaveBatchSettings, so settings are saved only when every
            // required field and batch check passes.
            if (!ValidateBillingFields())
            {
                return false;
            }
            if (!ValidateBatchSettings())
            {
                return false;
            }
            SaveBatchSettings();            
            // When batch processing reports NoDisplayRequired, the method returns true here and
            // skips the billing fill-in, the recent-value save and the upload below.
            if (ProcessCurrentRequestForBatch() == ePopupActionForBatch.NoDisplayRequired)
            {
                LogManager.Trace("MainWidnowImpl.ProcessRecordRequest", TraceCategoryType.Information, new string[] { "requst done with batch processing" });
                return true;
            }            
           
            string project = string.Empty;
            // For an unlisted selection, project and phase come from _UnlistedProjectNumber and
            // _UnlistedPhaseNumber rather than the combo boxes, and both billing items later get
            // Unlisted = 1.
            if (_IsUnlistedItemSelected)
            {
                project = _UnlistedProjectNumber;
            }
            else
            {
                project = (string)ComboBox_project.SelectedValue;
            }
            string phase = string.Empty;
            if (_IsUnlistedItemSelected)
            {
                phase = _UnlistedPhaseNumber;
            }
            else
            {
                phase = (string)Combobox_phase.SelectedValue;
            }
            // Reimbursable and print type come from SelectedValue, so they are null when nothing
            // is selected; comments and custom field come from the combo box text, so typed text
            // is kept.
            string reimbursable = (string)Combobox_reimbursable.SelectedValue;
            string printtype = (string)Combobox_printtype.SelectedValue;
            string comment = Combobox_comments.Text;
            string customfiel = ComboBox_customfield.Text;
            // When the custom field is configured as a list, its selected value replaces the typed
            // text. With _dc null, the text is kept.
            if (_dc != null)
            {
                if (_dc.Enumerator.GetCustomFieldType() == eFiledSelectionType.List)
                {
                    customfiel = (string)ComboBox_customfield.SelectedValue;
                }
            }
           
            // Selected activities are changed in place. Notify activities are passed over, so they
            // get no billing and keep their status.
            foreach (DalvoZa.Data.ActivityDispatch activity in ListBox_activities.SelectedItems)
            {
               
                if (activity.NotifyType != DalvoZa.Data.EnumMessageType.Notify)
                {
                    // A failed media check returns false at once. Activities handled earlier in
                    // this loop keep their new billing and Complete status, and the recent-value
                    // save and the upload below do not run.
                    if (!IsMediaValidForDevice(activity))
                    {
                        return false;
                    }
                    // BillingInfo is replaced rather than merged. Each non-empty value adds one
                    // item under its default field ID, and an empty value adds none. Example:
                    // project "P1" picked from the list, phase empty, media "A4" gives two items:
                    // the project with Unlisted 0, and the media.
                    activity.BillingInfo = new DalvoZa.Data.Billing();
                    activity.BillingInfo.BillingItems = new List<DalvoZa.Data.BillingItem>();
                    if (!string.IsNullOrEmpty(project))
                    {
                        DalvoZa.Data.BillingItem pbillitem = new DalvoZa.Data.BillingItem();
                        pbillitem.FieldId = DataCache._DefaultProjectFieldID;
                        pbillitem.Value = project;
                        if (_IsUnlistedItemSelected)
                        {
                            pbillitem.Unlisted = 1;
                        }
                        else
                        {
                            pbillitem.Unlisted = 0;
                        }
                        activity.BillingInfo.BillingItems.Add(pbillitem);
                    }

                    if (!string.IsNullOrEmpty(phase))
                    {
                        DalvoZa.Data.BillingItem pbillitem = new DalvoZa.Data.BillingItem();
                        pbillitem.FieldId = DataCache._DefaultPhaseFieldID;
                        pbillitem.Value = phase;

                        if (_IsUnlistedItemSelected)
                        {
                            pbillitem.Unlisted = 1;
                        }
                        else
                        {
                            pbillitem.Unlisted = 0;
                        }

                        activity.BillingInfo.BillingItems.Add(pbillitem);
                    }

                    if (!string.IsNullOrEmpty(reimbursable))
                    {
                        DalvoZa.Data.BillingItem pbillitem = new DalvoZa.Data.BillingItem();
                        pbillitem.FieldId = DataCache._DefaultBillingCodeFieldID;
                        pbillitem.Value = reimbursable;
                        activity.BillingInfo.BillingItems.Add(pbillitem);
                    }

                    if (!string.IsNullOrEmpty(printtype))
                    {
                        DalvoZa.Data.BillingItem pbillitem = new DalvoZa.Data.BillingItem();
                        pbillitem.FieldId = DataCache._DefaultMediaFieldID;
                        pbillitem.Value = printtype;
                        activity.BillingInfo.BillingItems.Add(pbillitem);
                    }


                    if (!string.IsNullOrEmpty(customfiel))
                    {
                        DalvoZa.Data.BillingItem pbillitem = new DalvoZa.Data.BillingItem();
                        pbillitem.FieldId = DataCache._DefaultCustomFieldFiledID;
                        pbillitem.Value = customfiel;
                        activity.BillingInfo.BillingItems.Add(pbillitem);
                    }

                    if (!string.IsNullOrEmpty(comment))
                    {
                        DalvoZa.Data.BillingItem pbillitem = new DalvoZa.Data.BillingItem();
                        pbillitem.FieldId = DataCache._DefaultNotesFieldID;
                        pbillitem.Value = comment;
                        activity.BillingInfo.BillingItems.Add(pbillitem);
                    }

                    // Complete is the status ProcessUploadActivity selects on. Print jobs also get
                    // JobControl "release", the counterpart of "cancel" in ProcssCanCelEvent.
                    activity.StatusEnum = DalvoZa.Data.eActivityStatus.Complete;
                    if (activity.NotifyType == DalvoZa.Data.EnumMessageType.PrintJob)
                    {
                        activity.JobControl = "release";
                    }
                }
               
            }
            // Project and phase are remembered only for listed selections, so an unlisted number
            // is never offered by ProcessUIForAutoSelectLastItems. Notes, media, bill code and
            // custom field are stored in every case, including empty or null values.
            if (!_IsUnlistedItemSelected)
            {
                _userSettingsReader.RecentProject = project;
                _userSettingsReader.RecentPhase = phase;
            }
            _userSettingsReader.RecentNotes = comment;
            _userSettingsReader.RecentMedia = printtype;
            _userSettingsReader.RecentBillCode = reimbursable;

            _userSettingsReader.RecentCustomField = customfiel;
            
            // The upload runs after the loop, so it sends the activities just marked Complete.
            this.ProcessUploadActivity();
            return true;
        }

       
        /// <summary>
        /// Starts from each field's required flag in _dc, all false when _dc is null. A flag is
        /// then cleared when the field is disabled here or its combo box has no items, so an empty
        /// list never blocks recording. Fields are checked in the order project, phase, billing
        /// code, custom field, media, notes; the first missing one gets an error naming its label,
        /// and the method returns false.
        /// </summary>
        private bool ValidateBillingFields()
        {
            //check it is required or not.
            bool IsProejctRequired = _dc != null ? _dc.Enumerator.IsFiledRequired(DalvoZa.DataCache.DataCache._DefaultProjectFieldID) : false;
            bool IsPhaseRequired = _dc != null ? _dc.Enumerator.IsFiledRequired(DalvoZa.DataCache.DataCache._DefaultPhaseFieldID) : false;
            bool IsBillingCodeRequired = _dc != null ? _dc.Enumerator.IsFiledRequired(DalvoZa.DataCache.DataCache._DefaultBillingCodeFieldID) : false;
            bool IsMediaIsRequired = _dc != null ? _dc.Enumerator.IsFiledRequired(DalvoZa.DataCache.DataCache._DefaultMediaFieldID) : false;
            bool IsNotesIsRequired = _dc != null ? _dc.Enumerator.IsFiledRequired(DalvoZa.DataCache.DataCache._DefaultNotesFieldID) : false;
            bool IsCustomFieldIsRequired = _dc != null ? _dc.Enumerator.IsFiledRequired(DalvoZa.DataCache.DataCache._DefaultCustomFieldFiledID) : false;
            if (_dc != null)
            {
                // The custom field is not required when _dc reports its parent field as disabled.
                if (_dc.Enumerator.IsParentFieldEnabled(DalvoZa.DataCache.DataCache._DefaultCustomFieldFiledID) == false)
                {
                    IsCustomFieldIsRequired = false;
                }
            }

            // This branch is reached only when _dc was non-null, because the flag can be true only
            // in that case. A project disabled in _dc is not required.
            if (IsProejctRequired == true)
            {
                if (_dc.Enumerator.IsFieldEnabled(DalvoZa.DataCache.DataCache._DefaultProjectFieldID) == false)
                {
                    IsProejctRequired = false;
                }
            }

            if (IsProejctEnabled == false)
            {
                IsProejctRequired = false;
            }
            if (ComboBox_project.HasItems == false)
            {
                IsProejctRequired = false;
            }
            // Phase depends on the project's enabled state: with the project field disabled, phase
            // is not required either.
            if (IsProejctEnabled == false)
            {
                IsPhaseRequired = false;
            }
            if (Combobox_phase.HasItems == false)
            {
                IsPhaseRequired = false;
            }
            if (IsBillCodeEnabled == false)
            {
                IsBillingCodeRequired = false;
            }
            if (IsNotesEnabled == false)
            {
                IsNotesIsRequired = false;
            }
            if (IsCustomFiledEnabled == false)
            {
                IsCustomFieldIsRequired = false;
            }
            if (IsMediaEnabled == false)
            {
                IsMediaIsRequired = false;
            }

            if (IsBillCodeEnabled == false)
            {
                IsBillingCodeRequired = false;
            }
            if (Combobox_reimbursable.HasItems == false)
            {
                IsBillingCodeRequired = false;
            }

            if (Combobox_printtype.HasItems == false)
            {
                IsMediaIsRequired = false;
            }
            // Only a list-type custom field is released by an empty list; a free-text custom field
            // stays required whatever the combo box holds.
            if (IsCustomFieldIsRequired == true)
            {               
                if (_dc != null)
                {
                    if (_dc.Enumerator.GetCustomFieldType() == eFiledSelectionType.List)
                    {
                        if (ComboBox_customfield.HasItems == false)
                        {
                            IsCustomFieldIsRequired = false;
                        }
                    }
                }
            }

            String message = String.Empty;
            // For an unlisted selection the project check looks at the unlisted number, not the
            // combo box.
            if (IsProejctRequired == true)
            {
                if (_IsUnlistedItemSelected)
                {
                    if (String.IsNullOrEmpty(_UnlistedProjectNumber))
                    {
                        //show the not selected
                        message = String.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_project.Content);
                        ShowErrorDialog(message, ModalDialog.Severity.Error, false);
                        return false;
                    }
                }
                else
                {
                    if (ComboBox_project.SelectedItem == null)
                    {
                        //show the not selected
                        message = String.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_project.Content);
                        ShowErrorDialog(message, ModalDialog.Severity.Error, false);
                        return false;
                    }
                }
            }
            // Phase is not checked at all for unlisted selections.
            if (_IsUnlistedItemSelected == false)
            {
                if (IsPhaseRequired == true)
                {
                    if (Combobox_phase.SelectedItem == null)
                    {
                        //show the not selected
                        message = String.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_phase.Content);
                        ShowErrorDialog(message, ModalDialog.Severity.Error, false);
                        return false;
                    }
                }
            }
            if (IsBillingCodeRequired == true)
            {
                if (Combobox_reimbursable.SelectedItem == null)
                {
                    //show the not selected
                    message = String.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_reimbursable.Content);
                    ShowErrorDialog(message, ModalDialog.Severity.Error, false);
                    return false;
                }
            }
            // Custom field and notes are checked by their text, so typed text satisfies them; the
            // other fields need a selected item.
            if (IsCustomFieldIsRequired == true)
            {               
                if (String.IsNullOrEmpty(ComboBox_customfield.Text))
                {
                    //show the not selected
                    message = String.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_customfield.Content);
                    ShowErrorDialog(message, ModalDialog.Severity.Error, false);
                    return false;
                }
            }
            if (IsMediaIsRequired == true)
            {
                if (Combobox_printtype.SelectedItem == null)
                {
                    //show the not selected
                    message = String.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_printtype.Content);
                    ShowErrorDialog(message, ModalDialog.Severity.Error, false);
                    return false;
                }
            }
            if (IsNotesIsRequired == true)
            {
                if (String.IsNullOrEmpty(Combobox_comments.Text))
                {
                    //show the not selected
                    message = String.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_comments.Content);
                    ShowErrorDialog(message, ModalDialog.Severity.Error, false);
                    return false;
                }
            }            
            return true;
        }

        /// <summary>
        /// Marks each selected print job with JobControl "cancel" and status Complete so that
        /// ProcessUploadActivity sends it; other notify types in the selection are ignored. Returns
        /// true, and uploads, only when at least one print job was marked. Example: two print jobs
        /// and one notification selected gives a count of 2, the upload runs and the result is
        /// true.
        /// </summary>
        private bool ProcssCanCelEvent()
        {
            // With no selection, nothing changes and the result is false.
            if (ListBox_activities.SelectedItem == null)
            {
                return false;
            }
            int nCount = 0;
            foreach (DalvoZa.Data.ActivityDispatch activity in ListBox_activities.SelectedItems)
            {               
                if (activity != null)
                {
                    if (activity.NotifyType == DalvoZa.Data.EnumMessageType.PrintJob)
                    {
                        activity.JobControl = "cancel";
                        activity.StatusEnum = DalvoZa.Data.eActivityStatus.Complete;                       
                        nCount++;
                    }
                }
            }
            if (nCount > 0)
            {                
               ProcessUploadActivity();

                return true;
            }
            return false;
        }

        /// <summary>
        /// For popup requests, a successful cancel either re-renders the remaining Initializing or
        /// Pending activities or ends the request. If no print job was cancelled, nothing happens.
        /// For iShipDocRequest, file-only activities are removed, activities in the Current state
        /// go back to Pending, and ProcessOnEnddalsaRixRequest(true) follows.
        /// </summary>
        private void HandleCancelEvent()
        {
            if (_RequestType == DalvoZa.Data.RequestType.PopupRequest)
            {
                if (ProcssCanCelEvent())
                {
                    if (HasAnyPendingActivities == true)
                    {
                        RenderActivities();
                    }
                    else
                    {
                        if (_onCompleteRequest != null)
                        {
                            // The _onCompleteRequest handler is raised before OnPreEndRequest, and
                            // _currentRequest is cleared before OnEndRequest. HandleRecordEvent
                            // and RenderActivities keep this same order.
                            EventArgs DataArgs = new EventArgs();
                            _onCompleteRequest(this, DataArgs);
                        }
                        OnPreEndRequest();
                        _currentRequest = null;
                        OnEndRequest();
                    }
                }
            }
            else if (_RequestType == DalvoZa.Data.RequestType.iShipDocRequest)
            {
                if (_RequestType == DalvoZa.Data.RequestType.iShipDocRequest)
                {
                    // File-only activities are gathered first and removed in a second loop,
                    // because removing from a List inside a foreach over that same list throws
                    // InvalidOperationException.
                    List<DalvoZa.Data.ActivityDispatch> fileOnlyActivity = new List<DalvoZa.Data.ActivityDispatch>();
                    foreach (DalvoZa.Data.ActivityDispatch activity in _currentRequest.List.Activities)
                    {
                        if (activity.IsFileOnlyActivity == true)
                        {
                            fileOnlyActivity.Add(activity);
                        }
                    }
                    if (fileOnlyActivity != null)
                    {
                        if (fileOnlyActivity.Count > 0)
                        {
                            foreach (DalvoZa.Data.ActivityDispatch activity in fileOnlyActivity)
                            {
                                _currentRequest.List.Activities.Remove(activity);
                            }
                        }
                    }
                    if (_currentRequest != null)
                    {
                        // Activities that were shown for this request (state Current) are set back
                        // to Pending in both state and status.
                        foreach (DalvoZa.Data.ActivityDispatch activity in _currentRequest.List.Activities)
                        {
                            if (activity.State == DalvoZa.Data.ActivityState.Current)
                            {
                                activity.State = DalvoZa.Data.ActivityState.Pending;
                                activity.StatusEnum = DalvoZa.Data.eActivityStatus.Pending;                                
                            }
                        }
                    }
                }

                // Passes true here, while HandleRecordEvent passes false.
                ProcessOnEnddalsaRixRequest(true);
            }

        }


        /// <summary>
        /// Callers run this before _currentRequest is cleared. It stops local polling, then runs
        /// ProcessCurrentRequestForExternalPluings. Any exception is logged and swallowed, so the
        /// callers always go on to clear the request and call OnEndRequest; if StopLocalPolling
        /// throws, the plugin step is skipped.
        /// </summary>
        private void OnPreEndRequest()
        {
            try
            {
                StopLocalPolling( );
                this.ProcessCurrentRequestForExternalPluings();
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindowImpl.OnPreEndRequest", ex);

            }
        }

        /// <summary>
        /// iShipDoc requests go straight to ProcessOnEnddalsaRixRequest(false), with no validation
        /// or billing. Other requests run ProcessRecordRequest. On success, Select all is cleared,
        /// and the window either re-renders the remaining activities or resets the comments text,
        /// re-enables the billing code box and ends the request. On failure the window is left as
        /// it is so the input can be corrected.
        /// </summary>
        private void HandleRecordEvent()
        {
            if (_RequestType == DalvoZa.Data.RequestType.iShipDocRequest)
            {
                this.ProcessOnEnddalsaRixRequest(false);
            }
            else
            {
                if (ProcessRecordRequest() == true)
                {
                    this.Chkbox_Selectall.IsChecked = false;
                    if (HasAnyPendingActivities == true)
                    {
                        RenderActivities();
                    }
                    else
                    {
                        Combobox_comments.Text = string.Empty;
                        Combobox_reimbursable.IsEnabled = true;

                        if (_onCompleteRequest != null)
                        {
                            EventArgs DataArgs = new EventArgs();
                            _onCompleteRequest(this, DataArgs);
                        }

                        OnPreEndRequest();
                        _currentRequest = null;
                        OnEndRequest();
                    }
                }
            }
        }

        /// <summary>
        /// True when any activity in the current request is Initializing or Pending; false when
        /// there is no request. PendingUpload and Complete do not count, so once every activity has
        /// been recorded or cancelled this becomes false and the callers end the request.
        /// </summary>
        public bool HasAnyPendingActivities
        {
            get
            {
                if (_currentRequest == null)
                {
                    return false;
                }
                
                bool result = false;
                foreach (DalvoZa.Data.ActivityDispatch activity in _currentRequest.List.Activities)
                {
                    if (activity.StatusEnum == DalvoZa.Data.eActivityStatus.Initializing || activity.StatusEnum == DalvoZa.Data.eActivityStatus.Pending)
                    {
                        result = true;
                        break;
                    }
                }
                
                return result;
            }
        }



        /// <summary>
        /// Reads the Program held by the running App on every access instead of keeping a copy in
        /// this window.
        /// </summary>
        public Program ProgramInstance
        {
            get
            {
                return ((DalvoZa.Popup.Application.App)(System.Windows.Application.Current)).ProgramInstance;
                
            }
        }


        /// <summary>
        /// Places the window flush against the corner of SystemParameters.WorkArea chosen in the
        /// popup position preference; Center and any value not listed both center it. Exceptions
        /// are logged only, and the window keeps whatever position it had.
        /// </summary>
        private void PositionWindow()
        {
            try
            {
                string data = string.Empty;
                EnumPopupPosition ePosition = ProgramInstance.UserPrefManager.PopupPosition;

                Rect desktopArea = SystemParameters.WorkArea;
                double nwidth = this.Width;
                double nheight = this.Height;

                // Width and Height can be NaN when the window sizes itself, or zero or negative;
                // in those cases MinHeight and MinWidth are used. Example: Height NaN, MinHeight
                // 300, work area bottom 1040 gives Top 740 for BottomLeft.
                if (nheight <= 0.0f || double.IsNaN(nheight) == true || double.IsNegativeInfinity(nheight) == true)
                {
                    nheight = this.MinHeight;
                }
                if (nwidth <= 0.0f || double.IsNaN(nwidth) == true || double.IsNegativeInfinity(nwidth) == true)
                {
                    nwidth = this.MinWidth;
                }

                switch (ePosition)
                {
                    case EnumPopupPosition.BottomLeft:
                        {
                            this.Left = desktopArea.Left;
                            this.Top = (desktopArea.Bottom - nheight);
                            data = string.Format("descktp{0} th={1} tw{2} tl={3} tt{4} pos{5}", desktopArea.ToString(), nheight, nwidth, this.Left, this.Top, ePosition);
                        }
                        break;
                    case EnumPopupPosition.TopLeft:
                        {
                            this.Left = desktopArea.Left;
                            this.Top = desktopArea.Top;
                            data = string.Format("descktp{0} th={1} tw{2} tl={3} tt{4} pos{5}", desktopArea.ToString(), nheight, nwidth, this.Left, this.Top, ePosition);
                        }
                        break;
                    case EnumPopupPosition.BottomRight:
                        {
                            this.Left = (desktopArea.Right - nwidth);
                            this.Top = (desktopArea.Bottom - nheight);
                            data = string.Format("descktp{0} th={1} tw{2} tl={3} tt{4} pos{5}", desktopArea.ToString(), nheight, nwidth, this.Left, this.Top, ePosition);
                        }
                        break;
                    case EnumPopupPosition.TopRight:
                        {
                            this.Left = (desktopArea.Right - nwidth);
                            this.Top = desktopArea.Top;
                            data = string.Format("descktp{0} th={1} tw{2} tl={3} tt{4} pos{5}", desktopArea.ToString(), nheight, nwidth, this.Left, this.Top, ePosition);
                        }
                        break;
                    case EnumPopupPosition.Center:
                    default:
                        {
                            // Example: work area 0,0 1920x1040 and a 400x300 window give Left 760
                            // and Top 370.
                            this.Left = (desktopArea.Left + ((desktopArea.Width - nwidth) / 2));
                            this.Top = (desktopArea.Top + ((desktopArea.Height - nheight) / 2));
                            data = string.Format("descktp{0} th={1} tw{2} tl={3} tt{4} pos{5}", desktopArea.ToString(), nheight, nwidth, this.Left, this.Top, ePosition);
                        }
                        break;

                }
                // The trace records the work area, the size used and the resulting position.
                LogManager.Trace("WindowPosition", TraceCategoryType.Information, new string[] {data });               

            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindowImpl.PositionWindow", ex);
            }
        }


        /// <summary>
        /// Each step has its own try/catch, so a failure is logged and the later steps still run.
        /// Order matters: InitSettings sets _favDisplay before RenderProejctFavourites reads it,
        /// RenderActivities selects the first activity before RenderMedia reads the selection, and
        /// auto-select runs after the list render steps.
        /// </summary>
        private void RenderWindow()
        {
            LogManager.Trace("Render Window", TraceCategoryType.Information, new string[] { "-- neqrequest start" });

            try
            {
                try
                {
                    PreprocessUI();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RenderWindow.PreprocessUI", ex);
                }
                try
                {
                    InitSettings();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RenderWindow.InitSettings", ex);
                }
                try
                {
                    RenderActivities();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RenderWindow.RenderActivities", ex);
                }
                try
                {
                    RenderProejctFavourites();
                    // Scrolls to the first favourite so the list starts at the top.
                    if (ListBox_favourites.HasItems == true)
                    {
                        ListBox_favourites.ScrollIntoView(ListBox_favourites.Items[0]);
                    }
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RenderWindow.RenderProejctFavourites", ex);
                }
                try
                {
                    RenderProejctList();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RenderWindow.RenderProejctList", ex);
                }
                try
                {
                    RenderMedia();
                }
                catch(Exception ex)
                {
                    LogManager.Trace("RenderWindow.RenderMedia", ex);       
                }
                try
                {
                    RenderBillingCodes();
                }
                catch(Exception ex)
                {
                    LogManager.Trace("RenderWindow.RenderBillingCodes", ex);       
                }
                try
                {
                    RenderNotes();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RenderWindow.RenderNotes", ex);
                }

                try
                {
                    RenderCustomFields();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RenderWindow.RenderCustomFields", ex);
                }

               

                try
                {
                    ProcessUIForAutoSelectLastItems();                    
                }
                catch (Exception ex)
                {
                    LogManager.Trace("RenderWindow.ProcessAutoSelect", ex);
                }                
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWIndow.ProcessDisplayActivity", ex);
            }
            LogManager.Trace("Render Window", TraceCategoryType.Information, new string[] { "-- neqrequest end" });
        }

        /// <summary>
        /// Runs only when the auto-select preference is on and _dc is non-null. The project is
        /// looked up in _dc and, if found, selected; RenderPhases then runs before the phase is
        /// looked up under that project. If the project is not found, the phase is not restored.
        /// </summary>
        private void ProcessUIForAutoSelectLastItems()
        {
            if (ProgramInstance.UserPrefManager.AutoSelectLastSelectedInfo == true)
            {
                string lastproject = _userSettingsReader.RecentProject;
                string lastphase = _userSettingsReader.RecentPhase;
                string lastnote = _userSettingsReader.RecentNotes;
                string lastmedia = _userSettingsReader.RecentMedia;
                string lastbilingcode = _userSettingsReader.RecentBillCode;
                string lastcustomfield = _userSettingsReader.RecentCustomField;
                if (_dc != null)
                {
                    if (!string.IsNullOrEmpty(lastproject))
                    {
                        DalvoZa.DataCache.PopupBillingFieldValue projectField = _dc.Enumerator.GetFieldValue(DalvoZa.DataCache.DataCache._DefaultProjectFieldID, lastproject);
                        if (projectField != null)
                        {
                            ComboBox_project.SelectedItem = projectField;
                            RenderPhases();

                            if (!string.IsNullOrEmpty(lastphase))
                            {
                                DalvoZa.DataCache.PopupBillingFieldValue pfield = _dc.Enumerator.GetFieldValue(projectField, DalvoZa.DataCache.DataCache._DefaultPhaseFieldID, lastphase);
                                if (pfield != null)
                                {
                                    Combobox_phase.SelectedItem = pfield;
                                }
                            }
                        }
                    }

                    // Bill code and media are restored by SelectedValue only, so a saved value no
                    // longer in the list leaves nothing selected.
                    if (!string.IsNullOrEmpty(lastbilingcode))
                    {
                        Combobox_reimbursable.SelectedValue = lastbilingcode;
                    }


                    // When no list entry matches the saved note, the text is set directly so free
                    // text comes back.
                    if (!string.IsNullOrEmpty(lastnote))
                    {
                        Combobox_comments.SelectedValue = lastnote;
                        if (Combobox_comments.SelectedValue == null)
                        {
                            Combobox_comments.Text = lastnote;
                        }
                    }
                    // The custom field is restored only while it is enabled; when no entry
                    // matches, the saved text is used.
                    if (IsCustomFiledEnabled == true)
                    {
                        if (!string.IsNullOrEmpty(lastcustomfield))
                        {

                            ComboBox_customfield.SelectedValue = lastcustomfield;
                            if (ComboBox_customfield.SelectedItem == null)
                            {
                                ComboBox_customfield.Text = lastcustomfield;
                            }
                        }
                    }
                    if (!string.IsNullOrEmpty(lastmedia))
                    {
                        Combobox_printtype.SelectedValue = lastmedia;
                    }
                }
            }
        }
        
        /// <summary>
        /// Rebinds the activity list. Popup requests show PendingItems; iShipDoc requests show
        /// activities in the Current state with Pending status. ItemsSource and bindings are
        /// cleared before the new source is set. The count heading is updated, Select all is
        /// unchecked, and the first item is selected when the list is non-empty. Exceptions are
        /// logged only.
        /// </summary>
        private void RenderActivities()
        {
            try
            {
                int nCount = 0;
                if (_RequestType == DalvoZa.Data.RequestType.PopupRequest)
                {
                    IList<DalvoZa.Data.ActivityDispatch> docs = _currentRequest.List.PendingItems;
                    ListBox_activities.ItemsSource = null;
                    BindingOperations.ClearAllBindings(ListBox_activities);
                    ListBox_activities.ItemsSource = docs;

                    if (docs != null)
                    {
                        nCount = docs.Count;
                    }
                    this.RenderActivityCountMessage(nCount);
                    Chkbox_Selectall.IsChecked = false;

                    if(nCount > 0)
                    {
                        ListBox_activities.SelectedIndex = 0;
                        // Called directly with null sender and args after index 0 is selected, so
                        // the handler must not rely on them.
                        menu_event_OnSelectActivity(null, null);
                    }
                }
                else if (_RequestType == DalvoZa.Data.RequestType.iShipDocRequest)
                {
                    IList<DalvoZa.Data.ActivityDispatch> docs = _currentRequest.List.QueryActivityByState(DalvoZa.Data.ActivityState.Current, DalvoZa.Data.eActivityStatus.Pending);
                    ListBox_activities.ItemsSource = null;
                    BindingOperations.ClearAllBindings(ListBox_activities);
                    ListBox_activities.ItemsSource = docs;
                    // For iShipDoc requests a null query result ends the request in the same order
                    // as HandleRecordEvent; a popup request with no items only shows a count of
                    // zero.
                    if (docs == null)
                    {
                        if (_onCompleteRequest != null)
                        {
                            EventArgs DataArgs = new EventArgs();
                            _onCompleteRequest(this, DataArgs);
                        }

                        OnPreEndRequest();
                        _currentRequest = null;
                        OnEndRequest();
                        return;
                    }

                    if (docs != null)
                    {
                        nCount = docs.Count;
                    }
                    this.RenderActivityCountMessage(nCount);
                    Chkbox_Selectall.IsChecked = false;
                    if (nCount > 0)
                    {
                        ListBox_activities.SelectedIndex = 0;
                        menu_event_OnSelectActivity(null, null);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindow.DisplayDocumnets", ex);
            }
        }

        /// <summary>
        /// Deselects every department and makes all of them visible, resets the summary label to
        /// the department caption and clears the typed filter text; the saved DepartmentFilter is
        /// not changed here.
        /// </summary>
        private void Button_cleardeptfilter_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            foreach (DepartmentDisplay dept in Combobox_departmentfilter.ItemsSource)
            {
                dept.IsSelected = false;
                dept.IsVisible = Visibility.Visible;
            }
            Label_FilterSummary.Content = ResourceManager.Instance.GetString("text_department");
            Combobox_departmentfilter.Text = string.Empty;

        }

        /// <summary>
        /// Visibility is reset first so an earlier "no favourites" state does not persist. In
        /// department-limited mode with a saved filter, the favourites are filtered by those
        /// departments, and the list is shown even when the result is empty. With no saved
        /// departments, _favDisplay switches to AllFavourites until InitSettings sets it again.
        /// All-favourites mode shows the full list or, when it is empty, hides the list and shows
        /// the message.
        /// </summary>
        private void RenderProejctFavourites()
        {
            try
            {
                TextBlock_nofavouritesmsg.Visibility = Visibility.Hidden;
                ListBox_favourites.Visibility = Visibility.Visible;
                if (_favDisplay == FavListDisplay.ProjectsLimitToDept)
                {

                    IList<string> deps = _userSettingsReader.DepartmentFilter;
                    if (deps != null && deps.Count > 0)
                    {

                        DalvoZa.DataCache.UserFavourites doptFav = ProgramInstance.UserPrefManager.GetUserFavourites();
                        IList<FavouriteDisplay> dispFav = FavouriteDisplay.GetListByDept(doptFav, _dc, deps);
                        ListBox_favourites.ItemsSource = dispFav;
                        TextBlock_nofavouritesmsg.Visibility = Visibility.Hidden;


                    }
                    else
                    {
                        _favDisplay = FavListDisplay.AllFavourites;
                    }
                }
                if (_favDisplay == FavListDisplay.AllFavourites)
                {
                    DalvoZa.DataCache.UserFavourites favs = ProgramInstance.UserPrefManager.GetUserFavourites();

                    IList<FavouriteDisplay> f = FavouriteDisplay.GetList(favs, _dc);
                    if (f != null && f.Count > 0)
                    {
                        ListBox_favourites.ItemsSource = FavouriteDisplay.GetList(favs, _dc);
                        TextBlock_nofavouritesmsg.Visibility = Visibility.Hidden;
                    }
                    else
                    {

                        TextBlock_nofavouritesmsg.Visibility = Visibility.Visible;
                        ListBox_favourites.Visibility = Visibility.Hidden;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("MaiNWindow.DisplayProjectFavourites", ex);
            }
        }


        /// <summary>
        /// The singular word is used only for a count of exactly 1 and the plural otherwise,
        /// including 0. Example: 3 on a popup request puts 3 and "text_documents" into the print
        /// jobs format. With no current request the heading is set empty.
        /// </summary>
        private void RenderActivityCountMessage(int nCount)
        {
            string data = string.Empty;
            if (_currentRequest != null)
            {
                if (_RequestType == DalvoZa.Data.RequestType.iShipDocRequest)
                {
                    string file = ResourceManager.Instance.GetString("text_file");
                    string files = ResourceManager.Instance.GetString("text_files");
                    data = string.Format(ResourceManager.Instance.GetString("message_activity_dalsarix"), nCount, nCount == 1 ? file : files);
                }
                else
                {
                    string document = ResourceManager.Instance.GetString("text_document");
                    string documents = ResourceManager.Instance.GetString("text_documents");
                    data = string.Format(ResourceManager.Instance.GetString("message_activity_printjobs"), nCount, nCount == 1 ? document : documents);
                }
            }
            TextBlock_activitycountheading.Text = data;
        }

        /// <summary>
        /// Chooses _favDisplay. It starts as AllFavourites, or department-limited if the user
        /// preference limits the list. DisableDepartmentFilter in _dc settings forces
        /// AllFavourites. EnforceDeptFilterAlways forces department-limited when a filter is saved,
        /// or seeds the filter from the user's departments when it is empty; if the user has no
        /// departments, the preference's choice stands.
        /// </summary>
        private void InitSettings()
        {
            _favDisplay = FavListDisplay.AllFavourites;
            if (ProgramInstance.UserPrefManager.LimitListBydept == true)
            {
                _favDisplay = FavListDisplay.ProjectsLimitToDept;
            }
            if (_dc != null)
            {
                if (_dc.Settings != null)
                {
                    if (_dc.Settings.DisableDepartmentFilter == true)
                    {
                        _favDisplay = FavListDisplay.AllFavourites;
                    }
                    else
                    {
                        if (_dc.Settings.EnforceDeptFilterAlways == true)
                        {
                            if (_userSettingsReader.DepartmentFilter == null || _userSettingsReader.DepartmentFilter.Count <= 0)
                            {
                                if (ProgramInstance.UserPrefManager.HasDepartment == true)
                                {
                                    _userSettingsReader.DepartmentFilter = ProgramInstance.UserPrefManager.DepartmentsNames;
                                    _favDisplay = FavListDisplay.ProjectsLimitToDept;
                                }
                            }
                            else
                            {
                                _favDisplay = FavListDisplay.ProjectsLimitToDept;
                            }
                        }
                    }
                }
            }
            ProcessFilterIcon(false);
        }

       
        /// <summary>
        /// With a selection, lists the media _dc supports for the device IDs of all selected
        /// activities; without one, lists every media from _dc. A default media returned by _dc is
        /// selected first. Only when there is no default is the previous choice kept, and only if a
        /// name in the new list matches it case-insensitively.
        /// </summary>
        private void RenderMedia()
        {
            if (ListBox_activities.SelectedItem != null)
            {                               
                IList<string> documents = new List<string>();
                foreach (DalvoZa.Data.ActivityDispatch document in ListBox_activities.SelectedItems)
                {
                    
                    documents.Add(document.DeviceID);

                }
                DalvoZa.DataCache.Media currentSelectedMedia = null;
                if (Combobox_printtype.SelectedItem != null)
                {
                    currentSelectedMedia = (DalvoZa.DataCache.Media)Combobox_printtype.SelectedItem;
                }

                // The selection is cleared before ItemsSource changes, so no old item stays
                // selected when the new list lacks it.
                Combobox_printtype.SelectedValue = null;
                Combobox_printtype.SelectedIndex = -1;

                bool isavaialble = false;
                DalvoZa.DataCache.Media defaultmedia = null;
                IList<DalvoZa.DataCache.Media> items;
                if (_dc != null)
                {
                    items = _dc.Enumerator.GetSupportedMedia(documents, out defaultmedia);
                    // Example: previous "A4", no default, new list containing "a4" sets
                    // isavaialble to true.
                    if (currentSelectedMedia != null && defaultmedia == null && items != null)
                    {
                        foreach (DalvoZa.DataCache.Media m in items)
                        {
                            if (m.Name.ToLower() == currentSelectedMedia.Name.ToLower())
                            {
                                isavaialble = true;
                                break;
                            }
                        }
                    }
                    

                    Combobox_printtype.ItemsSource = items;
                    Combobox_printtype.DisplayMemberPath = "Name";
                    Combobox_printtype.SelectedValuePath = "Name";

                    if (defaultmedia != null)
                    {
                        Combobox_printtype.SelectedItem = defaultmedia;
                    }
                    if (isavaialble)
                    {
                        Combobox_printtype.SelectedItem = currentSelectedMedia;
                    }
                }
            }
            else
            {
                if (_dc != null)
                {
                    Combobox_printtype.ItemsSource = _dc.Enumerator.GetMediaList();
                    Combobox_printtype.DisplayMemberPath = "Name";
                    Combobox_printtype.SelectedValuePath = "Name";
                }
            }

            // Sorts the combo box's item view by Name, ascending.
            SortDescription sd = new SortDescription("Name", ListSortDirection.Ascending);
            Combobox_printtype.Items.SortDescriptions.Add(sd);
        }
    }
}
