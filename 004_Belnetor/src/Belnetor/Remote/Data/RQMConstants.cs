/*
 * Collects the string constants the remote agent's pipe exchange relies on: the pipe name, the
 * operation name strings, a folder name for extracted import contents and a spooler-restart name.
 */
namespace Abacus.Remote.Data
{
    public class RQMConstants
    {
        /// <summary>
        /// Both ends must use the same pipe name. Because these are const, each value is copied
        /// into every compiled caller, so changing one needs all callers rebuilt.
        /// </summary>
        public const string REMOTEAGENT_PIPE_NAME = "__BelnetorRemoteClient__";
        public const string REMOTEAGENT_OPERATION_INSTALLDRIVER = "InstallDriver";
        public const string REMOTEAGENT_OPERATION_CHECKINSTALLDRIVERSTATUS = "CheckDriverInstallStatus";
        public const string REMOTEAGENT_OPERATION_PACKAGEDRIVER = "PackageDriver";
        public const string REMOTEAGENT_OPERATION_INSTALLPRINTER = "InstallPrinter";
        public const string REMOTEAGENT_OPERATION_REMOVEQUEUE = "RemoveQueue";
        public const string REMOTEAGENT_OPERATION_GETPRINTERPROPERTIES = "GetPrinterProperties";
        public const string REMOTEAGENT_OPERATION_INSTALLPACKAGE = "InstallPackage";
        public const string REMOTEAGENT_OPERATION_CLEARDIRECTORY = "ClearDirectory";
        public const string REMOTEAGENT_OPERATION_SETPOPUPDATAPERMISSION = "SetPopupDataPermission";
        public const string REMOTEAGENT_OPERATION_APPLYACLRESTRICTED = "ApplyACLRestricted";
        public const string REMOTEAGENT_OPERATION_DOWNLOADFILE = "DownloadFile";
        public const string REMOTEAGENT_OPERATION_REMOVEALLQUEUES = "RemoveAllQueues";
        public const string REMOTEAGENT_OPERATION_RESTOREBIDIRECTIONAL = "RestoreBIDirectional";
        public const string REMOTEAGENT_OPERATION_GETPRINTERPORTDETAILS = "GetPrinterPortDetails";
        /// <summary>
        /// Unlike its neighbours this is a folder name, not an operation name.
        /// </summary>
        public const string REMOTEAGENT_PRINTERIMPORT_TEMPPATHNAME = "ExtractedContents";
        public const string REMOTEAGENT_RESTARTSPOOLER = "RestartSpooler";
    }
}
