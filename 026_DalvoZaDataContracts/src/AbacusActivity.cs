/*
 * Defines the data contract for one tracked activity record, exchanged under the contract name
 * "activity" with nested billing and custom-field objects. It also holds shared static constants
 * for tracking sources, job statuses, hold/store/rule operations and module names. Only fields
 * marked DataMember travel through a DataContractSerializer; unmarked ones, such as the
 * square-footage and country fields, stay in the process that fills them. Fields with
 * EmitDefaultValue = false are dropped from the output when they hold the CLR default for their
 * type, so a receiver must read a missing element as that default. Static members are never
 * serialized with an instance.
 */
using System;
using System.Runtime.Serialization;
using DalvoZa;
using DalvoZa.DataAccess.Core;
namespace DalvoZa.Data.Contracts
{
    /// <summary>
    /// The class has no constructor logic, so every default comes from a field initializer.
    /// DataContractSerializer does not run initializers when it reads an object back, so a member
    /// absent from the incoming payload ends up null or zero rather than the String.Empty shown
    /// here.
    /// </summary>
    [DataContract(Name = "activity")]
    public class AbacusActivity
    {
        #region Variables
        /// <summary>
        /// ActivityID has no EmitDefaultValue setting, so it is always written, as is JobName
        /// below; an empty string is still emitted as an empty element.
        /// </summary>
        [DataMember(Name = "activityid")]
        public string ActivityID = String.Empty;

        /// <summary>
        /// With EmitDefaultValue = false a null JobUUID is left out of the output entirely.
        /// DeviceID and MediaID below lack that setting, so when null they are written as explicit
        /// nil elements.
        /// </summary>
        [DataMember(Name = "jobuuid", EmitDefaultValue = false)]
        public string JobUUID = null;

        [DataMember(Name = "jobname")]
        public string JobName = String.Empty;

        [DataMember(Name = "deviceid")]
        public string DeviceID = null;

        [DataMember(Name = "mediaid")]
        public string MediaID = null;

        [DataMember(Name = "medianame", EmitDefaultValue = false)]
        public string MediaName = null;

        [DataMember(Name = "userid", EmitDefaultValue = false)]
        public string UserID = null;

        [DataMember(Name = "username", EmitDefaultValue = false)]
        public string UserName = null;

        [DataMember(Name = "comments", EmitDefaultValue = false)]
        public string Comments = null;

        [DataMember(Name = "application", EmitDefaultValue = false)]
        public string Application = null;

        [DataMember(Name = "trackingsource", EmitDefaultValue = false)]
        public string TrackingSource = null;

        [DataMember(Name = "jobcontrol", EmitDefaultValue = false)]
        public string JobControl = null;

        /// <summary>
        /// Status is a plain int, so its default is 0: a status of 0 is omitted from the serialized
        /// activity, and a receiver sees 0 again only because that is the field's CLR default.
        /// </summary>
        [DataMember(Name = "status", EmitDefaultValue = false)]
        public int Status = 0;

        [DataMember(Name = "statusinfo", EmitDefaultValue = false)]
        public string StatusInfo = null;

        [DataMember(Name = "pagesizeref", EmitDefaultValue = false)]
        public string PageSizeRef = null;

        [DataMember(Name = "taskid", EmitDefaultValue = false)]
        public string TaskID = null;

        /// <summary>
        /// TotalSqft and the Std width, length and square-footage fields below carry no DataMember
        /// attribute, so they are not part of the contract and never cross the wire.
        /// </summary>
        public double TotalSqft = 0.0;

        public int StdWidth = 0;

        public int StdLength = 0;

        public double StdTotalSqft = 0.0;

        [DataMember(Name = "callernumber", EmitDefaultValue = false)]
        public string CallerNumber = null;

        [DataMember(Name = "receivernumber", EmitDefaultValue = false)]
        public string ReceiverNumber = null;

        [DataMember(Name = "extncode", EmitDefaultValue = false)]
        public string ExtnCode = null;

        /// <summary>
        /// The caller and receiver country IDs are likewise not contract members, unlike
        /// CallerNumber, ReceiverNumber and ExtnCode above.
        /// </summary>
        public string CallerCountryID = null;

        public string ReceiverCountryID = null;

        /// <summary>
        /// No Name is given, so the element takes the field name objActivityBilling; a null
        /// reference is omitted rather than sent as nil.
        /// </summary>
        [DataMember(EmitDefaultValue = false)]
        public ActivityBilling objActivityBilling = null;

        [DataMember(EmitDefaultValue = false)]
        public ActivityCustomFields objActivityCustomFields = null;
        #endregion

