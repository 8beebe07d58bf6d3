/*
 * Handles the popup's billing-field combo boxes, snoozing, local polling, activity monitoring and
 * the swap to a new data cache. The data cache `_dc` and its Enumerator supply the active billing
 * fields. RenderControls lays those fields out, and the LostFocus handler rejects typed text that
 * matches no item. Callbacks from the queue, the downloader and UIController are moved onto the UI
 * thread with Dispatcher.Invoke. A new cache arrives through OnBuildNewCacheForPrimaryServer,
 * which unbinds the controls, disposes the old cache and restores the user's selections. The
 * snooze methods count clicks against Settings.MaxSnoozeClicks, and batch handling copies the
 * current selections into `_userSettingsReader` before BatchProcessor picks the action.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using Cyvaro.FrameWork.LogManagement;
using System.Windows.Threading;
using DalvoZa.DataCache;
using DalvoZa.Data;
using System.Windows.Data;
using DalvoZa.Net;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window, IActivityDownloadCallback
    {
        #region Member methods
        #region --Event callback routines

        /// <summary>
        /// The custom accessors store subscribers in the `_onCompleteRequest` field, so whatever
        /// raises this event must invoke that field directly.
        /// </summary>
        public event EventHandler<EventArgs> OnCompleteRequest
        {
            add { _onCompleteRequest += value; }
            remove { _onCompleteRequest -= value; }
        }
        
       

        /// <summary>
        /// Clears a combo's text and selection when the typed text does not match the display text
        /// of its selected item. The check applies only where free text is not allowed. For
        /// example, if project's selected item displays "Abc" and the box holds "Ab", both are
        /// cleared. With nothing selected the display stays "", so any non-empty text is removed.
        /// </summary>
        private void cmbBillingFields_LostFocus(object sender, RoutedEventArgs e)
        {
            // Looks up the editable text box inside the combo's template by its standard WPF part
            // name. A non-editable combo has no such part, so the method returns here without
            // changes.
            TextBox _textBox = (TextBox)(((ComboBox)sender).Template).FindName("PART_EditableTextBox", ((ComboBox)sender));

            if (_textBox == null) return;

            ComboBox cmb = (ComboBox)sender;
            // `bNotFound` starting true means "enforce a match"; the branches below set it false
            // wherever free text must be kept.
            string Dispplay = ""; bool bNotFound = true;
            if (cmb == ComboBox_project)
            {
                if (cmb.SelectedItem is PopupBillingFieldValue)
                {
                    // Project text is compared against DisplayByOption, the same string the item
                    // shows.
                    Dispplay = ((PopupBillingFieldValue)cmb.SelectedItem).DisplayByOption;
                }
                // After an unlisted project is chosen, the typed number is kept even though no
                // listed item matches it.
                if (_IsUnlistedItemSelected)
                {
                    bNotFound = false;
                }
            }
            else if (cmb == Combobox_phase)
            {
                if (cmb.SelectedItem is PopupBillingFieldValue)
                {
                    // Phase text is compared against PhaseDisplay.
                    Dispplay = ((PopupBillingFieldValue)cmb.SelectedItem).PhaseDisplay;
                }
                // The same unlisted-item exemption applies to phase, since an unlisted project
                // carries its own phase number.
                if (_IsUnlistedItemSelected)
                {
                    bNotFound = false;
                }
            }
            else if (cmb == ComboBox_customfield)
            {
                if (cmb.SelectedItem is PopupBillingFieldValue)
                {
                    // Custom field text is compared against CustomDisplay.
                    Dispplay = ((PopupBillingFieldValue)cmb.SelectedItem).CustomDisplay;
                }
                // A custom field that is not filtered accepts free text. When `_dc` is null, the
                // match is still enforced.
                if (_dc != null && _dc.Enumerator.GetCustomFieldType() != eFiledSelectionType.filtered)
                {
                    bNotFound = false;
                }
            }
            else if (cmb == Combobox_printtype)
            {
                // The print type and reimbursable combos are always enforced, with no exemption,
                // against their item's Name.
                if (cmb.SelectedItem is DataCache.Media)
                {
                    Dispplay = ((DataCache.Media)cmb.SelectedItem).Name;
                }
            }
            else if (cmb == Combobox_reimbursable)
            {
                if (cmb.SelectedItem is DataCache.BillingTypeCode)
                {
                    Dispplay = ((DataCache.BillingTypeCode)cmb.SelectedItem).Name;
                }
            }
            else
            {
                // Any other combo, such as comments or the extra custom field, keeps whatever was
                // typed.
                bNotFound = false;
            }

            // string.CompareTo uses a culture-sensitive comparison, so the text survives only when
            // it equals the display string under the current culture.
            if (bNotFound && _textBox.Text.CompareTo(Dispplay) != 0)
            {
                // Both text and index are reset, so the combo ends up empty rather than holding a
                // partial value that is not tied to any item.
                _textBox.Text = "";
                cmb.SelectedIndex = -1;
            }



        }
        /// <summary>
        /// Attached to the combo's inner editable text box. Its TemplatedParent is the owning
        /// ComboBox, whose drop-down is opened so matching items show while the user types.
        /// </summary>
        private void cmbBillingFields_TextChanged(object sender, TextChangedEventArgs e)
        {
            TextBox _textBox = (TextBox)sender;
            ComboBox cmb = (ComboBox)_textBox.TemplatedParent;
            
            // TemplatedParent is null when the text box is not part of a template, so the
            // drop-down is only opened when a combo owns it.
            if(cmb != null)
                cmb.IsDropDownOpen = true;

        }
        /// <summary>
        /// Walks ActiveBillingFields in order and focuses the first one that is a phase, custom,
        /// extra custom, media, billing code or notes field. A project field matches none of the
        /// tests, so it is passed over. For example, fields [project, phase, notes] put focus on
        /// phase. This needs `_dc` set; a null or empty list focuses nothing.
        /// </summary>
        private void FocusNextBillingField()
        {
            IList<PopupBillingField> bf = _dc.Enumerator.ActiveBillingFields;
            if (bf != null && bf.Count > 0)
            {
                foreach (PopupBillingField f in bf)
                {
                    // Fields are matched by default ID or by PredefinedFieldType, with the same
                    // mapping RenderControls uses to place them.
                    if (f.FieldID == DataCache.DataCache._DefaultPhaseFieldID || f.PredefinedFieldType == 2)
                    {
                        Combobox_phase.Focus();
                        break;
                    }

                    if (f.FieldID == DataCache.DataCache._DefaultCustomFieldFiledID || f.PredefinedFieldType == 3)
                    {
                        ComboBox_customfield.Focus();
                        break;
                    }
                    // Type 4, the extra custom field, is matched by type alone because it has no
                    // default ID here.
                    if (f.PredefinedFieldType == 4)
                    {
                        ComboBox_customfield_e1.Focus();
                        break;
                    }
                    if (f.FieldID == DataCache.DataCache._DefaultMediaFieldID)
                    {
                        Combobox_printtype.Focus();
                        break;
                    }

                    if (f.FieldID == DataCache.DataCache._DefaultBillingCodeFieldID)
                    {
                        Combobox_reimbursable.Focus();
                        break;
                    }

                    if (f.FieldID == DataCache.DataCache._DefaultNotesFieldID)
                    {
                        Combobox_comments.Focus();
                        break;
                    }
                }

            }

        }
        #endregion

        #region --private methods
        /// <summary>
        /// Lays out the billing fields on the canvas. RenderBillingField places each field's combo,
        /// label and image and advances `_y` and `_totalheight` by ref. Project, phase, custom and
        /// extra custom fields appear in ActiveBillingFields order, and enabled media, billing code
        /// and notes fields follow in that fixed order. Any exception is only traced, which can
        /// leave a partly built layout.
        /// </summary>
        private void RenderControls()
        {
            try
            {
                if (_dc != null && _dc.Enumerator != null)
                {
                    // `_y` is the top of the next field; `_totalheight` sums the space used and
                    // later sizes the canvas.
                    double _y = 10;
                    double _totalheight = 5;
                    string _fieldname = string.Empty;
                    IList<PopupBillingField> bf = _dc.Enumerator.ActiveBillingFields;
                    // The canvas children are removed before any field is placed, so each call
                    // starts from an empty container.
                    this.Canvas_billingfieldsContainer.Children.Clear();

                    if (bf != null && bf.Count > 0)
                    {
                        
                        foreach (PopupBillingField f in bf)
                        {

                            if (f.FieldID == DataCache.DataCache._DefaultProjectFieldID || f.PredefinedFieldType == 1)
                            {
                                // PluralName is the field's label; when it is empty, a localized
                                // default name is used instead.
                                _fieldname = f.PluralName;
                                if (string.IsNullOrEmpty(_fieldname))
                                    _fieldname = ResourceManager.Instance.GetString("default_item_name_Project");

                                RenderBillingField(this.ComboBox_project, this.Lable_project, this.Image_project, _fieldname, ref _y, ref _totalheight);
                                // Tab indices are fixed per control (project 2 through notes 8,
                                // record 9), so keyboard order does not follow the list order of
                                // the fields.
                                ComboBox_project.TabIndex = 2;
                            }
                            else if (f.FieldID == DataCache.DataCache._DefaultPhaseFieldID || f.PredefinedFieldType == 2)
                            {
                                _fieldname = f.PluralName;
                                if (string.IsNullOrEmpty(_fieldname))
                                    _fieldname = ResourceManager.Instance.GetString("default_item_name_Phase");
                                RenderBillingField(this.Combobox_phase, this.Lable_phase, this.Image_phase, _fieldname, ref _y, ref _totalheight);
                                Combobox_phase.TabIndex = 3;
                            }
                            else if (f.FieldID == DataCache.DataCache._DefaultCustomFieldFiledID || f.PredefinedFieldType == 3)
                            {
                                _fieldname = f.PluralName;
                                if (string.IsNullOrEmpty(_fieldname))
                                    _fieldname = ResourceManager.Instance.GetString("default_item_name_CustomField");

                                RenderBillingField(this.ComboBox_customfield, this.Lable_customfield, this.Image_customfield, _fieldname, ref _y, ref _totalheight);
                                // A filtered custom field is editable only when its combo already
                                // holds items; an empty filtered list is read-only. Other
                                // selection types are always editable.
                                eFiledSelectionType _t = _dc.Enumerator.GetCustomFieldType();
                                if (_t == eFiledSelectionType.filtered)
                                {
                                    if (ComboBox_customfield.Items == null || ComboBox_customfield.Items.Count < 1)
                                    {
                                        ComboBox_customfield.IsEditable = false;
                                    }
                                    else
                                    {
                                        ComboBox_customfield.IsEditable = true;
                                    }
                                }
                                else
                                {
                                    ComboBox_customfield.IsEditable = true;
                                }

                                ComboBox_customfield.TabIndex = 4;
                            }
                            else if (f.PredefinedFieldType == 4)
                            {
                                _fieldname = f.PluralName;
                                if (string.IsNullOrEmpty(_fieldname))
                                    _fieldname = ResourceManager.Instance.GetString("default_item_name_CustomField");
                                RenderBillingField(this.ComboBox_customfield_e1, this.Lable_customfield_e1, this.Image_customfield_e1, _fieldname, ref _y, ref _totalheight);
                                // Unlike the main custom field, the extra field takes its
                                // editability from its own FieldType rather than from
                                // GetCustomFieldType.
                                if (f.FieldType != eFiledSelectionType.filtered)
                                {
                                    ComboBox_customfield_e1.IsEditable = true;
                                }
                                else
                                {
                                    ComboBox_customfield_e1.IsEditable = false;
                                }
                                ComboBox_customfield_e1.TabIndex = 5;
                            }
                        }

                    }

                    // Media, billing code and notes are looked up by their fixed IDs instead of by
                    // iterating the list, and each is placed only when IsFieldEnabled reports it
                    // on.
                    if (_dc.Enumerator.IsFieldEnabled(DataCache.DataCache._DefaultMediaFieldID))
                    {
                        // GetDisplayName supplies the label; an empty result falls back to the
                        // localized default, as for the list-driven fields.
                        _fieldname = _dc.Enumerator.GetDisplayName(DataCache.DataCache._DefaultMediaFieldID);

                        if (string.IsNullOrEmpty(_fieldname))
                            _fieldname = ResourceManager.Instance.GetString("default_item_name_Media");
                        RenderBillingField(this.Combobox_printtype, this.Lable_printtype, this.Image_printtype, _fieldname, ref _y, ref _totalheight);
                        Combobox_printtype.TabIndex = 6;
                    }

                    if (_dc.Enumerator.IsFieldEnabled(DataCache.DataCache._DefaultBillingCodeFieldID))
                    {
                        _fieldname = _dc.Enumerator.GetDisplayName(DataCache.DataCache._DefaultBillingCodeFieldID);

                        if (string.IsNullOrEmpty(_fieldname))
                            _fieldname = ResourceManager.Instance.GetString("default_item_name_BillingCode");
                        RenderBillingField(this.Combobox_reimbursable, this.Lable_reimbursable, this.Image_reimbursable, _fieldname, ref _y, ref _totalheight);
                        Combobox_reimbursable.TabIndex = 7;
                    }
                    if (_dc.Enumerator.IsFieldEnabled(DataCache.DataCache._DefaultNotesFieldID))
                    {
                        _fieldname = _dc.Enumerator.GetDisplayName(DataCache.DataCache._DefaultNotesFieldID);
                        if (string.IsNullOrEmpty(_fieldname))
                            _fieldname = ResourceManager.Instance.GetString("default_item_name_Notes");
                        RenderBillingField(this.Combobox_comments, this.Lable_comments, this.Image_comments, _fieldname, ref _y, ref _totalheight);
                        // Whether notes accept free text comes from the enumerator, not from the
                        // field's selection type.
                        Combobox_comments.IsEditable = _dc.Enumerator.IsNotesControlEditable();
                        Combobox_comments.TabIndex = 8;
                    }

                    // The canvas height is the accumulated height plus a 5-unit margin; with no
                    // fields placed it is 5 + 5 = 10.
                    this.Canvas_billingfieldsContainer.Height = _totalheight + 5;

                }

                // Set outside the `_dc` check, so the record button gets its tab index even when
                // no cache is loaded.
                Button_record.TabIndex = 9;
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindowImpl.RenderControls", ex);
            }
        }


        /// <summary>
        /// Applies localized captions to the action buttons. Each string is applied only when the
        /// lookup returns text, so the button otherwise keeps its default content. The snooze and
        /// cancel captions are shared by the main and notification buttons.
        /// </summary>
        private void InitControls()
        {
            string txt = string.Empty;
            txt = ResourceManager.Instance.GetString("text_record");
            if (!string.IsNullOrEmpty(txt))
            {
                this.Button_record.Content = txt;
            }
            txt = string.Empty;
            txt = ResourceManager.Instance.GetString("text_snooze");
            if (!string.IsNullOrEmpty(txt))
            {
                this.Button_snooze.Content = txt;
                this.Button_snooze_notification.Content = txt;
            }
            txt = string.Empty;
            txt = ResourceManager.Instance.GetString("text_recordandarchive");
            if (!string.IsNullOrEmpty(txt))
            {
                this.Button_recordandarchive.Content = txt;
            }
            txt = string.Empty;
            txt = ResourceManager.Instance.GetString("text_cancel");
            if (!string.IsNullOrEmpty(txt))
            {
                this.Button_cancel.Content = txt;
                this.Button_cancel_notification.Content = txt;
            }
            txt = string.Empty;
            txt = ResourceManager.Instance.GetString("text_continue");
            if (!string.IsNullOrEmpty(txt))
            {
                this.Button_continue_notification.Content = txt;
            }
            txt = string.Empty;
            txt = ResourceManager.Instance.GetString("text_redirect");
            if (!string.IsNullOrEmpty(txt))
            {
                this.Button_redirect_notification.Content = txt;
            }
            // The warning grid's width is remembered only when it is positive, so a zero or
            // missing width leaves `_width_GridWarning` unchanged.
            if (this.warning != null && this.warning.Width > 0)
            {
                _width_GridWarning = this.warning.Width;
            }
            // The notification snooze button starts collapsed; only its caption and enabled state
            // are handled by the snooze methods.
            this.Button_snooze_notification.Visibility = Visibility.Collapsed;

        }
        #endregion

        #region -- snooze and polling methods

        /// <summary>
        /// A MaxSnoozeClicks of 0 means unlimited snoozes. Once the count reaches the limit, both
        /// snooze buttons get the plain caption and are disabled, and the window stays open.
        /// Otherwise the count rises, the remaining number joins the caption, the timer starts and
        /// the window hides. For example, with a limit of 3 and a count of 0, a click gives count 1
        /// and caption "&lt;text_snooze&gt; (2)". The fourth click disables the buttons. Nothing
        /// happens while `_dc` or its Settings is null.
        /// </summary>
        private void ProcessSnoozeRequest()
        {
            string txt = string.Empty;
            txt = ResourceManager.Instance.GetString("text_snooze");

            // The value 10 is replaced by MaxSnoozeTimeInSeconds on the only path that starts the
            // timer.
            int tmr_interval = 10;
            if (_dc != null && _dc.Settings != null)
            {
                if (_dc.Settings.MaxSnoozeClicks != 0 && _CurrentSnoozeClicksCount >= _dc.Settings.MaxSnoozeClicks)
                {
                    this.Button_snooze.Content = txt;
                    this.Button_snooze_notification.Content = txt;
                    this.Button_snooze.IsEnabled = false;
                    this.Button_snooze_notification.IsEnabled = false;
                }
                else
                {
                    _CurrentSnoozeClicksCount++;

                    if (_dc.Settings.MaxSnoozeClicks != 0)
                    {
                        int remain = _dc.Settings.MaxSnoozeClicks - _CurrentSnoozeClicksCount;

                        if (!string.IsNullOrEmpty(txt))
                        {
                            // The count is already incremented, so the caption shows the snoozes
                            // still left after this one.
                            txt = txt + " (" + remain.ToString() + ")  ";
                            this.Button_snooze.Content = txt;
                            this.Button_snooze_notification.Content = txt;
                        }
                    }

                    tmr_interval = _dc.Settings.MaxSnoozeTimeInSeconds;
                    // The Tick handler is attached here and detached in ProcessEndSnoozeRequest,
                    // pairing one subscription with each snooze.
                    _SnoozeTimer.Tick += OnEnd_SnoozeTimer_Tick;
                    // The interval is given in whole seconds; a setting of 300 gives a 5-minute
                    // snooze.
                    _SnoozeTimer.Interval = new TimeSpan(0, 0, tmr_interval);
                    _SnoozeTimer.Start();
                    // IsSnoozed is set before the window hides and cleared when the snooze ends.
                    UIController.Instance.IsSnoozed = true;
                    HideWindow();

                }
            }
        }
        /// <summary>
        /// Runs once per snooze, because ProcessEndSnoozeRequest detaches this handler and stops
        /// the timer.
        /// </summary>
        void OnEnd_SnoozeTimer_Tick(object sender, EventArgs e)
        {
            ProcessEndSnoozeRequest();
        }
        /// <summary>
        /// Ends a snooze, whether the timer fires or the tray menu raises
        /// UIController_OnEndSnoozeFromMneu. The flag is cleared and the timer detached and stopped
        /// first. The window comes back only when activities are pending. The snooze caption is
        /// then refreshed with the remaining count, or the buttons are disabled when the limit is
        /// used up; for example, a limit of 3 with a count of 3 disables them.
        /// </summary>
        void ProcessEndSnoozeRequest()
        {
            UIController.Instance.IsSnoozed = false;
            _SnoozeTimer.Tick -= OnEnd_SnoozeTimer_Tick;
            _SnoozeTimer.Stop();

            if (HasAnyPendingActivities)
            {
                ShowWindow();
                if (_dc != null && _dc.Settings.MaxSnoozeClicks != 0)
                {
                    string txt = string.Empty;
                    txt = ResourceManager.Instance.GetString("text_snooze");
                    if (_CurrentSnoozeClicksCount >= _dc.Settings.MaxSnoozeClicks)
                    {
                        this.Button_snooze.Content = txt;
                        this.Button_snooze.IsEnabled = false;
                        this.Button_snooze_notification.Content = txt;
                        this.Button_snooze_notification.IsEnabled = false;
                    }
                    else
                    {
                        int remain = _dc.Settings.MaxSnoozeClicks - _CurrentSnoozeClicksCount;
                        txt = txt + " (" + remain.ToString() + ")  ";
                        this.Button_snooze.Content = txt;
                        this.Button_snooze_notification.Content = txt;
                    }
                }
            }
            else
            {
                // With nothing pending, the window stays hidden and only a trace is written.
                LogManager.Trace("MainImpl.ProcessEndSnoozeRequest", TraceCategoryType.FunctionalTrace, "--no pending activities now showing window");
            }
        }

        /// <summary>
        /// Starts local polling, only for non-manual-upload requests. The server's dispatch mode
        /// must be "notify", compared case-insensitively, and the local polling interval LPI must
        /// be non-zero. The poller gets the interval, the current request sender's name and port,
        /// and the regular server type. This window is passed as the callback because it implements
        /// IActivityDownloadCallback. It requires `_currentRequest` and its Sender to be set.
        /// </summary>
        void StartLocalPoling()
        {
            LogManager.Trace("StartLocalPoling rtype=", TraceCategoryType.FunctionalTrace, new string[] { "inmethods", "rtype=", _RequestType.ToString() });

            
            if(_RequestType == RequestType._rt_nonmanualupload)
            {
                if(_dc != null && _dc.DispacthOptions != null)
                {
                    // Any mode other than notify returns early, so no local poller is started.
                    if(_dc.DispacthOptions.DispathMode.ToLower() != "notify")
                    {
                        LogManager.Trace("MainWindow.LocalPolling", TraceCategoryType.FunctionalTrace, "Current server mode is polling so ignoring the local polling");
                        return;
                    }

                    // An LPI of 0 turns local polling off.
                    if (_dc.DispacthOptions.LPI == 0)
                    {
                        LogManager.Trace("MainWindow.StartLocalPolling", TraceCategoryType.FunctionalTrace, "LIP=0 discarding local polling");
                        return;
                    }

                    LogManager.Trace("MainWindow.StartLocalPoling", TraceCategoryType.FunctionalTrace, "Starting localpoling lpi=" + _dc.DispacthOptions.LPI.ToString()
                        + "servertype=" + EnumServerConnectionType.regularservertype.ToString() + "server=" + _currentRequest.Sender.Name);

                    _activitypoling.Start(_dc.DispacthOptions.LPI, _currentRequest.Sender.Name, _currentRequest.Sender.Port,
                        (int)EnumServerConnectionType.regularservertype, this);
                }
            }
        }
        //stop local poling
        void StopLocalPolling()
        {
            LogManager.Trace("MainWindowImpl.StopLocalPoling", TraceCategoryType.FunctionalTrace, "LocalPolling stop");
            // Stop is called only while the poller runs, so calling this when idle just writes the
            // trace.
            if (_activitypoling.IsRunning)
            {
                _activitypoling.Stop();
            }
        }

        #region -- SnoozeLockdown
    

       

        /// <summary>
        /// Checks every minute whether activities were asked for in the last 15 minutes
        /// (ActivityTime_callback); a stopped timer is built anew.
        /// </summary>
        void StartActivityMonitorTimer()
        {
            if (dispatcherTimer == null)
            {
                // A one-minute interval means ActivityTime_callback tests the gap about once a
                // minute.
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Interval = TimeSpan.FromMinutes(1);
                dispatcherTimer.Tick += ActivityTime_callback;
            }
            dispatcherTimer.Start();
        }

        void StopActivityMonitorTimer()
        {
            // Setting the field to null after Stop lets the timer and its Tick subscription be
            // released.
            if (dispatcherTimer != null)
            {
                dispatcherTimer.Stop();
                dispatcherTimer = null;
            }
        }

        /// <summary>
        /// Measures the time since Program.LastActivityCheckTime. When more than 15 minutes have
        /// passed, a new ActivityDownloader starts an async download with the program's server
        /// type, address, port and callback notifier. A gap of exactly 15 minutes does not trigger
        /// it, while 16 does. The test is repeated each minute, so downloads keep starting until
        /// LastActivityCheckTime moves forward. Exceptions, such as a failed cast of the current
        /// application, are traced.
        /// </summary>
        void ActivityTime_callback(object sender, EventArgs e)
        {
            try
            {
                Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                TimeSpan activisty_gap = DateTime.Now.Subtract(program.LastActivityCheckTime);
                if (activisty_gap.TotalMinutes > 15)
                {
                    ActivityDownloader _am = new ActivityDownloader();
                    _am.DownloadAsync(program.GetServerType(), program.GetServerAddress(), program.GetServerPort(), program.GetActivityCallbackNotifier(), false);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ActivityTime_callback", ex);
            }
        }
        #endregion
        /// <summary>
        /// Stores the given time as the program's LastActivityCheckTime, the point
        /// ActivityTime_callback measures its 15-minute gap from.
        /// </summary>
        public void LastActivityChecTime(DateTime time)
        {

            Program program = ((App)System.Windows.Application.Current).ProgramInstance;
            program.LastActivityCheckTime = time;
            
        }


        /// <summary>
        /// May be called off the UI thread, so the work is run with Dispatcher.Invoke, which blocks
        /// the caller until it finishes. Any status other than NO_UPDATES_FOUND updates the current
        /// request; NO_UPDATES_FOUND goes to OnNoUpdateForCurrentRequest.
        /// </summary>
        public void OnDownloadedActivity(DataCacheDownloadStatus status, DalvoZa.Data.ActivityDispatchRequest request, bool bIsManualRequest)
        {
            LogManager.Trace("MainWindowImpl.OnDownloadedActivity", TraceCategoryType.FunctionalTrace, "New request received");
            if (status != DalvoZa.DataCache.DataCacheDownloadStatus.NO_UPDATES_FOUND)
            {
                
                this.Dispatcher.Invoke(new System.Action(delegate()
                {
                    OnProcessForUpdateCurrentRequest(request);
                }));
            }
            else
            {
                LogManager.Trace("MainWindowImpl.OnDownloadedActivity", TraceCategoryType.FunctionalTrace, "-- ON RECORD ACTIVITIES FROM OTHER MACHINE");
                this.Dispatcher.Invoke(new System.Action(delegate()
                {
                    OnNoUpdateForCurrentRequest();
                }));
            }

        }

        public void OnError(string Error, int ErrorMessage)
        {
        }

        #endregion
        #region --event hooks
        /// <summary>
        /// Forwards queue notifications straight to OnNewRequestReceived.
        /// </summary>
        void Queue_ActivityQueueNotify(object sender, ActivityEventArgs e)
        {
            OnNewRequestReceived(e);
        }

        /// <summary>
        /// Invoke blocks the queue's thread until ProcessOnNewRequest finishes on the UI thread, so
        /// requests are handled one at a time.
        /// </summary>
        void OnNewRequestReceived(ActivityEventArgs args)
        {
            this.Dispatcher.Invoke(
               System.Windows.Threading.DispatcherPriority.Normal,
               new System.Action(
                   delegate()
                   {
                       ProcessOnNewRequest(args);
                   }));
        }
        #endregion

        #region --event Registration
        /// <summary>
        /// Throws when UIController is not yet created. It then subscribes to queue notifications,
        /// registers this window with the queue and listens for the menu's end-snooze event. Each
        /// call adds another subscription.
        /// </summary>
        void RegisterEvents()
        {
            if (UIController.Instance == null)
                throw new Exception("Application not initalized");

            UIController.Instance.Queue.ActivityQueueNotify += new EventHandler<ActivityEventArgs>(Queue_ActivityQueueNotify);
                   
            UIController.Instance.Queue.RegisterMainWindow(this);
            UIController.Instance.OnEndSnoozeFromMneu += new EventHandler<EventArgs>(UIController_OnEndSnoozeFromMneu);

        }

        /// <summary>
        /// Dispatcher.Invoke passes on exceptions thrown inside the delegate, so failures while
        /// swapping caches are traced here rather than reaching the caller.
        /// </summary>
        public void OnBuildNewCacheForPrimaryServer()
        {
            try
            {
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new System.Action(
                            delegate()
                            {
                                OnChangeDataCacheForPrimaryServer();
                            }));

            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWndImpl.DataCacheManager_OnDataCacheChangedForPrimaryServer", ex);
            }

        }

        /// <summary>
        /// Reloads the project favourites on the UI thread after preferences are downloaded;
        /// failures are only traced.
        /// </summary>
        public void OnDownloadPreferencesManual()
        {
            try
            {
                this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Normal,
                        new System.Action(
                            delegate()
                            {
                                RenderProejctFavourites();
                            }));

            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWndImpl.OnDownloadPreferencesManual", ex);
            }

        }
        /// <summary>
        /// Saves the current selections by value, rebuilds the window with RenderWindow, then looks
        /// those values up again and reselects them. The project is restored as an item first, and
        /// RenderPhases fills the phases for it before the phase lookup, which is scoped to that
        /// project. Notes and the custom field fall back to their plain text when no item matches.
        /// Finally, the favourites filter is applied again if the user had typed one.
        /// </summary>
        void ProcessUIForDataCacheUpdate()
        {
            try
            {
                string proj = (string)ComboBox_project.SelectedValue;
                string phase = (string)Combobox_phase.SelectedValue;
                string reim = (string)Combobox_reimbursable.SelectedValue;
                string prinmed = (string)Combobox_printtype.SelectedValue;
                string notes = Combobox_comments.Text;
                string custom = ComboBox_customfield.Text;
                string media = (string)Combobox_printtype.SelectedValue;
                
                // For a filtered custom field, the selected item's value is saved rather than the
                // typed text, matching how it is restored below.
                if (_dc != null && _dc.Enumerator.GetCustomFieldType() == eFiledSelectionType.filtered)
                {
                    custom = (string)ComboBox_customfield.SelectedValue;
                }

               

                // RenderWindow runs between saving and restoring, so the saved strings are the
                // only link between the old controls and the rebuilt ones.
                RenderWindow();

                if (_dc != null)
                {
                    if (!string.IsNullOrEmpty(proj))
                    {
                        PopupBillingFieldValue pbproj = _dc.Enumerator.GetFieldValue(DataCache.DataCache._DefaultProjectFieldID, proj);

                        if (pbproj != null)
                        {
                            this.ComboBox_project.SelectedItem = pbproj;
                            // RenderPhases has to follow the project selection; otherwise the
                            // phase combo would not hold that project's phases when the phase is
                            // looked up.
                            RenderPhases();
                            
                            if (!string.IsNullOrEmpty(phase))
                            {
                                PopupBillingFieldValue pbphase = _dc.Enumerator.GetFieldValue(pbproj, DataCache.DataCache._DefaultPhaseFieldID, phase);
                                if (pbphase != null)
                                {
                                    this.Combobox_phase.SelectedItem = pbphase;
                                }
                            }

                        }

                    }

                    if (!string.IsNullOrEmpty(reim))
                    {
                        this.Combobox_reimbursable.SelectedValue = reim;
                    }
                    if (!string.IsNullOrEmpty(notes))
                    {
                        this.Combobox_comments.SelectedValue = notes;
                        // When no notes item has that value, SelectedValue stays null and the
                        // saved text is written back instead.
                        if (this.Combobox_comments.SelectedValue == null)
                        {
                            this.Combobox_comments.Text = notes;
                        }
                    }

                    if (IsCustomFiledEnabled && !string.IsNullOrEmpty(custom))
                    {
                        ComboBox_customfield.SelectedValue = custom;
                        // The custom field follows the same rule: an unmatched value is kept as
                        // text.
                        if (ComboBox_customfield.SelectedItem == null)
                        {
                            ComboBox_customfield.Text = custom;
                        }
                    }
                    if (!string.IsNullOrEmpty(media))
                    {
                        this.Combobox_printtype.SelectedValue = media;
                    }

                    string txt = ResourceManager.Instance.GetString("mesage_enter_projectnumber");
                    // The search box is compared to its prompt text case-insensitively. Any other
                    // text is a filter the user typed, so the filter handler runs again with null
                    // arguments.
                    if (this.TextBox_searchfavourites.Text.ToLower() != txt.ToLower())
                        TextBox_searchfavourites_TextChanged(this, null);
                }
            }
            catch(Exception e)
            {
                LogManager.Trace("MainWindowImpl.ProcessUIForDataCacheUpdate", e);
            }
        }

       
        /// <summary>
        /// Removes every binding from the billing combos, the favourites list and the department
        /// filter. OnChangeDataCacheForPrimaryServer calls this before disposing a cache, so no
        /// control is left bound to it.
        /// </summary>
        void ClearAllBindings()
        {
            try
            {
                BindingOperations.ClearAllBindings(ComboBox_project);
                BindingOperations.ClearAllBindings(Combobox_phase);
                BindingOperations.ClearAllBindings(Combobox_printtype);
                BindingOperations.ClearAllBindings(Combobox_reimbursable);
                BindingOperations.ClearAllBindings(Combobox_comments);
                BindingOperations.ClearAllBindings(ComboBox_customfield);
                BindingOperations.ClearAllBindings(ComboBox_customfield_e1);
                BindingOperations.ClearAllBindings(ListBox_favourites);
                BindingOperations.ClearAllBindings(Combobox_departmentfilter);
            }
            catch (Exception ex)
            {
                LogManager.Trace("ClearAllBindings", ex);
            }
        }

        /// <summary>
        /// Runs only when a current request exists and targets the primary server. In that case it
        /// gets the new cache and, if one is returned, unbinds the controls, disposes the old cache
        /// and swaps in the new one, then refreshes the UI. With no current request, the bindings
        /// are cleared and the cache is disposed, leaving `_dc` null. A current request for another
        /// server leaves everything unchanged.
        /// </summary>
        void OnChangeDataCacheForPrimaryServer()
        {
            if (_currentRequest != null)
            {
                if (IsRequestForPrimaryServer())
                {
                    LogManager.Trace("MainWindiowmpl.OnDatacachechang", TraceCategoryType.FunctionalTrace, "refershing window");
                    
                    try
                    {
                        DataCache.DataCache newdc = ProgramInstance.DataCacheManager.GetDatCacheForPrimaryServer();
                        //Close existing one and move to new one

                        if (newdc != null)
                        {

                            // Bindings are cleared before DisposeEx, so the UI no longer points at
                            // the cache being disposed.
                            ClearAllBindings();

                            if(_dc!=null)
                            _dc.DisposeEx();
                            
                            _dc = null; 
                            _dc = newdc;
                            // AddGCReleaseRef is called after each release of an old cache, both
                            // here and in the branch with no request.
                            ProcessMemoryManager.Instance.AddGCReleaseRef();
                            newdc = null;

                            // `wrf2dc` follows the current cache through a WeakReference, which
                            // does not keep it alive; it is created on the first swap and
                            // retargeted after that.
                            if (wrf2dc == null)
                            {
                                wrf2dc = new WeakReference(_dc);
                            }
                            else
                            {
                                wrf2dc.Target = _dc;
                            }

                            

                        }

                        // Runs even when no new cache was returned, rebuilding the window from the
                        // existing `_dc`.
                        ProcessUIForDataCacheUpdate();

                    }
                    catch (Exception ex)
                    {
                        LogManager.Trace("OnChangeDataCacheForPrimaryServer", ex);
                    }

                }
            }
            else
            {
                ClearAllBindings();

                if (_dc != null)
                    _dc.DisposeEx();
                _dc = null;
                ProcessMemoryManager.Instance.AddGCReleaseRef();
            }
        }

        void UIController_OnEndSnoozeFromMneu(object sender, EventArgs e)
        {
            // The menu event can arrive off the UI thread, so ending the snooze is run through the
            // Dispatcher.
            this.Dispatcher.Invoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new System.Action(
                    delegate()
                    {
                        ProcessEndSnoozeRequest();
                    }));
        }
        #endregion

        #region --

        /// <summary>
        /// Returns DisplayPopup straight away when batching is off. Otherwise it gathers the field
        /// values, using the unlisted project and phase numbers when an unlisted item is chosen,
        /// and finds a print device among the selected activities. With no device, it shows an
        /// error and keeps the popup. Otherwise it saves all values, the device, the unlisted flag
        /// and the current time to `_userSettingsReader`, and lets BatchProcessor choose the action
        /// for `_currentRequest`.
        /// </summary>
        private ePopupActionForBatch ProcessCurrentRequestForBatch()
        {
            if (_userSettingsReader.IsBatchEnabled)
            {
                string proj = string.Empty;
                if (_IsUnlistedItemSelected)
                {
                    proj = _UnlistedProjectNumber;
                }
                else
                {
                    proj = (string)ComboBox_project.SelectedValue;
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

                string reim = (string)Combobox_reimbursable.SelectedValue;
                string prinmed = (string)Combobox_printtype.SelectedValue;
                string notes =  Combobox_comments.Text;
                string custom = ComboBox_customfield.Text;
                
                string dev = string.Empty;
              

                //find device name from the selection select the first one
                foreach (DalvoZa.Data.ActivityDispatch ad in this.ListBox_activities.SelectedItems)
                {
                    if (ad.NotifyType == EnumMessageType.file)
                    {
                        dev = ad.DeviceName;
                        break;
                    }
                }
                if(string.IsNullOrEmpty(dev))
                {
                    foreach (DalvoZa.Data.ActivityDispatch ad in this.ListBox_activities.SelectedItems)
                    {
                        if (ad.NotifyType == EnumMessageType.stream)
                        {
                            dev = ad.DeviceName;
                            break;
                        }
                    }
                }
                // When no selected activity is a file or stream, the user is asked to select a
                // document and the popup stays open.
                if (string.IsNullOrEmpty(dev))
                {
                    ShowErrorDialog(ResourceManager.Instance.GetString("message_selectdocumnet"), ModalDialog.Severity.Error, false);
                    return ePopupActionForBatch.DisplayPopup;
                }


                // As in ProcessUIForDataCacheUpdate, a filtered custom field saves its selected
                // value rather than its typed text.
                if (_dc != null && _dc.Enumerator.GetCustomFieldType() == eFiledSelectionType.filtered)
                {
                    custom = (string)ComboBox_customfield.SelectedValue;
                }

                _userSettingsReader.BatchProject = proj;
                _userSettingsReader.BatchPhase = phase;
                _userSettingsReader.BatchBillingCode = reim;
                _userSettingsReader.BatchMedia = prinmed;
                _userSettingsReader.BatchNotes = notes;
                _userSettingsReader.BatchCustomField = custom;
                // LastBatchTime takes the local clock time at the moment the batch values are
                // saved.
                _userSettingsReader.LastBatchTime = DateTime.Now;
                _userSettingsReader.BatchPrintDevice = dev;
                _userSettingsReader.BatchUnlistedSelected = _IsUnlistedItemSelected;
                
                // A new BatchProcessor handles each call, and its action for the current request
                // is returned unchanged.
                BatchProcessor batchprocessor = new BatchProcessor();
                return batchprocessor.ProcessBatch(this._currentRequest);
            }
            return ePopupActionForBatch.DisplayPopup;

        }


        /// <summary>
        /// Returns true when no media is selected or no cache is loaded. Otherwise it asks the
        /// enumerator whether the activity's device supports the selected media; if not, it shows
        /// an error and returns false.
        /// </summary>
        private bool IsMediaValidForDevice(DalvoZa.Data.ActivityDispatch activity)
        {
            if(Combobox_printtype.SelectedItem != null)
            {
                var media = (DataCache.Media)Combobox_printtype.SelectedItem;
                
                if (media != null && _dc != null)
                {
                  
                    bool is_Found = _dc.Enumerator.IsMediaSupportdByDevice(activity.DeviceID, media.MediaID);

                    if (!is_Found)
                    {
                        // The format receives the media label twice ({0} and {3}), the media name
                        // as {1} and the device name as {2}.
                        string msg = string.Format(ResourceManager.Instance.GetString("error_message_media_for_device")
                                        , Lable_printtype.Content, media.Name, activity.DeviceName,Lable_printtype.Content );
                        ShowErrorDialog(msg, ModalDialog.Severity.Error, false);
                        return false;
                    }
                }
                
            }

            return true;
        }
        
        #endregion
        #endregion
    }
}
