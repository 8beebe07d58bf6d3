/*
 * Shows an about box with the program version, the time of the last data refresh and the plugin
 * version text. It is placed beside the primary plugin window when that window's position is
 * known, or else centred in the screen's work area. The constructor sets the position before it
 * fills the labels. The cancel button only closes the window, and any failure in doing so is
 * logged.
 */
using DalvoZa.Popup.Host.HostViews;
using DalvoZa.LogManagement;
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Media.Animation;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// AboutWindow.xaml 的交互逻辑
    /// </summary>
    public partial class AboutWindow : Window
    {
        public AboutWindow()
        {
            InitializeComponent();

            //Calculate the window position
            HandleWindowPosition();

            //Kick all the ui data bidngs
            Initdata();
        }

        private void Initdata()
        {
            this.Button_cancel.Click += new System.Windows.RoutedEventHandler(Button_cancel_Click);

            //Set the window binding data
            this.Lable_version.Content = string.Format("Abacus Agent v{0}",Program.Instance.Version);
            this.Lable_LastSync.Content = string.Format("Last Synced At : {0}", Program.Instance.DCM.LastRefershTime());
            this.Lable_PluginDetails.Content = Program.Instance.PluginRuntime.GetPluginVersion();

            Button_cancel.Content = DalvoZa.Popup.Host.Runtime.resources.Locale.Resources.text_cancel;
        }

        /// <summary>
        /// Both values of the returned pair must exceed -1 to count as a known position. Item1
        /// becomes Top and Item2 becomes Left, shifted 11 units right, so (100, 200) gives Top 100
        /// and Left 211.
        /// </summary>
        public void HandleWindowPosition()
        {
            Tuple<double, double> Pos = Program.Instance.GetPrimaryPluginWindowPosition();
            if (Pos.Item1 > -1 && Pos.Item2 > -1)
            {
                this.Top = Pos.Item1;
                this.Left = (Pos.Item2 + 11);
            }
            else
            {

                Rect screenSize = System.Windows.SystemParameters.WorkArea;
                var width = this.Width;
                var height = this.Height;

                // An unset Width or Height in WPF reads as NaN, so the minimum size stands in for
                // it. With a 1920 by 1040 work area at the origin and a 400 by 300 window, this
                // yields Left 760 and Top 370.
                if (height <= 0 || double.IsNaN(height) || double.IsNegativeInfinity(height))
                {
                    height = this.MinHeight;
                }

                if (width <= 0 || double.IsNaN(width) || double.IsNegativeInfinity(width))
                {
                    width = this.MinWidth;
                }

                this.Left = screenSize.Left + ((screenSize.Width - width) / 2);
                this.Top = screenSize.Top + ((screenSize.Height - height) / 2);
            }
        }

        private void Window_LocationChanged(object sender, EventArgs e)
        {
        }

        private void WindowDragHandler(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            try
            {
            }
            catch (Exception)
            { }
        }

        private void Button_cancel_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                this.Close();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
        }
    }
}
