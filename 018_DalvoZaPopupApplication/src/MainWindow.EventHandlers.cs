/*
 * Handles the main popup window's user events for pending activities of three kinds (validation,
 * notification and billing) and renders server-supplied message text. Menu and selection handlers
 * switch the activity list and layout by message type. The notification buttons write the user's
 * decision into each selected dispatch, optionally attach a printer route from the redirect list,
 * and then either upload the result or hand it to the print integration. After that the list is
 * re-rendered or the request is ended. Batch count input is filtered and validated against the
 * server maximum, and the favourites box searches favourites and projects together. State shared
 * across these handlers includes _currentRequest, _dc, _favDisplay, _RequestType and
 * IsBatchModeEnabled.
 */
namespace DalvoZa.Popup.Application
{
    using System;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Documents;
    using System.Collections;
    using System.Collections.Generic;
    using System.Windows.Interop;
    using System.Diagnostics;
    using System.Collections.Specialized;
    using System.Windows.Media.Animation;
    using System.Windows.Automation.Peers;
    using DalvoZa.DataCache;
    using DalvoZa.Data;
    using System.Linq;
    using Cyvaro.FrameWork.LogManagement;
    using System.Windows.Input;
    using System.Xml.Linq;
    /// <summary>
    /// Main 
    /// </summary>
    public partial class MainWindow : Window, IActivityDownloadCallback
    {
        #region Event Handlers
        /// <summary>
        /// Each of the three menu handlers passes one message type to SelectActivities, which
        /// switches the activity list to that kind.
        /// </summary>
        private void MenuItem_Validation_Click(object sender, RoutedEventArgs e)
        {
            this.SelectActivities(EnumMessageType.Validation);
        }
        private void MenuItem_Notification_Click(object sender, RoutedEventArgs e)
        {
            this.SelectActivities(EnumMessageType.Notification);
        }
        private void MenuItem_Billing_Click(object sender, RoutedEventArgs e)
        {
            this.SelectActivities(EnumMessageType.Billing);
        }
        /// <summary>
        /// When checked with a single distinct pending entry, every row is selected directly. With
        /// several entries, BuildSelectAllMenu receives the Hashtable so the user can choose which
        /// group to select.
        /// </summary>
        private void Chkbox_Selectall_Click(object sender, RoutedEventArgs e)
        {
            if (this.Chkbox_Selectall.IsChecked == true)
            {
                if (_currentRequest != null && _currentRequest.List != null)
                {
                    Hashtable h = _currentRequest.List.DistinctPendingList;
                    if (h.Count == 1)
                    {
                        this.ListBox_activities.SelectAll();
                        return;
                    }
                    this.BuildSelectAllMenu(h);
                }
            }
            else
            {
                // Unchecking goes through -1 first, so the assignment of 0 is a real change even
                // when the first row was already at index 0, and only that row remains selected.
                // The selection handler is then called directly with null arguments to refresh the
                // panel.
                this.ListBox_activities.SelectedIndex = -1;
                this.ListBox_activities.SelectedIndex = 0;
                this.menu_event_OnSelectActivity(null, null);
            }
        }
        /// <summary>
        /// Builds a mixed list for the favourites box: matching favourites first, then matching
        /// projects. Both are matched by case-insensitive substring against the lowered search
        /// text, and an item found in both sources appears twice. For example, "AB1" matches a
        /// project with Number "ab12" and Name "Main", because "ab12 main" contains "ab1".
        /// </summary>
        private IList<object> SearchProjectsAndFavourites(string searchText)
        {
            IList<object> list = new List<object>();
            string lower = searchText.ToLower(); 
            UserFavourites uf = this.ProgramInstance.UserPrefManager.GetUserFavourites(); 
            IList<FavouriteDisplay> fd = null;
            // With ProjectsLimitToDept, both favourites and projects are limited to the department
            // filter from the user settings reader. Any other display mode uses the unfiltered
            // lists.
            if (this._favDisplay == FavListDisplay.ProjectsLimitToDept)
            {
                IList<string> deptfilter = this._userSettingsReader.DepartmentFilter;
                fd = FavouriteDisplay.GetListByDept(uf, this._dc, deptfilter);
            }
            else
            {
                fd = FavouriteDisplay.GetList(uf, this._dc);
            }
            if (fd != null && fd.Count > 0)
            {
                var fdRestult = from item in fd
                          where (item.SearchData.ToLower().Contains(lower) || item.SearchData.ToLower().StartsWith(lower))
                          select item;
                if (fdRestult != null)
                {
                    foreach (FavouriteDisplay item in fdRestult)
                    {
                        list.Add(item);
                    }
                }
            }
            // Projects are added only when the data cache exists. When it is null, the result
            // holds favourites alone.
            if (this._dc != null)
            {
                IList<PopupBillingFieldValue> projectList = null;
                if (this._favDisplay == FavListDisplay.ProjectsLimitToDept)
                {
                    if (this._dc.Enumerator != null)
                    {
                        projectList = this._dc.Enumerator.GetFieldValues(DalvoZa.DataCache.DataCache._DefaultProjectFieldID,
                            this.ProjectDisplay, this._userSettingsReader.DepartmentFilter);
                    }
                }
                else
                {
                    projectList = this._dc.Enumerator.GetFieldValues(DalvoZa.DataCache.DataCache._DefaultProjectFieldID,
                            this.ProjectDisplay);
                }
                // Each project is matched on its number and name joined by one space, so a search
                // that spans both, such as "12 main", can still hit.
                if (projectList != null && projectList.Count > 0)
                {
                    var result =  from p in projectList
                                 where ((p.Number + " " + p.Name).ToLower().Contains(lower)
                                 || (p.Number + " " + p.Name).ToLower().StartsWith(lower))
                                 select p;
                    if (result != null)
                    {
                        foreach (PopupBillingFieldValue item in result)
                        {
                            list.Add(item);
                        }
                    }
                }
            }
            return list;
        }
        private void ImageSearchPrinters_MouseLeftButtonDown(object sender, RoutedEventArgs e)
        {
            this.TextBox_searchprinters.Text = "";
        }

