/*
 * Declares the shared value sets that the rest of the program stores, serializes and shows: user
 * and task types, task states and run options, tracking and validation settings, unit and
 * time-zone codes, and device and print permissions. Many members carry ModuleType attributes that
 * pair a display text with a resource key and a module, or Description attributes with a readable
 * label. Where XmlEnum attributes are present, XML serialization writes the member's number as a
 * string instead of its name. Several enums give one value more than one name, so two names can
 * compare equal. The two permission enums are bit flags meant to be combined.
 */
using Microsoft.Win32;
using Shell32;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.DirectoryServices;
using System.Drawing.Printing;
using System.Net;
using System.Net.Security;
using System.Security.Principal;
using System.Web.UI.WebControls;
using System.Web.Util;
using System.Xml;
using System.Xml.Linq;

namespace DalvoZa.Common
{
    #region {Enums}

    /// <summary>
    /// Numbering starts at 1 (Default=1, Support=2, GuestPrint=3), so a default or uninitialized
    /// UserType holds 0, which has no name here.
    /// </summary>
    [Serializable]
    public enum UserType
    {
        Default = 1,
        Support,
        GuestPrint
    }

    /// <summary>
    /// MachineName has no explicit value and follows BillingField6 = 10, so it is 11; inserting a
    /// member above it would shift that stored number.
    /// </summary>
    [Serializable]
    public enum UnmappedType
    {
        NotApplicable = 0,
        [Description("Paper size")]
        Pagesize = 1,
        [Description("Device")]
        Device = 2,
        [Description("Bill code")]
        billingCodes = 3,
        [Description("Media")]
        Media = 4,
        BillingField1 = 5,
        BillingField2 = 6,
        BillingField3 = 7,
        BillingField4 = 8,
        BillingField5 = 9,
        BillingField6 = 10,
        [Description("Machine name")]
        MachineName,
    }

    /// <summary>
    /// UNKNOWN is set to -1, so the implicit members count up from 0: SqlServer=0, MySql=1,
    /// MSAccess=2. A zero-initialized value therefore reads as SqlServer, not UNKNOWN.
    /// </summary>
    public enum DataKitSupportedEndPointTypes
    {
        UNKNOWN = -1,
        SqlServer,
        MySql,
        MSAccess,
    }

    /// <summary>
    /// Always and Optional are tagged for the Common module, and LIST and BYPASS for the Device
    /// module. None has no attribute, so it has no display text or resource key.
    /// </summary>
    [Serializable]
    public enum ValidationOptions
    {
        None = 0,
        [ModuleType(DisplayText = "Always", ModuleType = ModuleType.Common, ResourceKey = "EQ_Always")]
        [Description("Always")]
        Always = 1,
        [ModuleType(DisplayText = "Optional", ModuleType = ModuleType.Common, ResourceKey = "EQ_Optional")]
        [Description("Optional")]
        Optional = 2,
        [ModuleType(DisplayText = "LIST", ModuleType = ModuleType.Device, ResourceKey = "EQ_LIST")]
        [Description("LIST")]
        LIST = 3,
        [ModuleType(DisplayText = "BYPASS", ModuleType = ModuleType.Device, ResourceKey = "EQ_BYPASS")]
        [Description("BYPASS")]
        BYPASS = 4
    }

    /// <summary>
    /// Each option is a distinct bit (1, 2, 4, 8, 16), so options can be OR-ed together. For
    /// example, CopyTrack | PrintTrack = 1 | 8 = 9.
    /// </summary>
    [Serializable]
    public enum TrackingOptions
    {
        None = 0,
        CopyTrack = 1 << 0,
        ScanTrack = 1 << 1,
        FaxTrack = 1 << 2,
        PrintTrack = 1 << 3,
        ReprintTrack = 1 << 4
    }

    /// <summary>
    /// None is labeled "Default" in its display text, so a stored 0 means the default connector
    /// method.
    /// </summary>
    [Serializable]
    public enum TrackConnectorMethod
    {
        [ModuleType(DisplayText = "Default", ResourceKey = "TrackConnectorMethod_None")]
        None = 0,
        [ModuleType(DisplayText = "IP address", ResourceKey = "TrackConnectorMethod_IPAddress")]
        IPAddress = 1,
        [ModuleType(DisplayText = "Machine name", ResourceKey = "TrackConnectorMethod_MachineName")]
        MachineName = 2
    }

