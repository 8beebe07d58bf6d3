using System.Drawing;
using System.Windows.Forms;

namespace Abacus.RemoteAgent.Common
{
    /// <summary>
    /// The "please wait" box a screen shows over itself while a job runs (MessageHandler).
    /// </summary>
    public class WaitForm : Form
    {
        public WaitForm(Form parent, string message)
        {
            Owner = parent;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ControlBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(320, 70);
            Controls.Add(new ProgressBar { Style = ProgressBarStyle.Marquee, Dock = DockStyle.Bottom, Height = 18 });
            Controls.Add(new Label { Text = message, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
