namespace DalvoZa.Popup.Service
{
	using System;
	using System.Diagnostics;
	using System.IO;
	using System.ServiceProcess;
	using DalvoZa.LogManagement;
	using System.Configuration.Install;
	using System.ComponentModel;

	/// <summary>
	/// RunInstaller(true) lets InstallUtil and setup custom actions find this installer by
	/// reflection.
	/// </summary>
	[RunInstaller(true)]
	public class PopupServiceInstaller : Installer
	{
		private IContainer components = null;

		#region [ Constructor ]

		/// <summary>
		/// Constructor of the PopupServiceInstaller
		/// </summary>
		public PopupServiceInstaller()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			var processInstaller = new ServiceProcessInstaller();

			//Run this service in Local System Context.
			//Local System has more privileges than Administrator.
			processInstaller.Account = ServiceAccount.LocalSystem;

			var serviceInstaller = new ServiceInstaller();

			//Automatic Start, Starts the service after Windows boots
			serviceInstaller.StartType = ServiceStartMode.Automatic;
			// Delayed auto start runs the service shortly after the other automatic services, not
			// during boot itself.
			serviceInstaller.DelayedAutoStart = true;
			// The service control manager will not start this service until the RPC service is
			// running.
			serviceInstaller.ServicesDependedOn = new String[] { "RpcSs" };

			//Service Name. Same as in the Constants of the Popup Service class
			serviceInstaller.ServiceName = InstallUtil.SERVICE_NAME;

			//Display Name of the service in Control Panel->Services
			//This name needs to be specific to a bureau.
			serviceInstaller.DisplayName = InstallUtil.SERVICE_DISPLAY_NAME;
			serviceInstaller.Description = InstallUtil.SERVICE_DISPLAY_NAME;
			// AfterInstall runs only once the service is registered, so it can be started and
			// configured here.
			serviceInstaller.AfterInstall += new InstallEventHandler(AfterInstall);

			//Add the installers to the Installer's collection
			Installers.Add(processInstaller);
			Installers.Add(serviceInstaller);
		}

		void AfterInstall(object sender, InstallEventArgs e)
		{
			// Each step logs its own failures and nothing is rethrown, so a start or recovery
			// failure never rolls back the install.
			try
			{
				StartService();
				SetRecoveryOptions();
			}
			catch (Exception ex)
			{
				LogHelper.LogException(ex, "PopupServiceInstaller-AfterInstall");
			}
		}

		private void StartService()
		{
			try
			{
				ServiceController serviceController = new ServiceController(InstallUtil.SERVICE_NAME);
				// Only a stopped service is started; a service that is already running or pending
				// is left alone.
				if (serviceController.Status == ServiceControllerStatus.Stopped)
				{
					serviceController.Start();
					// A timeout here throws and is caught below, so the install still continues.
					serviceController.WaitForStatus(ServiceControllerStatus.Running, new TimeSpan(0, 0, 30)); //Total 30 second wait for service to become running.
				}
			}
			catch (Exception ex)
			{
				LogHelper.LogException(ex, "Start Service Failed");
			}

		}

        private void SetRecoveryOptions()
        {
            const int RestartInterval1 = 60000;   // 1 minute
            const int RestartInterval2 = 120000;  // 2 minutes
            const int RestartInterval3 = 300000;	// 5 minutes
			int exitCode;
			using (Process process = new Process())
            {
				ProcessStartInfo startInfo = process.StartInfo;
				startInfo.FileName = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.System), "sc.exe");
				startInfo.WindowStyle = ProcessWindowStyle.Hidden;
				// sc needs a space after each "=". Delays are in milliseconds: restart after 1, 2
				// and then 5 minutes, and the last action repeats for later failures.
				startInfo.Arguments = string.Format("failure \"{0}\" reset= 0 actions= restart/{1}/restart/{2}/restart/{3}", InstallUtil.SERVICE_NAME, RestartInterval1, RestartInterval2, RestartInterval3);
				process.Start();
				// This waits with no timeout, so the installer blocks until sc exits.
				process.WaitForExit();
				exitCode = process.ExitCode;
			}

			if (exitCode == 0)
			{
				//success	
			}
			else
			{
				// A nonzero exit is only logged and the install still completes.
				LogHelper.LogError("Start Service SetRecoveryOptions  Failed");
				//continue  Installer can finish.
			}
        }

        #endregion

        #region [ Reference clean up code. Required ]

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
	}
}
