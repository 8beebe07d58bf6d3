/*
 * Drives the tray context menu, plugin menu entries, tray notification balloons, and the checks
 * and saving done before a request of the non-standard type is sent. A menu click maps the entry's
 * key back to its position in contextMenuItemHeaders to choose an action, while plugin entries sit
 * after a separator and are routed by verb name. ValidateAndSaveForDalsaRix runs file, billing and
 * contact checks in that order, then writes billing items and a shipping action onto every
 * in-progress activity and stores the entered values in _userSettingsReader.
 * ProcessUIFordalsaRixJob switches the window between the standard layout and the other one, where
 * dropped files become new file-only activities.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Threading;
using DalvoZa.Common;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Popup.Data;
using DalvoZa.DataCache;
using DalvoZa.PluginManagement.Menu;
using DalvoZa.Popup.Application.NotificationIcon;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.Data;
using Image = System.Windows.Controls.Image;
using Brushes = System.Windows.Media.Brushes;
using System.Resources;

namespace DalvoZa.Popup.Application
{
    public partial class MainWindow : Window, IActivityDownloadCallback
    {
        /// <summary>
        /// Handles clicks on the built-in entries created by AddToContextMenu. The entry's key is
        /// held in CommandParameter, and its zero-based position in contextMenuItemHeaders plus one
        /// is compared with eContextMenuItem values. The header list order must therefore match the
        /// enum numbering starting at one. A key missing from the list gives IndexOf -1 and index
        /// 0, which no case below handles unless an enum member equals 0.
        /// </summary>
        private void MenuItemClick(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            if (null != menuItem)
            {
                // Example: a key at position 2 in contextMenuItemHeaders gives index 3, which
                // selects the enum member whose value is 3.
                int index = contextMenuItemHeaders.IndexOf(menuItem.CommandParameter.ToString()) + 1;
                Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                switch (index)
                {
                    case (int)eContextMenuItem.Refresh:
                        program.DataCacheManager.RefershDataCacheManual();
                        break;
                    case (int)eContextMenuItem.DownloadPrefs:
                        program.DataCacheManager.DownloadPreferencesManual();
                        break;
                    case (int)eContextMenuItem.EndSleep:
                        UIController.Instance.OnclickEndSnoozeRequest();
                        break;
                    case (int)eContextMenuItem.Settings:
                        // The settings window opens only when one is not already active.
                        // ShowDialog blocks until it closes, so the change flags read afterwards
                        // reflect what the user did in it.
                        if (UIController.Instance.IsSettingsWindowActive == false)
                        {
                            PopupSettingsWindow frm = new PopupSettingsWindow(null);
                            frm.ShowDialog();
                            // Projects are rendered again only when the dialog reports a display
                            // change. The window is repositioned only when the popup position
                            // changed.
                            if (frm.IsProjectDisplayChanged)
                            {
                                RenderProejctFavourites();
                                RenderProejctList();
                            }
                            if (frm.IsPopupPositionChanged)
                            {
                                PositionWindow();
                            }
                        }
                        break;
                    case (int)eContextMenuItem.RefreshJobList:
                        // Each click creates a new downloader that uses the program's server type,
                        // address, port and activity callback notifier. The trace below records
                        // only that the request was submitted, not its outcome.
                        ActivityDownloader downloader = new ActivityDownloader();
                        downloader.DownloadAsync(program.GetServerType(),
                                                 program.GetServerAddress(),
                                                 program.GetServerPort(),
                                                 program.GetActivityCallbackNotifier(),
                                                 true);
                        LogManager.Trace("manu-ShowPendingJobs", TraceCategoryType.Info, new string[] { "request submitted" });
                        break;
                    case (int)eContextMenuItem.ResetBatch:
                        BatchProcessor batchProcessor = new BatchProcessor();
                        batchProcessor.ResetBatchPrinting();
                        break;
                    case (int)eContextMenuItem.ShowMyActivity:
                        ProcssShowMyActivitiesRequest();
                        break;
                }
            }
        }

        /// <summary>
        /// Runs one request through a new WebManagerInvoker. The boolean result is only written to
        /// the trace and is not shown to the user.
        /// </summary>
        private void ProcssShowMyActivitiesRequest()
        {
            WebManagerInvoker webManagerInvoker = new WebManagerInvoker();
            bool result = webManagerInvoker.ProcessRequest();
            LogManager.Trace("WebManagerShow",TraceCategoryType.Info, new string[]{"status=" + result.ToString()});
        }

        /// <summary>
        /// CommandParameter holds the plugin verb's canonical name set by AddPlugins, and that name
        /// selects the extension dialog to show.
        /// </summary>
        private void PluginMenuItemClick(object sender, RoutedEventArgs e)
        {
            MenuItem menuItem = sender as MenuItem;
            if (null != menuItem)
            {
                ProgramInstance.ShowExtensionDialog(menuItem.CommandParameter.ToString());
            }
        }

        /// <summary>
        /// Adds one built-in entry with a localized header and its key as CommandParameter, so
        /// MenuItemClick can identify it later. Three specific keys are also kept in fields so that
        /// other code can reach those entries directly.
        /// </summary>
        private void AddToContextMenu(string key)
        {
            MenuItem pmenuItem = new MenuItem();
            pmenuItem.Header = ResourceManager.Instance.GetString(key);
            pmenuItem.CommandParameter = key;
            pmenuItem.Click += new System.Windows.RoutedEventHandler(MenuItemClick);
            contextMenu.Items.Add(pmenuItem);
            if (key == "menu_showpopup")
            {
                showpopupMenuItem = pmenuItem;
            }
            else if (key == "menu_endBatch")
            {
                endbatchMenuItem = pmenuItem;
            }
            else if (key == "menu_myActivities")
            {
                showmyActivity = pmenuItem;
            }
            // Keys listed in contextMenuItemHeaders use an image named after the key with "menu_"
            // replaced by "icon_"; for example, "menu_endBatch" maps to "icon_endBatch.png". Any
            // other key uses "icon-pwcplugin.png".
            pmenuItem.Icon = new Image()
            { Source = new BitmapImage(new Uri(string.Format("pack://application:,,,/resources/Images/{0}.png", contextMenuItemHeaders.Contains(key) ? key.Replace("menu_", "icon_") : "icon-pwcplugin"), UriKind.Absolute)) };
        }

        /// <summary>
        /// Appends one entry per plugin menu item after the existing entries and wires it to
        /// PluginMenuItemClick. The separator becomes visible as soon as one plugin entry is added
        /// and stays as it was when there are none.
        /// </summary>
        public void AddPlugins()
        {
            foreach (var pluginMenuItem in PluginMenuProcessor.GetApplicationMenuItems())
            {
                var contextMenuItem = new MenuItem();
                contextMenuItem.Header = pluginMenuItem.MenuText;
                contextMenuItem.CommandParameter = pluginMenuItem.VerbCanonicalName;
                contextMenuItem.ToolTip = pluginMenuItem.VerbHelpText;
                contextMenuItem.Click += new RoutedEventHandler(PluginMenuItemClick);
                contextMenu.Items.Add(contextMenuItem);
                separator.Visibility = Visibility.Visible;
                // A plugin icon is read from a file path through GetImage and shown at 16x16. If
                // loading fails, the error is logged and the entry stays in the menu without an
                // icon.
                if (!String.IsNullOrEmpty(pluginMenuItem.MenuIcon))
                {
                    try
                    {
                        contextMenuItem.Icon = new Image()
                                               {
                                                   Source = GetImage(pluginMenuItem.MenuIcon),
                                                   Width = 16,
                                                   Height = 16
                                               };
                    }
                    catch (System.Exception e)
                    {
                        LogManager.Trace("MainWindowImpl.AddPluginToContextMenu", TraceCategoryType.Error, new string[] { e.ToString() });
                    }
                }
            }
        }

        /// <summary>
        /// Scans contextMenu.Items from the separator onward and removes every MenuItem whose
        /// CommandParameter is not among the verb names PluginMenuProcessor currently returns.
        /// Entries whose verb is still listed are kept. The separator must be in contextMenu.Items,
        /// because IndexOf returns -1 otherwise.
        /// </summary>
        public void RemovePlugins()
        {
            List<string> pluginCommandParameters = PluginMenuProcessor.GetApplicationMenuItems().Select(m => m.VerbCanonicalName).ToList();
            int startIndex = contextMenu.Items.IndexOf(separator);
            for (int i = startIndex; i < contextMenu.Items.Count; i++)
            {
                // Items that are not MenuItem instances, such as the separator itself, cast to
                // null and are left in place.
                MenuItem menuItem = contextMenu.Items[i] as MenuItem;
                if (null != menuItem && !(pluginCommandParameters.Contains(menuItem.CommandParameter.ToString())))
                {
                    menuItem.Click -= new System.Windows.RoutedEventHandler(MenuItemClick);
                    contextMenu.Items.Remove(menuItem);
                    // Removal shifts the next item into slot i. Stepping back makes the loop
                    // examine that item instead of skipping it.
                    i--;
                }
            }
        }

        #region Notify Message

        /// <summary>
        /// handle notification message
        /// </summary>
        private void OnShowNotifyMessage(object sender, NotifyIconMessageArgs args)
        {
            // The action is called at once on the caller's thread. Its body goes through
            // Dispatcher.Invoke, so the balloon and icon are created on the window's UI thread and
            // the caller waits until that finishes. Any exception is logged here and not passed
            // back to the sender.
            System.Action action = () =>
            {
                try
                {
                    Dispatcher.Invoke(
                        (System.Action)(() =>
                        {
                            // A balloon is shown when either the title or the message is present.
                            // A message with neither can still change the tray icon below.
                            if (args.Title != null || args.Message != null)
                            {

                                FancyBalloon balloon = new FancyBalloon();
                                balloon.BalloonText = args.Title;
                                balloon.Message.Text = args.Message;
                                try
                                {

                                    // Error shows red text with the error icon, and Warning shows
                                    // yellow text with the warning icon. Any other severity keeps
                                    // the balloon's default look.
                                    switch (args.Severity)
                                    {
                                        case MessageSeverity.Error:
                                            balloon.Message.Foreground = Brushes.Red;
                                            balloon.Image_Notification.Source =
                                                new BitmapImage(
                                                    new Uri(ResourceManager.Instance.GetIconSourceEx("icon-notification-error.png"),
                                                            UriKind.Relative));
                                            break;

                                        case MessageSeverity.Warning:
                                            balloon.Message.Foreground = Brushes.Yellow;
                                            balloon.Image_Notification.Source =
                                                new BitmapImage(
                                                    new Uri(ResourceManager.Instance.GetIconSourceEx("icon-notification-warning.png"),
                                                            UriKind.Relative));
                                            break;
                                    }

                                }
                                catch (Exception ex)
                                {
                                    // A failure while loading the severity icon is logged, and the
                                    // balloon is still shown without it.
                                    LogManager.Trace("OnShowNotifyMessage.Dispatcher", ex);
                                }

                                if (!string.IsNullOrEmpty(args.InvokeOnClickCommand))
                                {
                                    // Double-clicking the balloon starts the command string
                                    // through Process.Start, which can open a file, a URL or a
                                    // program.
                                    balloon.MouseDoubleClick += (o, e) => Process.Start(args.InvokeOnClickCommand);
                                }

                                // The display time is TimeToShow when positive. Otherwise it is
                                // 3000, so a value of 0 or -5 shows the balloon for 3000 ms.
                                notifyIcon.ShowCustomBalloon(balloon, PopupAnimation.Slide, args.TimeToShow > 0 ? args.TimeToShow : 3000);
                            }

                            // The tray icon changes only for a real notification type that names
                            // an icon, whether or not a balloon was shown.
                            if (args.NotificationType != NotifyMessageType.None && !string.IsNullOrEmpty(args.IconName))
                            {
                                SetIcon(args.IconName);
                            }

                        }));
                }
                catch (Exception e)
                {
                    LogManager.Trace("AppSysTrayIcon.OnShowNotifyMessage", e);
                }

            };
            action();
        }

        /// <summary>
        /// currentNotifyIcon holds the name of the icon now shown. Asking for the same name again
        /// skips reloading the resource, while a different name loads it and replaces the tray
        /// icon.
        /// </summary>
        private void SetIcon(string iconName)
        {
            if (currentNotifyIcon != iconName)
            {
                currentNotifyIcon = iconName;
                notifyIcon.Icon = new Icon(ResourceManager.Instance.GetIcon(iconName));
            }
        }
        #endregion

        /// <summary>
        /// Loads an image from a file path. CacheOption OnLoad makes EndInit decode the whole image
        /// into memory, so the stream can be closed right after without breaking the bitmap or
        /// leaving the file locked. A missing file makes File.OpenRead throw to the caller, and
        /// AddPlugins catches that.
        /// </summary>
        private BitmapImage GetImage(string uri)
        {
            BitmapImage resource = new BitmapImage();
            FileStream imageStreamSource = File.OpenRead(uri);
            resource.BeginInit();
            resource.CacheOption = BitmapCacheOption.OnLoad;
            resource.StreamSource = imageStreamSource;
            resource.EndInit();
            imageStreamSource.Close();
            imageStreamSource.Dispose();
            return resource;
        }

        /// <summary>
        /// Checks each activity in ListBox_activities and stops at the first failure, showing one
        /// error dialog and returning false. An in-progress activity must report IsValidFile, and
        /// every activity's LocalFilePath must open for reading. The finally block re-renders the
        /// list on every exit, including early returns. An exception outside the per-file checks is
        /// logged, and the method still returns true.
        /// </summary>
        private bool ValidateFilePaths()
        {
            bool failedValidation = false;
            try
            {
                foreach (ActivityDispatch activity in ListBox_activities.Items)
                {
                    if (activity.State == ActivityState.InProgress)
                    {
                        if (!activity.IsValidFile)
                        {
                            ShowErrorDialog(ResourceManager.Instance.GetString("error_filepathmissing"), ModalDialog.Severity.Error);
                            failedValidation = true;
                            return false;
                        }
                    }
                    FileStream fileStream = null;
                    try
                    {
                        // FileShare.ReadWrite lets the probe succeed even when another program has
                        // the file open for reading or writing.
                        fileStream = new FileStream(activity.LocalFilePath, FileMode.Open, FileAccess.Read,
                                                    FileShare.ReadWrite);
                    }
                    catch (Exception fileAccessException)
                    {
                        if (fileStream != null)
                        {
                            fileStream.Close();
                        }
                        // The error text names the file through the "file_access_error_format"
                        // resource, with the activity's FileName as its placeholder.
                        ShowErrorDialog(String.Format(ResourceManager.Instance.GetString("file_access_error_format"), activity.FileName),ModalDialog.Severity.Error);
                        LogManager.Trace("ValidateFilePaths", fileAccessException);
                        return false;
                    }

                    // The stream only proves the file can be opened, so it is closed at once.
                    // Errors while closing are ignored.
                    try
                    {
                        if (fileStream != null)
                        {
                            fileStream.Close();
                        }
                    }
                    catch (Exception)
                    {
                    }

                }
            }
            catch (Exception e)
            {
                LogManager.Trace("ValidateFilePaths", e);
            }
            finally
            {
                RenderActivities();

            }
            return true;
        }

        /// <summary>
        /// Relies on the MailAddress constructor throwing on input it cannot parse. True means the
        /// text parses as an address, which can include a display-name form, not that the address
        /// exists. For example, "plainaddress" without an @ returns false.
        /// </summary>
        private bool IsValidEmail(string strIn)
        {
            try
            {
                var addr = new System.Net.Mail.MailAddress(strIn);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Checks the contact and shipping fields in a fixed order and stops at the first failure.
        /// Each message fills the field's label into a format resource. Only empty text counts as
        /// missing, so a field holding just spaces passes. Most missing-field errors reopen
        /// popup_myinfo so the field is visible, but the email and due date errors do not.
        /// </summary>
        private bool ValidateDalsaRixInformation()
        {

            string message = string.Empty;

            if (string.IsNullOrEmpty(TextBox_FirstName.Text))
            {
                message = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_FirstName.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                popup_myinfo.IsOpen = true;
                return false;
            }
            message = string.Empty;
            if (string.IsNullOrEmpty(TextBox_LastName.Text))
            {
                message = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_LastName.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                popup_myinfo.IsOpen = true;
                return false;
            }



            message = string.Empty;

            message = string.Empty;
            // Email must be non-empty and parse through IsValidEmail. An empty box fails on the
            // first test and never reaches the parser.
            if (string.IsNullOrEmpty(TextBox_Email.Text) || !IsValidEmail(TextBox_Email.Text))
            {
                message = string.Format(ResourceManager.Instance.GetString("error_invalidemailformat"), Lable_Email.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                return false;
            }

            message = string.Empty;
            if (string.IsNullOrEmpty(TextBox_Phone.Text))
            {
                message = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_Phone.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                popup_myinfo.IsOpen = true;
                return false;
            }

            message = string.Empty;
            if (string.IsNullOrEmpty(TextBox_ZipCode.Text))
            {
                message = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), label_Zip.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                popup_myinfo.IsOpen = true;
                return false;
            }

            message = string.Empty;
            // A missing due date and a date that is not in the future show the same
            // "error_duedatelessthancurrentdate" message.
            if (CustomDateTimeContol_DueDate.Value == null)
            {
                message = string.Format(ResourceManager.Instance.GetString("error_duedatelessthancurrentdate"), Lable_ReqDate.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                return false;
            }

            // The null case is already handled above, so GetValueOrDefault returns the entered
            // date. A comparison result of 0 or less rejects a value exactly equal to now as well
            // as any past value.
            if (DateTime.Compare(CustomDateTimeContol_DueDate.Value.GetValueOrDefault(), DateTime.Now) <= 0)
            {
                message = string.Format(ResourceManager.Instance.GetString("error_duedatelessthancurrentdate"), Lable_ReqDate.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                return false;
            }
            message = string.Empty;
            if (string.IsNullOrEmpty(TextBox_Address.Text))
            {
                message = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_Address.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                popup_myinfo.IsOpen = true;
                return false;
            }

            message = string.Empty;
            if (string.IsNullOrEmpty(TextBox_City.Text))
            {
                message = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_City.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                popup_myinfo.IsOpen = true;
                return false;
            }

            message = string.Empty;
            if (string.IsNullOrEmpty(TextBox_Country.Text))
            {
                message = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_Country.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                popup_myinfo.IsOpen = true;
                return false;
            }

            message = string.Empty;
            if (string.IsNullOrEmpty(TextBox_State.Text))
            {
                message = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), Lable_State.Content);
                ShowErrorDialog(message, ModalDialog.Severity.Error);
                popup_myinfo.IsOpen = true;
                return false;
            }

            message = string.Empty;

            return true;
        }

        /// <summary>
        /// Runs ValidateFilePaths, ValidateBillingFields and ValidateDalsaRixInformation in that
        /// order, stopping at the first that fails. It then reads every form value once and applies
        /// those values to each in-progress activity. Finally it stores them in _userSettingsReader
        /// so they can be used again.
        /// </summary>
        private bool ValidateAndSaveForDalsaRix()
        {
            if (!this.ValidateFilePaths())
            {
                return false;
            }

            if (!ValidateBillingFields())
            {
                return false;
            }

            if (!ValidateDalsaRixInformation())
            {
                return false;
            }

            var selectedProject = string.Empty;
            // When an unlisted item is chosen, project and phase come from _UnlistedProjectNumber
            // and _UnlistedPhaseNumber instead of the combo boxes.
            if (_IsUnlistedItemSelected)
            {
                selectedProject = _UnlistedProjectNumber;
            }
            else
            {
                selectedProject = (string)ComboBox_project.SelectedValue;
                // A listed project that has a name gets the name appended. For example, value
                // "1001" with name "Alpha" becomes "1001( Alpha )".
                if (ComboBox_project.SelectedItem is PopupBillingFieldValue)
                {
                    var selectedItem = (PopupBillingFieldValue)ComboBox_project.SelectedItem;
                    if (null != selectedItem && !string.IsNullOrEmpty(selectedItem.Name))
                    {
                        selectedProject = selectedProject + "( " + selectedItem.Name + " )";
                    }
                }
            }

            var selectedPhase = string.Empty;
            if (_IsUnlistedItemSelected)
            {
                selectedPhase = _UnlistedPhaseNumber;
            }
            else
            {
                selectedPhase = (string)Combobox_phase.SelectedValue;
            }

            string selectedBillCode = (string)Combobox_reimbursable.SelectedValue;

            string selectedMediaType = (string)Combobox_printtype.SelectedValue;

            string comments = Combobox_comments.Text;

            string selectedCustomfielitems = ComboBox_customfield.Text;

            // The custom field uses the combo's typed text by default. When _dc's enumerator
            // reports a List selection type, the selected value is used instead.
            if (_dc != null && _dc.Enumerator.GetCustomFieldType() == eFiledSelectionType.List)
            {
                selectedCustomfielitems = (string)ComboBox_customfield.SelectedValue;
            }

            string SpecialInstructions = string.Empty;
            // Splits the description on CRLF, drops empty lines, and ends every kept line with
            // "\n". For example, "a\r\n\r\nb" becomes "a\nb\n". Lines separated only by "\n" are
            // not split.
            var splitOptions = new[] { "\r\n" };
            var arr = TextBlock_Description.Text.Split(splitOptions, StringSplitOptions.RemoveEmptyEntries);
            foreach (var txt in arr)
            {
                SpecialInstructions = SpecialInstructions + txt + "\n";
            }

            // When nothing survives the split, such as an empty box or one holding only "\r\n",
            // the raw text is used unchanged.
            if (string.IsNullOrEmpty(SpecialInstructions))
            {
                SpecialInstructions = TextBlock_Description.Text;
            }

            string PONumber = TextBox_PO_number.Text;
            string firstname = TextBox_FirstName.Text;
            string lastname = TextBox_LastName.Text;
            string phoneNumber = TextBox_Phone.Text;
            string senderszipCode = TextBox_ZipCode.Text;
            string email = TextBox_Email.Text;
            string senderAddress = TextBox_Address.Text;
            string senderCity = TextBox_City.Text;
            string CountryName = TextBox_Country.Text;
            string StateName = TextBox_State.Text;

            // The due date becomes a month-day-year string with a 12-hour clock and an AM/PM
            // designator from the current culture. For example, a quarter past two in the
            // afternoon gives "02:15 PM" as the time part.
            string dueDate = CustomDateTimeContol_DueDate.Value != null ? CustomDateTimeContol_DueDate.Value.Value.ToString("MM-dd-yyyy hh:mm tt") : string.Empty;
            string rFirstName = TextBox_ChangeFirstName.Text;
            string rLastName = TextBox_ChangeLastName.Text;
            string rphoneNumber = TextBox_ChangePhone.Text;
            string rAddress = TextBox_ChangeAddress.Text;
            string rCity = TextBox_ChangeCity.Text;
            string rCountryName = TextBox_ChangeCountry.Text;
            string rStateName = TextBox_ChangeState.Text;
            string rZipcode = TextBox_ChangeZipCode.Text;
            string senderemail = null;

            // Only in-progress activities are changed. Each one gets a new Billing that replaces
            // any earlier billing info, and it receives a billing item only for each non-empty
            // value.
            foreach (ActivityDispatch activity in this.ListBox_activities.Items)
            {
                if (activity.State == ActivityState.InProgress)
                {
                    activity.BillingInfo = new Billing();
                    activity.BillingInfo.BillingItems = new List<BillingItem>();
                    if (!String.IsNullOrEmpty(selectedProject))
                    {
                        BillingItem projectBillingItem = new BillingItem();
                        // Field ids come from the DataCache default field id constants, one per
                        // kind of billing value.
                        projectBillingItem.FieldId = DataCache.DataCache._DefaultProjectFieldID;
                        projectBillingItem.Value = selectedProject;
                        // The Unlisted flag is 1 on both the project and phase items when the user
                        // chose an unlisted item, and 0 otherwise.
                        projectBillingItem.Unlisted = _IsUnlistedItemSelected ? 1 : 0;
                        activity.BillingInfo.BillingItems.Add(projectBillingItem);
                    }

                    if (!String.IsNullOrEmpty(selectedPhase))
                    {
                        BillingItem phaseBillingItem = new BillingItem();
                        phaseBillingItem.FieldId = DataCache.DataCache._DefaultPhaseFieldID;
                        phaseBillingItem.Value = selectedPhase;
                        phaseBillingItem.Unlisted = _IsUnlistedItemSelected ? 1 : 0;
                        activity.BillingInfo.BillingItems.Add(phaseBillingItem);
                    }

                    if (!String.IsNullOrEmpty(selectedBillCode))
                    {
                        BillingItem billCodeItem = new BillingItem();
                        billCodeItem.FieldId = DataCache.DataCache._DefaultBillingCodeFieldID;
                        billCodeItem.Value = selectedBillCode;
                        activity.BillingInfo.BillingItems.Add(billCodeItem);
                    }

                    if (!String.IsNullOrEmpty(selectedMediaType))
                    {
                        BillingItem mediaTypeItem = new BillingItem();
                        mediaTypeItem.FieldId = DataCache.DataCache._DefaultMediaFieldID;
                        mediaTypeItem.Value = selectedMediaType;
                        activity.BillingInfo.BillingItems.Add(mediaTypeItem);
                    }
                    if (!String.IsNullOrEmpty(selectedCustomfielitems))
                    {
                        BillingItem customfieldTypeItem = new BillingItem();
                        customfieldTypeItem.FieldId = DataCache.DataCache._DefaultCustomFieldFiledID;
                        customfieldTypeItem.Value = selectedCustomfielitems;
                        activity.BillingInfo.BillingItems.Add(customfieldTypeItem);
                    }
                    if (!String.IsNullOrEmpty(comments))
                    {
                        BillingItem commentItem = new BillingItem();
                        commentItem.FieldId = DataCache.DataCache._DefaultNotesFieldID;
                        commentItem.Value = comments;
                        activity.BillingInfo.BillingItems.Add(commentItem);
                    }

                    // Every updated activity is marked Locked. Those whose NotifyType is None also
                    // get JobControl "cancel".
                    activity.StatusEnum = eActivityStatus.Locked;

                    if (activity.NotifyType == EnumMessageType.None)
                    {
                        activity.JobControl = "cancel";
                    }
                    // The notification and its action are created only when missing, so other data
                    // already on an existing notification is kept.
                    if (null == activity.notification)
                    {
                        activity.notification = new Notification();
                    }
                    if (null == activity.notification.Action)
                    {
                        activity.notification.Action = new UserAction();
                    }
                    // The destination type is set to the dalsarix enum value. Sender fields come
                    // from the main form, and receiver fields come from the Change boxes, which
                    // are copied even when empty.
                    activity.notification.Action.DestinationTypeInt = (int)enumDestinationType.dalsarix;
                    activity.notification.Action.PONumber = PONumber;
                    activity.notification.Action.FirstName = firstname;
                    activity.notification.Action.ShiptoEmail = email;
                    activity.notification.Action.LastName = lastname;
                    activity.notification.Action.ShiptoLocation = senderszipCode;
                    activity.notification.Action.SpecialInstrucations = SpecialInstructions;
                    activity.notification.Action.PhoneNumber = phoneNumber;
                    activity.notification.Action.SenderCity = senderCity;
                    activity.notification.Action.SenderCountry = CountryName;
                    activity.notification.Action.SenderState = StateName;
                    activity.notification.Action.SendersAddress = senderAddress;
                    activity.notification.Action.ReceiverAddress = rAddress;
                    activity.notification.Action.ReceiverCity = rCity;
                    activity.notification.Action.ReceiverCountry = rCountryName;
                    activity.notification.Action.ReceiverEmail = senderemail;
                    activity.notification.Action.ReceiverFirstName = rFirstName;
                    activity.notification.Action.ReceiverLasttName = rLastName;
                    activity.notification.Action.ReceiverPhone = rphoneNumber;
                    activity.notification.Action.ReceiverZipCode = rZipcode;
                    activity.notification.Action.ReceiverState = rStateName;
                    activity.notification.Action.DueDate = dueDate;

                }
            }

            // Project and phase are remembered only for listed selections, so unlisted numbers
            // never become the recent values.
            if (!_IsUnlistedItemSelected)
            {
                _userSettingsReader.RecentProject = selectedProject;
                _userSettingsReader.RecentPhase = selectedPhase;
            }
            _userSettingsReader.RecentNotes = comments;
            _userSettingsReader.RecentCustomField = selectedMediaType;
            _userSettingsReader.RecentBillCode = selectedBillCode;
            _userSettingsReader.RecentCustomField = selectedCustomfielitems;
            _userSettingsReader.PONumber = PONumber;
            _userSettingsReader.FirstName = firstname;
            _userSettingsReader.LastName = lastname;
            _userSettingsReader.CurrentZip = senderszipCode;
            _userSettingsReader.Email = email;
            // Special instructions are cleared in the settings instead of being remembered.
            _userSettingsReader.SpecialInstructions = string.Empty;
            _userSettingsReader.Phone = phoneNumber;
            _userSettingsReader.SenderAddress = senderAddress;
            _userSettingsReader.SenderCity = senderCity;
            _userSettingsReader.SenderCountry = CountryName;
            _userSettingsReader.SenderState = StateName;
            // Each receiver value replaces the stored one only when non-empty. Leaving a Change
            // box empty keeps the previously stored value.
            if (!string.IsNullOrEmpty(rAddress))
            {
                _userSettingsReader.ReceiverAddress = rAddress;
            }
            if (!string.IsNullOrEmpty(rCity))
            {
                _userSettingsReader.ReceiverCity = rCity;
            }
            if (!string.IsNullOrEmpty(rCountryName))
            {
                _userSettingsReader.ReceiverCountry = rCountryName;
            }
            if (!string.IsNullOrEmpty(senderemail))
            {
                _userSettingsReader.ReceiverEmail = senderemail;
            }
            if (!string.IsNullOrEmpty(rFirstName))
            {
                _userSettingsReader.ReceiverFirstName = rFirstName;
            }
            if (!string.IsNullOrEmpty(rLastName))
            {
                _userSettingsReader.ReceiverLastName = rLastName;
            }
            if (!string.IsNullOrEmpty(senderemail))
            {
                _userSettingsReader.ReceiverEmail = senderemail;
            }
            if (!string.IsNullOrEmpty(rphoneNumber))
            {
                _userSettingsReader.ReceiverPhoneNumber = rphoneNumber;
            }
            if (!string.IsNullOrEmpty(rZipcode))
            {
                _userSettingsReader.ReceiverZipCode = rZipcode;
            }
            if (!string.IsNullOrEmpty(rStateName))
            {
                _userSettingsReader.ReceiverState = rStateName;
            }

            return true;
        }


        /// <summary>
        /// The snooze button is hidden only when the settings cap snooze time at 0 seconds. It
        /// stays visible when _dc or its Settings is null.
        /// </summary>
        private void ProcessSnoozeUIButton()
        {
            if (_dc != null && _dc.Settings != null && _dc.Settings.MaxSnoozeTimeInSeconds == 0)
            {
                this.Button_snooze.Visibility = Visibility.Collapsed;
            }
            else
                this.Button_snooze.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Switches the window layout by _RequestType. The standard type hides iship_drawer, uses
        /// _DefaultHeight, and labels the main button from "text_record", falling back to "Record".
        /// The other type shows the footer and bottom panes, hides batch, snooze and select-all
        /// controls, enables file drops, uses _iShipDefaultHeight, labels the button from
        /// "button_send_text" with the fallback "Send", and loads its data. Both paths then
        /// reposition the window for the new height.
        /// </summary>
        private void ProcessUIFordalsaRixJob()
        {
            if (this._RequestType == RequestType.Standard)
            {
                this.iship_drawer.Visibility = Visibility.Collapsed;
                WindowHeight = _DefaultHeight;
                string processButtonText = ResourceManager.Instance.GetString("text_record");
                if (string.IsNullOrEmpty(processButtonText))
                {
                    processButtonText = "Record";
                }
                this.Button_record.Content = processButtonText;
                this.Button_settings.Visibility = Visibility.Visible;
                this.Button_bacthmode.Visibility = this.BatchButtonVisibility();
                this.ProcessSnoozeUIButton();
                this.Chkbox_Selectall.Visibility = Visibility.Visible;
            }
            else
            {
                this.iship_drawer.Visibility = Visibility.Visible;
                this.footer.Visibility = Visibility.Visible;
                this.footer_notification.Visibility = Visibility.Hidden;
                this.Button_cancel.Visibility = Visibility.Visible;
                this.bottom_pane.Visibility = Visibility.Visible;
                this.bottom_pane_notification.Visibility = Visibility.Hidden;
                this.HidebatchmodeUI();
                // The activity count message is refreshed from the number of items in
                // ListBox_activities.
                this.RenderActivityCountMessage(ListBox_activities.Items.Count);
                this.Button_bacthmode.Visibility = Visibility.Hidden;
                this.Button_snooze.Visibility = Visibility.Collapsed;

                #region Handle drag-drops
                this.ListBox_activities.AllowDrop = true;
                // Each handler is removed before it is added, so calling this method repeatedly
                // never attaches the same handler twice. Removing a handler that is not attached
                // does nothing.
                this.ListBox_activities.DragEnter -= new DragEventHandler(ListBox_activities_DragEnter);
                this.ListBox_activities.DragEnter += new DragEventHandler(ListBox_activities_DragEnter);
                this.ListBox_activities.Drop -= new DragEventHandler(ListBox_activities_Drop);
                this.ListBox_activities.Drop += new DragEventHandler(ListBox_activities_Drop);
                #endregion

                this.Button_settings.Visibility = Visibility.Collapsed;
                WindowHeight = _iShipDefaultHeight;
                string processButtonText = ResourceManager.Instance.GetString("button_send_text");
                if (string.IsNullOrEmpty(processButtonText))
                {
                    processButtonText = "Send";
                }
                this.Button_record.Content = processButtonText;
                this.Chkbox_Selectall.Visibility = Visibility.Hidden;

                InitDalsaRixData();
            }

            this.PositionWindow();
        }

        /// <summary>
        /// Accepts only file drops. Any other dragged data shows the no-drop cursor.
        /// </summary>
        private void ListBox_activities_DragEnter(object sender, System.Windows.DragEventArgs e)
        {
            if (e.Data.GetDataPresent(System.Windows.DataFormats.FileDrop))
                e.Effects = System.Windows.DragDropEffects.All;
            else
                e.Effects = System.Windows.DragDropEffects.None;
        }

        /// <summary>
        /// Adds one file-only activity for each dropped path that no in-progress activity of
        /// _currentRequest already uses, comparing paths case-insensitively. New activities go into
        /// the same list that is checked, so a path dropped twice in one drop is added once. When
        /// _currentRequest is null, nothing is added but the list is still re-rendered.
        /// </summary>
        private void ListBox_activities_Drop(object sender, System.Windows.DragEventArgs e)
        {
            string[] filenames = (string[])e.Data.GetData(System.Windows.DataFormats.FileDrop, false);

            if (filenames != null)
            {
                foreach (string filename in filenames)
                {
                    var isNewActivity = true;
                    if (this._currentRequest != null && this._currentRequest.List != null && this._currentRequest.List.Activities != null)
                    {
                        foreach (ActivityDispatch activity in this._currentRequest.List.Activities)
                        {
                            if (activity.State == ActivityState.InProgress && String.Compare(activity.LocalFilePath, filename, true) == 0)
                            {
                                isNewActivity = false;
                                break;
                            }
                        }
                    }
                    if (isNewActivity)
                    {
                        // A dropped file starts as in progress and ReadyForSend, so
                        // ValidateFilePaths and ValidateAndSaveForDalsaRix treat it like the other
                        // pending activities.
                        ActivityDispatch newActivity = new ActivityDispatch();
                        newActivity.LocalFilePath = filename;
                        newActivity.IsFileOnlyActivity = true;
                        newActivity.State = ActivityState.InProgress;
                        newActivity.StatusEnum = eActivityStatus.ReadyForSend;
                        if (this._currentRequest != null)
                        {
                            this._currentRequest.List.Activities.Add(newActivity);
                        }
                    }
                }

                RenderActivities();
            }
        }

        /// <summary>
        /// Suggests a due date one day ahead, moved off the weekend and into the 10:00–15:59 hour
        /// range. Saturday adds two days and Sunday adds one, both landing on Monday. A time
        /// outside that range snaps to 10:00 on the same day. For example, Friday 17:30 becomes
        /// Saturday 17:30, then Monday 17:30, then Monday 10:00, while Tuesday 08:00 becomes
        /// Wednesday 10:00.
        /// </summary>
        private DateTime GetDueDateAndTime()
        {
            var duedate = DateTime.Now;
            duedate = duedate + new TimeSpan(24, 0, 0);
            if (duedate.DayOfWeek == DayOfWeek.Saturday)
            {
                duedate = duedate + new TimeSpan(48, 0, 0);
            }
            // After the Saturday shift the date is already Monday, so this check only fires when
            // the first shift lands on a Sunday.
            if (duedate.DayOfWeek == DayOfWeek.Sunday)
            {
                duedate = duedate + new TimeSpan(24, 0, 0);
            }
            // The hour 15 passes, so 15:59 is kept. From 16:00 on, and before 10:00, the time is
            // set to 10:00 without changing the day, even when that moves it earlier.
            if (duedate.Hour < 10 || duedate.Hour > 15)
            {
                var timespan = new TimeSpan(10, 0, 0);
                duedate = duedate.Date + timespan;
            }

            return duedate;
        }
    }
}
