/*
 * Shows and edits the popup host's connection settings in a WPF panel backed by
 * Program.Instance.CurrentMellaTiaSettings. InitData copies the stored values into the controls
 * and keeps a text snapshot of the address and both ports. Input events and ProcessSaveSettings
 * set a shared dirty flag. A save goes ahead only while that flag is set, and the runtime host is
 * restarted only when one of the three snapshotted values differs. When the DCM object is present,
 * the server can force balloon tips off and lock the fields. Plugins queued for download are
 * listed, and the download button restarts the host to pick them up.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Controls;
using DalvoZa.Popup.Data;
using DalvoZa.LogManagement;
using System.Threading;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Popup.Host.Runtime.resources.Locale;


namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// This class represents the UI interface for the MellaTia
    /// specific plugin.
    /// </summary>
    public partial class MellaTiaSettingsControl : UserControl
    {
        #region Private Member Variables

       
        /// <summary>
        /// Set by SetDirty from input events or from the snapshot comparison, and cleared only by
        /// ResetFlags; ProcessSaveSettings writes nothing unless it is true.
        /// </summary>
        private bool _bIsDirty;
        /// <summary>
        /// Set when the address or a port differs from the load-time snapshot. ResetFlags clears
        /// only _bIsDirty and leaves this flag as it is.
        /// </summary>
        private bool IsRestartRequired = false;
        #endregion



        #region Construction

        public MellaTiaSettingsControl()
        {
            // InitializeComponent must run first because it creates the named controls that both
            // following calls use.
            InitializeComponent();
            RegisterControlEvents();
            InitData();
           
            
        }
        #endregion

        #region Public Methods

        public void SaveSettings()
        {     
            // Dispatcher.Invoke runs the save synchronously on the UI thread, so callers on other
            // threads can read the text boxes safely and return only after the save finishes.
            this.Dispatcher.Invoke(() =>   
            ProcessSaveSettings() );

        }

        public void CancelChanges()
        {
            // Only the dirty flag is cleared; the controls keep their edited text and the settings
            // object is not touched.
            ResetFlags();
        }

        /// <summary>
        /// Checks only that the fields are non-empty, in the order server port, popup port,
        /// address, and focuses the first empty one. Ranges and number formats are not checked
        /// here; ProcessSaveSettings substitutes defaults instead.
        /// </summary>
        public bool ValidateSettings()
        {
            try
            {
                if (string.IsNullOrEmpty(TextBox_serverport.Text))
                {
                    TextBox_serverport.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(TextBox_popupport.Text))
                {
                    TextBox_popupport.Focus();
                    return false;
                }
                if (string.IsNullOrEmpty(TextBox_serveraddress.Text))
                {
                    TextBox_serveraddress.Focus();
                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                throw;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        ///  Initialize the data over UI
        /// </summary>
        private void InitData()
        {
            try
            {
                TextBox_serveraddress.Text =  Program.Instance.CurrentMellaTiaSettings.AbacusServerAddress;
                TextBox_serverport.Text = Program.Instance.CurrentMellaTiaSettings.AbacusServerPort.ToString();
                TextBox_popupport.Text = Program.Instance.CurrentMellaTiaSettings.PopupPort.ToString();
                
                // use ssl - for future feature added , right now holding value
                ChkUseSSL.IsChecked = Program.Instance.CurrentMellaTiaSettings.UseSSL;

                // disable tooltips
                ChkDntShowBallonTips.IsChecked = Program.Instance.CurrentMellaTiaSettings.DisableBallonlTips;
                // The SSL box is always disabled, so its loaded value is only carried through to
                // the save unchanged.
                ChkUseSSL.IsEnabled = false;
                // Snapshot taken after the boxes are filled, so unchanged text compares equal in
                // ProcessSaveSettings. The snapshot is not refreshed after a save.
                serverAddress = TextBox_serveraddress.Text;
                serverPort = TextBox_serverport.Text;
                popupPort = TextBox_popupport.Text;

                List<PluginsEntity> AvailableVersion = Program.Instance.PluginRuntime.PluginsQueuedForDownload;
           
                // The plugin list and its labels are shown only for a non-null, non-empty queue;
                // otherwise they keep the visibility set in XAML.
                if(AvailableVersion != null && AvailableVersion.Count > 0)
                {                 
                    lvAvlPluginVersion.ItemsSource = AvailableVersion;
                    Label_NewPluginVersionAvailable.Visibility = Visibility.Visible;
                    lvAvlPluginVersion.Visibility = Visibility.Visible;
                    txtBlockDownloadPlugin.Visibility = Visibility.Visible;
                  
                }



                if (Program.Instance.DCM != null)
                {
                    // The server is consulted only when the local setting is off, so it can turn
                    // tips on as disabled but never clear a local choice.
                    if (ChkDntShowBallonTips.IsChecked ==false)
                    {
                        if (Program.Instance.DCM.IsToolTipsDisabledFromServer())
                        {
                            ChkDntShowBallonTips.IsChecked = true;
                        }
                        else
                        {
                            ChkDntShowBallonTips.IsChecked = false;
                        }

                    }

                    // A lock disables the address, both ports and the balloon box; the SSL box is
                    // already disabled above.
                    if (Program.Instance.DCM.IsServerSettingsLocked())
                    {
                        TextBox_serveraddress.IsEnabled = false;
                        TextBox_serverport.IsEnabled = false;
                        TextBox_popupport.IsEnabled = false;
                        ChkDntShowBallonTips.IsEnabled = false;
                    }
                    else
                    {
                        TextBox_serveraddress.IsEnabled = true;
                        TextBox_serverport.IsEnabled = true;
                        TextBox_popupport.IsEnabled = true;
                        ChkDntShowBallonTips.IsEnabled = true;
                    }

                }

                
                
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so the controls may be partly filled. If the
                // failure comes before the snapshot, the snapshot fields stay "", and any
                // non-empty box later counts as changed.
                LogHelper.LogException(ex, "MellaTiaSettingsControl.InitData: Unable to load mellatia configuration.");                

            }


        }

        /// <summary>
        /// Process saving of settings.
        /// </summary>
        private void ProcessSaveSettings()
        {

            // Comparisons are trimmed, so "host " against "host" is no change and triggers neither
            // a save nor a restart.
            if (serverAddress.Trim() != TextBox_serveraddress.Text.Trim())
            {
                SetDirty();
                IsRestartRequired = true;
            }
                

            if (popupPort.Trim() != TextBox_popupport.Text.Trim())
            {
                SetDirty();
                IsRestartRequired = true;

            }

            if (serverPort.Trim() != TextBox_serverport.Text.Trim())
            {
                SetDirty();
                IsRestartRequired = true;

            }

            // The flag can also come from input events alone. For example, toggling the balloon
            // box saves without a restart.
            if (_bIsDirty)
             {
                try
                {                   
                    int iServer;
                    // Empty, non-numeric or out-of-int-range text falls back to 80, and to 9090
                    // for the popup port. For example, "8.0" passes the key filter, fails
                    // TryParse, and becomes 80. "70000" parses and is stored as is.
                    if (!int.TryParse(TextBox_serverport.Text, out iServer)) iServer = 80;
                    int iPopup;
                    if (!int.TryParse(TextBox_popupport.Text, out iPopup)) iPopup = 9090;

                    Program.Instance.CurrentMellaTiaSettings.AbacusServerAddress = TextBox_serveraddress.Text.Trim();
                    Program.Instance.CurrentMellaTiaSettings.AbacusServerPort = iServer;
                    Program.Instance.CurrentMellaTiaSettings.PopupPort =  iPopup;
                    Program.Instance.CurrentMellaTiaSettings.UseSSL = ChkUseSSL.IsChecked.Value;
                    Program.Instance.CurrentMellaTiaSettings.DisableBallonlTips = ChkDntShowBallonTips.IsChecked.Value;

                    //Save the settings.
                    Program.Instance.SaveCurrentSettings();



                   // The notification is raised on a new thread so the save path does not wait for
                   // it. The restart below does not wait for that thread either.
                   new Thread(() => {
                        NotifyIconMessageArgs msg = new NotifyIconMessageArgs();
                        msg.Title = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_ReconfiguringSettingsTitle;
                        msg.NotificationType = NotifyMessageType.Full;
                        msg.ForceMessage = true;
                        msg.Severity = MessageSeverity.Medium;
                        msg.Message = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_ReconfiguringSettingsContent;
                        msg.TimeToShow = 3000;
                        Program.Instance.PluginRuntime.ShowNotificationMessage(msg);

                    }).Start();


                    // Only an address or port change restarts the host; the balloon tip setting is
                    // saved without one.
                    if(IsRestartRequired)
                    {
                        Program.Instance.RestartRuntimeHost();
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "MellaTiaSettingsControl.ProcessSaveSettings: Unable to save mellatia configuration.");                    
                }
                finally
                {
                    // Runs on success and on failure alone. Because the snapshot is unchanged,
                    // still-differing text sets the flag again at the next save.
                    ResetFlags();

                }
            }
        }

        /// <summary>
        /// Reset all flags
        /// </summary>
        private void ResetFlags()
        {
            _bIsDirty = false;
        }
      
        /// <summary>
        /// Marks the dirty settings.
        /// </summary>
        private void SetDirty()
        {
            // Idempotent: repeated calls leave the flag true.
            if (!_bIsDirty)
            {
                _bIsDirty = true;
            }
        }
       

        /// <summary>
        /// Register control events
        /// </summary>
        private void RegisterControlEvents()
        {
            // A left click on the address box marks the panel dirty even with no edit, so a click
            // alone lets the next save proceed.
            TextBox_serveraddress.MouseLeftButtonDown += TextBox_serveraddress_MouseLeftButtonDown;
            TextBox_serveraddress.PreviewTextInput += TextBox_serveraddress_PreviewTextInput;

            // Both port boxes share the numeric key filter below.
            TextBox_serverport.PreviewTextInput += TextBox_serverport_PreviewTextInput;
            TextBox_popupport.PreviewTextInput += TextBox_popupport_PreviewTextInput;

        }

        #endregion

        #region Control Events

       

        private void ChkUseSSL_Checked(object sender, RoutedEventArgs e)
        {
        }

        private void ChkUseSSL_Unchecked(object sender, RoutedEventArgs e)
        {
        }

        private void ChkDntShowBallonTips_Checked(object sender, RoutedEventArgs e)
        {
            // Either toggle marks the panel dirty; only the trimmed text comparisons decide
            // whether a restart follows.
            SetDirty();
        }

        private void ChkDntShowBallonTips_Unchecked(object sender, RoutedEventArgs e)
        {
            SetDirty();
        }

        private void TextBox_serverport_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Setting Handled to true drops the typed text. For example, "7" is accepted and marks
            // dirty, while "a" is dropped and leaves the flag unchanged.
            e.Handled = !AreAllValidNumericChars(e.Text);
            if (!e.Handled)
            {
                SetDirty();
            }
            base.OnPreviewTextInput(e);
        }

        private void TextBox_popupport_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            e.Handled = !AreAllValidNumericChars(e.Text);
            if (!e.Handled)
            {
                SetDirty();
            }
            base.OnPreviewTextInput(e);
        }

     

        private void TextBox_serveraddress_PreviewTextInput(object sender, TextCompositionEventArgs e)
        {
            // Any typed text marks dirty; the address box has no character filter.
            SetDirty();
        }

        private void TextBox_serveraddress_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            SetDirty();
        }

        /// <summary>
        /// Check if numeric
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        private bool AreAllValidNumericChars(string str)
        {
            bool ret = true;

            // Text equal to any of the current culture's number, currency or percent symbols is
            // accepted as valid, so "-", "." or "%" pass into a port box.
            if ((str == NumberFormatInfo.CurrentInfo.CurrencyDecimalSeparator) || (str == NumberFormatInfo.CurrentInfo.CurrencyGroupSeparator) || (str == NumberFormatInfo.CurrentInfo.CurrencySymbol) || (str == NumberFormatInfo.CurrentInfo.NegativeSign) || (str == NumberFormatInfo.CurrentInfo.NegativeInfinitySymbol) || (str == NumberFormatInfo.CurrentInfo.NumberDecimalSeparator) || (str == NumberFormatInfo.CurrentInfo.NumberGroupSeparator) || (str == NumberFormatInfo.CurrentInfo.PercentDecimalSeparator) || (str == NumberFormatInfo.CurrentInfo.PercentGroupSeparator) || (str == NumberFormatInfo.CurrentInfo.PercentSymbol) || (str == NumberFormatInfo.CurrentInfo.PerMilleSymbol) || (str == NumberFormatInfo.CurrentInfo.PositiveInfinitySymbol) || (str == NumberFormatInfo.CurrentInfo.PositiveSign))
            {
                return ret;
            }
            // Empty text skips the loop and returns true. char.IsDigit accepts any Unicode decimal
            // digit, not only 0-9, and TryParse later rejects the ones it cannot parse.
            int length = str.Length;
            for (int i = 0; i < length; i++)
            {
                char ch = str[i];
                ret &= char.IsDigit(ch);
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Load-time snapshot filled only by InitData and compared by ProcessSaveSettings.
        /// </summary>
        private string serverAddress = "";
        private string serverPort = "" ;
        private string popupPort = "";

        private void Button_DownloadPlugin_Click(object sender, RoutedEventArgs e)
        {
            // Click handlers already run on the UI thread, so this Invoke executes UpdatePlugin
            // immediately and synchronously.
            this.Dispatcher.Invoke(() => UpdatePlugin());
        }

        private void UpdatePlugin()
        {
            try
            {
                LogHelper.LogInformation("MellaTiaSetting -> update plugin start , runtime will restart");


                // The background thread shows the notice and then restarts the host, so the notice
                // is raised before the restart begins.
                new Thread(() =>
                {

                    NotifyIconMessageArgs msg = new NotifyIconMessageArgs();
                    msg.Title = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_UpdattingNewVersionTitle;
                    msg.NotificationType = NotifyMessageType.Full;
                    msg.ForceMessage = true;
                    msg.Severity = MessageSeverity.Medium;
                    msg.Message = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_UpdatingNewVersionContent;
                    msg.TimeToShow = 3000;
                    Program.Instance.PluginRuntime.ShowNotificationMessage(msg);
                    Program.Instance.RestartRuntimeHost();

                }).Start();

                // The hosting window closes right away without waiting for the restart thread.
                Window.GetWindow(this).Close();
            }
            catch (Exception ex)
            {
                // Failures are logged only; the restart thread may already have started.
                LogHelper.LogException(ex, "MellaTiaSettingsControl.UpdatePlugin: Unable to update new plugin.");
            }
        }

    }
}
