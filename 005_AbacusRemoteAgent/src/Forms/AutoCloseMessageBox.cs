using System;
using System.Drawing;
using System.Windows.Forms;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// A message with an error or success icon that closes itself after the given seconds (or on
    /// OK); its request is then done, so the agent ends.
    /// </summary>
    public class AutoCloseMessageBox : Form
    {
        private readonly Timer _timer = new Timer();

        public AutoCloseMessageBox(int seconds, string message, MessageIconYype icon)
        {
            Text = "Abacus Remote Agent";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(440, 130);
            PictureBox picture = new PictureBox
            {
                Image = (icon == MessageIconYype.Error ? SystemIcons.Error : SystemIcons.Information).ToBitmap(),
                Location = new Point(12, 12),
                Size = new Size(32, 32)
            };
            Label text = new Label { Text = message, Location = new Point(56, 12), Size = new Size(372, 72) };
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(352, 94), Size = new Size(76, 26) };
            ok.Click += (s, e) => Close();
            Controls.AddRange(new Control[] { picture, text, ok });
            AcceptButton = ok;
            _timer.Interval = Math.Max(1, seconds) * 1000;
            _timer.Tick += (s, e) => Close();
            Shown += (s, e) => _timer.Start();
            FormClosed += (s, e) => { _timer.Stop(); ProgramManager.Instance.CloseApplication(); };
        }
    }
}
