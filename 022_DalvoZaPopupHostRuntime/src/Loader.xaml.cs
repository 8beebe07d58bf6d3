/*
 * A loading window that shows a message; the second constructor centers it on a parent window, but
 * only when that parent is already loaded.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace DalvoZa.Popup.Host.Runtime
{
    /// <summary>
    /// Interaction logic for Loader.xaml
    /// </summary>
    public partial class Loader : Window
    {
        public Loader()
        {
            InitializeComponent();
        }

        public Loader(string textMessage = null, Window parent = null)
        {
            InitializeComponent();
            // A parent that is null or not yet loaded is ignored, so the window gets no owner and
            // is centered on the screen instead.
            var parentLoaded = parent != null && parent.IsLoaded;
            Owner = parentLoaded ? parent : null;
            WindowStartupLocation = parentLoaded ? WindowStartupLocation.CenterOwner : WindowStartupLocation.CenterScreen;
            txtLoading.Text = textMessage;
        }
    }
}