        /// <summary>
        /// The icon depends only on _favDisplay: filter_off for AllProjects and filter_on for every
        /// other mode; the flag argument does not change it. The image is stored in the button's
        /// Tag. A lookup failure is only logged, so the previous icon stays.
        /// </summary>
        private void ProcessFilterIcon(bool bIsFiltered)
        {
            try
            {
                string iconname = (this._favDisplay == FavListDisplay.AllProjects ? "filter_off.png" : "filter_on.png");
                Button_filter.Tag = ResourceManager.Instance.GetIconEx(iconname);
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindowImpl.ProcessFilterIcon", ex);
            }
        }


        /// <summary>
        /// Below three characters the full favourites view is restored, so one- and two-letter
        /// input never runs a search. The prompt text shown in an empty box is handled the same
        /// way, so the placeholder is never searched as a project number.
        /// </summary>
        private void TextBox_searchfavourites_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Without a data cache there is nothing to search, so only the filter icon is
            // refreshed.
            if (this._dc == null)
            {
                ProcessFilterIcon(false);
                return;
            }
            string searchtext = this.TextBox_searchfavourites.Text;
            // The length test runs first, so an empty string is already handled by this branch.
            if (searchtext.Length < 3)
            {
                RenderProejctFavourites();
                ProcessFilterIcon(false);
                return;
            }
            else if (searchtext == ResourceManager.Instance.GetString("mesage_enter_projectnumber"))
            {
                RenderProejctFavourites();
                ProcessFilterIcon(false);
                return;
            }
            else if (searchtext == string.Empty || searchtext.Length <= 0)
            {
                RenderProejctFavourites();
                ProcessFilterIcon(false);
                return;
            }

            // At three or more characters, the search result replaces the list's ItemsSource
            // outright and the no-favourites message is hidden, even when the result is empty.
            ProcessFilterIcon(true); 
            IList<object> list = this.SearchProjectsAndFavourites(searchtext);
            this.ListBox_favourites.ItemsSource = list;
            this.TextBlock_nofavouritesmsg.Visibility = Visibility.Hidden;
            this.ListBox_favourites.Visibility = Visibility.Visible;
        }


        private void Onclick_Favourite_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {

        }

