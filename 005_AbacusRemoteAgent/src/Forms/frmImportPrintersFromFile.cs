using Abacus.Remote.Data;
using Abacus.RemoteAgent.Helper;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Linq;
using ZoneInfo = Abacus.Remote.Data.ZoneInfo;

namespace Abacus.RemoteAgent
{
    /// <summary>
    /// Uploads the printers and drivers of a printer export file (a cabinet, extracted with the
    /// system's expand, or a zip) to the server: the file is extracted to
    /// %TEMP%\FenteMex\ExtractedContents, its XML descriptions are read for printers (PrinterName,
    /// DriverName, PortName), their TCP/IP ports (HostAddress, Protocol, Queue, PortNumber, SNMP and
    /// DoubleSpool values) and drivers (DriverName, InfPath, CDriverVersion, QDriverVersion), each
    /// driver's folder being the extracted folder that holds its INF.
    /// </summary>
    public class frmImportPrintersFromFile : Form
    {
        private readonly Button _browse = new Button { Text = "Open file...", Location = new Point(12, 10), Size = new Size(100, 26) };
        private readonly CheckedListBox _items = new CheckedListBox { Location = new Point(12, 44), Size = new Size(456, 118), CheckOnClick = true, DisplayMember = "Text" };
        private readonly ComboBox _zones = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Name" };
        private readonly ComboBox _importTypes = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, DisplayMember = "Text" };
        private readonly CheckBox _convertLPR = new CheckBox();
        private readonly ListView _progress = new ListView();
        private readonly Button _import = new Button { Text = "Import" };

        private class ImportItem
        {
            public string Text { get; set; }
            public ImportDataDetails Details { get; set; }
        }

        public frmImportPrintersFromFile()
        {
            Text = "Abacus Remote Agent - Import printers from file";
            Controls.AddRange(new Control[] { _browse, _items });
            frmImportPrinters.LayoutImportControls(this, 170, _zones, _importTypes, _convertLPR, _progress, _import);
            _browse.Click += (s, e) => OpenExportFile();
            _import.Click += (s, e) => Import();
            Load += (s, e) => frmImportPrinters.LoadZones(this, _zones);
            FormClosed += (s, e) => ProgramManager.Instance.CloseApplication();
        }

        private void OpenExportFile()
        {
            using (OpenFileDialog dialog = new OpenFileDialog { Filter = "Printer export files (*.printerExport;*.zip)|*.printerExport;*.zip|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) != DialogResult.OK)
                    return;
                _items.Items.Clear();
                try
                {
                    string folder = ExtractFile(dialog.FileName);
                    foreach (ImportDataDetails details in ReadExport(folder))
                        _items.Items.Add(new ImportItem
                        {
                            Text = details.ObjectType == ImportObjectType.Printer
                                ? "Printer: " + details.PrinterInfo.PrinterName : "Driver: " + details.DriverInfo.DriverName,
                            Details = details
                        }, true);
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "frmImportPrintersFromFile.OpenExportFile failed.");
                }
                if (_items.Items.Count == 0)
                    MessageBox.Show(this, "The file holds no printer or driver that can be imported.", Text);
            }
        }

        private static string ExtractFile(string file)
        {
            ProgramManager.Instance.CleanUpPrinterImportTempFiles();
            string folder = Path.Combine(Path.GetTempPath(), "FenteMex", "ExtractedContents");
            Directory.CreateDirectory(folder);
            byte[] signature = new byte[2];
            using (FileStream stream = File.OpenRead(file))
                stream.Read(signature, 0, 2);
            if (signature[0] == 'P' && signature[1] == 'K')
                new FastZip().ExtractZip(file, folder, null);
            else
                new CommandHelper().ExecuteCommand(string.Format("expand \"{0}\" -F:* \"{1}\"", file, folder));
            return folder;
        }

