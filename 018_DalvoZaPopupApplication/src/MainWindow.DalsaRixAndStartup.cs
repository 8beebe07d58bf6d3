using DalvoZa.Data;
using DalvoZa.Net;
using DalvoZa.Popup.Application.NotificationIcon;
using DalvoZa.DataCache;
using System;
using System.Windows;
using System.Windows.Controls;
using Cyvaro.FrameWork;
using System.Collections;
using System.Threading;
using System.Linq;
using System.Text;
using System.Collections.Generic;
using System.Diagnostics;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using System.Windows.Automation.Peers;

namespace DalvoZa.Popup.Application {
    public partial class MainWindow : Window, IActivityDownloadCallback, System.ComponentModel.INotifyPropertyChanged, System.Windows.Markup.IComponentConnector, System.Windows.Markup.IStyleConnector {

        private void InitDalsaRixData()
        {
            var _userSettings = new UserApplicationSettings();
            // Set each field with the values stored in application settings.
            string firstname = _userSettings.FirstName;
            string lastname = _userSettings.LastName;
            string email = _userSettings.Email;
            string phone = _userSettings.Phone;
            
            string pdnumber = _userSettings.PONumber;
            string description = _userSettings.SpecialInstructions;
            var prog = ((App)App.Current).ProgramInstance;

            // If stored values are empty for app settings, pickup from UserDetails
            // Don't overwrite non-empty values.
            if (string.IsNullOrEmpty(firstname)
                || string.IsNullOrEmpty(lastname)
                || string.IsNullOrEmpty(email))
            {
                var userPrefs = prog.UserPrefManager.GetUserDetails();
                if (userPrefs != null)
                {
                    if (string.IsNullOrEmpty(firstname))
                    {
                        firstname = userPrefs.FirstName;
                    }
                    if (string.IsNullOrEmpty(lastname))
                    {
                        lastname = userPrefs.LastName;
                    }
                    if (string.IsNullOrEmpty(email))
                    {
                        email = userPrefs.Email;
                    }
                }
            }
            TextBox_PO_number.Text = pdnumber;
            TextBox_FirstName.Text = firstname;
            TextBox_Email.Text = email;
            TextBlock_Description.Text = description;
            // Current user location
            string currentLocation = _userSettings.CurrentZip;
            if (!string.IsNullOrEmpty(TextBox_City.Text))
            {
                currentLocation = currentLocation + " : " + TextBox_City.Text;
            }
            if (string.IsNullOrEmpty(currentLocation))
            {
                currentLocation = ResourceManager.Instance.GetString("text_edit_location");
            }
            this.label_CurrentZip.Content = currentLocation;
            // My Info screen
            TextBox_LastName.Text = lastname;         
            TextBox_Phone.Text = phone;

            TextBox_Address.Text = _userSettings.SenderAddress;
            TextBox_Country.Text = _userSettings.SenderCountry;
            TextBox_ZipCode.Text = _userSettings.CurrentZip;
            TextBox_State.Text = _userSettings.SenderState;
            TextBox_City.Text = _userSettings.SenderCity;
            CustomDateTimeContol_DueDate.Value = GetDueDateAndTime();
            
            // Init shipping information.
            UpdateShippingInfo();
            // Screen 1 - My info
            UpdateMyInfo();
        }     

        #region Public Methods
        public void ProcessOnEnddalsaRixRequest(bool isJobCancelled = false)
        {
            try
            {
                if (!isJobCancelled)
                {
                    if (!ProcessDalsaRixUpload())
                    {
                        return;
                    }
                }
                
                if ((_RequestType == RequestType.iShipDocFile))
                {
                    if (HasAnyPendingActivities)
                    {
                        _RequestType = RequestType.Activity;
                        StartLocalPoling();
                        StartActivityMonitorTimer();
                        ProcessUIFordalsaRixJob();
                        RenderActivities();
                        return;
                    }
                    else
                    {
                        System.EventHandler<System.EventArgs> handler = _onCompleteRequest;
                        if (handler != null)
                        {
                            EventArgs e = new EventArgs();
                            handler(this, e);
                        }
                    }

                    OnPreEndRequest();
                    _currentRequest = null;
                    OnEndRequest();
                }                

            }
            catch (Exception exception)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("ProcessOnEnddalsaRixRequest", exception);
            }
        }