        /// <summary>
        /// Applies one user decision (continue, cancel or reroute, given as a Notification bit
        /// value) to every selected notification row, then sends the results on and moves to the
        /// next pending work. Rows of other message types are skipped and left unchanged.
        /// </summary>
        private void HandleNotificationActivityRecord(int nAction)
        {

            if (this.ListBox_activities.SelectedItems != null)
            {
                bool bProcessed = false;
                bool bReseendDocument = false;
                // SelectedItems is cast to ActivityDispatch one row at a time, and null entries
                // are skipped.
                foreach (ActivityDispatch a in this.ListBox_activities.SelectedItems)
                {
                    if (a == null)
                    {
                        continue;
                    }
                    if (a.NotifyType == EnumMessageType.Notification || a.NotifyType == EnumMessageType.NotificationNoReply)
                    {
                        // Each handled row gets a fresh UserAction holding the chosen value and is
                        // marked CompletedByUser before any routing details are added.
                        a.notification.Action = new UserAction();
                        a.notification.Action.Action = nAction;
                        a.StatusEnum = eActivityStatus.CompletedByUser;
                        // Routing data is copied only for a reroute on a notification that
                        // actually offers routing options. A reroute without options is recorded
                        // with the action alone.
                        if (Notification.Bit_Value_1_PROMPT_REROUTE == nAction &&
                            a.notification.RoutingOptions != null && a.notification.RoutingOptions.List != null &&
                            a.notification.RoutingOptions.List.Count > 0)
                        {
                            RoutingItem ri = (RoutingItem)this.ListBox_redirectlist.SelectedItem;
                            // Category header rows built by RenderRedirectionList have a null
                            // Name, so selecting a header counts as selecting no printer. The
                            // error dialog is shown and the method returns before any upload or
                            // list refresh.
                            if (ri == null || ri.Name == null)
                            {
                                string msg = ResourceManager.Instance.GetString("message_select_printer_forredirect");
                                this.ShowErrorDialog(msg, ModalDialog.Severity.Error, false);
                                bProcessed = false;
                                return;
                            }
                            if (ri != null)
                            {
                                a.notification.Action.RouteId = ri.Id;
                                a.notification.Action.RouteName = ri.Name;
                                a.notification.Action.RouteFollomeDriver = ri.FollowmeDriver;
                                a.notification.Action.DestinationTypeInt = ri.DestinationTypeInt;

                                // A pull-print destination marks the row as final-check-passed and
                                // switches the request to PrintJob. It also sets the flag that
                                // later sends the method to HandledalsaRixIntegration instead of
                                // uploading.
                                if (a.notification.Action.DestinationType == enumDestinationType.PullPrint)
                                {
                                    bReseendDocument = true;
                                    a.State = ActivityState.ActivityFinalCheckPassed;
                                    a.StatusEnum = eActivityStatus.FinalPrintCheckPassed;
                                    this._RequestType = RequestType.PrintJob;
                                }
                                // The route's job properties are copied into a new
                                // NameValueCollection. That collection is merged into the row's
                                // existing attributes or, when the row has none, becomes its
                                // attribute set.
                                if (ri.JobAttributes != null && ri.JobAttributes.Properties != null)
                                {
                                        NameValueCollection collection = null;
                                        if (ri.JobAttributes.Properties != null)
                                        {
                                            collection = new NameValueCollection(ri.JobAttributes.Properties);
                                        }
                                        else
                                        {
                                            collection = new NameValueCollection();
                                        }
                                        if (a.JobAttributes != null && a.JobAttributes.Properties != null)
                                        {
                                            a.JobAttributes.Merge(collection);
                                        }
                                        else
                                        {
                                            a.JobAttributes = new JobAttributesCollection(collection);
                                        }
                                }
                            }
                        }  
                        bProcessed = true;
                    }
                }
                // When at least one row was processed, a pull-print reroute takes the integration
                // path and returns at once; otherwise ProcessUploadActivity sends the actions. The
                // pending check below runs only after an upload or when no row was processed.
                if (bProcessed)
                {
                    if (bReseendDocument)
                    {
                        HandledalsaRixIntegration();
                        return;
                    }

                    ProcessUploadActivity();
                }

                // If work remains, the list is re-rendered and its first row selected. Otherwise
                // the completion event is raised and OnPreEndRequest runs while _currentRequest is
                // still set; OnEndRequest runs only after it is cleared.
                if (this._currentRequest.List.HasPendingItems)
                {
                    this.RenderActivities();
                    if (this.ListBox_activities.Items.Count > 0)
                    {
                        this.ListBox_activities.SelectedIndex = 0;
                        return;
                    }
                 }
                else
                {
                    if (this.RequestProcessingCompleted != null)
                    {
                        this.RequestProcessingCompleted(this, new EventArgs());
                    }
                    this.OnPreEndRequest();
                    this._currentRequest = null;
                    this.OnEndRequest();
                } 
            }
       
        }
        private void Button_redirect_notification_Click(object sender, RoutedEventArgs e)
        {
            // The three notification buttons differ only in the Notification bit value they pass.
            HandleNotificationActivityRecord(Notification.Bit_Value_1_PROMPT_REROUTE);   
        }
        private void Button_cancel_notification_Click(object sender, RoutedEventArgs e)
        {
            HandleNotificationActivityRecord(Notification.Bit_Value_1_PROMPT_RESUBMIT_CANCEL);   
        }

        private void Button_continue_clicked(object sender, RoutedEventArgs e)
        {
            HandleNotificationActivityRecord(Notification.Bit_Value_1_PROMPT_CONTINUE);
        }

        private void SaveBatchSettings()
        {
            // A count that is not a number, is zero or is negative turns batch mode off, and the
            // values are written to a new UserApplicationSettings instance. For example, "abc"
            // parses to 0, so IsBatchEnabled becomes false and MaxUserbatchCount becomes 0.
            UserApplicationSettings appsettings = new UserApplicationSettings();
            appsettings.IsBatchEnabled = this.IsBatchModeEnabled;
            int batchcount = 0;
            Int32.TryParse(this.TextBox_batchcount.Text, out batchcount);
            if (batchcount <= 0)
            {
                appsettings.IsBatchEnabled = false;
            }
            appsettings.MaxUserbatchCount = batchcount;
        }

        private void FocusControl(Control c)
        {
            c.Focus();              
        }




