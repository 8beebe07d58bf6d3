using Abacus.RemoteAgent.DTO;
using Abacus.RemoteAgent.Helper;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.DirectoryServices;
using System.Drawing;
using System.Windows.Forms;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Browses the Active Directory of the user's domain as a tree; the picked object goes to the web
    /// console (NotifyManager "openadtree", reference p1) as an ActiveDirectoryObjectDTO.
    /// </summary>
    public class frmADTree : Form
    {
        private readonly string _refId;
        private readonly TreeView _tree = new TreeView { Location = new Point(12, 12), Size = new Size(396, 300) };
        private readonly Button _select = new Button { Text = "Select", Location = new Point(332, 320), Size = new Size(76, 26) };

        public frmADTree(string p1)
        {
            _refId = p1;
            Text = "Abacus Remote Agent - Active Directory";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(420, 356);
            Controls.AddRange(new Control[] { _tree, _select });
            _tree.BeforeExpand += (s, e) => LoadChildren(e.Node);
            _select.Click += (s, e) => SendSelected(_tree.SelectedNode == null ? null : _tree.SelectedNode.Tag as DirectoryEntry);
            Load += (s, e) => LoadRoot();
            FormClosed += (s, e) => ProgramManager.Instance.CloseApplication();
        }

        public void ActivateWindow()
        {
            if (WindowState == FormWindowState.Minimized)
                WindowState = FormWindowState.Normal;
            Activate();
        }

        /// <summary>
        /// The user's domain (the default naming context of RootDSE).
        /// </summary>
        internal static DirectoryEntry GetDomainRoot()
        {
            using (DirectoryEntry rootDse = new DirectoryEntry("LDAP://RootDSE"))
                return new DirectoryEntry("LDAP://" + rootDse.Properties["defaultNamingContext"].Value);
        }

        internal static ActiveDirectoryObjectDTO ToDto(DirectoryEntry entry)
        {
            return new ActiveDirectoryObjectDTO
            {
                SchemaClassName = entry.SchemaClassName,
                LDAPPath = entry.Path,
                sAMAccountName = entry.Properties.Contains("sAMAccountName") ? entry.Properties["sAMAccountName"].Value.AsString() : string.Empty
            };
        }

        /// <summary>
        /// Sends the object to the web console; the request is then done.
        /// </summary>
        internal static void SendSelected(Form form, string opcode, string refId, DirectoryEntry entry)
        {
            if (entry == null)
                return;
            if (new ApiCommunicator(ProgramManager.Instance.AgentServerInfo).NotifyManager(opcode, refId, ToDto(entry).ToXml()))
                form.Close();
            else
                MessageBox.Show(form, "Failed to send the selection to the server.", form.Text);
        }

        private void SendSelected(DirectoryEntry entry)
        {
            SendSelected(this, "openadtree", _refId, entry);
        }

        private void LoadRoot()
        {
            try
            {
                DirectoryEntry root = GetDomainRoot();
                _tree.Nodes.Add(NewNode(root));
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "frmADTree.LoadRoot failed.");
                MessageBox.Show(this, "The Active Directory cannot be reached.", Text);
            }
        }

        private static TreeNode NewNode(DirectoryEntry entry)
        {
            TreeNode node = new TreeNode(entry.Name) { Tag = entry };
            node.Nodes.Add(new TreeNode());
            return node;
        }

        private void LoadChildren(TreeNode node)
        {
            if (node.Nodes.Count != 1 || node.Nodes[0].Tag != null)
                return;
            node.Nodes.Clear();
            try
            {
                foreach (DirectoryEntry child in ((DirectoryEntry)node.Tag).Children)
                    node.Nodes.Add(NewNode(child));
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "frmADTree.LoadChildren failed.");
            }
        }
    }
}
