/*
 * Hosts the system-tray notify icon. It shows custom balloon notifications for incoming events,
 * swaps the tray icon image, and rebuilds the tray context menu whenever its visibility handler
 * reports it shown. Balloon and icon work goes through the window's dispatcher, so callers on
 * other threads are marshalled onto the UI thread. The menu is built from fixed host entries, then
 * plugin-runtime menus with the default plugin first, then an optional printer submenu, then
 * About. Every item's click goes to one handler, which routes by plugin id or by localized header.
 * Printer items share a list, so choosing one sets the Windows default printer and unchecks the
 * rest.
 */
namespace DalvoZa.Popup.Host.Runtime
{
    using DalvoZa.Business.Entity.WM;
    using DalvoZa.Common;
    using DalvoZa.LogManagement;
    using DalvoZa.Popup.Data;
    using DalvoZa.Popup.Host.Runtime.NotificationIcon;
    using resources.Locale;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.IO;
    using System.Runtime.InteropServices;
    using System.Threading.Tasks;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Media.Imaging;

    /// <summary>
    /// Interaction logic for NotificationWindow.xaml
    /// </summary>
    public partial class NotificationWindow : Window
    {
        /// <summary>
        /// Guards manual refresh so that a second click during a running refresh task returns at
        /// once. It is set and cleared inside the background task, not on the UI thread.
        /// </summary>
        private bool isRefreshInProgress = false;
        /// <summary>
        /// Name of the icon resource currently shown; SetIcon compares against it to skip
        /// reloading. Because it starts as the connected icon name, a request for that same name
        /// does nothing until a different icon has been set.
        /// </summary>
        private string currentNotifyIcon = "app_icon_connected.ico";

	/// <summary>
	/// Collects the printer menu items built in AddHostMenuItems, so that OnChecked_Printer can
	/// update all their check states together.
	/// </summary>
	private List<MenuItem> _listOfRQMMnu = new List<MenuItem>();

        /// <summary>
        /// P/Invoke into the Windows print spooler that sets the user's default printer by name. It
        /// returns false on failure; because SetLastError is true, the error code can be read
        /// through Marshal.GetLastWin32Error.
        /// </summary>
        [DllImport("winspool.drv", CharSet = CharSet.Unicode, SetLastError = true)]
        public static extern bool SetDefaultPrinter(string printerName);

        public NotificationWindow()
        {
            // Loads the XAML-defined elements, such as notifyIcon, ContextMenu_systemtray and the
            // balloon styling targets, that the rest of the class relies on.
            this.InitializeComponent();
            
        }