        #region Secondary Members
        /// <summary>
        /// For a nullable member the CLR default is null, not 0, so with EmitDefaultValue = false a
        /// ServiceType of 0 is still written and only null is dropped. The same holds for the other
        /// int? and DateTime? members in this region that set EmitDefaultValue = false.
        /// </summary>
        [DataMember(Name = "servicetype", EmitDefaultValue = false)]
        public int? ServiceType   = null;

        [DataMember(Name = "activitydate", EmitDefaultValue = false)]
        public DateTime? ActivityDate = null;

        //UTC Time.
        [DataMember(Name = "createdateutc")]
        public DateTime? CreateDateUtc = null;

        /// <summary>
        /// LastModifiedUtc is not a contract member. CreateDateUtc above has no EmitDefaultValue
        /// setting, so it is sent as a nil element when null rather than left out.
        /// </summary>
        public System.DateTime? LastModifiedUtc = null;

        /// <summary>
        /// The default for string is null, not an empty string, so EmitDefaultValue = false does
        /// not suppress DeviceName at its initial value; it is omitted only when explicitly set to
        /// null. MachineName below is written in every case.
        /// </summary>
        [DataMember(Name = "devicename",EmitDefaultValue =false)]
        public string DeviceName = string.Empty;
        [DataMember(Name = "machinename")]
        public string MachineName = string.Empty;

        /// <summary>
        /// TrackingMode, TaskName, CallType, CallCategory and TotalCount in this region have no
        /// DataMember attribute and exist only in memory.
        /// </summary>
        public int? TrackingMode = null;

        [DataMember(Name = "billingstatus", EmitDefaultValue = false)]
        public int? BillingStatus = null;

        [DataMember(Name = "jobstatus", EmitDefaultValue = false)]
        public int? JobStatus = null;

        public string TaskName = string.Empty;

        [DataMember(Name = "copies", EmitDefaultValue = false)]
        public int? Copies = null;

        [DataMember(Name = "originals", EmitDefaultValue = false)]
        public int? Originals = null;

        [DataMember(Name = "colorpages", EmitDefaultValue = false)]
        public int? TotalColorPages = null;

        [DataMember(Name = "duplex", EmitDefaultValue = false)]
        public int? TotalDuplexPages = null;

        [DataMember(Name = "width", EmitDefaultValue = false)]
        public int? Width = null;

        [DataMember(Name = "length", EmitDefaultValue = false)]
        public int? Length = null;

        [DataMember(Name = "bwinkusage", EmitDefaultValue = false)]
        public int? BWInkUsage = null;

        [DataMember(Name = "colorinkusage", EmitDefaultValue = false)]
        public int? ColorInkUsage = null;

        /// <summary>
        /// This element name starts with a capital I, unlike most others here. Contract member
        /// names are matched case-sensitively, so peers must use exactly "Inputsource".
        /// </summary>
        [DataMember(Name = "Inputsource", EmitDefaultValue = false)]
        public int? Inputsource = null;

        /// <summary>
        /// The C# field dwFlags travels under the contract name "flags", so renaming the field
        /// leaves the payload unchanged, but changing Name does not.
        /// </summary>
        [DataMember(Name = "flags", EmitDefaultValue = false)]
        public int? dwFlags = null;

        [DataMember(Name = "callduration", EmitDefaultValue = false)]
        public int? CallDuration = null;

        public int? CallType = null;

        public int? CallCategory = null;

        public long? TotalCount = null;
        
        #endregion
        #region Constants
        /// <summary>
        /// These source-name strings are public static fields, not const or readonly, so any code
        /// in the process can reassign them and every later reader sees the new value.
        /// </summary>
        public static string const_abacustrackingwin = "abacustrackingwin";
        public static string const_metaprint = "metaprint";
        public static string const_abacustrackingmac = "abacustrackingmac";
        public static string const_abacuscopytracking = "abacuscopytracking";
        #endregion

        #region Constants
        /// <summary>
        /// The job status codes run from 1 for pending to 7 for closed in steps of one, so a value
        /// outside 1 to 7 matches none of them.
        /// </summary>
        public static int const_JOBSTATUS_METHOD_PENDING = 1;

        public static int const_JOBSTATUS_METHOD_WAITING = 2;

        public static int const_JOBSTATUS_METHOD_ACCEPTED = 3;

        public static int const_JOBSTATUS_METHOD_ERROR = 4;

        public static int const_JOBSTATUS_METHOD_BILLED = 5;

        public static int const_JOBSTATUS_METHOD_VERIFIED = 6;

        /// <summary>
        /// The tracking-source codes that follow are negative, counting down from -1 to -19 with
        /// one per source, so they never overlap the positive job-status codes above. MetaPrint and
        /// the MetaPrint import each have their own code, -2 and -16.
        /// </summary>
        public static int const_JOBSTATUS_METHOD_CLOSED = 7;