    /// <summary>
    /// inch and mm are aliases, so inch == Inches == 1 and mm == MM == 2. Only Inches and MM carry
    /// XmlEnum, so in XML they are written as "1" and "2". The remaining units run from Liters=3 to
    /// MMBy10=7.
    /// </summary>
    [Serializable]
    public enum Units
    {
        None = 0,
        [ModuleType(DisplayText = "Inches", ModuleType = ModuleType.Tasks, ResourceKey = "Pricing_Inches")]
        [System.Xml.Serialization.XmlEnum("1")]
        Inches = 1,
        [ModuleType(DisplayText = "Millimeter", ModuleType = ModuleType.Tasks, ResourceKey = "Pricing_Millimeter")]
        [System.Xml.Serialization.XmlEnum("2")]
        MM = 2,
        Liters = 3,
        MilliLeters = 4,
        Sheet = 5,
        Sqft = 6,
        MMBy10 = 7,
        /// <summary>
        /// Alias of Inches, so parsing "inch" gives the same value, 1.
        /// </summary>
        inch = Inches,
        mm = MM,
    }

    [Serializable]
    public enum TaskErrorLogRunStatus
    {
        None,
        Completed,
        Failed
    }

    /// <summary>
    /// DefaultStatus is -1, which is a separate value from None (0). Code that checks for "not set"
    /// must decide which of the two it means.
    /// </summary>
    [Serializable]
    public enum TrackingStatus
    {
        None = 0,
        DefaultStatus = -1,
        track = 1,
        donottrack = 2,
    }

    [Serializable]
    public enum TaskScheduleStatus
    {
        /// <summary>
        /// Invalid is 0, so the states that follow are ToBeScheduled=1, BeingConfigured=2,
        /// Configured=3 and RegistrationFailed=4.
        /// </summary>
        Invalid = 0,
        ToBeScheduled,
        BeingConfigured,
        Configured,
        RegistrationFailed
    }

    public enum WorkflowType
    {
        None = 0,

        Scan = 1,

        Print = 2,
    }


    [Serializable]
    public enum ZoneType
    {
        None = 0,
        Normal,
        IPRange
    }

    public enum WebManagerLoginOptions
    {
        [ModuleType(DisplayText = "None", ResourceKey = "")]
        None = 0,

        [ModuleType(DisplayText = "Email", ResourceKey = "")]
        Email = 1,

        [ModuleType(DisplayText = "Username", ResourceKey = "")]
        Username = 2,

        [ModuleType(DisplayText = "Support", ResourceKey = "")]
        SupportUser = 3,

        [ModuleType(DisplayText = "AD", ResourceKey = "")]
        AD = 4
    }

    /// <summary>
    /// Only 0 and 11 are named. Any other stored number casts to an unnamed TrackSettingsType
    /// value.
    /// </summary>
    [Serializable]
    public enum TrackSettingsType
    {
        Invalid = 0,

        ApplicationSettings = 11
    }

    [Serializable]
    public enum TaskState
    {
        UNKNOWN = 0,

        DISABLED = 1,

        QUEUED = 2,

        READY = 3,

        RUNNING = 4
    }

    /// <summary>
    /// DataImport and DataExport are aliases, so DataImport == Pull == 2 and DataExport == Push ==
    /// 1. A switch statement can use only one name from each pair.
    /// </summary>
    [Serializable]
    public enum TaskDirectionType
    {
        Invalid = 0,
        Push,
        Pull,
        /// <summary>
        /// Equal to Pull (2), so comparing a DataImport direction with Pull returns true.
        /// </summary>
        DataImport = Pull,
        DataExport = Push
    }

    [Serializable]
    public enum TaskRunHistoryStatus
    {
        Invalid = 0,

        CompletedSuccessfully = 1,

        Failed = 2,

        Cancelled = 3,

        InProgress = 4
    }

    /// <summary>
    /// The first value is 1 and no member is 0, so default(TaskProgressStatus) does not match any
    /// name.
    /// </summary>
    [Serializable]
    public enum TaskProgressStatus
    {
        InProgress = 1,
        Completed = 2,
        Failed = 3,
        Cancelled = 4
    }

    [Serializable]
    public enum TaskModuleType
    {
        None = 0,
        Recovery
    }

