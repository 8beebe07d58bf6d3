using System;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// The fields and events of MainWindow that its other pieces use and none of them declares.
    /// </summary>
    public partial class MainWindow
    {
        /// <summary>The data cache of the request on screen (the primary server's or a remote one).</summary>
        private DalvoZa.DataCache.DataCache _dc;

        /// <summary>The request on screen, null when the popup is idle.</summary>
        private DalvoZa.Data.ActivityDispatchRequest _currentRequest;

        private bool _IsUnlistedItemSelected;

        private FavListDisplay _favDisplay = FavListDisplay.AllFavourites;

        private int _CurrentSnoozeClicksCount;

        /// <summary>Follows _dc without keeping it alive.</summary>
        private WeakReference wrf2dc;

        /// <summary>The activity watchdog timer (StartActivityMonitorTimer).</summary>
        private DispatcherTimer dispatcherTimer;

        /// <summary>True while the file list is expanded, so the next resize click restores it.</summary>
        private bool gResizeStandard;

        /// <summary>Backing field of OnCompleteRequest.</summary>
        private EventHandler<EventArgs> _onCompleteRequest;

        /// <summary>The completion event (OnCompleteRequest) under the name a notification's answer raises it by.</summary>
        private EventHandler<EventArgs> RequestProcessingCompleted { get { return _onCompleteRequest; } }

        /// <summary>The foreground of the project and phase text before an unlisted entry turned it red.</summary>
        private Brush Brush_default_projectphase;

        private TextBox TextBox_Project_ComboBox;
        private TextBox TextBox_Phase_CombobBox;

        private MenuItem endbatchMenuItem;
        private MenuItem showpopupMenuItem;
        private MenuItem showmyActivity;
    }
}
