/*
 * Event handlers and helpers of the main popup window for activity selection, favourites, the
 * department filter and the tray icon. Links with the dalvoza scheme and set.job host are split
 * into pairs by ParseQueryString, and SetSelectedJobAttributes applies them to the selected
 * activity's job attributes and action buttons; http and https links are started externally.
 * Picking a favourite fills the project, phase, billing code, comment and custom field combos. An
 * unlisted entry opens a dialog instead, and its numbers are kept in _IsUnlistedItemSelected,
 * _UnlistedProjectNumber and _UnlistedPhaseNumber until ResetUIForUnlistedProject clears them.
 * LoadDepartments fills the filter combo that apply and recount later read.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Navigation;
using DalvoZa.Common;
using DalvoZa.Data;
using DalvoZa.DataCache;
using DalvoZa.Popup.Application;
using DalvoZa.Popup.Application.NotificationIcon;
using Cyvaro.FrameWork.LogManagement;

namespace DalvoZa.Popup.Application
{
    public partial class MainWindow : Window, DalvoZa.DataCache.IActivityDownloadCallback, INotifyPropertyChanged
    {
        /// <summary>
        /// FindObjectByName
        /// </summary>
        /// <param name="referenceElement"></param>
        /// <param name="elementname"></param>
        /// <returns></returns>
        private static FrameworkElement GetObjectByName(FrameworkElement referenceElement, string elementname) 
        { 
            // Depth-first search of the visual tree below referenceElement that returns the first
            // FrameworkElement whose Name equals elementname, checking each child before
            // descending into it. On a miss the result is null. A child that is not a
            // FrameworkElement leaves null behind, and a recursion that finds nothing also ends
            // with null, so the value left after the last iteration is null whenever no match was
            // found.
            FrameworkElement ret = null; 

            for(int i=0; i < VisualTreeHelper.GetChildrenCount(referenceElement); i++) 
            { 
                // Children that are not FrameworkElements become null here, so they are neither
                // matched nor searched below.
                ret = VisualTreeHelper.GetChild(referenceElement, i) as FrameworkElement; 

                if (ret != null && ret.Name == elementname) break; 
 
                if (ret != null) 
                { 
                    // The recursive result replaces ret, so a non-matching child is never returned
                    // itself; only a match found beneath it breaks out of the loop.
                    ret = GetObjectByName(ret, elementname); 

                    if (ret != null && ret.Name == elementname) break; 
                } 
            } 

            return ret; 
        }

        /// <summary>
        /// FindListBoxElement
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private object FindListBoxElement(string name)
        {
            // Looks up a named element inside the item template instance of the selected activity.
            // The ListBoxItem container of the selected item is found, then the first
            // ContentPresenter in it, and the template's FindName resolves the name within that
            // presenter. The result is null when there is no generated container, no presenter or
            // no item template.
            object res = null;
            object listboxItem = this.ListBox_activities.SelectedItem;
            // ContainerFromItem gives null when the list has not generated a container for the
            // item, for example for a virtualized item scrolled out of view, and the null check
            // below covers that case.
            ListBoxItem ctrl = (ListBoxItem)this.ListBox_activities.ItemContainerGenerator.ContainerFromItem(listboxItem);
            if(ctrl != null)
            {
                // The ContentPresenter is the element the DataTemplate was applied to, which is
                // what FindName takes as its second argument.
                ContentPresenter presenter = MainWindow.GetFrameworkElementByName<ContentPresenter>(ctrl);
                DataTemplate temp = this.ListBox_activities.ItemTemplate;
                if (temp != null && presenter != null)
                {
                    res = temp.FindName(name, presenter);
                }
            }

            return res;
        }

        /// <summary>
        /// Get an instance of a control based on it's type
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="referenceElement"></param>
        /// <returns></returns>
        private static T GetFrameworkElementByName<T>(FrameworkElement referenceElement) where T : FrameworkElement
        {
            // Depth-first search for the first element whose runtime type is exactly T. A subclass
            // of T does not match, because the test compares GetType() with typeof(T) instead of
            // using is. For a ListBoxItem whose tree is a Border holding a ContentPresenter,
            // asking for ContentPresenter checks the Border, finds no match, descends into it and
            // returns the presenter. As in GetObjectByName, a miss ends with null.
            FrameworkElement child = null;
            for (Int32 i = 0; i < VisualTreeHelper.GetChildrenCount(referenceElement); i++)
            {
                child = VisualTreeHelper.GetChild(referenceElement, i) as FrameworkElement;
                if (child != null && child.GetType() == typeof(T))
                {
                    break;
                }
                else if (child != null)
                {
                    child = GetFrameworkElementByName<T>(child);
                    if (child != null && child.GetType() == typeof(T))
                    {
                        break;
                    }
                }
            }
            // At this point child is either null or exactly of type T, so the as conversion yields
            // the match or null.
            return child as T;
        }
        
        /// <summary>
        /// Extracts the key value pairs from the string "s"
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        public static NameValueCollection ParseQueryString(string s)
        {
            // Keys and values are taken literally and nothing is URL-decoded, so %20 stays as
            // three characters. The input must not be null, because Contains is called on it
            // first.
            NameValueCollection nvc = new NameValueCollection();

            // remove anything other than query string from url
            if (s.Contains("?"))
            {
                // Everything up to and including the first '?' is dropped, so "x?a=1&b=2" becomes
                // "a=1&b=2". Input without a '?' is treated as already being the query.
                s = s.Substring(s.IndexOf('?') + 1);
            }

            // Regex.Split with "&" and "=" splits on the literal characters, since neither is a
            // regex metacharacter. An empty input yields one empty piece, which is stored as an
            // empty key with an empty value.
            foreach (string vp in Regex.Split(s, "&"))
            {
                string[] singlePair = Regex.Split(vp, "=");
                // Only a piece with exactly one '=' keeps its value. "copies=2" gives copies="2"
                // and "flag" gives flag="". "a=1=2" splits into three parts, so a is stored with
                // an empty value.
                if (singlePair.Length == 2)
                {
                    // NameValueCollection.Add appends to an existing key instead of replacing it,
                    // so "color=yes&color=no" makes the indexer return "yes,no".
                    nvc.Add(singlePair[0], singlePair[1]);
                }
                else
                {
                    // only one key with no value specified in query string
                    nvc.Add(singlePair[0], string.Empty);
                }
            }
            return nvc;
        }

        /// <summary>
        /// Rebuilds the selected activity's job attributes from the parsed link and updates the
        /// action buttons and the hyperlink text to match. Keys are handled in the order they were
        /// added, so a later key can undo an earlier one: for "continue=hide&amp;reset", continue
        /// is collapsed and then made visible again by reset. Keys that the switch does not list
        /// are ignored, and nothing happens when no activity is selected.
        /// </summary>
        private void SetSelectedJobAttributes(Hyperlink h, NameValueCollection qColl)
        {
            if (this.ListBox_activities.SelectedItem != null)
            {
                ActivityDispatch request = (ActivityDispatch)this.ListBox_activities.SelectedItem;
                if (request != null)
                {
                    // Existing attributes are cleared in place when they have a property store;
                    // otherwise a new collection replaces them. Either way, this link's keys are
                    // added to a cleared or new collection.
                    if (request.JobAttributes != null && request.JobAttributes.Properties != null)
                    {
                        request.JobAttributes.Clear();
                    }
                    else
                    {
                        request.JobAttributes = new JobAttributesCollection();
                    }
                    
                    string value = null;
                    foreach (String key in qColl)
                    {
                        // A key given more than once returns its values joined with commas, which
                        // then fails the exact "yes", "no" and action-word comparisons below.
                        value = qColl[key];
                        switch (key)
                        {
                            // Color is stored only when the value is "yes" or "no", compared
                            // case-insensitively. The indicator image's Source and Visibility
                            // bindings are refreshed whatever the value was. If the image is not
                            // found in the template, the value is not stored at all.
                            case "color":
                                {
                                    Image image = FindListElement("Image_OverrideColor") as Image;
                                    if (image != null)
                                    {
                                        if (string.Compare(value, "yes", true) == 0 || string.Compare(value, "no", true) == 0)
                                        {
                                            request.JobAttributes.Add(key, value);
                                            
                                        }
                                        image.GetBindingExpression(Image.SourceProperty).UpdateTarget();
                                        image.GetBindingExpression(Image.VisibilityProperty).UpdateTarget();
                                    }
                                }
                                break;
                            // Duplex follows the same rule as color, using the duplex indicator
                            // image.
                            case "duplex":
                                {
                                    Image image = FindListElement("Image_OverrideDuplex") as Image;
                                    if (image != null)
                                    {
                                        if (string.Compare(value, "yes", true) == 0 || string.Compare(value, "no", true) == 0)
                                        {
                                            request.JobAttributes.Add(key, value);
                                        }
                                        image.GetBindingExpression(Image.SourceProperty).UpdateTarget();
                                        image.GetBindingExpression(Image.VisibilityProperty).UpdateTarget();
                                    }
                                }
                                break;
                            // Copies is stored without any check, so a non-numeric value passes
                            // through unchanged.
                            case "copies":
                                request.JobAttributes.Add(key, value);
                                break;
                            // For continue, enable and show both make the button visible, and hide
                            // and disable both collapse it; IsEnabled is never touched. Any other
                            // value changes no button, but the raw value is still stored.
                            case "continue":
                                {
                                    if (string.Compare(value, "enable", true) == 0)
                                    {
                                        Button_continue_notification.Visibility = System.Windows.Visibility.Visible;
                                    }
                                    else if (string.Compare(value, "hide", true) == 0)
                                    {
                                        Button_continue_notification.Visibility = System.Windows.Visibility.Collapsed;
                                    }
                                    else if (string.Compare(value, "show", true) == 0)
                                    {
                                        Button_continue_notification.Visibility = System.Windows.Visibility.Visible;
                                    }
                                    else if (string.Compare(value, "disable", true) == 0)
                                    {
                                        Button_continue_notification.Visibility = System.Windows.Visibility.Collapsed;
                                    }
                                    request.JobAttributes.Add(key, value);
                                }
                                break;
                            // For cancel, redirect and snooze, enable and disable switch IsEnabled
                            // while show and hide switch Visibility, so a button can be visible
                            // yet disabled. The value is stored whatever it is.
                            case "cancel":
                                {
                                    if (string.Compare(value, "enable", true) == 0)
                                    {
                                        Button_cancel_notification.IsEnabled = true;
                                    }
                                    else if (string.Compare(value, "hide", true) == 0)
                                    {
                                        Button_cancel_notification.Visibility = System.Windows.Visibility.Collapsed;
                                    }
                                    else if (string.Compare(value, "show", true) == 0)
                                    {
                                        Button_cancel_notification.Visibility = System.Windows.Visibility.Visible;
                                    }
                                    else if (string.Compare(value, "disable", true) == 0)
                                    {
                                        Button_cancel_notification.IsEnabled = false;
                                    }
                                    request.JobAttributes.Add(key, value);
                                }
                                break;
                            case "redirect":
                                {
                                    if (string.Compare(value, "enable", true) == 0)
                                    {
                                        Button_redirect_notification.IsEnabled = true;
                                    }
                                    else if (string.Compare(value, "hide", true) == 0)
                                    {
                                        Button_redirect_notification.Visibility = System.Windows.Visibility.Collapsed;
                                    }
                                    else if (string.Compare(value, "show", true) == 0)
                                    {
                                        Button_redirect_notification.Visibility = System.Windows.Visibility.Visible;
                                    }
                                    else if (string.Compare(value, "disable", true) == 0)
                                    {
                                        Button_redirect_notification.IsEnabled = false;
                                    }
                                    request.JobAttributes.Add(key, value);
                                }
                                break;
                            // Snooze uses the same four words as cancel and redirect. The reset
                            // key below returns it to hidden and disabled.
                            case "snooze":
                                {
                                    if (string.Compare(value, "enable", true) == 0)
                                    {
                                        Button_snooze_notification.IsEnabled = true;
                                    }
                                    else if (string.Compare(value, "hide", true) == 0)
                                    {
                                        Button_snooze_notification.Visibility = System.Windows.Visibility.Collapsed;
                                    }
                                    else if (string.Compare(value, "show", true) == 0)
                                    {
                                        Button_snooze_notification.Visibility = System.Windows.Visibility.Visible;
                                    }
                                    else if (string.Compare(value, "disable", true) == 0)
                                    {
                                        Button_snooze_notification.IsEnabled = false;
                                    }
                                    request.JobAttributes.Add(key, value);
                                }
                                break;
                            // Reset restores the default button layout: snooze is hidden and
                            // disabled, and the other three are visible and enabled. It stores
                            // nothing in JobAttributes. It overrides button keys processed before
                            // it but not those that come after it.
                            case "reset":
                                {
                                    //set default state
                                    Button_snooze_notification.IsEnabled = false;
                                    Button_redirect_notification.IsEnabled = true;
                                    Button_cancel_notification.IsEnabled = true;
                                    Button_continue_notification.IsEnabled = true;
                                    Button_snooze_notification.Visibility = System.Windows.Visibility.Collapsed;
                                    Button_redirect_notification.Visibility = System.Windows.Visibility.Visible;
                                    Button_cancel_notification.Visibility = System.Windows.Visibility.Visible;
                                    Button_continue_notification.Visibility = System.Windows.Visibility.Visible;
                                }
                                break;
                            // The link key replaces all of the clicked hyperlink's text with the
                            // value, which arrives undecoded from ParseQueryString.
                            case "link":
                                {
                                    Run run = new Run(value);
                                    h.Inlines.Clear();
                                    h.Inlines.Add(run);
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Processes dalvoza://set.job based click on hyperlink, or opens web links
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void Hyperlink_RequestNavigate(object sender, RequestNavigateEventArgs e)
        {
            Hyperlink h = sender as Hyperlink;
            if (h != null)
            {
                // Any exception is caught and ignored, including one from a null NavigateUri or a
                // failed process start.
                try
                {
                    if (string.Compare(h.NavigateUri.Scheme, "dalvoza", true) == 0)
                    {
                        string nav_Url = h.NavigateUri.Query;
                        nav_Url = nav_Url.TrimStart(new char[] { '?' });

                        if (string.Compare(h.NavigateUri.Host, "set.job", true) == 0)
                        {
                            NameValueCollection qColl = ParseQueryString(nav_Url);
                            if (qColl != null)
                            {
                                SetSelectedJobAttributes(h, qColl);
                            }
                        }
                    }
                    else if (string.Compare(h.NavigateUri.Scheme, "http", true) == 0 || 
                        string.Compare(h.NavigateUri.Scheme, "https", true) == 0)
                    {
                        // For web links the address comes from e.Uri rather than h.NavigateUri and
                        // is passed to Process.Start.
                        Process.Start(new ProcessStartInfo(e.Uri.AbsoluteUri));
                    }
                }
                catch (Exception) //ignore any errors
                {

                }
                // Marking the event handled keeps the request from going on to a navigation host,
                // whichever branch ran above.
                e.Handled = true;
            }
        }
       

        /// <summary>
        /// Applies project based rule when an item in the activity list is selected.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void menu_event_OnSelectActivity(object sender, SelectionChangedEventArgs e)
        {
            //if project based and show project list is enabled
            if (this._RequestType == RequestType.PROJECT_BASED && this.ListBox_activities.SelectedItem != null)
            {
                // Acts only in project-based mode with an activity selected. The UI is first
                // adjusted to the activity's notify type, and media is rendered only when
                // OnSelectNotificationActivity returns false.
                ActivityDispatch request = (ActivityDispatch)this.ListBox_activities.SelectedItem;
                if (request != null)
                {
                    //toggle UI controls if required
                    ProcessUIForCurrentActivitySelection(request.NotifyType);

                    //perform notification specific processing ie. if notification then dont process
                    if(!OnSelectNotificationActivity(request))
                    {
                        this.RenderMedia();
                    }
                }
            }
        }

        /// <summary>
        /// On selection of an item in the favourite list, the selection changed event is invoked, this method will perform a deep copy when a favourte item is selected
        /// It will create a temporary deep copy of the billing fields and sets the popup with values assoicated with the fav
        /// </summary>
        /// <returns></returns>
        private bool OnSelectFavouritesItem()
        {
            // Fills the billing fields from a FavouriteDisplay. The fields are cleared first, then
            // the project is set and its phases are rendered. Only after that are the phase,
            // billing code, notes and custom field applied, and the phase only when the phase
            // combo has items. Returns false only when an unlisted entry opened the dialog; a null
            // or non-favourite selection also returns true.
            FavouriteDisplay display = this.ListBox_favourites.SelectedItem as FavouriteDisplay;
            if (display != null)
            {
                //unlisted project
                if (display.IsUnListed)
                {
                    // The unlisted dialog takes over the fields, so none of the favourite's values
                    // are applied.
                    HandleOnSelectUnlistedProject();
                    return false;
                }
                else
                {
                    //reset any values set on previous selection if unlisted
                    ResetUIForUnlistedProject();
                }

                // Text is cleared only when the custom field is not table-based; a table-based
                // field is reset through SelectedValue alone.
                Combobox_comments.Text = string.Empty;
                ComboBox_customfield.SelectedValue = null;
                if (_dc.Enumerator.GetCustomFieldType() != eFiledSelectionType.eFiledSelectionType_Table)
                {
                    ComboBox_customfield.Text = string.Empty;
                }
                
                // The flag is raised only while the three combos are cleared, and the assignments
                // that follow run with it lowered.
                IsDisableSelectionChangeEvent = true;
                this.ComboBox_project.SelectedValue = null;
                this.Combobox_reimbursable.SelectedValue = null;
                this.Combobox_phase.SelectedValue = null;
                IsDisableSelectionChangeEvent = false;

                // The custom field refresh runs after the project is set and again after the
                // phase, passing "project" and then "phase" to Event_OnchangeProejctOrPhase.
                this.ComboBox_project.SelectedValue = display.FavItem.Project;
                if (IsCustomFiledEnabled == true)
                {
                    Event_OnchangeProejctOrPhase("project");
                }
                RenderPhases();
                // With an empty phase list, the favourite's phase is not applied and the combo
                // stays cleared.
                if (this.Combobox_phase.Items != null && this.Combobox_phase.Items.Count > 0)
                {
                    this.Combobox_phase.SelectedValue = display.FavItem.Phase;
                }
                if (IsCustomFiledEnabled == true)
                {
                    Event_OnchangeProejctOrPhase("phase");
                }
                IsDisableSelectionChangeEvent = false;
                // A null or empty billing code leaves the reimbursable combo cleared.
                if (display.FavItem.BillingCode != null && display.FavItem.BillingCode != string.Empty)
                {
                    this.Combobox_reimbursable.SelectedValue = display.FavItem.BillingCode;
                }
                Combobox_comments.Text = string.Empty;
                if (!string.IsNullOrEmpty(display.FavItem.Notes))
                {
                    Combobox_comments.Text = display.FavItem.Notes;
                }

                if (this.IsCustomFiledEnabled && !string.IsNullOrEmpty(display.FavItem.CustomField))
                {
                    // A table-type custom field is matched through SelectedValue and needs items
                    // to exist; any other type takes the stored text directly.
                    if (_dc.Enumerator.GetCustomFieldType() == eFiledSelectionType.eFiledSelectionType_Table)
                    {
                        if (ComboBox_customfield.Items != null && ComboBox_customfield.Items.Count > 0)
                        {
                            ComboBox_customfield.SelectedValue = display.FavItem.CustomField;
                        }
                    }
                    else
                    {
                        ComboBox_customfield.Text = display.FavItem.CustomField;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// On selection of an item in the favourite list, the selection changed event is invoked, this method will perform a deep copy when a favourte item is selected
        /// </summary>
        private void OnSelectProjectItemInFavourites()
        {
            // Handles a PopupBillingFieldValue project entry in the favourites list by selecting
            // it in the project combo, clearing the comments and rendering media. The direct cast
            // throws for any other item type and the exception is caught, but
            // ListBox_favourites_SelectionChanged calls this only for PopupBillingFieldValue
            // items. An unlisted project entry opens the dialog instead.
            ResetUIForUnlistedProject();

            try
            {
                //check selection of unsaved project item
                PopupBillingFieldValue pItem = (PopupBillingFieldValue)this.ListBox_favourites.SelectedItem;
                if (pItem != null)
                {
                    if (pItem.IsUnlisted)
                    {
                        HandleOnSelectUnlistedProject();
                        return;
                    }
                    else
                    {
                        //reset any values set on previous selection if unlisted
                        ResetUIForUnlistedProject();
                    }

                    this.ComboBox_project.SelectedItem = pItem;
                    this.Combobox_comments.SelectedIndex = -1;
                    this.Combobox_comments.Text = string.Empty;
                    this.RenderMedia();
                }
            }
            catch (Exception exp)
            {
                object.Equals("OnSelectProjectItemInFavourites", exp);
            }
        }

        /// <summary>
        /// Handler for select unlisted ( customer specific project not stored in the database reference list ).
        /// An unlisted event causes the app to pop an unlisted project window for the user to enter the project.
        /// The values are set in the favourite main menu, combo box.
        /// </summary>
        private void HandleOnSelectUnlistedProject()
        {
            // Opens the modal unlisted-project dialog, prefilled with the numbers of the last
            // unlisted entry. On OK, the project and phase selections and the phase items are
            // cleared, the typed numbers are stored, and they are written into the combos'
            // editable text in red. Any other result resets earlier unlisted values. The
            // favourites selection is cleared either way, so clicking the same entry again raises
            // SelectionChanged.
            try
            {
                UnlistedItemWindow _wnd = new UnlistedItemWindow(this._dc);
                _wnd.Owner = this;
                _wnd.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                _wnd.SetProject = this._UnlistedProjectNumber;
                _wnd.SetPhase = this._UnlistedPhaseNumber;
                _wnd.ShowDialog();
                if (_wnd.UserAction == MessageBoxResult.OK)
                {
                    // The WinForms Cursor.Current is put back to Default in the finally block,
                    // including when the dialog is cancelled or an exception is logged.
                    System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;

                    ComboBox_project.SelectedIndex = -1;
                    Combobox_phase.SelectedIndex = -1;

                    // Dropping the phase ItemsSource removes the previous project's phases, so
                    // none of them stays selectable beside the typed project.
                    Combobox_phase.ItemsSource = null;

                    string projectnumber = _wnd.ProjectNumber;
                    string phasenumber = _wnd.PhaseNumber;

                    // These three fields form the unlisted state that ResetUIForUnlistedProject
                    // clears, and the numbers are handed back to the dialog the next time it
                    // opens.
                    this._IsUnlistedItemSelected = true;
                    this._UnlistedProjectNumber = projectnumber;
                    this._UnlistedPhaseNumber = phasenumber;

                    // PART_EditableTextBox is the text box inside an editable WPF ComboBox
                    // template. When FindName finds none, the combo's Text is set instead, without
                    // the red colouring.
                    TextBox tbProject = (TextBox)ComboBox_project.Template.FindName("PART_EditableTextBox", ComboBox_project);
                    if (tbProject != null)
                    {
                        tbProject.Text = projectnumber;
                        tbProject.Foreground = Brushes.Red;
                    }
                    else
                    {
                        ComboBox_project.Text = projectnumber;
                    }

                    TextBox tbPhase = (TextBox)Combobox_phase.Template.FindName("PART_EditableTextBox", Combobox_phase);
                    if (tbPhase != null)
                    {
                        tbPhase.Text = phasenumber;
                        tbPhase.Foreground = Brushes.Red;
                    }
                    else
                    {
                        Combobox_phase.Text = projectnumber;
                    }
                }
                else
                {
                    ResetUIForUnlistedProject();
                }

                // Setting SelectedIndex to -1 raises SelectionChanged with no selected item, which
                // ListBox_favourites_SelectionChanged ignores.
                ListBox_favourites.SelectedIndex = -1;
            }
            catch (Exception exp)
            {
                LogManager.Trace("HandleOnselectunlistedproject", exp);
            }
            finally
            {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Clears the selection in the favourite list.
        /// </summary>
        private void ResetFavSelection()
        {
            // The SelectionChanged that follows has no item, so
            // ListBox_favourites_SelectionChanged does nothing for it.
            this.ListBox_favourites.SelectedIndex = -1;
            this.ListBox_favourites.SelectedItem = null;
        }

        /// <summary>
        /// Restore UI to original state, essentially clear any text entered for project and phase
        /// </summary>
        private void ResetUIForUnlistedProject()
        {
            // Does nothing unless an unlisted project is in place, so repeated calls change
            // nothing. It restores the default foreground and empties the editable text of both
            // combos. When a template has no editable text box, it falls back to Text and
            // SelectedIndex. It then clears the unlisted flag and numbers.
            if (_IsUnlistedItemSelected == true)
            {
                // The project combo is skipped entirely when it has no template yet, while the
                // phase combo in the same case still falls back to its Text.
                if (this.ComboBox_project != null && this.ComboBox_project.Template != null)
                {
                    TextBox tbProject = (TextBox)this.ComboBox_project.Template.FindName("PART_EditableTextBox", this.ComboBox_project);
                    if (tbProject != null)
                    {
                        tbProject.Foreground = this.Brush_default_projectphase;
                        tbProject.Text = string.Empty;
                    }
                    else if (this.ComboBox_project != null)
                    {
                        this.ComboBox_project.Text = string.Empty;
                        this.ComboBox_project.SelectedIndex = -1;
                    }
                }
                if (this.Combobox_phase != null)
                {
                    TextBox tbPhase = null;
                    if (this.Combobox_phase.Template != null)
                    {
                        tbPhase = (TextBox)this.Combobox_phase.Template.FindName("PART_EditableTextBox", this.Combobox_phase);
                    }
                    if (tbPhase != null)
                    {
                        tbPhase.Foreground = this.Brush_default_projectphase;
                        tbPhase.Text = string.Empty;
                    }
                    else if (this.Combobox_phase != null)
                    {
                        this.Combobox_phase.Text = string.Empty;
                        this.Combobox_phase.SelectedIndex = -1;
                    }
                }
                // Clearing the flag here is what makes a second call return at once.
                this._IsUnlistedItemSelected = false;
                this._UnlistedProjectNumber = string.Empty;
                this._UnlistedPhaseNumber = string.Empty;
            }
        }

        /// <summary>
        /// Action to invoke when an item in the favourite list is selected
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ListBox_favourites_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            //check the selected items to identify a favourite
            object selectedItemInFav = this.ListBox_favourites.SelectedItem;
            // Dispatches on the runtime type of the item. A null selection is ignored, as after
            // HandleOnSelectUnlistedProject or ResetFavSelection clear it, and so is any other
            // type.
            if (selectedItemInFav != null)
            {
                if (selectedItemInFav is FavouriteDisplay)
                {
                    OnSelectFavouritesItem();
                }
                else if (selectedItemInFav is PopupBillingFieldValue) //select Project ( and auto Phase if one phase exists )
                {
                    OnSelectProjectItemInFavourites();
                }
            }
        }

        /// <summary>
        /// Occurs when the apply button on a search or department filter is
        /// clicked. Selected options for the filter are computed from the combo
        /// box to set and notify the program of the required changes to the
        /// filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_apply_filter_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Collects the names of ticked departments from the filter combo. Its ItemsSource must
            // already be filled by LoadDepartments, and every item must be a DepartmentDisplay
            // because the loop casts each one. With EnforceDeptFilterAlways, an empty choice shows
            // an error and returns with the panel still open and nothing saved.
            IList<string> selectedList = new List<string>();
            foreach (DepartmentDisplay displayitem in this.Combobox_departmentfilter.ItemsSource)
            {
                if (displayitem.IsSelected == true)
                {
                    selectedList.Add(displayitem.Name);
                }
            }
            //ensure the user selects a department if option is enabled
            if (_dc != null && _dc.Settings != null && _dc.Settings.EnforceDeptFilterAlways == true)
            {
                if (selectedList.Count == 0)
                {
                    ShowErrorDialog(ResourceManager.Instance.GetString("message_select_department"), ModalDialog.Severity.Error, false);
                    return;
                }
            }

            // No ticked department means all favourites, and one or more means projects limited to
            // those departments. With Sales and HR ticked, _favDisplay becomes
            // ProjectsLimitToDept, LimitListBydept is saved as true and ShowFavorites as false.
            if (selectedList == null || selectedList.Count <= 0)
            {
                this._favDisplay = FavListDisplay.AllFavourites;
            }
            else
            {
                this._favDisplay = FavListDisplay.ProjectsLimitToDept;
            }



            // Exactly one of the two preferences is true, derived from _favDisplay. Both are saved
            // before the favourites and project lists are re-rendered with the new department
            // filter.
            ProgramInstance.UserPrefManager.ShowFavorites = this._favDisplay == FavListDisplay.AllFavourites ? true : false;
            ProgramInstance.UserPrefManager.LimitListBydept = this._favDisplay == FavListDisplay.ProjectsLimitToDept ? true : false;
            ProgramInstance.UserPrefManager.ProcessSavePreferences();
            this._userSettingsReader.DepartmentFilter = selectedList;
            RenderProejctFavourites();
            RenderProejctList();
            // A successful apply always closes the panel and turns the filter icon off.
            search_filterpanel.Visibility = System.Windows.Visibility.Hidden;
            ProcessFilterIcon(false);
        }


        /// <summary>
        /// Display list of departments to filter favourite and project list
        /// Occurs when the dept filter is clicked 
        /// Fills the department list combo box 
        /// </summary>
        private void LoadDepartments()
        {
            // Fills the department filter combo. When the settings limit lists to the user's
            // departments and the user has any, only those names are listed, all ticked, with the
            // combo disabled; the clear button is disabled only when the filter is enforced.
            // Otherwise all departments come from the cache, and those named in the saved filter
            // are ticked. The combo is then sorted by Name and the tick count is refreshed.
            if (this._dc != null)
            {
                System.Windows.Data.BindingOperations.ClearAllBindings(this.Combobox_departmentfilter);
                Combobox_departmentfilter.IsEditable = true;

                IList<DepartmentDisplay> recDisplayItems = null;

                Program _p = ((App)System.Windows.Application.Current).ProgramInstance;

                if (_dc.Settings.LimitListToUserDepartments == true && _p.UserPrefManager.HasDepartment == true)
                {
                    foreach (string depName in _p.UserPrefManager.DepartmentsNames)
                    {
                        if (recDisplayItems == null)
                        {
                            recDisplayItems = new List<DepartmentDisplay>();
                        }

                        // Each user department becomes a DepartmentInfo that uses its name as ID
                        // as well and is marked selected.
                        DepartmentInfo temp = new DepartmentInfo();
                        temp.Name = depName;
                        temp.IsSelected = true;
                        temp.ID = depName;

                        DepartmentDisplay display = new DepartmentDisplay(temp);
                        recDisplayItems.Add(display);
                    }
                    Combobox_departmentfilter.IsEnabled = false;
                    Button_cleardeptfilter.IsEnabled = _dc.Settings.EnforceDeptFilterAlways == true ? false : true;
                }
                // recDisplayItems is still null here when the limit setting is off, when the user
                // has no department, or when the user's name list was empty. All three cases fall
                // through to the full department list.
                if (recDisplayItems == null)
                {
                    Combobox_departmentfilter.IsEnabled = true;
                    Button_cleardeptfilter.IsEnabled = true;
                    System.Collections.Generic.IList<DalvoZa.DataCache.DepartmentInfo> recDepartments = _dc.Enumerator.GetDepartments();

                    if (recDepartments != null)
                    {
                        recDisplayItems = new List<DepartmentDisplay>();
                        foreach (DalvoZa.DataCache.DepartmentInfo recItem in recDepartments)
                        {
                            DepartmentDisplay display = new DepartmentDisplay(recItem);
                            recDisplayItems.Add(display);
                        }
                    }

                    IList<string> _dSelList = this._userSettingsReader.DepartmentFilter;
                    string _selCount = string.Empty;
                    int _deptSelected = 0;
                    // Names are matched case-insensitively, and each entry stops at its first
                    // match, so "sales" in the saved filter ticks "Sales" once. Entries that match
                    // nothing keep the IsSelected value the display already had.
                    if (recDisplayItems != null && _dSelList != null && _dSelList.Count > 0 && recDisplayItems.Count > 0)
                    {
                        foreach (DepartmentDisplay entry in recDisplayItems)
                        {
                            foreach (string item in _dSelList)
                            {
                                if (string.Compare(entry.Name, item, true) == 0)
                                {
                                    entry.IsSelected = true;
                                    _deptSelected++;
                                    break;
                                }
                            }
                        }
                    }
                    // With two matched names the label reads "2" followed by the resource text.
                    // The recount at the end of this method rewrites the label from the whole
                    // list.
                    _selCount = _deptSelected.ToString() + " " + ResourceManager.Instance.GetString("text_dept_selected");
                    Label_FilterSummary.Content = _selCount;
                }

                // When the cache returns no departments, recDisplayItems is null, and an empty
                // list is bound instead so the recount below has a source to iterate.
                Combobox_departmentfilter.ItemsSource = recDisplayItems ?? new List<DepartmentDisplay>();
                SortDescription sd = new SortDescription("Name", ListSortDirection.Ascending);
                Combobox_departmentfilter.Items.SortDescriptions.Add(sd);
                // The recount runs over the whole item source. In the user-departments branch, the
                // label therefore shows the number of user departments, all of them ticked.
                this.CheckBoxDeptmentFilter_Click(this, null);
            }
        }

        /// <summary>
        /// Occurs when the dept list combo box selection changes.
        /// Clears the selection and recounts the checked departments.
        /// We dont want the selectionbox to do anything use checkboxes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Combobox_departmentfilter_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // A selected row is deselected at once, so rows are never left selected. Clearing the
            // selection raises this handler again with no selected item, which skips this block
            // and only recounts.
            if (this.Combobox_departmentfilter.SelectedItem != null)
            {
                e.Handled = true;
                this.Combobox_departmentfilter.SelectedIndex = -1;
                this.Combobox_departmentfilter.SelectedItem = null;
            }

            this.Dispatcher.Invoke(new System.Action(() => this.CheckBoxDeptmentFilter_Click(this, null)));
        }

        /// <summary>
        /// Computes the total number of items selected in the dept list combo box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBoxDeptmentFilter_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Counts the ticked entries in the combo's ItemsSource and shows, for example, "3 "
            // plus the resource text when three are ticked. ItemsSource must be set and hold only
            // DepartmentDisplay items. sender and e are not read, so other methods call this with
            // null.
            string _selCount = string.Empty;
            int _deptSelected = 0;
            foreach (var item in Combobox_departmentfilter.ItemsSource)
            {
                if (((DepartmentDisplay)item).IsSelected == true)
                {
                    _deptSelected++;
                }
            }
            _selCount = _deptSelected.ToString() + " " + ResourceManager.Instance.GetString("text_dept_selected");
            Label_FilterSummary.Content = _selCount;
        }

        /// <summary>
        /// Occurs when the filter button is clicked, wether for search or filter
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Button_filter_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Toggles the filter panel. When the department filter is disabled, the panel is
            // hidden and the method returns before the icon is updated. A visible panel is closed
            // through Button_apply_filter_Click, which saves the current ticks, while a hidden one
            // is shown and reloaded. If apply refused an empty enforced filter, the panel stays
            // open and the icon stays on. With no data cache or settings, only the icon is
            // refreshed.
            if (_dc != null && _dc.Settings != null)
            {
                if (_dc.Settings.DisableDepartmentFilter == true)
                {
                    search_filterpanel.Visibility = System.Windows.Visibility.Hidden;
                    return;
                }

                if (search_filterpanel.Visibility == System.Windows.Visibility.Visible)
                {
                    Button_apply_filter_Click(this, null); //no need to apply, but to restore filter values
                }
                else
                {
                    search_filterpanel.Visibility = System.Windows.Visibility.Visible;
                    LoadDepartments();
                }
            }
            ProcessFilterIcon(search_filterpanel.Visibility == System.Windows.Visibility.Hidden ? false : true);
        }

        /// <summary>
        /// Holds the context menus already widened by menuFilter_Loaded. If Loaded is raised again
        /// for the same menu, its width is not multiplied again.
        /// </summary>
        private readonly HashSet<ContextMenu> _widenedFilterMenus = new HashSet<ContextMenu>();

        /// <summary>
        /// Occurs when the departments filter context menu is loaded.
        /// resize width of the context menu as the header texts are converted to multi lines
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void menuFilter_Loaded(object sender, RoutedEventArgs args)
        {
            ContextMenu contextMenu = sender as ContextMenu;
            if (!_widenedFilterMenus.Add(contextMenu))
            {
                return;
            }
            // The menu and its items are widened to 2.5 times their laid-out width, so 120 becomes
            // 300. Every item must be a MenuItem, because the loop casts each one.
            contextMenu.Width = contextMenu.ActualWidth * 2.5;

            foreach (MenuItem item in contextMenu.Items)
            {
                item.Width = item.ActualWidth * 2.5;
            }
        }

        /// <summary>
        /// Occurs when search text is empty and the focus is lost from the search in favourite text box
        /// </summary>
        private void ResetSearchText()
        {
            // Puts the placeholder resource string back into the favourites search box.
            this.TextBox_searchfavourites.Text = ResourceManager.Instance.GetString("mesage_enter_projectnumber");
        }

       
        /// <summary>
        /// Delete an item from favourite list
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_deletefavourite_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // The cast throws for a sender that is not an Image, so the null check only covers a
            // null sender. The favourites are re-rendered only when OnChangeUserFavourites returns
            // true for the delete.
            Image _Image = (Image)sender;
            if (_Image != null && _Image.DataContext is FavouriteDisplay)
            {
                FavouriteDisplay display = (FavouriteDisplay)_Image.DataContext;
                Program _p = ((App)System.Windows.Application.Current).ProgramInstance;
                if (_p.UserPrefManager.OnChangeUserFavourites(display.FavItem.FavID, "delete") == true)
                {
                   RenderProejctFavourites();
                }              
            }
        }

        /// <summary>
        /// Occurs when the pop up button of an activity is checked.
        /// Selects the activity and sets the colour and duplex options from its job attributes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PopButton_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Runs only when the toggle becomes checked. The activity becomes the selected item,
            // then the popup's colour and duplex radio buttons are set from its job attributes.
            // Yes and no follow IsColor and IsBW, or IsDuplex and IsSimplex, and default is
            // checked when there is no override. Radio buttons that are not found are skipped, and
            // any exception is ignored.
            if ((sender as System.Windows.Controls.Primitives.ToggleButton).IsChecked == true)
            {               
                ActivityDispatch request = (sender as System.Windows.Controls.Primitives.ToggleButton).DataContext as ActivityDispatch;
                if (request != null)
                {
                    // Making it the selected item means the SelectedItem-based methods in this
                    // file, such as SetSelectedJobAttributes, then work on this activity.
                    this.ListBox_activities.SelectedItem = request; //move the active request to activelist

                    if (request.JobAttributes != null)
                    {
                        try
                        {
                            RadioButton color_y = FindPopupElement("EditPropColorYes") as RadioButton;
                            RadioButton color_n = FindPopupElement("EditPropColorNo") as RadioButton;
                            RadioButton color_d = FindPopupElement("EditPropColorDefault") as RadioButton;
                            if (color_y != null)
                            {
                                color_y.IsChecked = request.JobAttributes.IsColor;
                            }
                            if (color_n != null)
                            {
                                color_n.IsChecked = request.JobAttributes.IsBW;
                            }
                            if (color_d != null)
                            {
                                color_d.IsChecked = !request.JobAttributes.IsColorOverride;
                            }

                            RadioButton dp_y = FindPopupElement("EditPropDuplexYes") as RadioButton;
                            RadioButton dp_n = FindPopupElement("EditPropDuplexNo") as RadioButton;
                            RadioButton dp_d = FindPopupElement("EditPropDuplexDefault") as RadioButton;
                            if (dp_y != null)
                            {
                                dp_y.IsChecked = request.JobAttributes.IsDuplex;
                            }
                            if (dp_n != null)
                            {
                                dp_n.IsChecked = request.JobAttributes.IsSimplex;
                            }
                            if (dp_d != null)
                            {
                                dp_d.IsChecked = !request.JobAttributes.IsDuplexOverride;
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds or updates a favourite ( only re-arranges the list )
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_setfavourite_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Same flow as deletion but with the "update" action; the favourites are re-rendered
            // only when the call returns true.
            Image _Image = (Image)sender;
            if (_Image != null && _Image.DataContext is FavouriteDisplay)
            {
                FavouriteDisplay display = (FavouriteDisplay)_Image.DataContext;
                Program _p = ((App)System.Windows.Application.Current).ProgramInstance;
                if (_p.UserPrefManager.OnChangeUserFavourites(display.FavItem.FavID, "update") == true)
                {
                    RenderProejctFavourites();
                }
            }
        }

        /// <summary>
        /// Toggles a single document's selection for archiving
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Image_archival_MouseLeftButtonDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // Flips the archive flag of this one activity and re-renders the whole activity list.
            Image _Image = (Image)sender;
            if (_Image != null && _Image.DataContext is ActivityDispatch)
            {
                ActivityDispatch request = (ActivityDispatch)_Image.DataContext;
                if (request != null)
                {
                    request.IsSelectedForArchive = !request.IsSelectedForArchive;
                    RenderActivities();
                }
            }
        }

        #region Taskbar
        /// <summary>
        /// Adds the menu item headers to the taskbar context menu and
        /// subscribes to the program's notification messages
        /// </summary>
        private void InitializeTaskbar()
        {
            // The tray icon is made when its window loads, and this window starts hidden.
            notifyIcon.ForceCreate(false);

            //add menuitem to the contextmenu
            contextMenuItemHeaders.ToList().ForEach(item => AddToContextMenu(item));

            //separator before exit
            contextMenu.Items.Add(separator);

            // Each call adds another handler to OnShowMessage, so a second call would deliver
            // every message twice and add the menu items and separator again.
            Program _p = ((App)System.Windows.Application.Current).ProgramInstance;
            _p.OnShowMessage += new Program.ShowNotifyIconMessage(OnShowNotifyMessage);
        }

        /// <summary>
        /// To determine wether the option to launch My Activty page is valid and the link can be shown
        /// </summary>
        /// <returns></returns>
        private bool EnableLinkToShowMayActivity()
        {
            // True only when the web manager is enabled and the user has permission for it;
            // missing program parts or any exception give false.
            bool enable = false;
            try
            {
                Program p = ((App)System.Windows.Application.Current).ProgramInstance;
                if (p != null && p.DataCacheManager != null && p.UserPrefManager != null)
                {
                    if (p.DataCacheManager.IsWebManagerEnabled == true &&
                        p.UserPrefManager.HasWebManagerPermission == true)
                    {
                        enable = true;
                    }
                }
            }
            catch (Exception) { }

            return enable;
        }

        /// <summary>
        /// Occurs when the context menu is opened
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ContextMenuVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Acts only when the menu becomes visible, so the three items reflect the state at the
            // moment of opening. End-batch shows when batching is enabled, show-popup while
            // snoozed, and my-activity when EnableLinkToShowMayActivity allows it.
            if ((bool)e.NewValue == true)
            {
                this.endbatchMenuItem.Visibility = new UserApplicationSettings().IsBatchEnabled ?
                    System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

                this.showpopupMenuItem.Visibility = UIController.Instance.IsSnoozed ?
                    System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

                this.showmyActivity.Visibility = EnableLinkToShowMayActivity() ?
                    System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;

            }
        }

        /// <summary>
        /// Occurs when the taskbar is double clicked.
        /// Prints status to a balloon
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void notifyIcon_TrayMouseDoubleClick(object sender, RoutedEventArgs e)
        {
            // Shows the extension status in a custom balloon that scrolls in and stays for 3000
            // ms, and keeps the balloon on the program instance.
            FancyBalloon balloon = new FancyBalloon();
            balloon.BalloonText = ResourceManager.Instance.GetString("text_status");
            balloon.Message.Text = ((App)System.Windows.Application.Current).ProgramInstance.GetExtensionStatusMessage();

            notifyIcon.ShowCustomBalloon(balloon, PopupAnimation.Scroll, 3000);
            notifyIcon.ToolTipText = string.Empty; //clear tooltip text otherwise both will be shown
            ((App)System.Windows.Application.Current).ProgramInstance._currentBalloen = balloon;
        }

        private void TrayMouseMoveHandler(object sender, RoutedEventArgs e)
        {

        }
        #endregion
    }
}