        private bool ProcessDalsaRixUpload() {
            try {
                // Validate the mandatory fields.
                if (!ValidateAndSaveForDalsaRix()) {
                    return false;
                }
                IList<ActivityDispatch> areadyfinishedActivties = _currentRequest.List.QueryActivityByState(ActivityState.Completed, eActivityStatus.NotStarted);
                DalsaRixRequest dalsarixReq = new DalsaRixRequest();
                dalsarixReq.Activities = areadyfinishedActivties.ToList();
                dalsarixReq.UserAction = areadyfinishedActivties[0].notification.Action;

                if (_dc != null && _dc.Settings != null)
                {
                    dalsarixReq.PartnerTokenKey = _dc.Settings.Dalsarix_PartnerID;
                    dalsarixReq.ServiceURL = _dc.Settings.Dalsarix_ServiceURL;
                    dalsarixReq.PWPUserID = _dc.Settings.Dalsarix_User;
                    dalsarixReq.PWPAccountID = _dc.Settings.DalsaRix_AccountID;
                }

                string message = ResourceManager.Instance.GetString("dalsarix_placeorder_message");
                if (!ShowYesNoDialogEx(message, false))
                {
                    foreach (var itmActivty in ListBox_activities.Items)
                    {
                        if (((ActivityDispatch)itmActivty).State == ActivityState.Completed)
                        {
                            ((ActivityDispatch)itmActivty).StatusEnum = eActivityStatus.Error;
                        }
                    }
                    return false;
                }
                DalsaRixHandler.HandleRequest(dalsarixReq);

                if (_currentRequest != null)
                {
                    List<ActivityDispatch> actNextClick = new List<ActivityDispatch>();
                    foreach (ActivityDispatch activity in _currentRequest.List.Activities)
                    {
                        if (activity.IsFileOnlyActivity)
                        {
                            actNextClick.Add(activity);
                        }
                    }
                    foreach (ActivityDispatch activity in actNextClick)
                    {
                        _currentRequest.List.Activities.Remove(activity);
                    }
                }
                ProcessUploadActivity();
                return true;
                
            }
            catch (Exception ex) {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("ProcessDalsaRixUpload", ex);
            }
            return false;
        }

