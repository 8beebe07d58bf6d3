/*
 * Settings window for the popup runtime, built from the shared Program.Instance state. The
 * constructor fills its labels and plugin tabs while the window stays hidden.
 * OnChangeConfiguration repeats that rebuild on the UI thread after a configuration change. Cancel
 * only hides the window, so the same instance and its tabs remain for the next showing. Two click
 * handlers build sample notifications and send them through
 * Program.Instance.ShowNotificationMessage.
 */
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.WM;
using DalvoZa.LogManagement;
using DalvoZa.Popup.Data;
using DalvoZa.Popup.Host.Runtime.resources.Locale;
using System;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public MainWindow()
        {
            Visibility = Visibility.Hidden;

            InitializeComponent();

            BuildRuntimeString();
            InitMainWindow();

            Button_Cancel.Click += Button_Cancel_Click;
        }

        private void InitMainWindow()
        {
            // Tabs are cleared first so that a rebuild from OnChangeConfiguration replaces the
            // previous tabs instead of appending to them. For example, plugins Abacus.Popup,
            // PrintNShare and Foo give two tabs: one with the localized Abacus.Popup header and
            // one headed Foo.
            SettingsTabs.Items.Clear();

            PopupRuntimeConfiguration customcfg = Program.Instance.CurrentConfig;

            // With no configuration or plugin list, no tabs are added and the user name and user
            // id labels keep their earlier content.
            if (customcfg != null && customcfg.Plugins != null && customcfg.Plugins.Plugins != null)
            {
                foreach (PluginsEntity plugin in customcfg.Plugins.Plugins)
                {
                    // PrintNShare never gets a tab. Every other plugin gets a PluginControl, and
                    // only Abacus.Popup and ScanToDesk get localized headers.
                    if (plugin.Name != "PrintNShare")
                    {
                        PluginControl treDavPlugin = new PluginControl(plugin);
                        if (plugin.Name == "Abacus.Popup")
                        {
                            TabItem newTab = new TabItem()
                            {
                                Header = resources.Locale.Resources.text_PluginAbacusPopup,
                                Content = treDavPlugin
                            };
                            SettingsTabs.Items.Add(newTab);
                        }
                        else if (plugin.Name == "ScanToDesk")
                        {
                            TabItem newTab = new TabItem()
                            {
                                Header = resources.Locale.Resources.text_PluginScanToDesk,
                                Content = treDavPlugin
                            };
                            SettingsTabs.Items.Add(newTab);
                        }
                        else
                        {
                            TabItem newTab = new TabItem()
                            {
                                Header = plugin.Name,
                                Content = treDavPlugin
                            };
                            SettingsTabs.Items.Add(newTab);
                        }
                    }
                }

                //run meta-functions
                if (Program.Instance.PluginRuntime != null)
                {
                    // The user name is shown only when a plugin runtime exists, while the user id
                    // always comes from a new WorkstationsEntity.
                    Lable_UserName.Content = Program.Instance.PluginRuntime.FirstName() + " " + Program.Instance.PluginRuntime.LastName();
                }
                WorkstationsEntity workstationObj = WorkstationsEntity.CreateNewInstance(true);
                Lable_UserId.Content = workstationObj.WSUser;
            }

            try
            {
                string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                // TrimStart and TrimEnd with an empty character array remove leading and trailing
                // white space.
                version = version.TrimStart(new char[] { });
                version = version.TrimEnd(new char[] { });
                Lable_version.Content = version;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, null);
            }
        }


        private void InitApplicationMenu()
        {

        }

        public void OnChangeConfiguration()
        {
            try
            {
                // Invoke runs the rebuild on the window's UI thread and blocks the caller until it
                // finishes, so this method can be called from any thread. The inner catch logs
                // only the message of a rebuild failure, and the outer catch logs failures of the
                // dispatch itself.
                this.Dispatcher.Invoke(() =>
                {
                    try
                    {
                        BuildRuntimeString();
                        InitMainWindow();
                        InitApplicationMenu();
                    }
                    catch (Exception e)
                    {
                        LogHelper.LogError(e.Message);
                    }
                });

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "MainWindow.OnChangeConfiguration failed. Exception: {0}", ex.Message);
            }
        }

        private void BuildRuntimeString()
        {
            // Shows the application version from the shared MellaTia settings next to the friendly
            // name of the AppDomain this window runs in.
            Lable_hostruntime.Content = string.Format("Host runtime v={0} ad={1}", Program.Instance.CurrentMellaTiaSettings.ApplicationVersion, AppDomain.CurrentDomain.FriendlyName);
        }

        private void Button_RefershConfig_Click(object sender, RoutedEventArgs e)
        {

        }

        private void Button_Cancel_Click(object sender, RoutedEventArgs e)
        {
            this.Visibility = Visibility.Hidden;
        }

        private void WindowDragHandler(object sender, MouseButtonEventArgs e)
        {
            try
            {
                // DragMove works only while the left button is down. Any exception it throws is
                // swallowed, so a failed drag leaves the window usable.
                if (e.ChangedButton == MouseButton.Left)
                {
                    DragMove();
                }
            }
            catch
            {

            }
        }

        private void button_Click(object sender, RoutedEventArgs e)
        {
            // Both sample notifications set ForceMessage. This one is an info-type warning with
            // TimeToShow 6000, and the other is a server message with severity Error and
            // TimeToShow 20000.
            NotifyIconMessageArgs notifyMsgArgs = new NotifyIconMessageArgs();
            notifyMsgArgs.ForceMessage = true;
            notifyMsgArgs.Message = "Message";
            notifyMsgArgs.NotificationType = NotifyMessageType.info;
            notifyMsgArgs.TimeToShow = 6000;
            notifyMsgArgs.Title = "Notification";
            notifyMsgArgs.UpdateIfAvailable = false;
            notifyMsgArgs.Severity = MessageSeverity.Warning;

            Program.Instance.ShowNotificationMessage(notifyMsgArgs);
        }

        private void button1_Click(object sender, RoutedEventArgs e)
        {
            NotifyIconMessageArgs notifyMsgArgs = new NotifyIconMessageArgs();
            notifyMsgArgs.ForceMessage = true;
            notifyMsgArgs.Message = "Some bigger message recieved from abacus server.... Message";
            notifyMsgArgs.NotificationType = NotifyMessageType.serverMessage;
            notifyMsgArgs.TimeToShow = 20000;
            notifyMsgArgs.Title = "Server Notification";
            notifyMsgArgs.UpdateIfAvailable = false;
            notifyMsgArgs.Severity = MessageSeverity.Error;

            Program.Instance.ShowNotificationMessage(notifyMsgArgs);
        }
    }
}