        private bool ValidateBatchSettings()
        {
            // Checks the batch count only while batch mode is on, and reports a problem in an
            // error dialog that states the server maximum. An empty box becomes "0", which is
            // accepted and means batch printing is off. A count of 1 or a count above
            // MaxBatchPrintCount is rejected: with a maximum of 20, "25" fails and "5" passes.
            // Without a data cache the maximum stays 0, so every count above zero fails.
            bool batchvalid = true; 
            if (this.IsBatchModeEnabled) 
            {
                int maxavailable = 0;
                int userbatchcount = 0;
                if (this._dc != null) 
                {
                    maxavailable = this._dc.Settings.MaxBatchPrintCount;
                }
                this.TextBox_batchcount.Text = this.TextBox_batchcount.Text.Trim();
                // Convert.ToInt32 throws on text that is not an integer or lies outside the Int32
                // range. That lands in the catch, which shows the same message and returns false.
                try
                {
                    if (!String.IsNullOrEmpty(this.TextBox_batchcount.Text))
                    {
                        userbatchcount = Convert.ToInt32(this.TextBox_batchcount.Text);
                    }
                    else
                    {
                        this.TextBox_batchcount.Text = "0";
                    }
                }
                catch (Exception)
                {
                    string msg = string.Format(ResourceManager.Instance.GetString("message_invalidbatchcount_format"), maxavailable);
                    this.ShowErrorDialog(msg, ModalDialog.Severity.Error, false);
                    batchvalid = false;
                    userbatchcount = 0;
                    return batchvalid;
                }
                if (userbatchcount == 0)
                {
                    batchvalid = true;
                    // added a logic so that batch count 0 -disable batch mode
                }
                // dont allow batch count 1. it will become batch mode and no point of turning batch mode on
                else if (userbatchcount == 1 || userbatchcount > maxavailable)  
                {
                    string msg = string.Format(ResourceManager.Instance.GetString("message_invalidbatchcount_format"), maxavailable);
                    this.ShowErrorDialog(msg, ModalDialog.Severity.Error, false);
                    batchvalid = false;
                }
            }
            return batchvalid;
        }

        private void TextBox_batchcount_LostFocus(object sender, RoutedEventArgs e)
        {
            // A failed check marks the focus-loss event as handled.
            if (!ValidateBatchSettings())
            {
                e.Handled = true;
            }
        }


        private void CheckBox_batchprint_Click(object sender, RoutedEventArgs e)
        {
         
        }

        private bool AreAllValidNumericChars(string str)
        {
            // Empty input returns true. Char.IsDigit also accepts decimal digits from other
            // scripts, which the integer parsing in ValidateBatchSettings then rejects.
            bool ret = true;
            for (int i = 0; i < str.Length; i++)
            {
                char c = str[i];
                ret &= Char.IsDigit(c);
            }
            return ret;    
        }

        private void TextBox_batchcount_PreviewTextInput(object sender, System.Windows.Input.TextCompositionEventArgs e)
        {
            try
            {
               // Marking the event handled drops typed non-digit characters before they reach the
               // batch count box. This filters typed text only, so ValidateBatchSettings still
               // checks the final value.
               bool ret = AreAllValidNumericChars(e.Text);
               e.Handled = !ret;
               base.OnPreviewTextInput(e);
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindowImpl.TextBox_batchcount_PreviewTextInput", TraceCategoryType.Error, ex.ToString());
                ShowErrorDialog(ex.Message, ModalDialog.Severity.Error, false);
            }
       }
        

        private void HidebatchmodeUI()
        {
            // Only clears IsBatchModeEnabled; nothing is saved here.
            this.IsBatchModeEnabled = false;
        }

        /// <summary>
        /// Toggles batch mode, and turning it off saves the current count at once. Turning it on
        /// enables the count box, focuses it and selects its text so typing replaces it. It also
        /// shows the server maximum when settings are available.
        /// </summary>
        private void Button_bacthmode_Click(object sender, RoutedEventArgs e)
        {
            this.IsBatchModeEnabled = !this.IsBatchModeEnabled;
            this.TextBox_batchcount.Text = this.TextBox_batchcount.Text.Trim();
            if (!this.IsBatchModeEnabled)
            {
                this.SaveBatchSettings();
                return;
            }
            UserApplicationSettings appsettings = new UserApplicationSettings();
            this.TextBox_batchcount.IsEnabled = true;
            this.TextBox_batchcount.Focus();
            this.TextBox_batchcount.SelectAll();
            if (this._dc != null && this._dc.Settings != null)
            {
                string maxbatch_msg = string.Format(ResourceManager.Instance.GetString("message_maxbatchprint_format"),
                    this._dc.Settings.MaxBatchPrintCount);
                this.Label_maxbatchallowed.Content = maxbatch_msg;
                this.TextBox_batchcount.Text = this._userSettingsReader.MaxUserbatchCount.ToString();
            }
            // The box ends up showing MaxUserbatchCount from the fresh UserApplicationSettings
            // created above, which replaces the value written from _userSettingsReader.
            int batchcount = appsettings.MaxUserbatchCount;
            this.TextBox_batchcount.Text = batchcount.ToString();
        }

        private void Button_snooze_Click(object sender, RoutedEventArgs e)
        {
            // Snooze and cancel pass straight to ProcessSnoozeRequest and HandleCancelEvent.
            this.ProcessSnoozeRequest();
        } 

        private void Button_cancel_Click(object sender, RoutedEventArgs e)
        {
            this.HandleCancelEvent();
        } 