        /// <summary>
        /// Event-handler entry point that accepts a generic EventArgs and forwards only
        /// NotifyIconMessageArgs. Other argument types are ignored silently, and any exception is
        /// logged rather than propagated back to the event raiser.
        /// </summary>
        public void ShowNotifyMessage(object sender, EventArgs args)
        {
            try
            {
                NotifyIconMessageArgs notifyArgs = args as NotifyIconMessageArgs;

                if (notifyArgs != null)
                {
                    OnShowNotifyMessage(sender, notifyArgs);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
		
        /// <summary>
        /// Close ballon tips
        /// </summary>
        public void CloseBallonTips()
		{
			try
			{
			    // Invoke is synchronous, so the caller blocks until the UI thread has closed the
			    // balloon.
			    this.Dispatcher.Invoke((Action)(() =>
			    {
			        // BalloonInstance is static state on FancyBalloon; null means no balloon is
			        // open, and the call is skipped.
			        if (FancyBalloon.BalloonInstance != null)
			        {
			            FancyBalloon.BalloonInstance.CloseBallonTips();
			        }
			    }));
			}
			catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
		}
        /// <summary>
        /// Builds and shows one balloon on the UI thread. Focus-question messages get the larger
        /// layout and set the static waiting flag. Every other type gets the standard layout with
        /// severity colors and image. After the balloon, the tray icon may also change.
        /// </summary>
        private void OnShowNotifyMessage(object sender, NotifyIconMessageArgs args)
        {
            try
            {
                // While a question balloon awaits the user's answer, every later notification is
                // dropped, including any icon change it carries.
                if (FancyBalloon.IsWaitingforUserAction)
                    return;
                this.Dispatcher.Invoke((Action)(() =>
                {
                    // A message with neither title nor body skips the balloon entirely but can
                    // still change the tray icon below.
                    if (args.Title != null || args.Message != null)
                    {
                        #region Show Notification

                        FancyBalloon custom = null;

                        // Question balloon: it carries the server message object, uses a 370 by
                        // 130 container and shows only BiggerGrid.
                        if (args.NotificationType == NotifyMessageType.Message_Question_Focus_App)
                        {
                            custom = new FancyBalloon(args.ServerMessage);
                            custom.GridContainer.Height = 130;
                            custom.GridContainer.Width = 370;
                            custom.grid.Visibility = Visibility.Hidden;
                            custom.BiggerGrid.Visibility = Visibility.Visible;
                            // Set before the balloon is shown; until FancyBalloon clears it,
                            // OnShowNotifyMessage returns early for every incoming message.
                            FancyBalloon.IsWaitingforUserAction = true;
                            custom.BalloonText = args.Title;
                            custom.BiggerMessage.Text = args.Message;
                        }
                        else
                        {
                            // Standard balloon: no server message, a 330 by 110 container, and
                            // only the regular grid visible.
                            custom = new FancyBalloon(null);
                            custom.GridContainer.Height = 110;
                            custom.GridContainer.Width = 330;
                            custom.BiggerGrid.Visibility = Visibility.Hidden;
                            custom.grid.Visibility = Visibility.Visible;
                            custom.BalloonText = args.Title;
                            custom.Message.Text = args.Message;
                            try
                            {
                                // Severity selects the heading color, message color and image
                                // together; a severity not listed here keeps the XAML defaults.
                                // Failures are logged so that the balloon still shows, just
                                // unstyled.
                                switch (args.Severity)
                                {
                                    case MessageSeverity.Error:
                                        custom.Heading.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c56060"));
                                        custom.Message.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#c56060"));
                                        // GetIconSourceEx returns a path relative to the
                                        // application, such as
                                        // /resources/Images/notification-error.png, so the URI is
                                        // built with UriKind.Relative.
                                        custom.Image_Notification.Source = new BitmapImage(new Uri(GetIconSourceEx("notification-error.png"), UriKind.Relative));
                                        break;
                                    case MessageSeverity.Warning:
                                        custom.Heading.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#957843"));
                                        custom.Message.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#957843"));
                                        custom.Image_Notification.Source = new BitmapImage(new Uri(GetIconSourceEx("notification-alert-1.png"), UriKind.Relative));
                                        break;
                                    case MessageSeverity.Info:
                                        custom.Heading.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#387b9a"));
                                        custom.Message.Foreground = new SolidColorBrush((Color)ColorConverter.ConvertFromString("#387b9a"));
                                        custom.Image_Notification.Source = new BitmapImage(new Uri(GetIconSourceEx("notification-info.png"), UriKind.Relative));
                                        break;
                                }
                            }
                            catch (Exception ex)
                            {
                                LogHelper.LogException(ex);
                            }
                        }
                        // A double-click passes the command string to Process.Start, which opens
                        // whatever the shell can open for it. The lambda captures args, so the
                        // string stays reachable for as long as the balloon holds the handler.
                        if (!string.IsNullOrEmpty(args.InvokeOnClickCommand))
                        {
                            custom.MouseDoubleClick += (object o, System.Windows.Input.MouseButtonEventArgs e) =>
                                {
                                    System.Diagnostics.Process.Start(args.InvokeOnClickCommand);
                                };
                        }
                        // A TimeToShow of zero or less falls back to 3000 ms; for example,
                        // TimeToShow -1 shows the balloon for three seconds. UpdateIfAvailable is
                        // passed straight through to the notify icon control.
                        notifyIcon.ShowCustomBalloon(custom, System.Windows.Controls.Primitives.PopupAnimation.Slide, args.TimeToShow > 0 ? args.TimeToShow : 3000, args.UpdateIfAvailable);

                        #endregion
                    }
                    #region Icon Management
                    // Plain question messages never change the icon; all other types do when they
                    // name an icon.
                    if ((args.NotificationType != NotifyMessageType.Message_Question) && (!string.IsNullOrEmpty(args.IconName)))
                    {
                        SetIcon(args.IconName);
                    }
                    #endregion

                }));
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Changes the icon only for no-focus question messages that carry an icon name. Callers
        /// must pass NotifyIconMessageArgs, because the cast result is used without a null check.
        /// </summary>
        public void ChangeIcon(object sender, EventArgs args)
        {
            NotifyIconMessageArgs notifyArgs = args as NotifyIconMessageArgs;

            if ((notifyArgs.NotificationType == NotifyMessageType.Message_Question_NoFocus_App) && (!string.IsNullOrEmpty(notifyArgs.IconName)))
            {
                this.Dispatcher.Invoke((Action)(() =>
                    {
                        SetIcon(notifyArgs.IconName);
                    }));
            }
        }

        /// <summary>
        /// Maps an image file name to its relative resource path; for example,
        /// "notification-info.png" becomes "/resources/Images/notification-info.png". Only that
        /// relative path is returned.
        /// </summary>
        private static string GetIconSourceEx(string name)
        {
            string icon_file = string.Format("/resources/Images/{0}", name);
            var src = string.Format("pack://application:,,,{0}", icon_file);
            return icon_file;
        }
        /// <summary>
        /// Get icon - Internal
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static Stream GetIcon(string name)
        {
            // Tray icons live in a separate folder from the balloon images;
            // "app_icon_connected.ico" maps to "/resources/icons/app_icon_connected.ico".
            string icon_file = string.Format("/resources/icons/{0}", name);

            try
            {
                // A pack URI with the application authority resolves a resource compiled into the
                // application. A missing resource throws, which is logged, and then null is
                // returned.
                return Application.GetResourceStream(new Uri(string.Format("pack://application:,,,{0}", icon_file))).Stream;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
            return null;
        }

        private void SetIcon(string iconName)
        {
            try
            {
                // Skips loading when the requested icon is already the one shown.
                if (currentNotifyIcon != iconName)
                {
                    // currentNotifyIcon is updated only after the Icon constructor succeeds. A
                    // failed load, including a null stream from GetIcon, keeps the old name, so a
                    // later call with the same name tries again.
                    notifyIcon.Icon = new System.Drawing.Icon(GetIcon(iconName));
                    currentNotifyIcon = iconName;
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Handles the context menu's visibility change. The menu is rebuilt each time it turns
        /// visible, so plugin menus, the printer list and settings-dependent entries reflect
        /// current state. Hidden transitions do nothing.
        /// </summary>
        private void ContextMenuVisibleChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            if (e.NewValue != null)
            {
                if (Convert.ToBoolean(e.NewValue))
                {
                    BuildContextMenu();
                }
            }
        }


        /// <summary>
        /// Function to build context menu
        /// </summary>
        private void BuildContextMenu()
        {
            try
            {
                // Clearing first makes every build start from empty. The order is host items, then
                // plugin menus, then About.
                ContextMenu_systemtray.Items.Clear();

                //Always Render Host Settings menu
                try
                {
                    // Host items have their own try block, so a failure there does not stop plugin
                    // menus and About from being added.
                    this.AddHostMenuItems();
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex);
                }
                LogHelper.LogInformation("before HT");
                if (Program.Instance.PluginRuntime != null)
                {
                    LogHelper.LogInformation("before calling HostApplicationmenus");
                    // The hashtable maps a plugin Guid to an IList<PluginMenuItem>; the casts
                    // below depend on that value type.
                    Hashtable ht = Program.Instance.PluginRuntime.GetHostApplicationMenus();
                    if (ht != null && ht.Count > 0)
                    {
                        // The default plugin's menus are rendered first, directly after the host
                        // items' trailing separator, with no separator of their own.
                        Guid defaultPluginid = Program.Instance.PluginRuntime.GetDefaultPlugin();

                        if (ht.ContainsKey(defaultPluginid))
                        {
                            IList<PluginMenuItem> appmenus = (IList<PluginMenuItem>)ht[defaultPluginid];
                            if (appmenus != null)
                            {
                                foreach (PluginMenuItem item in appmenus)
                                {
                                    RenderMenu(null, item, defaultPluginid);
                                }
                            }
                        }

                        // The remaining plugins follow in hashtable key order, which is
                        // unspecified. Each plugin with a non-null list gets a separator before
                        // its group. Skipping the default id keeps it from being rendered twice.
                        foreach (Guid pluginid in ht.Keys)
                        {
                            if (pluginid != defaultPluginid)
                            {
                                IList<PluginMenuItem> appmenus = (IList<PluginMenuItem>)ht[pluginid];
                                if (appmenus != null)
                                {
                                    ContextMenu_systemtray.Items.Add(GetNewSeperator());
                                    foreach (PluginMenuItem item in appmenus)
                                    {
                                        RenderMenu(null, item, pluginid);
                                    }
                                    MenuItem _refreshMenu = new MenuItem();
                                }
                            }
                        }
                    }
                }

                #region "About menu"
                // About is always appended last. It carries Guid.Empty, so the click handler falls
                // through to matching it by header.
                MenuItem menu = new MenuItem()
                {
                    Header = resources.Locale.Resources.mnu_Title_About,
                    CommandParameter = new MenuItemData(Guid.Empty, null),
                    Icon = new System.Windows.Controls.Image
                    {
                        Source = new BitmapImage(new Uri(String.Format("pack://application:,,,/resources/Images/{0}", "severity-Question.png"), UriKind.Absolute))
                    }
                };

                menu.Click += Onclick_ApplicationMenu;
                ContextMenu_systemtray.Items.Add(menu);
                #endregion
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
        /// <summary>
        /// Add popup settings menu
        /// </summary>
        private void AddHostMenuItems()
        {
            // Host items carry Guid.Empty and no plugin item. Onclick_ApplicationMenu therefore
            // identifies them by comparing Header with the same localized resource string used
            // here, and both sides always read the same resource.
            MenuItem menu = new MenuItem()
            {
                Header = resources.Locale.Resources.menu_showsettings,
                CommandParameter = new MenuItemData(Guid.Empty, null),
                Icon = new System.Windows.Controls.Image
                {
                    Source = new BitmapImage(new Uri(String.Format("pack://application:,,,/resources/Images/{0}", "icon_showsettings.png"), UriKind.Absolute))
                }
            };
            menu.Click += Onclick_ApplicationMenu;
            ContextMenu_systemtray.Items.Add(menu);


            MenuItem rmenu = new MenuItem()
            {
                Header = resources.Locale.Resources.mnu_Title_RefreshData,
                CommandParameter = new MenuItemData(Guid.Empty, null),
                Icon = new System.Windows.Controls.Image
                {
                    Source = new BitmapImage(new Uri(String.Format("pack://application:,,,/resources/Images/{0}", "icon_refreshData.png"), UriKind.Absolute))
                }
            };
            rmenu.Click += Onclick_ApplicationMenu;
            ContextMenu_systemtray.Items.Add(rmenu);

            // The debug entry appears only when a debugger is attached to the process.
            if (System.Diagnostics.Debugger.IsAttached)
            {
                MenuItem dmenu = new MenuItem()
                {
                    Header = resources.Locale.Resources.menu_showdebug,
                    CommandParameter = new MenuItemData(Guid.Empty, null)
                };
                dmenu.Click += Onclick_ApplicationMenu;
                ContextMenu_systemtray.Items.Add(dmenu);
            }

            // The register entry is shown only in registration mode, and only when print-queue
            // configuration mode is off.
            if (Program.Instance.InRegistrationMode && !Program.Instance.IsPrintQueuesConfigMode)
            {
                //Add Email Register menu
                MenuItem registermenu = new MenuItem()
                {
                    Header = resources.Locale.Resources.mnu_Title_EmailRegister,
                    CommandParameter = new MenuItemData(Guid.Empty, null),
                    Icon = new System.Windows.Controls.Image
                    {
                        Source = new BitmapImage(new Uri(String.Format("pack://application:,,,/resources/Images/{0}", "icon_refreshData.png"), UriKind.Absolute))
                    }
                };
                registermenu.Click += Onclick_ApplicationMenu;
                ContextMenu_systemtray.Items.Add(registermenu);
            }
			LogHelper.LogDebug("*******About Register RQM menu");
            // The printer submenu and its children are built only when the settings flag enables
            // them. The parent's "Printer" header is a literal, not a localized resource, and the
            // parent has no click handler of its own.
            if (
                Program.Instance.CurrentMellaTiaSettings.RQMEnable)
			{    
					// add RQM printer menu
					MenuItem rqmPrinterMenu = new MenuItem()
					{
						Header = "Printer",
						CommandParameter = new MenuItemData(Guid.Empty, null),
						Icon = new System.Windows.Controls.Image
						{
							Source = new BitmapImage(new Uri(String.Format("pack://application:,,,/resources/Images/{0}", "print-icon-new.png"), UriKind.Absolute))
						}
					};
					// The same setting controls both the show-printer entry and the diagnostic
					// entry further down.
					if (Program.Instance.CurrentMellaTiaSettings.RQMShowClientMenuAddPrinter)
					{
						MenuItem addPrinterMenu = new MenuItem()
						{
							Header = resources.Locale.Resources.mnu_Title_RQMShowPrinter,
							CommandParameter = new MenuItemData(Guid.Empty, null),
						    Icon = new System.Windows.Controls.Image
						    {
						        Source =
						            new BitmapImage(new Uri(
						                String.Format("pack://application:,,,/resources/Images/{0}",
						                    "add-printer.png"), UriKind.Absolute))
						    }
						};
                        addPrinterMenu.Click += Onclick_ApplicationMenu;
					    rqmPrinterMenu.Items.Add(addPrinterMenu);

					}
					try
					{
                   
						// A failure to list printers is logged, and the rest of the printer
						// submenu is still added.
						List<PrintQueueModel> installedPrinter = Program.Instance.GetInstalledRQMPrinter();
                        // The set-default submenu appears only when at least one printer is
                        // returned.
                        if (installedPrinter != null && installedPrinter.Count > 0)
						{
                            MenuItem defaultPrinterMenu = new MenuItem()
                            {
                                Header = resources.Locale.Resources.Title_SetDefaultPrinter,
                                CommandParameter = new MenuItemData(Guid.Empty, null),
                                Icon = new System.Windows.Controls.Image
                                {
                                    Source = new BitmapImage(new Uri(String.Format("pack://application:,,,/resources/Images/{0}", "set-default-printer.png"), UriKind.Absolute))
                                }
						    };

                            foreach (PrintQueueModel current in installedPrinter)
							{
								// The default printer shows as checked but not checkable, so
								// clicking it cannot uncheck it. Other printers are checkable, and
								// StaysOpenOnClick keeps the menu open while choosing. The Checked
								// event therefore fires only when the user picks a non-default
								// printer.
								MenuItem printerMenu = new MenuItem()
								{
                                    Header = current.Name,
                                    CommandParameter = new MenuItemData(current.ID, null),
                                    StaysOpenOnClick = true,
                                    IsChecked = current.IsDefaultPrinter ? true : false,
                                    IsCheckable = (current.IsDefaultPrinter ? false : true)
                                };
                               defaultPrinterMenu.Items.Add(printerMenu);
								printerMenu.Checked += OnChecked_Printer;
								this._listOfRQMMnu.Add(printerMenu);
							}
                            rqmPrinterMenu.Items.Add(defaultPrinterMenu);
						}
					}
                    catch(Exception)
					{
						LogHelper.LogError("Failed to add default printer");
					}
					// The diagnostic entry is added after the set-default submenu, so it appears
					// last under Printer.
					if (Program.Instance.CurrentMellaTiaSettings.RQMShowClientMenuAddPrinter)
					{
						MenuItem printerDiagnosticMenu = new MenuItem()
						{
							Header = resources.Locale.Resources.Title_PrinterDiagnostic,
							CommandParameter = new MenuItemData(Guid.Empty, null),
						    Icon = new System.Windows.Controls.Image
						    {
						        Source =
						            new BitmapImage(new Uri(
						                String.Format("pack://application:,,,/resources/Images/{0}",
						                    "printer-diagnostic.png"), UriKind.Absolute))
						    }
						};
					    printerDiagnosticMenu.Click += Onclick_ApplicationMenu;


					    rqmPrinterMenu.Items.Add(printerDiagnosticMenu);
					}
                    ContextMenu_systemtray.Items.Add(rqmPrinterMenu);
			 }
                // A trailing separator always divides the host items from whatever follows.
                ContextMenu_systemtray.Items.Add(new Separator());
        }

        /// <summary>
        /// Public way to rebuild the menu on demand; it follows the same order and rules as the
        /// visibility-triggered build.
        /// </summary>
        public void ReBuildContextMenu()
        {

            BuildContextMenu();
        }

        /// <summary>
        /// Makes the checked printer the Windows default, using its header text as the name. It
        /// then updates every tracked item so that only matching items stay checked and locked.
        /// </summary>
        private void OnChecked_Printer(object sender, RoutedEventArgs e)
        {
            MenuItem printerMenu = sender as MenuItem;
            if (printerMenu != null)
            {
                try
                {
                    // A false return from the spooler is turned into an exception, so the catch
                    // below undoes the visual check.
                    if (!NotificationWindow.SetDefaultPrinter(printerMenu.Header.ToString()))
                    {
                        throw new Exception("Failed to set default printer. printer:" + printerMenu.Header.ToString());
                    }


                    foreach (MenuItem t in this._listOfRQMMnu)
                    {
                        // Case-insensitive comparison against the trimmed clicked header. For
                        // example, a clicked header of "Printer A " trims to "Printer A" and
                        // matches an item headed "printer a".
                        if (string.Compare(t.Header.ToString(), printerMenu.Header.ToString().Trim(), true) == 0)
                        {

                            // The handler is detached while IsChecked is set, so this programmatic
                            // check does not re-enter the method. It is reattached afterwards so
                            // the item reacts again once it becomes checkable.
                            t.Checked -= OnChecked_Printer;
                            t.IsChecked = true;
                            t.IsCheckable = false;
                            t.Checked += OnChecked_Printer;
                        }
                        else
                        {
                            // Unchecking raises Unchecked rather than Checked, so no detach is
                            // needed on this branch.
                            t.IsChecked = false;
                            t.IsCheckable = true;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "OnChecked_Printer failed");
                    // Reverts the clicked item's check mark when setting the default failed.
                    printerMenu.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// EventHandler for Mouse Click on application Menu
        /// </summary>
        /// <param name="sender">application menu object</param>
        /// <param name="e">event args</param>
        private void Onclick_ApplicationMenu(object sender, RoutedEventArgs e)
        {
            // Plugin items are identified by their id and sent back to the plugin runtime. Host
            // items carry Guid.Empty and are matched case-insensitively by header against
            // localized strings, tested in a fixed order with the first match winning. A header
            // that matches none of them does nothing.
            MenuItem item = sender as MenuItem;
            if (item != null && item.CommandParameter != null)
            {
                MenuItemData data = item.CommandParameter as MenuItemData;
                if (data != null)
                {
                    // Routing to a plugin needs both a non-empty plugin id and a plugin menu item;
                    // the plugin receives the id of its own menu item.
                    if (data.PluginId != Guid.Empty
                        && data.MenuItem != null)
                    {
                        Program.Instance.PluginRuntime.SendMenuMessageToPlugin(data.PluginId, data.MenuItem.Id);
                        return;
                    }

                    if (String.Compare(item.Header.ToString(), resources.Locale.Resources.menu_showsettings, true) == 0)
                    {
                        this.MenuEvent_OnShowSettings();
                        return;
                    }

                    if (String.Compare(item.Header.ToString(), resources.Locale.Resources.menu_showdebug, true) == 0)
                    {
                        this.MenuEvent_OnShowDebugWindow();
                        return;
                    }
                    if (String.Compare(item.Header.ToString(), resources.Locale.Resources.mnu_Title_RefreshData, true) == 0)
                    {
                        this.MenuEvent_OnRefreshData();
                        return;
                    }

                    if (String.Compare(item.Header.ToString(), resources.Locale.Resources.mnu_Title_MellatiaLink, true) == 0)
                    {
                        this.MenuEvent_OnMellatiaLinkClicked();
                        return;
                    }
                    if (String.Compare(item.Header.ToString(), resources.Locale.Resources.mnu_Title_RQMShowPrinter, true) == 0)
                    {
                        this.MenuEvent_OnRQMShowClientPrinters();
                        return;
                    }
                    if (String.Compare(item.Header.ToString(), resources.Locale.Resources.mnu_Title_About, true) == 0)
                    {
                        this.MenuEvent_OnShowAbout();
                        return;
                    }

                    if (String.Compare(item.Header.ToString(), resources.Locale.Resources.Title_PrinterDiagnostic, true) == 0)
                    {
                        this.MenuEvent_OnRQMShowPrinterDiagnostic();
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Show Popup settings
        /// </summary>
        private void MenuEvent_OnShowSettings()
        {
            Program.Instance.DisplaySettingsWindow();
        }

        /// <summary>
        /// Show debug window
        /// </summary>
        private void MenuEvent_OnShowDebugWindow()
        {
            try
            {
                Program.Instance.ShowMainWindow();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }

        private void MenuEvent_OnRefreshData()
        {
            // The refresh runs on a new task, so the download does not block the UI thread. The
            // flag makes overlapping clicks return without starting a second download.
            Task t = new Task(() =>
            {
                if (isRefreshInProgress)
                    return;

                isRefreshInProgress = true;

                try
                {
                    // Plugins are notified only after the configuration download returns without
                    // throwing; if it throws, the exception is logged and no notification is sent.
                    Program.Instance.ConfigWatcher.DownloadPopupConfiguration(DalvoZa.Popup.Data.ActionAreaFlag.ManualRefresh);
                    Program.Instance.NotifyPluginToRefreshData();
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "Runtime-NotificationWindow.MenuEvent_OnRefreshData");
                }
                finally
                {
                    // The finally block clears the flag even after a failure, so later refreshes
                    // can run.
                    isRefreshInProgress = false;
                }
            });
            t.Start();
        }

        private void MenuEvent_OnMellatiaLinkClicked()
        {
        }

        private void MenuEvent_OnRQMShowClientPrinters()
        {
            Program.Instance.RQMShowClientPrinters();
        }

        private void MenuEvent_OnRQMShowPrinterDiagnostic()
        {
            try
            {
                LogHelper.LogInformation("MenuEvent_OnRQMShowPrinterDiagnostic called.");

                // The workstation entity supplies the user name that goes into the query key.
                DalvoZa.Business.Entity.WM.WorkstationsEntity ws = DalvoZa.Business.Entity.WM.WorkstationsEntity.CreateNewInstance(true);
                // The key is "key=" followed by Encript applied to the user name with a "00_"
                // prefix.
                var key = "key=" + ExtensionClass.Encript($"00_{ws.WSUser}");

                // Opens the device-list page served on this machine at the configured popup port,
                // using https when UseSSL is set and http otherwise, with the key as the query
                // string. Process.Start hands the URL to the shell's default handler.
                Process.Start($"{(Program.Instance.CurrentMellaTiaSettings.UseSSL ? "https" : "http")}://{"localhost"}:{Program.Instance.CurrentMellaTiaSettings.PopupPort}/{"rqmgetdevicelist"}?{key}");
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "MenuEvent_OnRQMShowPrinterDiagnostic failed.");
            }
        }

        /// <summary>
        /// Show About Window
        /// </summary>
        private void MenuEvent_OnShowAbout()
        {
            try
            {
                Program.Instance.DisplayAboutWindow();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "MenuEvent_OnShowAbout");
            }
        }

        /// <summary>
        /// RenderMenu
        /// </summary>
        /// <param name="item"></param>
        private void RenderMenu(MenuItem parentMenu, PluginMenuItem item,Guid pluginid)
        {
            // Each plugin item carries its plugin id and its PluginMenuItem, so the shared click
            // handler can route it back to that plugin.
            MenuItem menu = new MenuItem()
            {
                Header = item.Name,
                CommandParameter = new MenuItemData(pluginid, item)
            };

            menu.Click += Onclick_ApplicationMenu;
            System.Windows.Controls.Image Icon = null;

            // An icon file path takes precedence, and raw IconData is used only when no path is
            // set. A path to a missing file leaves the item without an icon and does not fall back
            // to IconData.
            if (!string.IsNullOrEmpty(item.IConFile))
            {
                if (File.Exists(item.IConFile))
                {
                    Icon = new System.Windows.Controls.Image();
                    Icon.Source = new BitmapImage(new Uri(item.IConFile, UriKind.Absolute));
                    menu.Icon = Icon;
                }
            }
            else if (item.IconData != null)
            {
                try
                {
                    var converter = new System.Windows.Media.ImageSourceConverter();
                    // ImageSourceConverter decodes the byte array into an image source. Data it
                    // cannot decode is logged, and the item is left without an icon.
                    var imageSource = (ImageSource)converter.ConvertFrom(item.IconData);
                    var ms = new MemoryStream(item.IconData);
                    Icon = new System.Windows.Controls.Image();
                    Icon.Source = imageSource;
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex);
                }
            }
            if (Icon != null)
            {
                menu.Icon = Icon;

            }
            // Top-level calls pass null and add straight to the tray menu; recursive calls pass
            // the new item as the parent.
            if (parentMenu != null)
            {
                parentMenu.Items.Add(menu);
            }
            else
            {
                ContextMenu_systemtray.Items.Add(menu);
            }

            // Children are rendered, recursively, only for SubMenu-level items, and all carry the
            // same plugin id as their top-level item.
            if (item.MenuLevel == MenuType.SubMenu
                && item.SubMenuItems != null)
            {
                foreach (PluginMenuItem subItem in item.SubMenuItems)
                {
                    RenderMenu(menu, subItem, pluginid);
                }
            }
        }

        /// <summary>
        /// Get separator item to embed in menu
        /// </summary>
        /// <returns></returns>
        private Separator GetNewSeperator()
        {
            return new Separator();
        }

        /// <summary>
        /// Tray Mouse Move Handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TrayMouseMoveHandler(object sender, RoutedEventArgs e)
        {
            // The tooltip is fetched again from the plugin runtime every time the mouse moves over
            // the tray icon.
            notifyIcon.ToolTipText = Program.Instance.PluginRuntime.GetToolTipMessage();
        }

        /// <summary>
        /// Menu Item container to encapsulate menu item data
        /// </summary>
        private class MenuItemData
        {
            public MenuItemData()
            { }

            /// <summary>
            /// Pairs a plugin id with its menu item; host-built items pass Guid.Empty and null,
            /// which steers them to header matching in the click handler.
            /// </summary>
            public MenuItemData(Guid p, PluginMenuItem pi)
            {
                PluginId = p;
                MenuItem = pi;
            }

            public Guid PluginId { get; set; }
            public PluginMenuItem MenuItem { get; set; }
        }
    }
}