        /// <summary>
        /// The printers of the extracted export, then the drivers no printer uses. A printer or
        /// driver whose INF is not in the export is left out.
        /// </summary>
        internal static List<ImportDataDetails> ReadExport(string folder)
        {
            List<Dictionary<string, string>> records = new List<Dictionary<string, string>>();
            foreach (string file in Directory.GetFiles(folder, "*.xml", SearchOption.AllDirectories))
            {
                try
                {
                    foreach (XElement element in XDocument.Load(file).Descendants())
                    {
                        Dictionary<string, string> record = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                        foreach (XAttribute attribute in element.Attributes())
                            record[attribute.Name.LocalName] = attribute.Value;
                        foreach (XElement child in element.Elements().Where(c => !c.HasElements))
                            record[child.Name.LocalName] = child.Value;
                        records.Add(record);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "frmImportPrintersFromFile.ReadExport : {0} is not readable.", file);
                }
            }
            List<Dictionary<string, string>> drivers = records.Where(r => r.ContainsKey("DriverName") && r.ContainsKey("InfPath")).ToList();
            List<Dictionary<string, string>> ports = records.Where(r => r.ContainsKey("HostAddress")).ToList();
            List<ImportDataDetails> result = new List<ImportDataDetails>();
            HashSet<string> usedDrivers = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
            foreach (Dictionary<string, string> printer in records.Where(r => r.ContainsKey("PrinterName") && r.ContainsKey("DriverName")))
            {
                Dictionary<string, string> driver = drivers.FirstOrDefault(d => string.Equals(d["DriverName"], printer["DriverName"], StringComparison.OrdinalIgnoreCase));
                ImportDataDetails details = NewDetails(ImportObjectType.Printer, driver, folder);
                if (details == null)
                    continue;
                usedDrivers.Add(driver["DriverName"]);
                Dictionary<string, string> port = ports.FirstOrDefault(p => string.Equals(Field(p, "PortName", Field(p, "Name")), Field(printer, "PortName"), StringComparison.OrdinalIgnoreCase));
                details.PrinterInfo = new ImportDataDetails.ImportPrinterInfo { PrinterName = printer["PrinterName"] };
                if (port != null)
                    details.PrinterInfo.PortDetails = new ImportDataDetails.ImportPortDetails
                    {
                        Protocol = Field(port, "Protocol"),
                        HostAddress = Field(port, "HostAddress"),
                        Queue = Field(port, "Queue"),
                        PortNumber = Field(port, "PortNumber"),
                        SNMPEnabled = Field(port, "SNMPEnabled"),
                        SNMPCom = Field(port, "SNMPCom"),
                        SNMPDevIndex = Field(port, "SNMPDevIndex"),
                        DoubleSpool = Field(port, "DoubleSpool")
                    };
                result.Add(details);
            }
            foreach (Dictionary<string, string> driver in drivers.Where(d => !usedDrivers.Contains(d["DriverName"])))
            {
                ImportDataDetails details = NewDetails(ImportObjectType.Driver, driver, folder);
                if (details != null && !result.Exists(r => r.ObjectType == ImportObjectType.Driver && r.DriverInfo.DriverName == details.DriverInfo.DriverName))
                    result.Add(details);
            }
            return result;
        }

        private static ImportDataDetails NewDetails(ImportObjectType objectType, Dictionary<string, string> driver, string folder)
        {
            if (driver == null)
                return null;
            string infPath = driver["InfPath"];
            string infName = infPath.Substring(infPath.LastIndexOfAny(new[] { '\\', '/' }) + 1);
            string infFile = infName.Length == 0 ? null : Directory.GetFiles(folder, infName, SearchOption.AllDirectories).FirstOrDefault();
            if (infFile == null)
                return null;
            return new ImportDataDetails
            {
                ObjectType = objectType,
                processTempDirectory = Path.GetDirectoryName(infFile),
                DriverInfo = new ImportDataDetails.ImportDriverInfo
                {
                    InfPath = infName,
                    DriverName = driver["DriverName"],
                    CDriverVersion = Field(driver, "CDriverVersion"),
                    QDriverVersion = Field(driver, "QDriverVersion")
                }
            };
        }

        private static string Field(Dictionary<string, string> record, string name, string defaultValue = "")
        {
            string value;
            return record.TryGetValue(name, out value) ? value : defaultValue;
        }

        private void Import()
        {
            ZoneInfo zone = _zones.SelectedItem as ZoneInfo;
            List<ImportDataDetails> items = _items.CheckedItems.Cast<ImportItem>().Select(i => i.Details).ToList();
            if (zone == null || items.Count == 0)
                return;
            PrintImportType importType = (PrintImportType)((DropdownModel)_importTypes.SelectedItem).Id;
            bool convertLPR = _convertLPR.Checked;
            _import.Enabled = false;
            Task.Run(() =>
            {
                RemoteAgentManager manager = new RemoteAgentManager();
                foreach (ImportDataDetails details in items)
                {
                    details.ZoneInfo = zone;
                    details.PrintQueueAssignmentType = importType;
                    details.convertLPR = convertLPR;
                    ImportPrinterProgressState state = new ImportPrinterProgressState
                    {
                        Name = details.ObjectType == ImportObjectType.Printer ? details.PrinterInfo.PrinterName : details.DriverInfo.DriverName,
                        ImportStatus = OperationStatus.InProgress
                    };
                    frmImportPrinters.ShowProgress(_progress, state);
                    string errMessage;
                    state.ImportStatus = manager.ImportPrinterDriverFromFile(details, out errMessage) ? OperationStatus.Completed : OperationStatus.Error;
                    state.Message = errMessage;
                    frmImportPrinters.ShowProgress(_progress, state);
                }
                BeginInvoke(new Action(() => _import.Enabled = true));
            });
        }
    }
}
