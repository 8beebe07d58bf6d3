using Abacus.Remote.Data;
using Abacus.RemoteAgent.Common;
using Abacus.RemoteAgent.Helper;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Makes a printing profile for the web console's driver: InitData installs a temporary queue
    /// with that driver, the user sets its printing preferences, Save exports them as a profile,
    /// uploads it with its settings and tells the console the profile's id. The temporary queue and
    /// file go when the agent closes (ProgramManager.CleanUpProfileDetails).
    /// </summary>
    public class frmPrinterProfile : Form
    {
        private readonly ProfileConfiguration _configuration;
        private readonly TextBox _title = new TextBox { Location = new Point(100, 12), Size = new Size(308, 22) };
        private readonly TextBox _comments = new TextBox { Location = new Point(100, 42), Size = new Size(308, 22) };
        private readonly Button _preferences = new Button { Text = "Preferences...", Location = new Point(12, 80), Size = new Size(110, 26), Enabled = false };
        private readonly Button _save = new Button { Text = "Save", Location = new Point(332, 80), Size = new Size(76, 26), Enabled = false };

        public frmPrinterProfile(ProfileConfiguration configuration)
        {
            _configuration = configuration;
            Text = "Abacus Remote Agent - Printer profile";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(420, 118);
            _title.Text = configuration.Title;
            _comments.Text = configuration.Comments;
            Controls.Add(new Label { Text = "Title:", Location = new Point(12, 15), Size = new Size(84, 18) });
            Controls.Add(new Label { Text = "Comments:", Location = new Point(12, 45), Size = new Size(84, 18) });
            Controls.AddRange(new Control[] { _title, _comments, _preferences, _save });
            _preferences.Click += (s, e) => new CommandHelper().ExecuteCommand(string.Format("rundll32 printui.dll,PrintUIEntry /e /n \"{0}\"", ProgramManager.Instance._ProfileTempPrinterName));
            _save.Click += (s, e) => SaveProfile();
            FormClosed += (s, e) => ProgramManager.Instance.CloseApplication();
        }

        public void ActivateWindow()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        /// <summary>
        /// Installs the temporary queue of the profile's driver and port.
        /// </summary>
        public void InitData()
        {
            MessageHandler messages = ProgramManager.Instance.MessageHandler;
            messages.ShowMessageWithLoader(this, "Preparing the printer...");
            Task.Run(() =>
            {
                string errMessage = "Failed to prepare the printer for the profile.";
                try
                {
                    DriverConfiguration driver = new ApiCommunicator(ProgramManager.Instance.AgentServerInfo).GetDriverConfiguration(_configuration.DriverId.AsGuid());
                    if (driver != null)
                    {
                        string printerName = "Abacus profile " + _configuration.SessionId;
                        PrinterInstallationRequest request = new PrinterInstallationRequest
                        {
                            RequestId = Guid.NewGuid(),
                            PrinterDetails = new PrinterConfiguration
                            {
                                Type = PrinterTypeEnum.LocalTempPrinter,
                                PrinterName = printerName,
                                DriverName = driver.ModelName,
                                DriverArchitecture = driver.DriverArchitecture,
                                DriverClassType = driver.DriverClass,
                                PortConfiguration = new PrinterPortConfiguration
                                {
                                    PortType = _configuration.DevicePortType,
                                    PrinterIPAddress = _configuration.DeviceIP,
                                    PortDetails = _configuration.DevicePort.AsString()
                                }
                            },
                            DriverDetails = driver,
                            UserConfiguration = ProgramManager.Instance.LogedOnUserConfiguration
                        };
                        if (new PrinterManger().InstallPrinter(request, out errMessage))
                        {
                            ProgramManager.Instance._ProfileTempPrinterName = printerName;
                            BeginInvoke(new Action(() => { _preferences.Enabled = _save.Enabled = true; }));
                            messages.CloseLoader(this);
                            return;
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "frmPrinterProfile.InitData failed.");
                }
                messages.ShowMessageWithCloseOption(this, Text, errMessage);
            });
        }

        private void SaveProfile()
        {
            _configuration.Title = _title.Text;
            _configuration.Comments = _comments.Text;
            _save.Enabled = false;
            MessageHandler messages = ProgramManager.Instance.MessageHandler;
            messages.ShowMessageWithLoader(this, "Saving the profile...");
            Task.Run(() =>
            {
                string message = "Failed to save the profile.";
                try
                {
                    string printerName = ProgramManager.Instance._ProfileTempPrinterName;
                    string profilePath = new CommonHelper().GetProfileStorePath(_configuration.SessionId);
                    ProgramManager.Instance._ProfileExportFilePath = profilePath;
                    LogHelper.LogInformation("frmPrinterProfile.SaveProfile: Creating new profile");
                    string errMessage;
                    if (new PrinterManger().CreateProfile(printerName, profilePath, out errMessage))
                    {
                        PrinterPropInfo properties = new PrinterPropHelper().LoadPrinterSettings(printerName);
                        if (properties != null)
                        {
                            _configuration.ColorInfo = properties.SupportColor;
                            _configuration.PageInfo = properties.AvilablePaperSize;
                            _configuration.DuplexInfo = properties.SupportDuplex;
                            _configuration.ResolutionInfo = properties.Resolution;
                        }
                        _configuration.ProfileFilePath = profilePath;
                        ApiCommunicator api = new ApiCommunicator(ProgramManager.Instance.AgentServerInfo);
                        Guid profileId;
                        if (api.UploadProfile(_configuration, RqmServiceCallingMode.RemoteAgent_Console, out profileId))
                        {
                            api.NotifyManager("profile", _configuration.SessionId, profileId.ToString());
                            message = "The profile is saved.";
                        }
                    }
                    else
                        message = errMessage;
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "frmPrinterProfile.SaveProfile failed.");
                }
                messages.ShowMessageWithCloseOption(this, Text, message);
            });
        }
    }
}
