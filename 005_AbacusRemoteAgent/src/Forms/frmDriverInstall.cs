using Abacus.Remote.Data;
using Abacus.RemoteAgent.Common;
using Abacus.RemoteAgent.Helper;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Printing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Uploads a driver installed on this computer to the server for the web console's driver
    /// configuration p1 (the reference the console waits on): packages the driver's folder, uploads
    /// it, checks the server has it and tells the console its id.
    /// </summary>
    public class frmDriverInstall : Form
    {
        private readonly string _driverRefId;
        private readonly ComboBox _driverName = new ComboBox { Location = new Point(12, 30), Size = new Size(396, 24) };
        private readonly CheckBox _isV4 = new CheckBox { Text = "Version 4 driver", Location = new Point(12, 62), Size = new Size(200, 22) };
        private readonly Button _upload = new Button { Text = "Upload", Location = new Point(332, 94), Size = new Size(76, 26) };

        public frmDriverInstall(string p1)
        {
            _driverRefId = p1;
            Text = "Abacus Remote Agent - Upload driver";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(420, 130);
            Controls.Add(new Label { Text = "Driver installed on this computer:", Location = new Point(12, 10), Size = new Size(396, 18) });
            Controls.AddRange(new Control[] { _driverName, _isV4, _upload });
            _upload.Click += (s, e) => PackageAndUploadDriver();
            Load += (s, e) => LoadInstalledDrivers();
            FormClosed += (s, e) => ProgramManager.Instance.CloseApplication();
        }

        public void ActivateWindow()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        private void LoadInstalledDrivers()
        {
            try
            {
                using (PrintServer server = new PrintServer())
                    foreach (string name in server.GetPrintQueues().Select(q => q.QueueDriver.Name).Distinct().OrderBy(n => n))
                        _driverName.Items.Add(name);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "frmDriverInstall.LoadInstalledDrivers failed.");
            }
        }

        private void PackageAndUploadDriver()
        {
            string driverName = _driverName.Text.Trim();
            bool isV4 = _isV4.Checked;
            if (driverName.Length == 0)
                return;
            _upload.Enabled = false;
            MessageHandler messages = ProgramManager.Instance.MessageHandler;
            messages.ShowMessageWithLoader(this, "Uploading the driver...");
            Task.Run(() =>
            {
                string message;
                try
                {
                    message = UploadDriver(driverName, isV4);
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "frmDriverInstall.PackageAndUploadDriver failed.");
                    message = "Failed to upload the driver.";
                }
                messages.ShowMessageWithCloseOption(this, Text, message);
            });
        }

        private string UploadDriver(string driverName, bool isV4)
        {
            DriverManger manger = new DriverManger();
            DriverInfDetails driverInfo = manger.CheckPrinterDetails(driverName, false, isV4);
            if (driverInfo == null || string.IsNullOrEmpty(driverInfo.InfPath))
                return "The driver is not installed on this computer.";
            string driverStorePath = new CommonHelper().GetDriverStorePath(_driverRefId);
            LogHelper.LogInformation("frmDriverInstall.PackageAndUploadDriver : Packaging driver file. file :{0}", driverStorePath);
            if (!manger.PackageDriver(Path.GetDirectoryName(driverInfo.InfPath), driverStorePath))
                return "Failed to package the driver.";
            DriverConfiguration configuration = new DriverConfiguration
            {
                DriverType = DriverType.PC,
                InfFileName = Path.GetFileName(driverInfo.InfPath),
                ModelName = driverName,
                DriverArchitecture = DriverArchitecture.X64,
                DriverClass = isV4 ? DriverClass.V4 : DriverClass.V3,
                Version = driverInfo.Version,
                DriverReference = _driverRefId
            };
            ApiCommunicator api = new ApiCommunicator(ProgramManager.Instance.AgentServerInfo);
            string errMessage;
            Guid driverId;
            if (!api.UploadDriver(_driverRefId, driverStorePath, configuration, RqmServiceCallingMode.RemoteAgent_Console, out errMessage, out driverId))
                return "Failed to upload the driver. " + errMessage;
            LogHelper.LogInformation("frmDriverInstall.VerifyDriverInstallation : Verifying uploaded driver {0}", driverId);
            if (api.GetDriverConfiguration(driverId) == null)
                return "The server does not list the uploaded driver.";
            api.NotifyManager("drvconfig", _driverRefId, driverId.ToString());
            return "The driver is uploaded.";
        }
    }
}
