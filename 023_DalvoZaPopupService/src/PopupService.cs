namespace DalvoZa.Popup.Service
{
    using System;
    using System.Collections.Generic;
    using System.ServiceProcess;
    using System.Threading.Tasks;
    using DalvoZa.Business.Entity.DC;
    using DalvoZa.Common;

    public class PopupService : ServiceBase
    {
        private System.ComponentModel.IContainer components = null;

        public PopupService()
        {
            // Power events reach OnPowerEvent only when this flag is set before the service
            // starts.
            CanHandlePowerEvent = true;
            InitializeComponent();
        }

        protected override void OnStart(string[] args)
        {
            AppDomain.CurrentDomain.UnhandledException += CurrentDomainUnhandledException;

            DalvoZa.LogManagement.LogHelper.LogDebug("Popup agent service OnStart..");
        }

        protected override void OnStop()
        {
            ServiceApplication.Instance.UnintApplication();
            base.OnStop();
            DalvoZa.LogManagement.LogHelper.LogDebug("Popup agent service OnStop..");
        }

        private static void CurrentDomainUnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Program.WriteEventLog((Exception)e.ExceptionObject);
        }

        protected override bool OnPowerEvent(PowerBroadcastStatus powerStatus)
        {
            DalvoZa.LogManagement.LogHelper.LogDebug("Popup agent service OnPowerEvent.. {0}", powerStatus.ToString());
            // Only automatic resume triggers the watcher check. That event is raised for every
            // wake from sleep, whether or not a user is present.
            if (PowerBroadcastStatus.ResumeAutomatic == powerStatus)
            {
                ServiceApplication.Instance.VerifyProcessWatcherTimerOnSleep();
            }

            return base.OnPowerEvent(powerStatus);
        }


        protected override void OnSessionChange(SessionChangeDescription changeDescription)
        {
            var reason = changeDescription.Reason;
            // Logoff, lock and other session changes are ignored.
            if (reason == SessionChangeReason.SessionLogon || reason == SessionChangeReason.SessionUnlock)
            {
                DalvoZa.LogManagement.LogHelper.LogDebug(">>> System Log On Time: \t " + DateTime.Now + Environment.NewLine);
                NotifyRuntimeOnSessionChange();
            }
        }

        /// <summary>
        /// Handle Popup service session change event.
        /// Ie., on WinLogon/Unlock notify the runtime host.
        /// </summary>
        private void NotifyRuntimeOnSessionChange()
        {
            try
            {
                PopupMessage popupMessage = new PopupMessage();
                popupMessage.MessageList = new List<PluginMessage>();

                PluginMessage pluginMessage = new PluginMessage();
                pluginMessage.PluginID = "host"; //Send message to host
                pluginMessage.MessageList = new List<Message>();

                Message message = new Message();
                // Sent as a Response so that a host with no handler for it does not show the
                // message as a popup.
                message.Type = DalvoZa.Common.MessageType.Response; //Set the msg type to response avoid message to popup in case RuntimeHost doesnt have the handler
                message.Data = "SessionChange";
                message.PluginId = "host";
                message.Command = "sessionchange";

                pluginMessage.MessageList.Add(message);

                popupMessage.MessageList.Add(pluginMessage);
                // The pipe call runs on a worker thread so the SCM callback returns at once.
                // Exceptions raised inside the task are not caught by this try block.
                Task.Factory.StartNew(() =>
                {
                    PipeHelper pipeHelper = new PipeHelper();
                    pipeHelper.ProcessMessage(popupMessage);
                });

            }
            catch (Exception sessionException)
            {
                DalvoZa.LogManagement.LogHelper.LogException(sessionException, "PopupService.NotifyRuntimeOnSessionChange failed.");
            }


        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            this.ServiceName = "Abacus.Popup.Agent";
            CanHandleSessionChangeEvent = true;
        }
    }
}