        //Source is AbacusTrackingWin.
        public static int const_nSourceAbacusTrackingWin = -1;

        //Source is MetaPrint.
        public static int const_nSourceMetaPrint = -2;

        //Source is AbacusTrackingMac.
        public static int const_nSourceAbacusTrackingMac = -3;

        //Source is AbacusCopyTracking.
        public static int const_nSourceAbacusCopyTracking = -4;

        //Source is XeroxFuji.
        public static int const_nSourceXeroxFuji = -5;

        //Source is QuorumPlot.
        public static int const_nSourceeQuramPlot = -6;

        //Source is Maintenance.
        public static int const_nSourceMaintenance = -7;

        //Source is CiscoCallTracking.
        public static int const_nSourceCiscocalltracking = -8;

        //Source is Konica.
        public static int const_nSourceKonica = -9;

        //Source is Lasertrack.
        public static int const_nSourceLasertrack = -10;

        //Source is XeroxJBA.
        public static int const_nSourceXeroxJBA = -11;

        //Source is HPDesignJet.
        public static int const_nSourceHPDesignJet = -12;

        //Source is Active Directory.
        public static int const_nSourceActiveDirectory = -13;

        //Source is Fiery Import.
        public static int const_nSourceFieryJobs = -14;

        //Source is IPlot Import.
        public static int const_nSourceIplotJobs = -15;

        //Source is Meta Print.
        public static int const_nSourceMetaprintJobs = -16;

        //Source is KIP Import.
        public static int const_nSourceKIPJobs = -17;

        //Source is Reprodesk Import.
        public static int const_nSourceReprodeskJobs = -18;

        //Source is Accountcenter Import.
        public static int const_nSourceAccountCenterJobs = -19;

        #endregion

        #region Constants
        /// <summary>
        /// These are lower-case tags for the hold, store and rule variants. Default .NET string
        /// equality is case-sensitive, so "Hold" would not match.
        /// </summary>
        public static string OP_ADD_NEW_HOLDJOB_STR = "hold";
        public static string OP_ADD_NEW_STOREJOB_STR = "store";
        public static string OP_ADD_NEW_RULEJOB_STR = "rule";
        #endregion

        #region Constants
        //For Manager
        public static string STR_MODULE_NAME_MANAGER = "Abacus.Manager";

        //For Server
        //Used for connecting with central server.
        public static string STR_MODULE_NAME_ABACUS = "Abacus.License";

        //For Abacus Server.
        //Used for connecting with remote servers.
        
        public static string STR_MODULE_NAME_ABACUSSERVER = "Abacus.Server";

        //For DataImport task in scheduler
        public static string STR_MODULE_NAME_DATAIMPORT = "Abacus.Scheduler.DataImport";

        //For AccountCenter  Import
        public static string STR_MODULE_NAME_ACCOUNTCENTER = "Abacus.Scheduler.DataImport.AccountCenter";

        //For Reprodesk  Import
        public static string STR_MODULE_NAME_REPRODESK = "Abacus.Scheduler.DataImport.Reprodesk";

        //For KIP  Import
        public static string STR_MODULE_NAME_KIPIMPORT = "Abacus.Scheduler.DataImport.KIP";

        //For Deltek  Import
        public static string STR_MODULE_NAME_DELTEK = "Abacus.Scheduler.DataImport.Deltek";

        //For MetaPrint  Import
        public static string STR_MODULE_NAME_METAPRINT = "Abacus.Scheduler.DataImport.MetaPrint";

        //For DataExport task in scheduler
        public static string STR_MODULE_NAME_DATAEXPORT = "Abacus.Scheduler.DataExport";

        //For SyncCentralServer Task in Scheduler
        public static string STR_MODULE_NAME_SYNCCENTRALSERVER = "Abacus.Sync.CentralServer";

        //FOR IPLOT Import
        public static string STR_MODULE_NAME_IPLOT = "Abacus.Scheduler.DataImport.IPlot";

        //For EfiFiery Import
        public static string STR_MODULE_NAME_FIERY = "Abacus.Scheduler.DataImport.EFIFiery";

        //For BillingPopup
        public static string STR_MODULE_NAME_BILLINGPOPUP = "Abacus.Popup";

        //For CopyTracking abacus.dotnet
        public static string STR_MODULE_NAME_COPYTRACKING = "Abacus.CopyTracking";

        //For CopyTracking abacus.meters
        public static string STR_MODULE_NAME_ABACUSSYNCMETERS = "Abacus.Sync.Meters";