    /// <summary>
    /// Because of the XmlEnum attributes, XML holds "0", "1" or "2" instead of the names, so
    /// renaming a member leaves serialized data readable.
    /// </summary>
    [Serializable]
    public enum UploadTypes
    {
        [ModuleType(DisplayText = "None", ModuleType = ModuleType.Tasks, ResourceKey = "None")]
        [System.Xml.Serialization.XmlEnum("0")]
        None = 0,

        [ModuleType(DisplayText = "FTP", ModuleType = ModuleType.Tasks, ResourceKey = "FTP")]
        [System.Xml.Serialization.XmlEnum("1")]
        FTP = 1,

        [ModuleType(DisplayText = "Mellatia", ModuleType = ModuleType.Tasks, ResourceKey = "Mellatia")]
        [System.Xml.Serialization.XmlEnum("2")]
        Mellatia = 2
    }

    /// <summary>
    /// Each value is an offset from UTC in minutes. For example, India_Standard_Time 330 = 5 h 30
    /// min, and Eastern_Standard_Time -300 = -5 h. Names that share a number, such as the two at
    /// -660, cannot be told apart once only the number is stored.
    /// </summary>
    [Serializable]
    public enum TimeZoneEnum
    {
        Midway_Islands_Time = -660,
        Hawaii_Standard_Time = -660,
        Alaskan_Standard_Time = -540,
        Pacific_Standard_Time = -480,
        Mountain_Standard_Time = -420,
        Central_Standard_Time = -360,
        Eastern_Standard_Time = -300,
        Atlantic_Standard_Time = -240,
        Newfoundland_Standard_Time = -210,
        Argentina_Standard_Time = -180,
        MidAtlantic_Standard_Time = -120,
        Azores_Standard_Time = -60,
        GMT_Standard_Time = 0,
        Romance_Standard_Time = 60,
        South_Africa_Standard_Time = 120,
        Russian_Standard_Time = 180,
        Iran_Standard_Time = 210,
        Arabian_Standard_Time = 240,
        Afghanistan_Standard_Time = 270,
        Pakistan_Standard_Time = 300,
        India_Standard_Time = 330,
        Nepal_Standard_Time = 345,
        Bangladesh_Standard_Time = 360,
        SE_Asia_Standard_Time = 420,
        China_Standard_Time = 480,
        Tokyo_Standard_Time = 540,
        AUS_Central_Standard_Time = 570,
        West_Pacific_Standard_Time = 600,
        Central_Pacific_Standard_Time = 660,
        New_Zealand_Standard_Time = 720
    }

    /// <summary>
    /// Columns are numbered from 1 in declaration order: UserName=1, FirstName=2, and so on up to
    /// Status=13. Inserting a member in the middle renumbers every later column.
    /// </summary>
    [Serializable]
    public enum UserExportcolumn
    {
        UserName = 1,
        FirstName,
        LastName,
        Email,
        Phone,
        CreateDate,
        LastModifiedDate,
        GroupName,
        LocationName,
        DepartmentID,
        DomainName,
        PhoneExtn,
        Status
    }

    /// <summary>
    /// After Activity = 1 the values count up by position, so DataImport=2, DataExport=3 and
    /// RelayDataImport=14. New types can only be appended if stored numbers are to keep their
    /// meaning.
    /// </summary>
    [Serializable]
    public enum TaskType
    {
        Unknown = 0,
        Activity = 1,
        DataImport,
        DataExport,
        Audit,
        Maintenance,
        Generic,
        Push,
        CentralSync,
        ReportExport,
        Analytics,
        WebApiDataImport,
        WebApiDataExport,
        UserSyncToMellatia,
        RelayDataImport
    }

    /// <summary>
    /// Every member except None has an empty DisplayText, so its label comes only from its
    /// ResourceKey.
    /// </summary>
    [Serializable]
    public enum TaskFilterType
    {
        None = 0,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilter_TaskName")]
        TaskName = 1,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilter_ServerName")]
        ServerName = 3,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilter_Location")]
        Location = 4,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilter_SerialNumber")]
        SerialNumber = 5,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilter_IPAddress")]
        IPAddress = 6,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilter_Manufacturer")]
        Manufacturer = 7,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilter_Model")]
        Model = 8,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilter_All")]
        All = 9
    }

    [Serializable]
    public enum TaskItemStates
    {
        NoChange = 0,

        Added = 1,

        Edited = 2,

        Deleted = 3,

        Inactive = 4,
    }

