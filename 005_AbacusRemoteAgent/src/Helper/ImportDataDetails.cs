using Abacus.Remote.Data;
using DalvoZa.Common;

namespace Abacus.RemoteAgent.Helper
{
    /// <summary>
    /// One printer or driver read from a printer export file, to be uploaded to the server
    /// (RemoteAgentManager.ImportPrinterDriverFromFile). The port values are kept as the file writes
    /// them.
    /// </summary>
    public class ImportDataDetails
    {
        public ImportObjectType ObjectType { get; set; }
        public ImportDriverInfo DriverInfo { get; set; }
        public ImportPrinterInfo PrinterInfo { get; set; }
        public ZoneInfo ZoneInfo { get; set; }
        /// <summary>The extracted folder that holds the driver's files.</summary>
        public string processTempDirectory { get; set; }
        public bool convertLPR { get; set; }
        public PrintImportType PrintQueueAssignmentType { get; set; }

        public class ImportDriverInfo
        {
            /// <summary>The INF file, relative to processTempDirectory.</summary>
            public string InfPath { get; set; }
            public string DriverName { get; set; }
            public string CDriverVersion { get; set; }
            public string QDriverVersion { get; set; }
        }

        public class ImportPrinterInfo
        {
            public string PrinterName { get; set; }
            public ImportPortDetails PortDetails { get; set; }
        }

        public class ImportPortDetails
        {
            public string Protocol { get; set; }
            public string HostAddress { get; set; }
            public string Queue { get; set; }
            public string PortNumber { get; set; }
            public string SNMPEnabled { get; set; }
            public string SNMPCom { get; set; }
            public string SNMPDevIndex { get; set; }
            public string DoubleSpool { get; set; }
        }
    }
}
