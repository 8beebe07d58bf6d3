/*
 * DriverConfiguration describes a driver for installation, with its INF location, model,
 * architecture, class, version, checksum and import type. DriverInfDetails is a smaller record of
 * an INF path, its version and a print processor name.
 */
using DalvoZa.Common;
using System;

namespace Abacus.Remote.Data
{
    [Serializable]
    public class DriverConfiguration
    {
        public DriverType DriverType { get; set; }
        /// <summary>
        /// The INF path and file name are separate fields; nothing here combines or checks them, so
        /// callers must keep them consistent.
        /// </summary>
        public string InfFilePath { get; set; }
        public string InfFileName { get; set; }
        public string ModelName { get; set; }
        public DriverArchitecture DriverArchitecture { get; set; }
        public DriverClass DriverClass { get; set; }
        public string Version { get; set; }
        public string DriverReference { get; set; }
        public bool DriverAlreadyInstalled { get; set; }
        public string DriverCheckSum { get; set; }
        public PrintImportType ImportType { get; set; }
    }

    [Serializable]
    public class DriverInfDetails
    {
        public string InfPath { get; set; }
        public string Version { get; set; }
        public string PrintProcessor {get; set; }
    }
}