    /// <summary>
    /// Each XmlEnum string repeats the member's number (Default "1" through LastMonth "12"), so XML
    /// stores the number. A new option needs both a value and a matching XmlEnum to serialize the
    /// same way. None has no XmlEnum.
    /// </summary>
    [Serializable]
    public enum TaskRunOptions
    {
        None = 0,

        [ModuleType(DisplayText = "Default date range", ModuleType = ModuleType.Tasks, ResourceKey = "DefaultDateRange")]
        [System.Xml.Serialization.XmlEnum("1")]
        Default = 1,

        [ModuleType(DisplayText = "Since last execution", ModuleType = ModuleType.Tasks, ResourceKey = "SinceLastExecution")]
        [System.Xml.Serialization.XmlEnum("2")]
        OptionLastRun = 2,

        [ModuleType(DisplayText = "Date range", ModuleType = ModuleType.Tasks, ResourceKey = "DateRange")]
        [System.Xml.Serialization.XmlEnum("3")]
        OptionDateRange = 3,

        [ModuleType(DisplayText = "Select files", ModuleType = ModuleType.Tasks, ResourceKey = "SelectFiles")]
        [System.Xml.Serialization.XmlEnum("4")]
        OptionSelected = 4,

        [ModuleType(DisplayText = "all records", ModuleType = ModuleType.Tasks, ResourceKey = "AllRecords")]
        [System.Xml.Serialization.XmlEnum("5")]
        All = 5,

        [ModuleType(DisplayText = "Apply ReviewSet", ModuleType = ModuleType.Tasks, ResourceKey = "ApplyReviewSet")]
        [System.Xml.Serialization.XmlEnum("6")]
        ApplyReviewSet = 6,

        [ModuleType(DisplayText = "Apply BillingCalender", ModuleType = ModuleType.Tasks, ResourceKey = "ApplyBillingCalender")]
        [System.Xml.Serialization.XmlEnum("7")]
        ApplyBillingCalender = 7,

        [ModuleType(DisplayText = "Last 2 days", ModuleType = ModuleType.Tasks, ResourceKey = "Last2Days")]
        [System.Xml.Serialization.XmlEnum("8")]
        Last2Days = 8,

        [ModuleType(DisplayText = "Last 7 days", ModuleType = ModuleType.Tasks, ResourceKey = "Last7Days")]
        [System.Xml.Serialization.XmlEnum("9")]
        Last7Days = 9,

        [ModuleType(DisplayText = "Last 2 week", ModuleType = ModuleType.Tasks, ResourceKey = "Last2Week")]
        [System.Xml.Serialization.XmlEnum("10")]
        Last2Week = 10,

        [ModuleType(DisplayText = "This month", ModuleType = ModuleType.Tasks, ResourceKey = "ThisMonth")]
        [System.Xml.Serialization.XmlEnum("11")]
        ThisMonth = 11,

        [ModuleType(DisplayText = "Last month", ModuleType = ModuleType.Tasks, ResourceKey = "LastMonth")]
        [System.Xml.Serialization.XmlEnum("12")]
        LastMonth = 12
    }

    [Serializable]
    public enum TaskRunResultStatus
    {
        OK,
        Error
    }

    /// <summary>
    /// The numbers are Windows system error codes, so an error number returned when connecting to a
    /// share can be cast to this enum. A code that is not listed stays an unnamed number.
    /// </summary>
    public enum UNCErrorCode
    {
        // user name invalid, invalid user name
        UserNameInvalid = 2202,
        // network name not found(2nd layer, share not found)
        NetworkNameNotFound = 67,
        // network path not found(1st layer, computer not found,)
        NetworkPathNotFound = 53,
        // network access denied(no rights, share no write, directory no write, cpu no admin)
        NetworkAccessDenied = 65,
        // network busy
        NetworkBusy = 54,
        // resource in use already, or network not available
        NetworkResourceNotAvailable = 55,
        // invalid user password domain
        InvalidDomainUserNamePassword = 86,
        // incorrect password for domain user
        WrongDomainUserNamePassword = 1326,
        // have already mapped with other user name
        SessionCredentialConflicted = 1219
    }
    /// <summary>
    /// CARDID=1 and PIN=2. None (0) means no search mode was chosen.
    /// </summary>
    public enum UserSearchMode
    {
        None = 0,
        CARDID,
        PIN
    }

