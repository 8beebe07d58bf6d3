using System.Drawing;
using System.Windows.Forms;

namespace Abacus.RemoteAgent.Common
{
    /// <summary>
    /// The screens' message box: OK, and with the close option also Close (Cancel), which callers
    /// take as the end of the request.
    /// </summary>
    public class frmCustomMessageBox : Form
    {
        private frmCustomMessageBox(string title, string message, bool withCloseOption)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = MinimizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new Size(420, 130);
            Controls.Add(new Label { Text = message, Location = new Point(12, 12), Size = new Size(396, 72) });
            Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(332, 94), Size = new Size(76, 26) };
            Controls.Add(ok);
            AcceptButton = ok;
            if (withCloseOption)
            {
                Button close = new Button { Text = "Close", DialogResult = DialogResult.Cancel, Location = new Point(250, 94), Size = new Size(76, 26) };
                Controls.Add(close);
                CancelButton = close;
            }
        }

        public static DialogResult ShowMessage(Form parent, string title, string message, bool withCloseOption)
        {
            using (frmCustomMessageBox box = new frmCustomMessageBox(title, message, withCloseOption))
            {
                return parent == null ? box.ShowDialog() : box.ShowDialog(parent);
            }
        }
    }
}
