using DalvoZa.LogManagement;
using System;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Finds a user, group or computer of the user's domain by name; the picked object goes to the
    /// web console (NotifyManager "openadobjselector", reference p1) as an ActiveDirectoryObjectDTO.
    /// </summary>
    public class frmADObjectSelector : Form
    {
        private readonly string _refId;
        private readonly TextBox _name = new TextBox { Location = new Point(12, 12), Size = new Size(310, 22) };
        private readonly Button _search = new Button { Text = "Search", Location = new Point(332, 10), Size = new Size(76, 26) };
        private readonly ListBox _results = new ListBox { Location = new Point(12, 44), Size = new Size(396, 260) };
        private readonly Button _select = new Button { Text = "Select", Location = new Point(332, 316), Size = new Size(76, 26) };

        public frmADObjectSelector(string p1)
        {
            _refId = p1;
            Text = "Abacus Remote Agent - Select object";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(420, 352);
            _results.DisplayMember = "Name";
            Controls.AddRange(new Control[] { _name, _search, _results, _select });
            AcceptButton = _search;
            _search.Click += (s, e) => Search();
            _select.Click += (s, e) => frmADTree.SendSelected(this, "openadobjselector", _refId, _results.SelectedItem as DirectoryEntry);
            FormClosed += (s, e) => ProgramManager.Instance.CloseApplication();
        }

        public void ActivateWindow()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        private void Search()
        {
            _results.Items.Clear();
            string name = _name.Text.Trim().Replace("\\", "\\5c").Replace("*", "\\2a").Replace("(", "\\28").Replace(")", "\\29");
            if (name.Length == 0)
                return;
            try
            {
                using (DirectorySearcher searcher = new DirectorySearcher(frmADTree.GetDomainRoot()))
                {
                    searcher.Filter = string.Format("(&(|(objectClass=user)(objectClass=group)(objectClass=computer))(|(cn=*{0}*)(sAMAccountName=*{0}*)))", name);
                    searcher.SizeLimit = 200;
                    foreach (SearchResult result in searcher.FindAll())
                        _results.Items.Add(result.GetDirectoryEntry());
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "frmADObjectSelector.Search failed.");
                MessageBox.Show(this, "The Active Directory cannot be reached.", Text);
            }
        }
    }
}