    /// <summary>
    /// Each permission is one bit from 1 to 1024, so a user's rights are an OR of them. For
    /// example, Print | Copy = 2 | 4 = 6. DenyAll is bit value 1, not 0, so it is tested like any
    /// other bit. The alias names reuse these bits: Scan and ScanToNetworkPopupEnable are both 8,
    /// and HasFlag(Scan) tests the same bit as HasFlag(ScanToNetwork).
    /// </summary>
    [Serializable]
    [Flags]
    public enum eDeviceCapPermissions
    {
        DenyAll = 1 << 0,
        Print = 1 << 1,
        Copy = 1 << 2,
        ScanToNetwork = 1 << 3,
        ScanToEmail = 1 << 4,
        ScanToBox = 1 << 5,
        Fax = 1 << 6,
        LocalReprint = 1 << 7,
        AdminOperations = 1 << 8,
        LimitToBWOnly = 1 << 9,
        LimitToDuplexOnly = 1 << 10,
        // the names that roles, users and groups give the same bits
        Scan = ScanToNetwork,
        /// <summary>
        /// Aliases add no new bits. Setting any alias sets its base permission, because the two
        /// have the same value.
        /// </summary>
        ScanToNetworkPopupEnable = ScanToNetwork,
        PrintPopupEnable = Print,
        CopyPopupEnable = Copy,
        FaxPopupEnable = Fax,
        LocalPrint = LocalReprint,
        LocalReprintPopupEnable = LocalReprint,
        MFPAdmin = AdminOperations,
        AdminPermission = AdminOperations,
        AdminOperationsPopupEnable = AdminOperations,
        PrintBWOnly = LimitToBWOnly,
        LimitToBWOnlyEnable = LimitToBWOnly,
        PrintDuplexOnly = LimitToDuplexOnly,
        LimitToDuplexOnlyEnable = LimitToDuplexOnly
    }

    /// <summary>
    /// A separate bit set with bit values from 1 to 1024. Names shared with eDeviceCapPermissions
    /// do not share values: LimitToBWOnly is 256 here and 512 there. A number cast from one enum to
    /// the other therefore means different permissions.
    /// </summary>
    [Serializable]
    [Flags]
    public enum ePrintRetrivalPermissions
    {
        DenyAll = 1 << 0,
        DeleteJobs = 1 << 1,
        PrintWithOptions = 1 << 2,
        ChangeCopies = 1 << 3,
        ChangeDuplex = 1 << 4,
        ChangeStaple = 1 << 5,
        ChangeColorMode = 1 << 6,
        ChangePaperTray = 1 << 7,
        LimitToBWOnly = 1 << 8,
        LimitToDuplexOnly = 1 << 9,
        ReleaseJobsonLogin = 1 << 10,
        // the names that roles, users and groups give the same bits
        Print_With_Options = PrintWithOptions,
        /// <summary>
        /// Alias of PrintWithOptions (4). All later names are aliases of existing bits, so the
        /// highest bit stays ReleaseJobsonLogin = 1024.
        /// </summary>
        ReleaseOptionsPopupEnable = PrintWithOptions,
        Change_Copies = ChangeCopies,
        Change_Duplex = ChangeDuplex,
        Change_Staple = ChangeStaple,
        Change_ColorMode = ChangeColorMode,
        Change_PaperTray = ChangePaperTray,
        Limit_To_BW_Only = LimitToBWOnly,
        PrintBWOnly = LimitToBWOnly,
        LimitToBWOnlyEnable = LimitToBWOnly,
        Limit_To_Duplex_Only = LimitToDuplexOnly,
        PrintDuplexOnly = LimitToDuplexOnly,
        LimitToDuplexOnlyEnable = LimitToDuplexOnly,
        Release_Jobs_Login = ReleaseJobsonLogin,
        ReleaseAllJobsonLogin = ReleaseJobsonLogin,
        ReleaseJobsonLoginEnable = ReleaseJobsonLogin
    }

    /// <summary>
    /// AllCalls is the same 0 as TrackingMode_unknown, so a zero mode reads as either name.
    /// </summary>
    [Serializable]
    public enum TrackingMode
    {
        TrackingMode_unknown = 0,

        TrackingMode_regular = 1,

        TrackingMode_silent = 2,

        TrackingMode_quota = 3,