        private void Button_recordandarchive_Click(object sender, RoutedEventArgs e)
        {
           
            // Archiving requires at least one selected row. Each selected row is flagged for
            // archive before HandleRecordEvent processes the selection.
            if (this.ListBox_activities.SelectedItems == null)
            {
                this.ShowErrorDialog(ResourceManager.Instance.GetString("message_selectdocumnet"), ModalDialog.Severity.Error,false); 
                return;
            }
            if (this.ListBox_activities.SelectedItems.Count == 0)
            {  
                this.ShowErrorDialog(ResourceManager.Instance.GetString("message_selectdocumnet"),ModalDialog.Severity.Error,false);
                return;
            }
            foreach (ActivityDispatch ad in this.ListBox_activities.SelectedItems)
            {
                ad.IsSelectedForArchive = true;
            } 
            this.HandleRecordEvent();
        } 

        private void Button_record_Click(object sender, RoutedEventArgs e)
        {
            // Plain record clears the archive flag on every selected row, so a flag left from an
            // earlier archive click is not carried into this record.
            if (this.ListBox_activities.SelectedItems != null)
            {
                foreach (ActivityDispatch ad in this.ListBox_activities.SelectedItems)
                {
                    ad.IsSelectedForArchive = false;
                }
            }
            this.HandleRecordEvent();
        }

        private void Button_OverrideJobAttributes_Click(object sender, RoutedEventArgs e)
        {
            // The clicked button's DataContext supplies the activity. Its JobAttributes are
            // replaced by a new collection, so each apply starts from no overrides. Each setting
            // has three states: Default adds no key, otherwise "yes" or "no" is stored under
            // "color" or "duplex".
            Button btn = sender as Button;
            if (btn == null)
            {
                return; 
            }
            if (btn.DataContext != null)
            {
                ActivityDispatch ad = btn.DataContext as ActivityDispatch;
                if (ad != null)
                {

                    ad.JobAttributes = new JobAttributesCollection();
                    Image img_color = this.FindListElement("Image_OverrideColor") as Image;
                    if (img_color != null)
                    {
                        RadioButton r_color = this.FindPopupElement("EditPropColorYes") as RadioButton;
                        RadioButton r_notcolor = this.FindPopupElement("EditPropColorNo") as RadioButton;
                        RadioButton r_defaultcolor = this.FindPopupElement("EditPropColorDefault") as RadioButton;
                        if (!r_defaultcolor.IsChecked.Value)
                        {
                            if (r_color.IsChecked.Value)
                            {
                                ad.JobAttributes.Add("color", "yes");
                            }
                            else
                            {
                                ad.JobAttributes.Add("color", "no");
                            }
                        }
                        // UpdateTarget re-reads the bound image source and visibility, so the
                        // override icon reflects the new attributes without rebuilding the row.
                        img_color.GetBindingExpression(Image.SourceProperty).UpdateTarget(); //refresh
                        img_color.GetBindingExpression(Image.VisibilityProperty).UpdateTarget(); //refresh
                    }
                    Image img_duplex = this.FindListElement("Image_OverrideDuplex") as Image;
                    if (img_duplex != null)
                    {
                        RadioButton r_duplex = this.FindPopupElement("EditPropDuplexYes") as RadioButton;
                        RadioButton r_notduplex = this.FindPopupElement("EditPropDuplexNo") as RadioButton;
                        RadioButton r_defaultduplex = this.FindPopupElement("EditPropDuplexDefault") as RadioButton;
                        if (!r_defaultduplex.IsChecked.Value)
                        {
                            if (r_duplex.IsChecked.Value)
                            {
                                ad.JobAttributes.Add("duplex", "yes");
                            }
                            else
                            {
                                ad.JobAttributes.Add("duplex", "no");
                            }
                        }
                        img_duplex.GetBindingExpression(Image.SourceProperty).UpdateTarget(); //refresh
                        img_duplex.GetBindingExpression(Image.VisibilityProperty).UpdateTarget(); //refresh
                    }
                    // Unchecking the toggle closes the edit popup once the values are applied.
                    ToggleButton popupbtn = this.FindListElement("PopButton") as ToggleButton;
                    if (popupbtn != null)
                    {
                        popupbtn.IsChecked = false;
                    }
                }
            }
        }
        #endregion


