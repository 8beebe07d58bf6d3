/*
 * Wires up and implements the main popup window's UI event handlers. RegisterControlEvents
 * attaches every handler in one pass, so it has to run once before the controls are used. The
 * project and phase combo boxes drive the custom-field combo box through
 * Event_OnchangeProejctOrPhase, which reads the field definition from the shared _dc cache. Mouse
 * and key handlers on the activity list keep a multi-selection limited to one NotifyType. The
 * printer search box filters the selected activity's routing options into the redirect list, and
 * other handlers clamp the window to the screen, block Alt shortcuts and open the settings dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using DalvoZa.Popup.Application;
using DalvoZa.Data;
using DalvoZa.DataCache;
using System.Collections;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.Popup.Application
{
    public partial class MainWindow : Window, IActivityDownloadCallback, INotifyPropertyChanged
    {
        #region Event Registration UI Handlers

        /// <summary>
        /// Reloads the custom-field combo box from the project or phase selection, whichever the
        /// custom field's definition names as its parent. The sender string says which combo
        /// changed, so a change in the other combo does nothing. Nothing happens when custom fields
        /// are disabled or the data cache is not set yet.
        /// </summary>
        private void Event_OnchangeProejctOrPhase(string sender)
        {
            // Both guards are needed because the field definition comes from _dc, which the later
            // steps read without further null checks.
            if (IsCustomFiledEnabled == false || _dc == null) return;

            // load custom field 
            PopupBillingField objCustomFiledProperties = _dc.Enumerator.GetFieldDef(DataCache.DataCache._DefaultCustomFieldFiledID);
            // With no definition for the default custom field there is nothing to filter, so the
            // combo box keeps its current items.
            if (objCustomFiledProperties != null)
            {
              
                //// load custom filed value for phase
                if (objCustomFiledProperties.ParentFieldID.ToLower().CompareTo(DataCache.DataCache._DefaultProjectFieldID) == 0)
                {
                    //// project comboxbox status changed so reload custom 
                    if (sender.ToLower() == "project")
                    {
                        // This stays null when no project is selected. Binding null below empties
                        // the combo box, so a cleared project also clears the custom-field
                        // choices.
                        IList<PopupBillingFieldValue> listFilteredCustomFieldForProjectItem = null;
                        PopupBillingFieldValue defaultValueOfCustomField = null;
                        // The project combo's items are PopupBillingFieldValue objects; each one
                        // carries its own child values for dependent fields.
                        PopupBillingFieldValue projectItem = (PopupBillingFieldValue)ComboBox_project.SelectedItem;
                        if (projectItem != null)
                        {
                            // The out parameter returns the child value to preselect, if there is
                            // one, alongside the filtered list.
                            listFilteredCustomFieldForProjectItem = projectItem.GetSubFiledValues(DataCache.DataCache._DefaultCustomFieldFiledID, 0, out defaultValueOfCustomField);
                        
                        }

                        // The item source, display path and value path are set on every change, so
                        // the combo box reflects only the current project.
                        ComboBox_customfield.ItemsSource = listFilteredCustomFieldForProjectItem;
                        ComboBox_customfield.DisplayMemberPath = "CustomDisplay";
                        ComboBox_customfield.SelectedValuePath = "Number";

                        //// pre select default value - show user single item, no issues for enter key press that may change value inadvertently
                        if (defaultValueOfCustomField != null) ComboBox_customfield.SelectedItem = defaultValueOfCustomField;

                        // A drop-down field with no values for this project is made read-only, so
                        // the user cannot type a free value. Any other field type, or a drop-down
                        // with values, stays editable.
                        if (objCustomFiledProperties.FieldType == eFiledSelectionType.DropDown)
                        {
                            // Both null (no project selected) and an empty list count as having no
                            // values.
                            if (listFilteredCustomFieldForProjectItem == null || listFilteredCustomFieldForProjectItem.Count < 1)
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
                    }
                }
                else if (objCustomFiledProperties.ParentFieldID.ToLower() == DataCache.DataCache._DefaultPhaseFieldID.ToLower())
                {
                    // This mirrors the project branch, but it is driven by the phase combo and
                    // compares both IDs in lower case.
                    if (sender.ToLower() == "phase")
                    {
                        IList<PopupBillingFieldValue> listFilteredCustomFieldForPhaseItem = null;
                        PopupBillingFieldValue defaultValueOfCustomField = null;
                                                
                        // The phase combo's items are PopupBillingFieldValue objects as well, so
                        // the same sub-value lookup applies.
                        PopupBillingFieldValue phaseItem = (PopupBillingFieldValue)Combobox_phase.SelectedItem;                      
                        if(phaseItem != null)
                        {
                            listFilteredCustomFieldForPhaseItem = phaseItem.GetSubFiledValues(DataCache.DataCache._DefaultCustomFieldFiledID, 0, out defaultValueOfCustomField);
                        }

                        // Here the selection is set before the display paths, which is the
                        // opposite order to the project branch; the item object is the same either
                        // way.
                        ComboBox_customfield.ItemsSource = listFilteredCustomFieldForPhaseItem;

                        //// pre select default value - show user single item, no issues for enter key press that may change value inadvertently
                        if (defaultValueOfCustomField != null) ComboBox_customfield.SelectedItem = defaultValueOfCustomField;

                        ComboBox_customfield.DisplayMemberPath = "CustomDisplay";
                        ComboBox_customfield.SelectedValuePath = "Number";
                        // The editability rule is the same as in the project branch: only a
                        // drop-down field with no values is locked.
                        if (objCustomFiledProperties.FieldType == eFiledSelectionType.DropDown)
                        {
                            if (listFilteredCustomFieldForPhaseItem == null || listFilteredCustomFieldForPhaseItem.Count < 1)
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
                    }
                }

            }
        }

        /// <summary>
        /// Handle Mouse down event for MainWindow and Notification width to support drag to move
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void WindowDragHandler(object sender, MouseButtonEventArgs e)
        {
            // MouseDown fires for any button, but DragMove requires the left button to be down. A
            // right or middle click makes it throw, and the empty catch absorbs that.
            try
            {
                // When settings pin the popup's position, dragging is switched off. A missing
                // cache or missing settings still allows dragging.
                if (_dc != null && _dc.Settings != null && _dc.Settings.DisablePopupPosition == true)
                {
                    return;
                }

                this.DragMove();
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Event handler to expand file list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnClickResizeList(object sender, MouseButtonEventArgs e)
        {
            // This toggles between two layouts. Each click moves the file list and both bottom
            // panes together, so they stay aligned.
            try
            {
                // Both the grow amount and the pane shrink use this step size.
                int gStandardheightdiff = 60;

                //// handle resizing for 4 controls
                //// resize file-list
                if (gResizeStandard)
                {
                    // Standard layout: the file list returns to its fixed height, and both panes
                    // return to top 157 and height 204.
                    file_list.Height = 92;

                    //// resize and move bottompanes
                    Thickness thk = bottom_pane.Margin;
                    // The regular pane and the notification pane share one margin and height, so
                    // the same layout works in either mode.
                    bottom_pane_notification.Margin = bottom_pane.Margin = new Thickness(thk.Left, 157, thk.Right, thk.Bottom);
                    bottom_pane_notification.Height = bottom_pane.Height = 204;
                }
                else
                {
                    // Expanded layout: the list grows by 60, and the panes move down 60 and shrink
                    // by 60. For example, list 92, top 157, height 204 becomes list 152, top 217,
                    // height 144.
                    file_list.Height += gStandardheightdiff;

                    //// resize and move bottompanes
                    Thickness thk = bottom_pane.Margin;
                    bottom_pane_notification.Margin = bottom_pane.Margin = new Thickness(thk.Left, thk.Top + gStandardheightdiff, thk.Right, thk.Bottom);
                    // The new height comes from the notification pane and is assigned to both
                    // panes.
                    bottom_pane_notification.Height = bottom_pane.Height = bottom_pane_notification.Height - gStandardheightdiff;
                }

                // Flipping the flag makes the next click apply the other layout.
                gResizeStandard = !gResizeStandard;

            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Attaches every control handler. Event subscriptions add up, so calling this a second
        /// time would run each handler twice per event.
        /// </summary>
        private void RegisterControlEvents()
        {
            //// handle mouse down event to drag/position floating window
            this.MouseDown += new System.Windows.Input.MouseButtonEventHandler(WindowDragHandler);

            //// handle filter popup
            Button_filter.Click += new RoutedEventHandler(Button_filter_Click);

            //// handle favourites & activities selection change events
            ListBox_favourites.SelectionChanged += new SelectionChangedEventHandler(ListBox_favourites_SelectionChanged);
            // Selection changes in the activity list route to the activity-menu handler rather
            // than a list-specific handler.
            ListBox_activities.SelectionChanged += new SelectionChangedEventHandler(menu_event_OnSelectActivity);

            //// handle event on change of project and phase
            ComboBox_project.SelectionChanged += new SelectionChangedEventHandler(ComboBox_project_SelectionChanged);
            // These two handlers feed the project and phase changes that drive the custom-field
            // reload.
            Combobox_phase.SelectionChanged += new SelectionChangedEventHandler(Combobox_phase_SelectionChanged);


            //// handler confirm & cancel button inside Main Window of Small UI
            Button_record.Click += new RoutedEventHandler(Button_record_Click);
            // Cancel in the main window and cancel in the notification view use different
            // handlers, but snooze is shared.
            Button_cancel.Click += new RoutedEventHandler(Button_cancel_Click);
            Button_snooze.Click += new RoutedEventHandler(Button_snooze_Click);

            //// handler batch-mode button and batch count
            Button_bacthmode.Click += new RoutedEventHandler(Button_bacthmode_Click);
            // PreviewTextInput runs before the text reaches the box, so the handler can reject
            // characters before they appear.
            TextBox_batchcount.PreviewTextInput += new TextCompositionEventHandler(TextBox_batchcount_PreviewTextInput);
            TextBox_batchcount.LostFocus += new RoutedEventHandler(TextBox_batchcount_LostFocus);

            //// handler confirm & cancel button inside Notification Windows
            Button_snooze_notification.Click += new RoutedEventHandler(Button_snooze_Click);
            // The notification view has its own buttons for continue, cancel and redirect.
            Button_continue_notification.Click += new RoutedEventHandler(Button_continue_clicked);
            Button_cancel_notification.Click += new RoutedEventHandler(Button_cancel_notification_Click);
            Button_redirect_notification.Click += new RoutedEventHandler(Button_redirect_notification_Click);


            //// handler to filter favourites
            TextBox_searchfavourites.TextChanged += new TextChangedEventHandler(TextBox_searchfavourites_TextChanged);
            // Clicking the select-all checkbox is handled separately from list clicks, which clear
            // its checked state.
            Chkbox_Selectall.Click += new RoutedEventHandler(Chkbox_Selectall_Click);
            TextBox_searchfavourites.GotFocus += new RoutedEventHandler(TextBox_searchfavourites_GotFocus);

            Button_settings.Click += new RoutedEventHandler(Button_settings_Click);
            // The settings buttons in both views open the same dialog.
            Button_settings_notofocation.Click += new RoutedEventHandler(Button_settings_Click);

            ListBox_activities.PreviewKeyDown += new KeyEventHandler(ListBox_activities_PreviewKeyDown);
            // These preview handlers run before the ListBox's own handling, so they can block a
            // key or click by marking the event handled.
            ListBox_activities.PreviewMouseLeftButtonDown += new MouseButtonEventHandler(ListBox_activities_PreviewMouseLeftButtonDown);

            Combobox_phase.Loaded += new RoutedEventHandler(Combobox_phase_Loaded);
            // The Loaded handlers capture the combo boxes' inner text boxes, which only exist once
            // the templates are applied.
            ComboBox_project.Loaded += new RoutedEventHandler(ComboBox_project_Loaded);

            Button_recordandarchive.Click += new RoutedEventHandler(Button_recordandarchive_Click);

            // Sets the initial search icon to its unfiltered state.
            ProcessFilterIcon(false);

            // supproess alt+F4 and alt+space
            this.KeyDown += new KeyEventHandler(MainWindow_KeyDown);
            // The location handler keeps the window inside the virtual screen after every move.
            this.LocationChanged += new EventHandler(MainWindow_LocationChanged);
            TextBox_searchfavourites.LostFocus += new RoutedEventHandler(TextBox_searchfavourites_LostFocus);
            TextBox_searchfavourites.PreviewKeyDown += new KeyEventHandler(TextBox_searchfavourites_PreviewKeyDown);
            // Down in the search box moves to the favourites, and the favourites list handles its
            // own arrow, Return and Tab keys.
            ListBox_favourites.PreviewKeyDown += new KeyEventHandler(ListBox_favourites_PreviewKeyDown);

            // register event for search printers
            this.TextBox_searchprinters.TextChanged += new TextChangedEventHandler(TextBox_searchprinters_TextChanged);
            this.TextBox_searchprinters.GotFocus += new RoutedEventHandler(TextBox_searchprinters_GotFocus);
            this.TextBox_searchprinters.LostFocus += new RoutedEventHandler(TextBox_searchprinters_LostFocus);
            this.TextBox_searchprinters.PreviewKeyDown += new KeyEventHandler(TextBox_searchprinters_PreviewKeyDown);
            // Choosing a redirect target enables the redirect button, and the text handler
            // disables it again when the selection is gone.
            this.ListBox_redirectlist.SelectionChanged += new SelectionChangedEventHandler(ListBox_redirectlist_SelectionChanged);

            Button_apply_filter.Click += new RoutedEventHandler(Button_apply_filter_Click);

            this.Combobox_departmentfilter.LostFocus += new RoutedEventHandler(Combobox_departmentfilter_LostFocus);
            this.Combobox_departmentfilter.GotKeyboardFocus += new KeyboardFocusChangedEventHandler(Combobox_departmentfilter_GotKBDFocus);
            this.Combobox_departmentfilter.Loaded += new RoutedEventHandler(Combobox_departmentfilter_Loaded);
            // The department filter uses a virtualizing panel from the "virtual_template"
            // resource, so long department lists render only visible rows.
            this.Combobox_departmentfilter.ItemsPanel = this.FindResource("virtual_template") as ItemsPanelTemplate;
            this.Combobox_departmentfilter.StaysOpenOnEdit = true;
            this.Combobox_departmentfilter.IsEditable = true;
            // Built-in text search is turned off, and the drop-down stays open while the user
            // types, so the filter handlers control matching.
            this.Combobox_departmentfilter.IsTextSearchEnabled = false;

            Button_cleardeptfilter.Click += new RoutedEventHandler(Button_cleardeptfilter_Click);
            Combobox_departmentfilter.SelectionChanged += new SelectionChangedEventHandler(Combobox_departmentfilter_SelectionChanged);

            Button_savedestination.Click += new RoutedEventHandler(Button_savedestination_Click);
            Button_cleardestination.Click += new RoutedEventHandler(Button_cleardestination_Click);

            Button_savemyinfo.Click += new RoutedEventHandler(Button_savemyinfo_Click);
        }

        void ListBox_redirectlist_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Any selection change enables redirect, including one that clears the selection; the
            // search text handler corrects this on the next keystroke.
            this.Button_redirect_notification.IsEnabled = true;
        }

        void TextBox_searchprinters_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Down moves focus to the first redirect entry, so the user can arrow through results
            // without the mouse. The event is left unhandled.
            if (e.Key == Key.Down && ListBox_redirectlist.HasItems)
            {
                ListBox_redirectlist.SelectedIndex = 0;
                ListBox_redirectlist.Focus();
            }
        }

        void TextBox_searchprinters_LostFocus(object sender, RoutedEventArgs e)
        {
            // An empty box gets the localized prompt back as placeholder text.
            if (TextBox_searchprinters.Text == string.Empty)
            {
                TextBox_searchprinters.Text = ResourceManager.Instance.GetString("message_enterprintername");
            }
        }

        void TextBox_searchprinters_GotFocus(object sender, RoutedEventArgs e)
        {
            string strtext = ResourceManager.Instance.GetString("message_enterprintername");
            // The placeholder is recognized by a case-insensitive match with the localized prompt,
            // and it is cleared so typing starts from an empty box.
            if (TextBox_searchprinters.Text.ToLower() == strtext.ToLower())
            {
                TextBox_searchprinters.Text = string.Empty;
            }
        }

        private void ProcessFilterIconForRedirectionList(bool bIsFiltered)
        {
            try
            {
                // The gray search icon means unfiltered and the filter icon means a search is
                // active. A failure to load the image is logged and the old icon stays.
                string strIconPath = "search-icon-gray.png";
                if (bIsFiltered) strIconPath = "filter_on.png";

                ImageSource imgsrc = new BitmapImage(new Uri(ResourceManager.Instance.GetIconSourceEx(strIconPath), UriKind.RelativeOrAbsolute));
                Image_searchprinters.Source = imgsrc;
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindowImpl.ProcessFilterIcon", ex);
            }
        }

        /// <summary>
        /// Returns the selected activity's routing options whose names contain searchstring,
        /// ignoring case, sorted by ascending Cost. It returns null when no activity is selected or
        /// the activity has no routing list, and an empty list when nothing matches.
        /// </summary>
        private IList<RoutingItem> SearchPrinters(string searchstring)
        {
            // Routing options belong to each activity, so the search has nothing to look in
            // without a selection.
            ActivityDispatch activity = (ActivityDispatch)ListBox_activities.SelectedItem;

            if (activity == null) return null;

            IList<RoutingItem> items = null;
            
            try
            {
                // Both sides are lower-cased, so "HP" matches an option named "hp-floor2".
                string working = searchstring.ToLower();

                //// fetch from the activity specific routing options
                if (activity.notification != null && activity.notification.RoutingOptions != null && activity.notification.RoutingOptions.List != null)
                {
                    // The LINQ query is lazy, so the Name comparisons run inside the foreach
                    // below, still within the try.
                    IEnumerable<RoutingItem> result = activity.notification.RoutingOptions.List.Select(item => new { item, searchdata = item.Name.ToLower() }).Where(a => a.searchdata.Contains(working)).Select(a => a.item);

                    // Select never returns null, so this branch always creates a list once the
                    // routing list exists.
                    if (result != null)
                    {
                        items = new List<RoutingItem>();

                        foreach (RoutingItem item in result)
                        {
                            items.Add(item);
                        }                        
                    }
                }                
            }
            catch (Exception ex)
            {
                // If an exception occurs partway through matching, it is logged and the items
                // collected so far are still sorted and returned.
                LogManager.Trace("SearchPrinters", ex);
            }
            finally
            {
                //// sort here
                if (items != null && items.Count > 0)
                {
                    // Sorting in finally means partial results after an exception are ordered too.
                    // For example, costs 5, 1, 3 come out as 1, 3, 5.
                    List<RoutingItem> objTmp = items.OrderBy(f => f.Cost).ToList();

                    if (objTmp != null) items = objTmp;
                }
            }


            return items;
        }
        
        private void TextBox_searchprinters_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Fewer than three characters resets the list and icon, so a short query never
                // runs a search over the routing options.
                string text = string.Empty;
                text = this.TextBox_searchprinters.Text;
                if (text.Length < 3)
                {
                    this.ProcessFilterIconForRedirectionList(false);
                    this.RenderRedirectionList(null);
                    return;
                }

                // The placeholder is set on focus loss and raises this event, but it must not be
                // treated as a search term.
                if (text == ResourceManager.Instance.GetString("message_enterprintername"))
                {
                    this.ProcessFilterIconForRedirectionList(false);
                    this.RenderRedirectionList(null);
                }
                else if (text == string.Empty || text.Length <= 0)
                {
                    this.ProcessFilterIconForRedirectionList(false);
                    this.RenderRedirectionList(null);
                }
                else
                {
                    // Results are bound straight to the redirect list rather than through
                    // RenderRedirectionList, which the reset paths call with null.
                    this.ProcessFilterIconForRedirectionList(true);
                    IList<RoutingItem> filteredItems = SearchPrinters(text);
                    ListBox_redirectlist.ItemsSource = filteredItems;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("TextBox_searchprinters_TextChanged", ex);
            }
            finally
            {
                // The redirect button follows the current selection after every text change,
                // including the early return above, because finally always runs.
                if (ListBox_redirectlist.SelectedItem == null)
                {
                    Button_redirect_notification.IsEnabled = false;
                }
                else
                {
                    Button_redirect_notification.IsEnabled = true;
                }
            }
        }

        void ListBox_favourites_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                // This handler gives the favourites list its own keyboard movement. Down stops at
                // the last item, Up stops at the first, and Return or Tab moves on to the next
                // billing field.
                if (ListBox_favourites.Items != null && ListBox_favourites.Items.Count > 0)
                {
                    int max = ListBox_favourites.Items.Count - 1;
                    // Count is at least 1 here, so max is never negative in practice.
                    if (max < 0) max = 0;

                    int current = ListBox_favourites.SelectedIndex;
                    int target = current;

                    // With no selection, any key, even Return or Tab, first selects item 0.
                    if (current == -1)
                    {
                        target = 0;
                    }
                    else if (e.Key == Key.Down)
                    {
                        if (current + 1 <= max)
                        {
                            target = current + 1;
                        }
                        else
                        {
                            // At the last item Down does nothing more; the event is left
                            // unhandled, so the ListBox still receives it.
                            target = current;                            
                            return;
                        }
                    }
                    else if (e.Key == Key.Up)
                    {
                        // Up from index 0 stays at 0. For example, with 5 items and index 3
                        // selected, Up selects index 2.
                        if ((current != 0) && ((current - 1) < max))
                        {
                            target = current - 1;
                        }
                        else
                        {
                            target = 0;
                        }
                    }
                    else if (e.Key == Key.Return || e.Key == Key.Tab)
                    {
                        // A target of -1 skips the reselect below. Marking the event handled keeps
                        // Tab from moving focus again after FocusNextBillingField.
                        target = -1;
                        e.Handled = true;
                        FocusNextBillingField();                       
                    }

                    // Other keys keep target equal to current, so the current item is only
                    // reselected and scrolled into view.
                    if (target != -1 && target <= max)
                    {
                        ListBox_favourites.SelectedItem = ListBox_favourites.Items[target];
                        ListBox_favourites.ScrollIntoView(ListBox_favourites.Items[target]);
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("ListBox_favourites_PreviewKeyDown", ex);
            }
        }

        void TextBox_searchfavourites_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Down from the search box moves focus to the first favourite, which matches the
            // favourites list's own keyboard handling. Nothing happens when the list is empty.
            if (e.Key == Key.Down)
            {
                if (ListBox_favourites.HasItems)
                {
                    ListBox_favourites.SelectedIndex = 0;
                    ListBox_favourites.Focus();
                }
            }
        }

        void TextBox_searchfavourites_LostFocus(object sender, RoutedEventArgs e)
        {
            // When the box is left empty, ResetSearchText restores its placeholder state.
            if (TextBox_searchfavourites.Text == string.Empty)
            {
                ResetSearchText();
            }
        }

        void MainWindow_LocationChanged(object sender, EventArgs e)
        {
            try
            {
                // The virtual screen spans all monitors, starting at its own left and top origin.
                System.Windows.Rect bound = new Rect(SystemParameters.VirtualScreenLeft, SystemParameters.VirtualScreenTop, SystemParameters.VirtualScreenWidth, SystemParameters.VirtualScreenHeight);
                // The window's current bounds; WPF window coordinates are in device-independent
                // units, like the virtual screen values.
                System.Windows.Rect box = new Rect(Left, Top, Width, Height);


                // Only one horizontal correction applies: left overflow takes priority over right.
                // For example, with a screen from 0 to 1920, a window 400 wide at Left 1700 is
                // moved to Left 1520.
                if (box.Left < bound.Left)
                {
                    box = new Rect(bound.Left, box.Top, box.Width, box.Height);
                }
                else if (box.Right > bound.Right)
                {
                    box = new Rect(bound.Right - box.Width, box.Top, box.Width, box.Height);
                }

                // The vertical edges are clamped the same way, with top overflow taking priority
                // over bottom.
                if (box.Top < bound.Top)
                {
                    box = new Rect(box.Left, bound.Top, box.Width, box.Height);
                }
                else if (box.Bottom > bound.Bottom)
                {
                    box = new Rect(box.Left, bound.Bottom - box.Height, box.Width, box.Height);
                }

                // Setting Left and Top moves the window, which raises LocationChanged again; by
                // then the box already fits, so the same values are assigned.
                this.Left = box.Left;
                this.Top = box.Top;
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindow_LocationChanged", ex);
            }
        }

        void MainWindow_KeyDown(object sender, KeyEventArgs e)
        {
            // supress alt+F4 key
            if (Keyboard.Modifiers == ModifierKeys.Alt && e.SystemKey == Key.F4)
            {
                e.Handled = true;
                return;
            }
            // supress alt+space

            if (Keyboard.Modifiers == ModifierKeys.Alt && e.SystemKey == Key.Space)
            {
                // Alt+Space is blocked so the system window menu cannot open over the popup.
                e.Handled = true;
            }
        }

        void Combobox_phase_Loaded(object sender, RoutedEventArgs e)
        {
            // The editable text box is a named template part, and FindName only finds it after the
            // template is applied, which is why this runs on Loaded.
            this.TextBox_Phase_CombobBox = (TextBox)Combobox_phase.Template.FindName("PART_EditableTextBox", Combobox_phase);
            if (TextBox_Phase_CombobBox != null)
            {
                // The phase combo records the default foreground only when no brush has been
                // recorded yet.
                if (Brush_default_projectphase == null)
                {
                    Brush_default_projectphase = TextBox_Phase_CombobBox.Foreground;
                }
            }
        }

        void ComboBox_project_Loaded(object sender, RoutedEventArgs e)
        {
            this.TextBox_Project_ComboBox = (TextBox)this.ComboBox_project.Template.FindName("PART_EditableTextBox", ComboBox_project);
            if (TextBox_Project_ComboBox != null)
            {
                // The project combo always overwrites the shared default brush, so if it loads
                // after the phase combo its foreground wins.
                Brush_default_projectphase = TextBox_Project_ComboBox.Foreground; 
            }
        }

        /// <summary>
        /// Decides whether a Ctrl-click may add act to the current selection. It returns false if
        /// act's NotifyType differs from any selected item's, or if the selection is not empty and
        /// act's type is NotVaild. With nothing selected, any item is allowed.
        /// </summary>
        private bool IsValidActivitySelection(ActivityDispatch act)
        {
            bool bIsValid = true;
            IList ilist = ListBox_activities.SelectedItems;

            if (ilist != null && ilist.Count > 0)
            {
                // The loop does not stop at the first mismatch; one differing item is enough to
                // reject act.
                foreach (ActivityDispatch item in ilist)
                {
                    // if selected item type is different from new acitivity item, don't add it
                    if (item.NotifyType != act.NotifyType)
                    {
                        bIsValid = false;
                    }
                }

                // validation messages cannot be grouped, process the last element of selection range
                if (bIsValid)
                {
                    if (act.NotifyType == EnumMessageType.NotVaild)
                    {
                        bIsValid = false;
                    }
                }
            }

            return bIsValid;
        }

        /// <summary>
        /// Decides whether a Shift-click range from actStart to actEnd may be selected. Every item
        /// between the two indexes, in either direction, must share actStart's NotifyType, and
        /// actEnd must not be NotVaild. If either argument is null, the range is allowed.
        /// </summary>
        private bool IsValidActivitySelectionRange(ActivityDispatch actStart, ActivityDispatch actEnd)
        {
            bool bIsValid = true;

            if (actStart != null && actEnd != null)
            {
                int index1 = ListBox_activities.Items.IndexOf(actStart);
                int index2 = ListBox_activities.Items.IndexOf(actEnd);

                // An activity not found in the list (index -1) skips the type scan, but the
                // NotVaild check on actEnd still applies.
                if (index1 >= 0 && index2 >= 0)
                {
                    // Min and Max let the range run upward or downward. For example, types
                    // Billing, Billing, Validation between indexes 0 and 2 fail on the third item.
                    for (int i = Math.Min(index1, index2); i <= Math.Max(index1, index2); i++)
                    {
                        // A list entry that is not an ActivityDispatch also invalidates the range.
                        ActivityDispatch item = ListBox_activities.Items[i] as ActivityDispatch;
                        if (item == null)
                        {
                            bIsValid = false;
                        }
                        else if (actStart.NotifyType != item.NotifyType)
                        {
                            bIsValid = false;
                        }
                    }
                }

                // validation messages cannot be grouped, process the last element of selection range
                if (bIsValid)
                {
                    if (actEnd.NotifyType == EnumMessageType.NotVaild)
                    {
                        bIsValid = false;
                    }
                }
            }

            return bIsValid;
        }

        void ListBox_activities_PreviewMouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            // Ctrl is checked before Shift, so Ctrl+Shift+click is validated as a single-item add.
            if (Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                try
                {
                    // ContainerFromElement maps the clicked visual, which may be text or an image
                    // inside the item, to its ListBoxItem. Clicks on empty space yield null and
                    // pass through.
                    ListBoxItem objListBoxItem = ((System.Windows.Controls.ListBox)sender).ContainerFromElement(e.OriginalSource as DependencyObject) as System.Windows.Controls.ListBoxItem;
                    if (objListBoxItem != null)
                    {
                        if (!IsValidActivitySelection((ActivityDispatch)objListBoxItem.Content))
                        {
                            // Marking the preview event handled stops the ListBox from changing
                            // the selection; the beep is the only feedback given.
                            Console.Beep();
                            e.Handled = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                }
            }
            else if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift))
            {
                try
                {
                    ListBoxItem objListBoxItem = ((System.Windows.Controls.ListBox)sender).ContainerFromElement(e.OriginalSource as DependencyObject) as System.Windows.Controls.ListBoxItem;
                    if (objListBoxItem != null)
                    {
                        // The range runs from SelectedItem, which is the first item in the current
                        // selection, to the clicked item.
                        if (!IsValidActivitySelectionRange(ListBox_activities.SelectedItem as ActivityDispatch, objListBoxItem.Content as ActivityDispatch))
                        {
                            Console.Beep();
                            e.Handled = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                }    
            }

            // Any click on the activity list clears the select-all checkbox, whether or not the
            // selection is blocked.
            Chkbox_Selectall.IsChecked = false;
        }

        private bool IsSpecialKeyPressed()
        {
            // Either Shift or either Ctrl counts as a special key.
            if (Keyboard.IsKeyDown(Key.LeftShift) || Keyboard.IsKeyDown(Key.RightShift) || Keyboard.IsKeyDown(Key.LeftCtrl) || Keyboard.IsKeyDown(Key.RightCtrl))
            {
                return true;
            }
            return false;
        }

        void ListBox_activities_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Only the left Ctrl key starts Ctrl+A here; right Ctrl+A falls through to the general
            // block at the end.
            if (e.Key == Key.A && Keyboard.IsKeyDown(Key.LeftCtrl))
            {
                try
                {
                    //// CTRL + A pressed
                    if (ListBox_activities.Items.Count > 0 && IsValidActivitySelectionRange(ListBox_activities.Items[0] as ActivityDispatch, ListBox_activities.Items[ListBox_activities.Items.Count-1] as ActivityDispatch))
                    {
                        return;                        
                    }
                }
                catch (Exception ex)
                { 
                }

                // This point is reached on an empty list, a mixed list or an exception, and in all
                // three cases the select-all is cancelled.
                e.Handled = true;
                return;
            }

            // Plain Up and Down pass through to the ListBox. With Shift or Ctrl held they are
            // blocked, so the keyboard cannot extend a multi-selection past the type checks.
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                if (!IsSpecialKeyPressed())
                {
                    return;
                }
            }

            // Every other key is swallowed, so the activity list reacts only to plain arrows and a
            // valid Ctrl+A.
            e.Handled = true;
            return;            
        }

        /// <summary>
        /// Builds and opens a context menu next to the select-all checkbox. Each entry shows how
        /// many activities of a type are present. ht maps EnumMessageType keys to int counts, and
        /// an entry is added only for Billing or Validation with a count above zero.
        /// </summary>
        private void BuildSelectAllMenu(Hashtable ht)
        {
            try
            {
                // No menu is shown when there is no current request.
                if (_currentRequest != null)
                {
                    ContextMenu menu = new ContextMenu();
                    menu.Style = this.FindResource("ctxStyle") as Style;
                    menu.Items.Clear();

                    MenuItem mnuItemBilling = new MenuItem();
                    MenuItem mnuItemValidation = new MenuItem();
                    MenuItem mnuItemNotification = new MenuItem();

                    mnuItemBilling.Style = this.FindResource("mnuStyle") as Style;
                    mnuItemValidation.Style = this.FindResource("mnuStyle") as Style;
                    mnuItemNotification.Style = this.FindResource("mnuStyle") as Style;

                    //menu item callbacks handling
                    mnuItemBilling.Click += new RoutedEventHandler(MenuItem_Billing_Click);
                    mnuItemNotification.Click += new RoutedEventHandler(MenuItem_Notification_Click);
                    mnuItemValidation.Click += new RoutedEventHandler(MenuItem_Validation_Click);

                    // Headers start at a count of 0 and are replaced with the real count from the
                    // table below.
                    mnuItemValidation.Header = String.Format(ResourceManager.Instance.GetString("menu_validation_format"), 0);
                    mnuItemBilling.Header = String.Format(ResourceManager.Instance.GetString("menu_billing_format"), 0);
                    mnuItemNotification.Header = String.Format(ResourceManager.Instance.GetString("menu_Notification_format"), 0);

                    if (ht != null && ht.Count > 0)
                    {
                        ICollection keyCol = ht.Keys;
                        foreach (var key in keyCol)
                        {
                            // Keys are cast to EnumMessageType and values to int, so the table
                            // must hold exactly those types or the cast throws and the error is
                            // logged.
                            if ((EnumMessageType)key == EnumMessageType.Billing)
                            {
                                int value = (int)ht[key];
                                if (value > 0)
                                {
                                    mnuItemBilling.Header = String.Format(ResourceManager.Instance.GetString("menu_billing_format"), value);
                                    menu.Items.Add(mnuItemBilling);
                                }
                                
                            }
                            else if ((EnumMessageType)key == EnumMessageType.Validation)
                            {
                                int value = (int)ht[key];
                                if (value > 0)
                                {
                                    mnuItemValidation.Header = String.Format(ResourceManager.Instance.GetString("menu_validation_format"), value);
                                    menu.Items.Add(mnuItemValidation);
                                }
                                
                            }
                       }
                    }

                    menu.Placement = System.Windows.Controls.Primitives.PlacementMode.Left;

                    // Height and offset are tuned to the number of entries. One entry gets height
                    // 30 and offset -16; any other count, including zero, gets height 60 and
                    // offset -33.
                    double gap = -33;
                    double height = 60;
                    int count = menu.Items.Count;
                    if (count == 1)
                    {
                        height = 30;
                        gap = -16;
                    }

                    // The menu opens to the left of the checkbox. Assigning it as the checkbox's
                    // ContextMenu and setting IsOpen shows it at once, without a right-click.
                    menu.PlacementTarget = Chkbox_Selectall as UIElement;
                    menu.VerticalOffset = gap;
                    menu.Height = height;

                    Chkbox_Selectall.ContextMenu = menu;
                    menu.IsOpen = true;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("selectall_menu_ContextMenuOpening", ex);
            }
        }

        void Button_settings_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                //// display settings popup window
                PopupSettingsWindow settings = new PopupSettingsWindow(this.Left, this.Top);
                settings.Owner = this;
                settings.ShowDialog();

                // When the project display settings change, both the favourites and the full
                // project list are re-rendered.
                if (settings.IsProjectDisplayChanged == true)
                {
                    //// refresh and render project list and favourites
                    this.RenderProejctFavourites();
                    this.RenderProejctList();
                }

                // A changed position setting repositions the popup right away.
                if (settings.IsPopupPositionChanged == true)
                {
                    this.PositionWindow();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindowImpl.Button_settings_Click", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, new string[] { ex.ToString() });

                ShowErrorDialog(ex.Message, ModalDialog.Severity.Error, false);
            }
        }

        /// <summary>
        /// Opens the settings dialog from outside this window. settingsToActivate is passed to the
        /// dialog; with no owner the dialog centres on screen, otherwise it centres on the owner.
        /// The refresh steps afterwards match Button_settings_Click.
        /// </summary>
        public void InvokeSettingsDialog(string settingsToActivate = null, Window ownerWindow = null)
        {
            try
            {
                // display settings popup window

                PopupSettingsWindow settings = new PopupSettingsWindow(settingsToActivate);
                if (ownerWindow != null) settings.Owner = ownerWindow;
                settings.WindowStartupLocation = ownerWindow != null ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
                settings.ShowDialog();

                if (settings.IsProjectDisplayChanged == true)
                {
                    //// refresh and render project list and favourites
                    this.RenderProejctFavourites();
                    this.RenderProejctList();
                }

                if (settings.IsPopupPositionChanged == true)
                {
                    this.PositionWindow();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("MainWindowImpl.InvokeSettingsDialog", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, new string[] { ex.ToString() });

                ShowErrorDialog(ex.Message, ModalDialog.Severity.Error, false);
            }
        }

        void TextBox_searchfavourites_GotFocus(object sender, RoutedEventArgs e)
        {
            string strtext = ResourceManager.Instance.GetString("mesage_enter_projectnumber");
            // The favourites search box uses the same placeholder scheme as the printer search,
            // with its own localized prompt.
            if (TextBox_searchfavourites.Text.ToLower() == strtext.ToLower())
            {
                TextBox_searchfavourites.Text = string.Empty;
            }
        }

        /// <summary>
        /// Replaces the activity selection with the activities whose NotifyType equals type. The
        /// list's ItemsSource must hand out an IEnumerator&lt;ActivityDispatch&gt;, or the cast
        /// throws.
        /// </summary>
        private void SelectActivities(EnumMessageType type)
        {
            IEnumerator<ActivityDispatch> items = (IEnumerator<ActivityDispatch>)ListBox_activities.ItemsSource.GetEnumerator();


            if (items != null)
            { 
                items.Reset();
                // The selection is cleared first, so activities of other types that were selected
                // before are dropped.
                ListBox_activities.SelectedItems.Clear();

                do
                {
                    ActivityDispatch act = items.Current;
                    // Null entries are skipped.
                    if (act != null)
                    {
                        if (act.NotifyType == type)
                        {
                            ListBox_activities.SelectedItems.Add(act);
                        }
                    }
                } while (items.MoveNext());
            }
        }

        #endregion
 
    }

}