        TrackingMode_dtrack = 4,
        /// <summary>
        /// Alias value 0, equal to TrackingMode_unknown.
        /// </summary>
        AllCalls = TrackingMode_unknown
    }

    /// <summary>
    /// The base values run from Success=0 to NotSynced=6. The last five names are aliases:
    /// DataNotFound=1, UnableToAccessFiles=2, ErrorWhileExecuting=3, InternalError=4 and
    /// FileEmpty=5.
    /// </summary>
    [Serializable]
    public enum eStatusType
    {
        Success = 0,
        DataNotExists,
        UnabletoAccessFile,
        ProcessedWithErrors,
        Unknow,
        NoNewFileForProcessing,
        NotSynced,
        /// <summary>
        /// From here on, each name is an alias of an earlier member and adds no new status.
        /// </summary>
        DataNotFound = DataNotExists,
        ErrorWhileExecuting = ProcessedWithErrors,
        UnableToAccessFiles = UnabletoAccessFile,
        FileEmpty = NoNewFileForProcessing,
        InternalError = Unknow
    }

    /// <summary>
    /// No values are explicit, so WatingForUserAction is 0 (the default) and FailedToNotifyTracking
    /// is 6. Reordering the members changes the meaning of stored numbers.
    /// </summary>
    [Serializable]
    public enum WorkFlowStatusEnum
    {
        WatingForUserAction,
        WatingForBilling,
        NotifyTracking,
        NotifyDalsaRix,
        WorkflowCompleted,
        CancelJob,
        FailedToNotifyTracking,
    }
    
    [Serializable]
    public enum WTSActions
    {
        None = 0,
        Create,
        Edit,
        Delete
    }

    [Serializable]
    public enum WFHJobType
    {
        None = 0,
        WFHActivity,
        WFHJobStore
    }

    /// <summary>
    /// UploadedToCentralServer=1 and DownloadedToMainServer=2. None (0) means neither step has
    /// happened.
    /// </summary>
    [Serializable]
    public enum WFHSpoolFileStatus
    {
        None = 0,
        UploadedToCentralServer,
        DownloadedToMainServer,
    }

    /// <summary>
    /// OR=1 and AND=2, each labeled through its resource key. None (0) means no join has been set.
    /// </summary>
    [Serializable]
    public enum TaskJoinOperator
    {
        None = 0,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilterJoin_Or")]
        OR = 1,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "TaskFilterJoin_And")]
        AND = 2
    }

    /// <summary>
    /// The XmlEnum strings repeat each number, "0" through "5", so XML stores the number rather
    /// than the name. The two "WithUnassigned" values combine the choice above them with the
    /// Unassigned option.
    /// </summary>
    [Serializable]
    public enum ValueSelectionType
    {
        [System.Xml.Serialization.XmlEnum("0")]
        None = 0,

        [System.Xml.Serialization.XmlEnum("1")]
        All = 1,

        [System.Xml.Serialization.XmlEnum("2")]
        List = 2,

        [System.Xml.Serialization.XmlEnum("3")]
        Unassigned = 3,

        [System.Xml.Serialization.XmlEnum("4")]
        ListWithUnassigned = 4,

        [System.Xml.Serialization.XmlEnum("5")]
        AllWithUnassigned = 5
    }

    /// <summary>
    /// Operators are numbered 1 to 14 in declaration order. Only Empty has a non-empty DisplayText
    /// ("Empty"); the others rely on their resource keys.
    /// </summary>
    public enum TaskCompareOperator
    {
        None = 0,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_EqualsTo")]
        EqualsTo = 1,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_NotEqualsTo")]
        NotEqualsTo = 2,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_Contains")]
        Contains = 3,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_DoesNotContain")]
        DoesNotContain = 4,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_StartsWith")]
        StartsWith = 5,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_EndsWith")]
        EndsWith = 6,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_LessThan")]
        LessThan = 7,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_LessThanEqualsTo")]
        LessThanEqualsTo = 8,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_GreaterThan")]
        GreaterThan = 9,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_GreaterThanEqualsTo")]
        GreaterThanEqualsTo = 10,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_Extensions")]
        Extensions = 11,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_Applications")]
        Applications = 12,

        [ModuleType(DisplayText = "", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_Difference")]
        Difference = 13,

        [ModuleType(DisplayText = "Empty", ModuleType = ModuleType.Tasks, ResourceKey = "RuleTypeMethod_Empty")]
        Empty = 14
    }
    #endregion
}