        private void Combobox_phase_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // While IsDisableSelectionChangeEvent is set, selection changes in the phase and
            // project combos do nothing.
            if (this.IsDisableSelectionChangeEvent)
            {
                return;
            }
            this.Event_OnchangeProejctOrPhase("phase");
        }

        private void ComboBox_project_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (this.IsDisableSelectionChangeEvent)
            {
                return;
            }
            this.OnProjectSelectionChange();        
        }

        private void RenderNotificationMessage()
        {   
            // Sets the heading to the fixed notification text instead of an activity count.
            string msg = ResourceManager.Instance.GetString("message_activity_notification");

            this.TextBlock_activitycountheading.Text = msg;
        }

        private void ProcessUIForCurrentActivitySelection(EnumMessageType typeSelected )
        {
            // Switches between the notification layout and the layout shared by validation and
            // billing. Validation shows Cancel and turns batch mode off. Billing collapses Cancel
            // and keeps the current batch mode. Any other message type leaves the layout
            // unchanged.
            if (this._RequestType == RequestType.JobOptionsEntry)
            {
                this.iship_drawer.Visibility = Visibility.Hidden;
            }
            switch (typeSelected)
            {
                case EnumMessageType.Notification:
                case EnumMessageType.NotificationNoReply:
                    this.footer.Visibility = Visibility.Hidden;
                    this.footer_notification.Visibility = Visibility.Visible;
                    
                    this.bottom_pane.Visibility = Visibility.Hidden;
                    this.bottom_pane_notification.Visibility = Visibility.Visible; 

                    this.HidebatchmodeUI();
                    this.RenderNotificationMessage();
                    break;
                case EnumMessageType.Validation:
                    this.footer.Visibility = Visibility.Visible;
                    this.footer_notification.Visibility = Visibility.Hidden;
                    this.Button_bacthmode.Visibility = this.BatchButtonVisibility();
                    this.Button_cancel.Visibility = Visibility.Visible;
                
                    this.bottom_pane.Visibility = Visibility.Visible;
                    this.bottom_pane_notification.Visibility = Visibility.Hidden; 

                    this.HidebatchmodeUI();
                    this.RenderActivityCountMessage(this.ListBox_activities.Items.Count);
                    break;
                case EnumMessageType.Billing:
                    this.footer.Visibility = Visibility.Visible;
                    this.footer_notification.Visibility = Visibility.Hidden;
                    this.Button_cancel.Visibility = Visibility.Collapsed;
                    this.Button_bacthmode.Visibility = this.BatchButtonVisibility();
                
                    this.bottom_pane.Visibility = Visibility.Visible;
                    this.bottom_pane_notification.Visibility = Visibility.Hidden; 

                    this.RenderActivityCountMessage(this.ListBox_activities.Items.Count);
                    break;
            }
        }
       

        private IList<RoutingItem> SortRoutingListByCatorgory(IList<RoutingItem> list)
        {
            // OrderBy is a stable sort, so routes keep their incoming order within a category. The
            // result is a new list, which RenderRedirectionList extends with header rows. A null
            // input or a failure returns null.
            IList<RoutingItem> sortedlist = null;
            try
            {
                if (list != null)
                {
                    sortedlist = list.OrderBy(f => f.Category).ToList<RoutingItem>();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("SortRoutingListByCatorgory", ex);
            }
            return sortedlist;
        }

        /// <summary>
        /// This methos renders the redirection list and also inserts the categories into the list
        /// </summary>
        /// <param name="activity"></param>
        private void RenderRedirectionList(ActivityDispatch activity)
        {
            // When no activity is passed, the currently selected row is used.
            if (activity == null)
            {
                activity = (ActivityDispatch)this.ListBox_activities.SelectedItem;
            }
            if (activity == null)
            {
                return;
            }
            if (activity.notification.RoutingOptions != null && activity.notification.RoutingOptions.List != null && activity.notification.RoutingOptions.List.Count > 0)
            {
                try
                {
                    IList<RoutingItem> sortedlist = this.SortRoutingListByCatorgory(activity.notification.RoutingOptions.List.ToList<RoutingItem>());
                    string cat = string.Empty;
                    int insertIndex = 0;
                    // The loop re-reads Count on each pass, so it also walks the header rows it
                    // inserts. Example: sorted [A1, A2, B1] becomes [A, A1, A2, B, B1]. At i=0
                    // header A goes in at index 0; the loop then revisits A1 and A2, whose
                    // category matches. At i=3, B1 differs, so header B is inserted at index 3
                    // just ahead of it.
                    for (int i = 0; i < sortedlist.Count; i++)
                    {
                        RoutingItem ri = sortedlist[i];
                        if (i == 0 || !string.Equals(cat, ri.Category))
                        {
                            cat = ri.Category;
                            // A header row carries only the category, and its null Name is what
                            // HandleNotificationActivityRecord treats as no printer selected.
                            RoutingItem ri1 = new RoutingItem();
                            ri1.Name = null;
                            ri1.Category = cat;
                            sortedlist.Insert(insertIndex, ri1);
                        }
                        insertIndex++;
                    }
                    this.ListBox_redirectlist.ItemsSource = sortedlist;
                }
                catch (Exception ex)
                {
                    // On failure the error is logged and the redirect list keeps its previous
                    // items.
                    LogManager.Trace("RoutingItemList", ex);
                }
            }
        }

        /// <summary>
        /// This event is invoked when the user selects the activity OnSelectActivity event in the 
        /// EventManager. This function determines whether we can handle this activity and if so updates the UI
        /// accordingly. 
        /// </summary>
        /// <param name="activity"></param>
        private bool OnSelectNotificationActivity(ActivityDispatch activity)
        {
            // Returns false for a null or non-notification activity and leaves the UI untouched.
            // For a notification it sets up the buttons, the redirect area and the message, then
            // returns true.
            if (activity != null)
            {
                if (activity.NotifyType == EnumMessageType.Notification || activity.NotifyType == EnumMessageType.NotificationNoReply)
                {
                    bool btnContinueActive = true;
                    bool btnCancelActive = true;
                    bool btnRedirectActive = true;

                    // Without job attributes, all three actions are allowed. With them, each
                    // button needs both the notification's own flag and the matching attribute.
                    if (activity.JobAttributes != null)
                    {
                        btnContinueActive = activity.JobAttributes.IsContinueOK;
                        btnCancelActive = activity.JobAttributes.IsCancelOK;
                        btnRedirectActive = activity.JobAttributes.IsRedirectOK;
                    }
                    this.Button_cancel_notification.Visibility = activity.notification.IsCancelEnabled && btnCancelActive != false ? Visibility.Visible : Visibility.Collapsed;
                    this.Button_continue_notification.Visibility = activity.notification.IsContinueEnabled && btnContinueActive != false ? Visibility.Visible : Visibility.Collapsed;
                    this.Button_redirect_notification.Visibility = activity.notification.IsRerouteEnabled && btnRedirectActive != false ? Visibility.Visible : Visibility.Collapsed;
                    // Without routing options, the redirect list and its search are hidden and the
                    // warning panel is widened by the list's width, starting from the stored
                    // _width_GridWarning. With options, the warning returns to that base width and
                    // the list is filled.
                    if (activity.notification.RoutingOptions == null
                        || (activity.notification.RoutingOptions != null
                        && activity.notification.RoutingOptions.List.Count <= 0))
                    { // hide the route options
                        this.ListBox_redirectlist.Visibility = Visibility.Hidden;
                        this.warning.Width = this._width_GridWarning + this.ListBox_redirectlist.Width; 
                       
                        this.Path_rulewarning.Width = this.Path_rulewarning.Width + this.ListBox_redirectlist.Width;
                        this.search_filterpanel_notification.Visibility = Visibility.Hidden; 
                        this.Search_notification.Visibility = Visibility.Hidden;
                        this.middleLine.Visibility = Visibility.Hidden; 
                    }
                    else
                    {
                        this.ListBox_redirectlist.Visibility = Visibility.Visible;
                        this.warning.Width = this._width_GridWarning; 
                        this.search_filterpanel_notification.Visibility = Visibility.Hidden; 
                        this.Search_notification.Visibility = Visibility.Visible;
                        this.middleLine.Visibility = Visibility.Visible;
                        this.RenderRedirectionList(activity);
                        // The redirect button stays disabled until a route row is selected.
                        if (this.ListBox_redirectlist.SelectedItem == null)
                        {
                            this.Button_redirect_notification.IsEnabled = false;
                        }
                        else
                        {
                            this.Button_redirect_notification.IsEnabled = true;
                        }
                    }
                    // A message containing an img tag (in any case) supplies its own picture, so
                    // the default image is hidden and the text scroller starts at the image's left
                    // margin. Otherwise the scroller is pushed right by the image width plus 5.
                    if (activity.notification.Message.IndexOf("<img ", 0, StringComparison.OrdinalIgnoreCase) != -1)
                    {
                        this.defMessageImg.Visibility = Visibility.Collapsed;
                        Thickness ptMargin = this.mainmessageScroller.Margin; //used to address layout fights - when there is no image.
                        this.mainmessageScroller.Margin = new Thickness(this.defMessageImg.Margin.Left, ptMargin.Top, ptMargin.Right, ptMargin.Bottom);
                    }
                    else
                    {
                        this.defMessageImg.Visibility = Visibility.Visible; //disaplay the default image
                        Thickness ptMargin = this.mainmessageScroller.Margin; 
                        this.mainmessageScroller.Margin = new Thickness(this.defMessageImg.Margin.Left 
                            + this.defMessageImg.Width + 5, ptMargin.Top, ptMargin.Right, ptMargin.Bottom);
                    }
                     // The SetHTMLTextBlock overload that runs is chosen by the declared type of
                     // TextBlock_mainmessage.
                     this.SetHTMLTextBlock(activity.notification.Message, this.TextBlock_mainmessage);
                    return true;
                }
            }
            return false;
        }
        #region Utilties

        /// <summary>
        /// True when markup sent by the server holds only flow text elements, with no markup
        /// extensions, so that parsing it creates no other objects.
        /// </summary>
        private static bool IsFlowTextMarkup(string xaml)
        {
            // Element names are compared on the part before the first dot, so property elements
            // such as Paragraph.Something pass whenever their owner type is allowed.
            string[] allowed = { "FlowDocument", "Section", "Paragraph", "List", "ListItem", "Table", "TableColumn", "TableRowGroup",
                                 "TableRow", "TableCell", "Run", "Span", "Bold", "Italic", "Underline", "LineBreak", "Hyperlink" };
            // XElement.Parse throws on malformed markup. Both callers run this inside their own
            // try blocks, where that counts as a failed parse.
            foreach (XElement element in XElement.Parse(xaml).DescendantsAndSelf())
            {
                // Every element, the root included, must sit in the WPF presentation namespace and
                // carry one of the allowed names.
                if (element.Name.NamespaceName != "http://schemas.microsoft.com/winfx/2006/xaml/presentation" ||
                    Array.IndexOf(allowed, element.Name.LocalName.Split('.')[0]) < 0)
                    return false;
                foreach (XAttribute attribute in element.Attributes())
                {
                    if (attribute.IsNamespaceDeclaration)
                        continue;
                    // Attributes must be unqualified or in the xml namespace; namespace
                    // declarations are skipped. A value starting with "{" is rejected unless it
                    // starts with the "{}" escape, which marks literal text rather than a markup
                    // extension.
                    if ((attribute.Name.Namespace != XNamespace.None && attribute.Name.Namespace != XNamespace.Xml) ||
                        (attribute.Value.StartsWith("{") && !attribute.Value.StartsWith("{}")))
                        return false;
                }
            }
            return true;
        }

        private void SetHTMLTextBlock(string html, FlowDocumentScrollViewer flowViewer)
        {
            string xaml;
            FlowDocument document = null;
            try
            {
                // Markup that already starts with <FlowDocument (in any case) is checked and then
                // parsed as it is; anything else goes through the HTML converter. The cast
                // requires a FlowDocument root, and any failure leaves the viewer's current
                // document in place.
                if (html.IndexOf("<FlowDocument", 0, System.StringComparison.OrdinalIgnoreCase) == 0)
                {
                    if (!IsFlowTextMarkup(html))
                        return;
                    xaml = html;
                }
                else
                {
                    xaml = HtmlToXamlConvert.HtmlToXamlConverter.ConvertHtmlToXaml(html, true);
                }
                document = (FlowDocument)System.Windows.Markup.XamlReader.Parse(xaml);
            }
            catch
            {
                // parsing failed, the HTML is invalid
                return;
            }
            // An error while assigning the document to the viewer is ignored.
            try
            {
                flowViewer.Document = document; 
            }
            catch
            {
            }
       }

        private void SetHTMLTextBlock(string html, TextBlock boundHtmlBlock)
        {
            string xaml;
            InlineCollection inlines;
            try
            {
                // Only text starting with "<Section" (case-sensitive) is treated as ready-made
                // XAML. Only the inlines of the first block are shown, and that block must be a
                // Paragraph. An empty section or another block type throws inside the try and
                // leaves the TextBlock unchanged.
                if (html.IndexOf("<Section", 0) == 0)
                {
                    if (!IsFlowTextMarkup(html))
                        return;
                    xaml = html;
                }
                else
                {
                    xaml = HtmlToXamlConvert.HtmlToXamlConverter.ConvertHtmlToXaml(html, false);
                }
                Section section = (Section)System.Windows.Markup.XamlReader.Parse(xaml);
                inlines = ((Paragraph)section.Blocks.FirstBlock).Inlines;
            }
            catch
            {
                // parsing failed, the HTML is invalid
                return;
            }
            // inlines need to be removed from the parsed section
            // before adding them to the bound TextBlock
            // (for some reason this also retains the original formatting)

            Inline[] inlinesArray = new Inline[inlines.Count];
            // Iterating over a fixed array keeps the loop independent of the parsed collection
            // while its inlines are handed to the TextBlock.
            inlines.CopyTo(inlinesArray, 0);

            // Existing inlines are cleared only after parsing has succeeded, so a bad message
            // never blanks the block.
            boundHtmlBlock.Inlines.Clear();

            foreach (Inline il in inlinesArray)
            {
                // The exact type match means only top-level Hyperlink inlines get their focus
                // outline removed and the navigate handler attached. Links nested inside a Span or
                // Bold are added without the handler.
                if (il.GetType() == typeof(Hyperlink))
                {
                    Hyperlink hr = il as Hyperlink;
                    hr.FocusVisualStyle = null;
                    hr.RequestNavigate += new System.Windows.Navigation.RequestNavigateEventHandler(Hyperlink_RequestNavigate);
                }
                boundHtmlBlock.Inlines.Add(il);
            }

        }
        #endregion


        #region PopupHelper
        private object FindPopupElement(string name)
        {
            // Looks inside the container of the selected row, not of a given item. It returns null
            // when nothing is selected or when that container has not been generated. The named
            // element is searched within the child of the Popup found in the container.
            object r = null;
            object item = this.ListBox_activities.SelectedItem;
            ListBoxItem lbi = (ListBoxItem)this.ListBox_activities.ItemContainerGenerator.ContainerFromItem(item);
            if (lbi != null)
            {
                System.Windows.Controls.Primitives.Popup p = GetFrameworkElementByName<System.Windows.Controls.Primitives.Popup>(lbi);
                r = GetObjectByName((FrameworkElement)p.Child, name);
            }
            return r;
        }

        private object FindListElement(string name)
        {
            // Performs the same lookup in the selected row's own content, without entering its
            // popup.
            object r = null;
            object item = this.ListBox_activities.SelectedItem;
            ListBoxItem lbi = (ListBoxItem)this.ListBox_activities.ItemContainerGenerator.ContainerFromItem(item);
            if (lbi != null)
            {
                r = GetObjectByName(lbi, name);
            }
            return r;
        }

        #endregion
    }
    
}
