using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Drawing;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Runs one queue job of the web client page and shows its progress and result: mode 1 installs
    /// the package p1, 2 repairs the queues p1 ("q1~q2"), 3 deletes the queue p1. Closing it ends
    /// the agent.
    /// </summary>
    public class FrmInstallStatus : Form
    {
        private readonly int _mode;
        private readonly string _p1, _p2, _p3;
        private readonly Label _status = new Label { Location = new Point(12, 12), Size = new Size(396, 48) };
        private readonly ProgressBar _progress = new ProgressBar { Style = ProgressBarStyle.Marquee, Location = new Point(12, 66), Size = new Size(396, 18) };
        private readonly Button _close = new Button { Text = "Close", Location = new Point(332, 94), Size = new Size(76, 26), Enabled = false };

        public FrmInstallStatus(int mode, string p1, string p2, string p3)
        {
            _mode = mode;
            _p1 = p1;
            _p2 = p2;
            _p3 = p3;
            Text = "Abacus Remote Agent";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(420, 130);
            _status.Text = mode == 1 ? "Installing the printer..." : mode == 2 ? "Repairing the printer queues..." : "Removing the printer queue...";
            _close.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { _status, _progress, _close });
            Shown += (s, e) => Task.Run(() => RunJob());
            FormClosed += (s, e) => ProgramManager.Instance.CloseApplication();
        }

        public void ActivateWindow()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        private void RunJob()
        {
            bool success = false;
            string errMessage = string.Empty;
            try
            {
                RemoteAgentManager manager = new RemoteAgentManager();
                if (_mode == 1)
                    success = manager.InstallPrinter(_p1.AsGuid(), out errMessage);
                else if (_mode == 2)
                    success = manager.RepairQueues(_p1, out errMessage);
                else
                    success = manager.DeleteQueue(_p1, out errMessage);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "FrmInstallStatus.RunJob failed. Mode: {0}", _mode);
                errMessage = ex.Message;
            }
            string done = _mode == 1 ? "The printer is installed." : _mode == 2 ? "The printer queues are repaired." : "The printer queue is removed.";
            string text = success ? done : "The job failed. " + errMessage;
            BeginInvoke(new Action(() =>
            {
                _progress.Style = ProgressBarStyle.Continuous;
                _progress.Value = success ? _progress.Maximum : 0;
                _status.Text = text;
                _close.Enabled = true;
            }));
        }
    }
}