        public void HandledalsaRixIntegration()
        {
            try
            {
                //Stop Polling
                StopLocalPolling();
                StopActivityMonitorTimer();

                ProcessUIFordalsaRixJob();
                ProcessFilePathsForActivity();
                RenderActivities();
            }
            catch (Exception exception)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("HandledalsaRixIntegration", exception);
            }            
        }

        private void ProcessFilePathsForActivity()
        {
            try
            {
                IList<ActivityDispatch> areadyfinishedActivties
                        = _currentRequest.List.QueryActivityByState(
                        ActivityState.Completed,
                            eActivityStatus.Error);
                if (areadyfinishedActivties != null)
                {
                    BPHelperWrapper bpHelper = new BPHelperWrapper();
                    foreach (ActivityDispatch a in areadyfinishedActivties)
                    {
                        if (!a.IsValidFile)
                        {
                            string filename = string.Empty;
                            BPHelperWrapper.ComputeFullPathForActivity(a, bpHelper, out filename);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("ProcessFilePathsForActivity", exception);
            }
        }
        #endregion

        #region Events Raised by the UI
        private void SelectFileClick(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog fileDialog = new Microsoft.Win32.OpenFileDialog();
            bool? fileSelected = fileDialog.ShowDialog();
            if ((fileSelected.HasValue) && (fileSelected.Value))
            {
                var rightClickActivity = (ActivityDispatch)ListBox_activities.SelectedItem;
                rightClickActivity.LocalFilePath = fileDialog.FileName;
                RenderActivities();
            }
        }
        private void RemoveFileClick(object sender, RoutedEventArgs e)
        {
            if (_currentRequest != null)
            {
                var rightClickActivity = ListBox_activities.SelectedItem as ActivityDispatch;
                if (rightClickActivity != null && rightClickActivity.IsFileOnlyActivity)
                {
                    _currentRequest.List.RemoveByFileName(rightClickActivity.LocalFilePath);
                    RenderActivities();
                }
            }
        }
        #endregion

        private void Button_savemyinfo_Click(object sender, RoutedEventArgs e)
        {
            if (ValidateDalsaRixInformation())
            {
                string firstName = TextBox_FirstName.Text;
                string lastName = TextBox_LastName.Text;
                string phone = TextBox_Phone.Text;
                string zipCode = TextBox_ZipCode.Text;
                string email = TextBox_Email.Text;
                string address = TextBox_Address.Text;
                string city = TextBox_City.Text;
                string counry = TextBox_Country.Text;
                string state = TextBox_State.Text;

                _userSettingsReader.FirstName = firstName;
                _userSettingsReader.LastName = lastName;
                _userSettingsReader.CurrentZip = zipCode;
                _userSettingsReader.Email = email;
                _userSettingsReader.Phone = phone;
                _userSettingsReader.SenderAddress = address;
                _userSettingsReader.SenderCity = city;
                _userSettingsReader.SenderCountry = counry;
                _userSettingsReader.SenderState = state;

                // Update From Address
                this.UpdateMyInfo();
                // Update To Address
                this.UpdateShippingInfo();

                popup_myinfo.IsOpen = false;
            }
        }

        private void Button_cleardestination_Click(object sender, RoutedEventArgs e)
        {
            TextBox_ChangeFirstName.Text = string.Empty;
            TextBox_ChangeLastName.Text = string.Empty;
            TextBox_ChangePhone.Text = string.Empty;
            TextBox_ChangeAddress.Text = string.Empty;
            TextBox_ChangeCity.Text = string.Empty;
            TextBox_ChangeCountry.Text = string.Empty;
            TextBox_ChangeState.Text = string.Empty;
            TextBox_ChangeZipCode.Text = string.Empty;

            this.UpdateShippingInfo();
            popup_DestinationInfo.IsOpen = false;
        }

        private void Button_savedestination_Click(object sender, RoutedEventArgs e)
        {
            if (ValiateDestinationInformation())
            {
                popup_DestinationInfo.IsOpen = false;
                this.UpdateShippingInfo();
            }
        }

        #region Private Methods

        #region Popup Code
        private void UpdateMyInfo()
        {
            string currentLocation = _userSettingsReader.CurrentZip;
            if (!string.IsNullOrEmpty(TextBox_City.Text))
            {
                currentLocation = currentLocation + " : " + TextBox_City.Text;
            }
            if (string.IsNullOrEmpty(currentLocation))
            {
                currentLocation = ResourceManager.Instance.GetString("text_edit_location");
            }
            this.label_CurrentZip.Content = currentLocation;
        }
        private void UpdateShippingInfo()
        {
            string Lable_DestAddresst = ResourceManager.Instance.GetString("text_shitptome_fromat");
            if (!string.IsNullOrEmpty(TextBox_ChangeCity.Text) && !string.IsNullOrEmpty(TextBox_ChangeZipCode.Text)
                  && !string.IsNullOrEmpty(TextBox_ChangeFirstName.Text) && !string.IsNullOrEmpty(TextBox_ChangeLastName.Text)
               && !string.IsNullOrEmpty(TextBox_ChangeCity.Text) && !string.IsNullOrEmpty(TextBox_ChangeZipCode.Text)
                 && !string.IsNullOrEmpty(TextBox_ChangeState.Text))
            {

                Lable_DestAddresst = TextBox_ChangeFirstName.Text + " " + TextBox_ChangeLastName.Text;
                Lable_DestAddresst += "\n";

                Lable_DestAddresst = Lable_DestAddresst + TextBox_ChangeCity.Text + ", " + TextBox_ChangeState.Text + " " +
               TextBox_ChangeZipCode.Text;

            }
            else if (!string.IsNullOrEmpty(TextBox_City.Text)
                && !string.IsNullOrEmpty(TextBox_State.Text) && !string.IsNullOrEmpty(TextBox_ZipCode.Text))
            {
                Lable_DestAddresst = Lable_DestAddresst + " (" + TextBox_City.Text + "," + TextBox_State.Text + "," + TextBox_ZipCode.Text + ")";
            }

            Lable_DestAddress.Text = Lable_DestAddresst;
        }

        private bool ValiateDestinationInformation()
        {
            string error = string.Empty;
            if (string.IsNullOrEmpty(TextBox_ChangeFirstName.Text))
            {
                error = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), this.Lable_FirstName.Content);
                ShowErrorDialog(error, ModalDialog.Severity.Error, false);
                popup_DestinationInfo.IsOpen = true;
                return false;
            }

            error = string.Empty;
            if (string.IsNullOrEmpty(TextBox_ChangeLastName.Text))
            {
                error = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), this.Lable_LastName.Content);
                ShowErrorDialog(error, ModalDialog.Severity.Error, false);
                popup_DestinationInfo.IsOpen = true;
                return false;
            }

            error = string.Empty;
            error = string.Empty;
            if (string.IsNullOrEmpty(TextBox_ChangePhone.Text))
            {
                error = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), this.Lable_Phone.Content);
                ShowErrorDialog(error, ModalDialog.Severity.Error, false);
                popup_DestinationInfo.IsOpen = true;
                return false;
            }

            error = string.Empty;
            if (string.IsNullOrEmpty(TextBox_ChangeZipCode.Text))
            {
                error = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), this.label_Zip.Content);
                ShowErrorDialog(error, ModalDialog.Severity.Error, false);
                popup_DestinationInfo.IsOpen = true;
                return false;
            }

            error = string.Empty;
            if (string.IsNullOrEmpty(TextBox_ChangeAddress.Text))
            {
                error = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), this.Lable_Address.Content);
                ShowErrorDialog(error, ModalDialog.Severity.Error, false);
                popup_DestinationInfo.IsOpen = true;
                return false;
            }

            error = string.Empty;
            if (string.IsNullOrEmpty(TextBox_ChangeCity.Text))
            {
                error = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), this.Lable_City.Content);
                ShowErrorDialog(error, ModalDialog.Severity.Error, false);
                popup_DestinationInfo.IsOpen = true;
                return false;
            }

            error = string.Empty;
            if (string.IsNullOrEmpty(TextBox_ChangeCountry.Text))
            {
                error = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), this.Lable_Country.Content);
                ShowErrorDialog(error, ModalDialog.Severity.Error, false);
                popup_DestinationInfo.IsOpen = true;
                return false;
            }

            error = string.Empty;

            if (string.IsNullOrEmpty(TextBox_ChangeState.Text))
            {
                error = string.Format(ResourceManager.Instance.GetString("error_message_sleect_filed_format"), this.Lable_State.Content);
                ShowErrorDialog(error, ModalDialog.Severity.Error, false);
                popup_DestinationInfo.IsOpen = true;
                return false;
            }
            error = string.Empty;
            return true;
        }
        #endregion

        #region Code for blnd settings.
        private Visibility BatchButtonVisibility()
        {
            if ((this._dc.Settings.MaxBatchPrintTimeOutinSeconds == 0) ||
              (this._dc.Settings.MaxBatchPrintCount == 0))
                return Visibility.Hidden;
            else
                return Visibility.Visible;
        }

        #endregion
        #endregion

        #region Private Fields

        private Int32 _height = 430;
        private UserApplicationSettings _userSettingsReader = new UserApplicationSettings();


        ActivityPolling _activitypoling = new ActivityPolling();
        RequestType _RequestType = RequestType.Activity;
        private System.Windows.Threading.DispatcherTimer _SnoozeTimer = new System.Windows.Threading.DispatcherTimer();

        private bool IsProejctEnabled = true;
        private bool IsPhasesEnabled = true;

        private bool IsBillCodeEnabled = true;

        private bool IsCustomFiledEnabled = true;

        private bool IsNotesEnabled = true;

        private bool IsMediaEnabled = true;

        private double _width_GridWarning = 276;
        private string _UnlistedProjectNumber = string.Empty;
        private string _UnlistedPhaseNumber = string.Empty;
        private Separator separator = new Separator() { Visibility = Visibility.Collapsed };
        private IList<string> contextMenuItemHeaders = new List<string>() { "menu_refreshcache", "menu_downloadfavourites", "menu_showsettings"
				, "menu_showpendingjobs", "menu_showpopup", "menu_endBatch", "menu_myActivities"};


        string currentNotifyIcon = "app_icon_connected.ico";
        #endregion

        #region Methods
        public MainWindow() {
            Thread.CurrentThread.CurrentUICulture = Thread.CurrentThread.CurrentCulture;
            InitializeComponent();
            this.DataContext = this;
            CreateControls();
            RegisterEvents();
            RegisterControlEvents();
            InitializeTaskbar();
            this.InitControls();
            this.Dispatcher.UnhandledException += new System.Windows.Threading.DispatcherUnhandledExceptionEventHandler(Dispatcher_UnhandledException);
            this.Loaded += new System.Windows.RoutedEventHandler(MainWindow_Loaded);
            notifyIcon.TrayMouseDoubleClick += new System.Windows.RoutedEventHandler(notifyIcon_TrayMouseDoubleClick);

            StartActivityMonitorTimer();

        }

        private void MainWindow_Loaded(object sender, System.Windows.RoutedEventArgs e)
        {
            IntPtr hwnd = new System.Windows.Interop.WindowInteropHelper(this).Handle;
            System.Windows.Interop.HwndSource.FromHwnd(hwnd).AddHook(new System.Windows.Interop.HwndSourceHook(WndProc));
        }

        private IntPtr WndProc(IntPtr hwnd, int msg, IntPtr wParam, IntPtr lParam, ref bool handled)
        {
            if (msg == WM_SYSCOMMAND && wParam == (IntPtr)SC_KEYMENU)
            {
                handled = true;
            }

            return IntPtr.Zero; 
        }

        void Dispatcher_UnhandledException(object sender, System.Windows.Threading.DispatcherUnhandledExceptionEventArgs e)
        {
            Cyvaro.FrameWork.LogManagement.LogManager.Trace("Dispatcher_UnhandledException", Cyvaro.FrameWork.LogManagement.TraceCategoryType.Error, e.Exception != null ? e.Exception.ToString() : "Null Error exception");
            ShowErrorDialog(e.Exception != null ? e.Exception.Message : "Error", ModalDialog.Severity.Error, false);
            e.Handled = true;
        }
        private void Window_Loaded(object sender, RoutedEventArgs e) {
        }
        private void Image_ImageFailed(object sender, ExceptionRoutedEventArgs e) {

        }
        #endregion

    }
}
