using System.Drawing;
using System.Windows.Forms;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Shown for a moment when the agent is started again while it still works on a request.
    /// </summary>
    public class frmBusey : Form
    {
        public frmBusey()
        {
            Text = "Abacus Remote Agent";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            TopMost = true;
            ClientSize = new Size(360, 70);
            Controls.Add(new Label
            {
                Text = "The remote agent is busy with another request. Please try again when it has finished.",
                Dock = DockStyle.Fill,
                TextAlign = ContentAlignment.MiddleCenter
            });
        }
    }
}
