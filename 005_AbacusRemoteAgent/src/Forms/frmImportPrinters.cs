using Abacus.Remote.Data;
using Abacus.RemoteAgent.Helper;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZoneInfo = Abacus.Remote.Data.ZoneInfo;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Uploads printers of this computer to the server (driver, default profile and device, in the
    /// chosen zone), showing each printer's progress.
    /// </summary>
    public class frmImportPrinters : Form
    {
        private readonly CheckedListBox _printers = new CheckedListBox { Location = new Point(12, 12), Size = new Size(456, 150), CheckOnClick = true };
        private readonly ComboBox _zones = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly ComboBox _importTypes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text" };
        private readonly CheckBox _convertLPR = new CheckBox();
        private readonly ListView _progress = new ListView();
        private readonly Button _import = new Button { Text = "Import" };

        public frmImportPrinters()
        {
            Text = "Abacus Remote Agent - Import printers";
            foreach (string printer in PrinterSettings.InstalledPrinters)
                if (!printer.Contains(@"\"))
                    _printers.Items.Add(printer);
            Controls.Add(_printers);
            LayoutImportControls(this, 170, _zones, _importTypes, _convertLPR, _progress, _import);
            _import.Click += (s, e) => Import();
            Load += (s, e) => LoadZones(this, _zones);
            FormClosed += (s, e) => ProgramManager.Instance.CloseApplication();
        }

        private void Import()
        {
            ZoneInfo zone = _zones.SelectedItem as ZoneInfo;
            if (zone == null || _printers.CheckedItems.Count == 0)
                return;
            List<string> printers = _printers.CheckedItems.Cast<string>().ToList();
            PrintImportType importType = (PrintImportType)((DropdownModel)_importTypes.SelectedItem).Id;
            bool convertLPR = _convertLPR.Checked;
            _import.Enabled = false;
            Task.Run(() =>
            {
                RemoteAgentManager manager = new RemoteAgentManager();
                foreach (string printer in printers)
                {
                    ImportPrinterProgressState state = new ImportPrinterProgressState { Name = printer, ImportStatus = OperationStatus.InProgress };
                    ShowProgress(_progress, state);
                    string errMessage;
                    state.ImportStatus = manager.ImportPrinter(printer, zone.ZoneId, importType, convertLPR, out errMessage) ? OperationStatus.Completed : OperationStatus.Error;
                    state.Message = errMessage;
                    ShowProgress(_progress, state);
                }
                BeginInvoke(new Action(() => _import.Enabled = true));
            });
        }

        /// <summary>
        /// Places the zone, assignment type and LPR choices, the progress list and the button
        /// below top, and sizes the form (shared with frmImportPrintersFromFile).
        /// </summary>
        internal static void LayoutImportControls(Form form, int top, ComboBox zones, ComboBox importTypes, CheckBox convertLPR, ListView progress, Button import)
        {
            form.FormBorderStyle = FormBorderStyle.FixedDialog;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MaximizeBox = false;
            form.ClientSize = new Size(480, top + 250);
            form.Controls.Add(new Label { Text = "Zone:", Location = new Point(12, top + 3), Size = new Size(120, 18) });
            zones.Location = new Point(140, top);
            zones.Size = new Size(328, 24);
            form.Controls.Add(new Label { Text = "Queue assignment:", Location = new Point(12, top + 33), Size = new Size(120, 18) });
            importTypes.Location = new Point(140, top + 30);
            importTypes.Size = new Size(328, 24);
            importTypes.Items.AddRange(new object[]
            {
                new DropdownModel { Id = (int)PrintImportType.KeepExisting, Text = "Keep existing" },
                new DropdownModel { Id = (int)PrintImportType.OverrideExisting, Text = "Override existing" },
                new DropdownModel { Id = (int)PrintImportType.OnlyAssignment, Text = "Only assignment" }
            });
            importTypes.SelectedIndex = 0;
            convertLPR.Text = "Import raw TCP/IP ports as LPR";
            convertLPR.Location = new Point(12, top + 60);
            convertLPR.Size = new Size(456, 22);
            progress.View = View.Details;
            progress.Location = new Point(12, top + 88);
            progress.Size = new Size(456, 120);
            progress.Columns.Add("Printer", 160);
            progress.Columns.Add("Status", 90);
            progress.Columns.Add("Message", 200);
            import.Location = new Point(392, top + 216);
            import.Size = new Size(76, 26);
            form.Controls.AddRange(new Control[] { zones, importTypes, convertLPR, progress, import });
        }

        internal static void LoadZones(Form form, ComboBox zones)
        {
            Task.Run(() =>
            {
                List<ZoneInfo> zoneDetails = new ApiCommunicator(ProgramManager.Instance.AgentServerInfo).GetZoneDetails();
                form.BeginInvoke(new Action(() =>
                {
                    if (zoneDetails.IsEmptyCollection())
                    {
                        MessageBox.Show(form, "Failed to get the zones from the server.", form.Text);
                        return;
                    }
                    zones.Items.AddRange(zoneDetails.ToArray());
                    zones.SelectedIndex = 0;
                }));
            });
        }

        internal static void ShowProgress(ListView progress, ImportPrinterProgressState state)
        {
            progress.BeginInvoke(new Action(() =>
            {
                ListViewItem item = progress.Items.Cast<ListViewItem>().FirstOrDefault(i => i.Tag == state);
                if (item == null)
                {
                    item = new ListViewItem(new[] { state.Name, "", "" }) { Tag = state };
                    progress.Items.Add(item);
                }
                item.SubItems[1].Text = state.ImportStatusTxt;
                item.SubItems[2].Text = state.Message ?? string.Empty;
            }));
        }
    }
}