        //For Copy Tracking Canon    abacus.copytracking
        public static string STR_MODULE_NAME_COPYTRACKINGCANON = "Abacus.CopyTracking.Canon";

        //For Copy Tracking Adam    abacus.copytracking
        public static string STR_MODULE_NAME_COPYTRACKINGADAM = "Abacus.CopyTracking.Adam";

        //For Copy Tracking SerialPort    abacus.copytracking
        public static string STR_MODULE_NAME_COPYTRACKINGSERIALPORT = "Abacus.CopyTracking.SerialPort";

        //For Copy Tracking Oce TDS  abacus.copytracking
        public static string STR_MODULE_NAME_COPYTRACKINGOCETDS = "Abacus.CopyTracking.OceTDS";

        //For module ActiveDirectory abacus.activedirectory
        public static string STR_MODULE_NAME_ACTIVEDIRECTORY = "Abacus.Scheduler.DataImport.ActiveDirectory";
        
        //For SoapService abacus.webservices
        public static string STR_MODULE_NAME_ABACUSSERVER_WEB = "Abacus.Server.Web";

        //For CopyTracking KIP  abacus.copytracking
        public static string STR_MODULE_NAME_COPYTRACKINGKIP = "Abacus.CopyTracking.KIP";

        //For Scheduler abacus.execute
        public static string STR_MODULE_NAME_ABACUSSCHEDULER = "Abacus.Scheduler";

        //For CopyTracking Ricoh   
        public static string STR_MODULE_NAME_COPYTRACKINGRICOH = "Abacus.CopyTracking.Ricoh";

        //For Server Dispatcher.
        public static string STR_MODULE_NAME_ABACUSSERVERDISPATCHER = "Abacus.Server.Dispatcher";

        //For HPDesignJet Import
        public static string STR_MODULE_NAME_HPDESIGNJET = "Abacus.Scheduler.DataImport.HPDesignJet";

        //For XeroxJBA Import
        public static string STR_MODULE_NAME_XEROXJBA = "Abacus.Scheduler.DataImport.XeroxJBA";

        //For LaserTrack Import
        public static string STR_MODULE_NAME_LASERTRACK = "Abacus.Scheduler.DataImport.LaserTrack";

        //For CopyTracking Konica  
        public static string STR_MODULE_NAME_COPYTRACKINGKONICA = "Abacus.CopyTracking.Konica";

        //For Konica Import
        public static string STR_MODULE_NAME_KONICA = "Abacus.Scheduler.DataImport.Konica";

        //For CiscoCallManager Task in Schedular
        public static string STR_MODULE_NAME_CISCOCALLMANAGER = "Abacus.Scheduler.DataImport.CiscoCallManager";

        //For ULS Import
        public static string STR_MODULE_NAME_ULS = "Abacus.Scheduler.DataImport.ULS";

        //For CopyTracking Sharp  
        public static string STR_MODULE_NAME_COPYTRACKINGSHARP = "Abacus.CopyTracking.Sharp";

        //For CopyTracking Xerox  
        public static string STR_MODULE_NAME_COPYTRACKINGXEROX = "Abacus.CopyTracking.Xerox";

        //For CopyTracking Hp  
        public static string STR_MODULE_NAME_COPYTRACKINGHP = "Abacus.CopyTracking.HP";

        //For CopyTracking Kyocera 
        public static string STR_MODULE_NAME_COPYTRACKINGKYOCERA = "Abacus.CopyTracking.KYOCERA";

        #region PrintJobs

        //For PrintRetrieval
        public static string STR_MODULE_NAME_PRINTRETRIEVAL = "Abacus.PrintRetrieval";

        //For PrintValidation
        public static string STR_MODULE_NAME_PRINTVALIDATION = "Abacus.PrintValidation";

        //For PrintRules
        public static string STR_MODULE_NAME_PRINTRULES = "Abacus.PrintRules";

        //For ColorDetection
        public static string STR_MODULE_NAME_COLORDETECTION = "Abacus.ColorDetection";

        #endregion

        //For eQuorumPlot Import
        public static string STR_MODULE_NAME_EQUORUMPLOT = "Abacus.Scheduler.DataImport.eQuorumPlot";

        //For CanonIPF Import
        public static string STR_MODULE_NAME_CANONIPF = "Abacus.Scheduler.DataImport.CanonIPF";


        //For XeroxFUJI Import
        public static string STR_MODULE_NAME_XEROXFUJI = "Abacus.Scheduler.DataImport.XeroxFUJI";
        //For CopyTracking CanonIPF   
        public static string STR_MODULE_NAME_COPYTRACKINGCANONIPF = "Abacus.CopyTracking.CanonIPF";

        #endregion
    }
}
