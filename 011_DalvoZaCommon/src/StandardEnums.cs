/*
 * Enumerations, plus one constant holder, shared by reporting, pricing, print tracking, queue and
 * printer management, rules and data recovery. Members tagged with ModuleType carry display text,
 * a resource key and often a module selection. XmlEnum attributes make XmlSerializer write a
 * numeric string such as "1" instead of the member name. Most enums fix explicit numbers. The few
 * that use implicit numbering count up from the member before, so inserting a member there
 * renumbers every later one. Several enums add second names that share an existing number rather
 * than creating a new value.
 */
using System;
using System.ComponentModel;

namespace DalvoZa.Common
{
    [Serializable()]
    public enum ReportBackGroundColors
    {
        /// <summary>
        /// None = 0 is the only member of this enum without a ModuleType attribute.
        /// </summary>
        None = 0,
        [ModuleType(DisplayText = "None", ModuleType = ModuleType.Reports, ResourceKey = "ReportBackGroundColors_White")] White = 1,
        [ModuleType(DisplayText = "Blue", ModuleType = ModuleType.Reports, ResourceKey = "ReportBackGroundColors_Blue")] Blue = 2,
        [ModuleType(DisplayText = "DarkBlue", ModuleType = ModuleType.Reports, ResourceKey = "ReportBackGroundColors_Cyan")] DarkBlue = 3,
        [ModuleType(DisplayText = "Gray", ModuleType = ModuleType.Reports, ResourceKey = "ReportBackGroundColors_Gray")] Gray = 4,
        [ModuleType(DisplayText = "LightBlue", ModuleType = ModuleType.Reports, ResourceKey = "ReportBackGroundColors_LightBlue")] LightBlue = 5,
        [ModuleType(DisplayText = "LightGrey", ModuleType = ModuleType.Reports, ResourceKey = "ReportBackGroundColors_LightGrey")] LightGrey = 6,
        [ModuleType(DisplayText = "Silver", ModuleType = ModuleType.Reports, ResourceKey = "ReportBackGroundColors_Silver")] Silver = 7
    }

    [Serializable()]
    public enum ReportCategoryType
    {
        /// <summary>
        /// Numbering starts at 1, so default(ReportCategoryType) is 0 and matches no member.
        /// </summary>
        [ModuleType(DisplayText="All" , ModuleType = ModuleType.Reports,ResourceKey ="ReportType_All")] All = 1,
        [ModuleType(DisplayText = "Activity", ModuleType = ModuleType.Reports, ResourceKey = "ReportType_Activity")] Activity = 2,
        [ModuleType(DisplayText = "Custom", ModuleType = ModuleType.Reports, ResourceKey = "ReportType_Custom")] Custom = 3
    }

    /// <summary>
    /// This enum has no Serializable attribute, and value 1 is left unused, so Right is 2.
    /// </summary>
    public enum ReportColumnAlignment
    {
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Reports, ResourceKey = "ColumnAlignment_Left")] Left = 0,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Reports, ResourceKey = "ColumnAlignment_Right")] Right = 2
    }

    [Serializable()]
    public enum ReportFontSizes
    {
        None = 0,
        /// <summary>
        /// Each value equals the font size it displays. For example, Twelve is 12 and its
        /// DisplayText is "12".
        /// </summary>
        [ModuleType(DisplayText = "8")] Eight = 8,
        [ModuleType(DisplayText = "10")] Ten = 10,
        [ModuleType(DisplayText = "12")] Twelve = 12,
        [ModuleType(DisplayText = "14")] Fourteen = 14
    }

    [Serializable()]
    public enum ReportHeaderPosition
    {
        /// <summary>
        /// DisplayText is empty for every position, so the ResourceKey is the only text these
        /// attributes carry.
        /// </summary>
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Reports, ResourceKey = "HeaderPosition_None")] None = 0,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Reports, ResourceKey = "HeaderPosition_Aftergroup")] AfterGroup = 1,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Reports, ResourceKey = "HeaderPosition_Beforegroup")] BeforeGroup = 2,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Reports, ResourceKey = "HeaderPosition_Withgroup")] WithGroup = 3,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Reports, ResourceKey = "HeaderPosition_Pagewise")] PageWise = 4
    }

    [Serializable()]
    public enum ReportPageSize
    {
        None = 0,
        /// <summary>
        /// Member names give width by height, but DisplayText gives 11x17 or 8.5x11 for both
        /// orientations. For example, Landscape17x11 displays as "11x17 (Landscape)". These
        /// attributes set no ModuleType.
        /// </summary>
        [ModuleType(DisplayText="11x17 (Potrait)",ResourceKey = "ReportPageSize_11x17_Potrait")] Potrait11x17 = 1,
        [ModuleType(DisplayText = "11x17 (Landscape)", ResourceKey = "ReportPageSize_11x17_Landscape")] Landscape17x11 = 2,
        [ModuleType(DisplayText = "8.5x11 (Potrait)", ResourceKey = "ReportPageSize_85x11_Potrait")] Potrait85x11 = 3,
        [ModuleType(DisplayText = "8.5x11 (Landscape)", ResourceKey = "ReportPageSize_85x11_Landscape")] LandScape11x85 = 4
    }

    [Serializable()]
    public enum RoundingMethod
    {
        /// <summary>
        /// Default = 0 is separate from Rounding = 1, so an unset value does not equal Rounding.
        /// </summary>
        Default = 0,
        Rounding = 1,
        Ceiling =2,
        Floor = 3
    }

    [Serializable()]
    public enum STATUS
    {
        /// <summary>
        /// UNKNOWN is 0, so an unset STATUS reads as UNKNOWN.
        /// </summary>
        UNKNOWN = 0,
        RUNNING = 1,
        WAITING = 2,
        CLOSED = 3
    }
    
    public enum PriceCatalog
    {
        None = 0,
        PriceCatalogType = 1,
        ProjectCatalogType = 2        
    }

    [Serializable()]
    public enum PricingCalculationTypes
    {
        /// <summary>
        /// Each member pairs an XmlEnum string with its own number, so XmlSerializer writes SqFt as
        /// "2" rather than "SqFt". Display supplies a separate label, such as "Square Feet", for
        /// data-annotation consumers.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("0")]
        [ModuleType(DisplayText = "None", ModuleType = ModuleType.None, ResourceKey = "Pricing_Sheet")]
        [System.ComponentModel.DataAnnotations.Display(Name = "None")]
        None = 0,

        /// <summary>
        /// Sheet, SqFt, Coverage and Density combine ModuleType.Device and ModuleType.Audit with a
        /// bitwise OR. None and Linear use ModuleType.None instead.
        /// </summary>
        [ModuleType(DisplayText = "Sheet", ModuleType = ModuleType.Device | ModuleType.Audit, ResourceKey = "Pricing_Sheet")]
        [System.Xml.Serialization.XmlEnum("1")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Sheet")]
        Sheet = 1,

        [ModuleType(DisplayText = "Square feet", ModuleType = ModuleType.Device | ModuleType.Audit, ResourceKey = "Pricing_SquareFeet")]
        [System.Xml.Serialization.XmlEnum("2")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Square Feet")]
        SqFt = 2,

        [ModuleType(DisplayText = "Linear", ModuleType = ModuleType.None, ResourceKey = "Pricing_Linear")]
        [System.Xml.Serialization.XmlEnum("3")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Linear")]
        Linear = 3,

        [ModuleType(DisplayText = "Coverage", ModuleType = ModuleType.Device | ModuleType.Audit, ResourceKey = "Pricing_Coverage")]
        [System.Xml.Serialization.XmlEnum("4")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Coverage")]
        Coverage = 4,

        [ModuleType(DisplayText = "Density", ModuleType = ModuleType.Device | ModuleType.Audit, ResourceKey = "Pricing_Density")]
        [System.Xml.Serialization.XmlEnum("5")]
        [System.ComponentModel.DataAnnotations.Display(Name = "Density")]
        Density = 5,
    }

    [Serializable()]
    public enum PrintValidationTypes
    {
        /// <summary>
        /// The XmlEnum strings repeat the numbers 1 to 3. Display text and member names differ
        /// here: Equipment displays as "Devices" and Device as "PrintQueues".
        /// </summary>
        [ModuleType(DisplayText = "All", ModuleType = ModuleType.Device, ResourceKey = "PrintValidationTypes_All")]
        [System.Xml.Serialization.XmlEnum("1")]
        All = 1,
        [ModuleType(DisplayText = "Devices", ModuleType = ModuleType.Device, ResourceKey = "PrintValidationTypes_Devices")]
        [System.Xml.Serialization.XmlEnum("2")]
        Equipment = 2,
        [ModuleType(DisplayText = "PrintQueues", ModuleType = ModuleType.Device, ResourceKey = "PrintValidationTypes_PrintQueues")]
        [System.Xml.Serialization.XmlEnum("3")]
        Device = 3,
    }

    [Serializable()]
    public enum PrintRetrievalDaysToKeepOptions
    {
        /// <summary>
        /// Values are hours, not days. Each member is its day count times 24, so Three = 3 × 24 =
        /// 72, while DisplayText shows the day count. Always uses -1, which lies outside that hour
        /// range.
        /// </summary>
        [ModuleType(DisplayText = "Always", ResourceKey = "PRDaysToKeep_Always")]
        Always = -1,
        [ModuleType(DisplayText = "1", ResourceKey = "PRDaysToKeep_1")]
        One = 24,
        [ModuleType(DisplayText = "2", ResourceKey = "PRDaysToKeep_2")]
        Two = 48,
        [ModuleType(DisplayText = "3", ResourceKey = "PRDaysToKeep_3")]
        Three = 72,
        [ModuleType(DisplayText = "4", ResourceKey = "PRDaysToKeep_4")]
        Four = 96,
        [ModuleType(DisplayText = "5", ResourceKey = "PRDaysToKeep_5")]
        Five = 120,
        [ModuleType(DisplayText = "6", ResourceKey = "PRDaysToKeep_6")]
        Six = 144,
        [ModuleType(DisplayText = "7", ResourceKey = "PRDaysToKeep_7")]
        Seven = 168
    }

    [Serializable()]
    public enum PricingPrintAttributeTypes
    {
        /// <summary>
        /// Members are grouped by theme with consecutive numbers: colour, duplex, line colour,
        /// density, media, and the duty letters A to E (13 to 17). None = 0 is the unset value.
        /// </summary>
        None = 0,
        BW = 1,
        Color = 2,
        GrayScale = 3,

        DuplexBW = 4,
        DuplexColor = 5,

        MonoLines = 6,
        ColorLines = 7,

        LowDensity = 8,
        HighDensity = 9,

        SpecialMedia = 10,
        BluePrint = 11,
        PremiumQuantity = 12,

        DutyA = 13,
        DutyB = 14,
        DutyC = 15,
        DutyD = 16,
        DutyE = 17
    }

    [Serializable()]
    public enum RemoteAbacusServiceType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no service type.
        /// </summary>
        SatelliteServer = 1,
        DataSchedulerAgent = 2,
        AirPrintAgent = 3
    }

    [Serializable()]
    public enum RemoteHostConnectionOption
    {
        /// <summary>
        /// Custom is 0, so an unset option equals Custom. HostName, IPV4 and IPV6 are second names
        /// for Name, IPV4Address and IPV6Address, sharing their numbers 1, 3 and 4.
        /// </summary>
        Custom = 0,
        Name = 1,
        FQDN = 2,
        IPV4Address = 3,
        IPV6Address = 4,
        HostName = Name,
        IPV4 = IPV4Address,
        IPV6 = IPV6Address
    }

    public enum PopupEUNDisplayLocation
    {
        /// <summary>
        /// The scan-to-desk members 7 to 12 follow the plain positions 1 to 6 in the same order.
        /// For example, ScanToDeskLeft is 9, which is Left (3) plus 6. None = 0 has no attribute.
        /// </summary>
        None = 0,
        [ModuleType(DisplayText = "Right", ResourceKey = "PopupEUNLocation_Right")]
        Right = 1,
        [ModuleType(DisplayText = "Bottom", ResourceKey = "PopupEUNLocation_Bottom")]
        Bottom = 2,
        [ModuleType(DisplayText = "Left", ResourceKey = "PopupEUNLocation_Left")]
        Left = 3,
        [ModuleType(DisplayText = "Top", ResourceKey = "PopupEUNLocation_Top")]
        Top = 4,
        [ModuleType(DisplayText = "Right bottom horizontal", ResourceKey = "PopupEUNLocation_RightBottomHorizontal")]
        RightBottomHorizontal = 5,
        [ModuleType(DisplayText = "Right bottom vertical", ResourceKey = "PopupEUNLocation_RightBottomVertical")]
        RightBottomVertical = 6,
        [ModuleType(DisplayText = "Scan to desk right", ResourceKey = "PopupEUNLocation_ScanToDeskRight")]
        ScanToDeskRight = 7,
        [ModuleType(DisplayText = "Scan to desk bottom", ResourceKey = "PopupEUNLocation_ScanToDeskBottom")]
        ScanToDeskBottom = 8,
        [ModuleType(DisplayText = "Scan to desk left", ResourceKey = "PopupEUNLocation_ScanToDeskLeft")]
        ScanToDeskLeft = 9,
        [ModuleType(DisplayText = "Scan to desk top", ResourceKey = "PopupEUNLocation_ScanToDeskTop")]
        ScanToDeskTop = 10,
        [ModuleType(DisplayText = "Scan to desk right bottom horizontal", ResourceKey = "PopupEUNLocation_ScanToDeskRightBottomHorizontal")]
        ScanToDeskRightBottomHorizontal = 11,
        [ModuleType(DisplayText = "Scan to desk right bottom vertical", ResourceKey = "PopupEUNLocation_ScanToDeskRightBottomVertical")]
        ScanToDeskRightBottomVertical = 12
    }

    [Serializable()]
    public enum DeliveryOptions
    {
        None = 0,
        Delivered = 1, //Delivered to queue
        DeliveredToFolder = 2,
        DeliveredToUncompressedFolder = 3,
        DeliveredAndCopied = 4,//Delivered and copied into the folder
        DeliveredAndMoved = 5,//Delivered and Moved into the folder
        DeliveredForPostDatabaseExtraction = 6
    }

    [Serializable()]
    public enum ExtractResult
    {
        None = 0,
        PreviouslyExtracted = 1,
        Success = 2,
        Failure = 3
    }

    [Serializable()]
    public enum AfterExtract
    {
        /// <summary>
        /// None = 0, the unset value, is separate from Nothing = 1, which is an explicit choice.
        /// </summary>
        None = 0,
        Nothing = 1,
        Delete = 2,
        Move = 3
    }

    [Serializable()]
    public enum DeviceMapKeys
    {
        /// <summary>
        /// Only None is numbered; the rest count up by one. So PortrtiSF is 1, Portrait24 is 6 and
        /// Landscape18 is 9, and inserting a member in the middle shifts every later value.
        /// </summary>
        None=0,
        PortrtiSF,
        LandscapeSF,
        DisplayDeviceSF,
        Portrait36, 
        Landscape36,
        Portrait24,
        Landscape24,
        Portrait18,
        Landscape18
    }

    [Serializable()]
    public enum ImportJobFetchType
    {
        IJFT_NONE = 0,
        IJFT_SINGLE = 1,
        IJFT_MULTIPLE = 2,
        IJFT_STANDARD = 3
    }

    [Serializable()]
    public enum WorkHours
    {
        None = 0,
        AllDay = 1,
        Custom = 2
    }

    [Serializable()]
    public enum SpoolingOptions
    {
        None = 0,
        SpoolJobs = 1,
        Holdss = 2,
        KeepJobs = 3
    }

    [Serializable()]
    public enum DayOfWeekNumber
    {
        /// <summary>
        /// Sunday is 1 here, one more than in System.DayOfWeek, where Sunday is 0. So
        /// DayOfWeek.Wednesday (3) plus 1 gives Wednesday = 4. None = 0 is not a day.
        /// </summary>
        None = 0,
        Sunday = 1,
        Monday = 2,
        Tuesday = 3,
        Wednesday = 4,
        Thursday =5,
        Friday = 6,
        Saturday = 7
    }

    [Serializable()]
    public enum ShrinkToTypes
    {
        /// <summary>
        /// Value 2 is skipped, so Letterorledger is 3.
        /// </summary>
        PageSize = 0,
        A4orA3 = 1,
        Letterorledger = 3
    }

    [Serializable()]
    public enum NovelPaperType
    {
        None = 0,
        Glossy = 1,
        Matte = 2
    }

    [Serializable()]
    public enum CopyPageRanges
    {
        /// <summary>
        /// pceInstalled takes 0, so an unset CopyPageRanges equals pceInstalled, not pceNone, which
        /// is 1.
        /// </summary>
        pceInstalled = 0,
        pceNone = 1,
        pceCustom = 2,
        pceDefault = 3
    }

    [Serializable()]
    public enum FieldScope
    {
        None = 0,
        HeaderAndDetail = 1,
        HeaderOnly = 2,
        DetailOnly = 3
    }

    [Serializable()]
    public enum RowDelimiterType
    {
        None = 0,
        NewLine = 1
    }

    [Serializable()]
    public enum DayPlacement
    {
        None = 0,
        Prefix = 1,
        Postfix = 2
    }

    public enum PrintImportType
    {
        /// <summary>
        /// KeepExisting is 0, so an unset PrintImportType equals KeepExisting rather than
        /// OverrideExisting.
        /// </summary>
        KeepExisting = 0,
        OverrideExisting = 1,
        OnlyAssignment = 2
    }

    [Serializable()]
    public enum datasource
    {
        /// <summary>
        /// The only member gets the implicit value 0, so every default datasource equals use_IDIS.
        /// </summary>
        use_IDIS
    }

    [Serializable()]
    public enum ColumnType
    {
        None = 0,
        Audit = 1,
        Normal = 2
    }

    public enum ResourceScope
    {
        /// <summary>
        /// The values are written in hex but count from 1 to 5 one by one. They are distinct codes,
        /// not bits to combine, and the enum has no Flags attribute.
        /// </summary>
        RESOURCE_CONNECTED = 0x00000001,
        RESOURCE_GLOBALNET = 0x00000002,
        RESOURCE_REMEMBERED = 0x00000003,
        RESOURCE_RECENT = 0x00000004,
        RESOURCE_CONTEXT = 0x00000005

    }

    public enum ResourceType
    {
        /// <summary>
        /// RESOURCETYPE_ANY is 0, so it is also the default value of this enum.
        /// </summary>
        RESOURCETYPE_ANY = 0x00000000,
        RESOURCETYPE_DISK = 0x00000001,
        RESOURCETYPE_PRINT = 0x00000002,
        RESOURCETYPE_RESERVED = 0x00000003

    }
    public enum ResourceDisplayType
    {
        /// <summary>
        /// The display types are consecutive codes from 0 to 0x0B (11), not bit values.
        /// </summary>
        RESOURCEDISPLAYTYPE_GENERIC = 0x00000000,
        RESOURCEDISPLAYTYPE_DOMAIN = 0x00000001,
        RESOURCEDISPLAYTYPE_SERVER = 0x00000002,
        RESOURCEDISPLAYTYPE_SHARE = 0x00000003,
        RESOURCEDISPLAYTYPE_FILE = 0x00000004,
        RESOURCEDISPLAYTYPE_GROUP = 0x00000005,
        RESOURCEDISPLAYTYPE_NETWORK = 0x00000006,
        RESOURCEDISPLAYTYPE_ROOT = 0x00000007,
        RESOURCEDISPLAYTYPE_SHAREADMIN = 0x00000008,
        RESOURCEDISPLAYTYPE_DIRECTORY = 0x00000009,
        RESOURCEDISPLAYTYPE_TREE = 0x0000000A,
        RESOURCEDISPLAYTYPE_NDSCONTAINER = 0x0000000B
    }

    public enum ResourceUsage
    {
        /// <summary>
        /// Every member except ALL is a single bit. RESOURCEUSAGE_ALL ORs CONNECTABLE, CONTAINER
        /// and ATTACHED: 0x01 | 0x02 | 0x10 = 0x13, which is 19. It leaves out NOLOCALDEVICE and
        /// SIBLING.
        /// </summary>
        RESOURCEUSAGE_CONNECTABLE = 0x00000001,
        RESOURCEUSAGE_CONTAINER = 0x00000002,
        RESOURCEUSAGE_NOLOCALDEVICE = 0x00000004,
        RESOURCEUSAGE_SIBLING = 0x00000008,
        RESOURCEUSAGE_ATTACHED = 0x00000010,
        RESOURCEUSAGE_ALL = (RESOURCEUSAGE_CONNECTABLE | RESOURCEUSAGE_CONTAINER | RESOURCEUSAGE_ATTACHED),

    }

    [Serializable()]
    public enum RoutingItemTypes
    {
        /// <summary>
        /// The XmlEnum strings keep each number in XML. Each duplex member is its simplex
        /// counterpart plus 4: SmallBW 1 becomes SmallBWDuplex 5, and LargeColor 4 becomes
        /// LargeColorDuplex 8.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("1")]
        SmallBW = 1,
        [System.Xml.Serialization.XmlEnum("2")]
        SmallColor = 2,
        [System.Xml.Serialization.XmlEnum("3")]
        LargeBW = 3,
        [System.Xml.Serialization.XmlEnum("4")]
        LargeColor = 4,



        [System.Xml.Serialization.XmlEnum("5")]
        SmallBWDuplex = 5,
        [System.Xml.Serialization.XmlEnum("6")]
        SmallColorDuplex = 6,
        [System.Xml.Serialization.XmlEnum("7")]
        LargeBWDuplex = 7,
        [System.Xml.Serialization.XmlEnum("8")]
        LargeColorDuplex = 8,
        /// <summary>
        /// SmallMonochrome and LargeMonochrome are second names for SmallBW (1) and LargeBW (3),
        /// and have no XmlEnum of their own.
        /// </summary>
        SmallMonochrome = SmallBW,
        LargeMonochrome = LargeBW,

    }

    [Serializable()]
    public enum PopupQueueAction
    {
        /// <summary>
        /// AddedToQueue takes 0 and None takes 1, so an unset PopupQueueAction reads as
        /// AddedToQueue rather than None.
        /// </summary>
        AddedToQueue = 0,
        None = 1
    }

    [Serializable()]
    public enum PopupMode
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no mode. Local is a second name for StandAloneClient.
        /// </summary>
        StandAloneClient = 1,
        WebClient = 2,
        Local = StandAloneClient
    }

    [Serializable()]
    public enum ReviewStatus
    {
        None = 0,
        Reviewed = 1,
        Pending = 2
    }

    [Serializable()]
    public enum ReviewerRoleFlag
    {
        /// <summary>
        /// PMAMBoth = 3 equals ProjectManager | AccountManager (1 | 2), so a bitwise test for
        /// either role succeeds on it. The enum still has no Flags attribute.
        /// </summary>
        Default = 0,
        ProjectManager = 1,
        AccountManager = 2,
        PMAMBoth = 3
    }

    public enum ReviewSetStatus
    {
        /// <summary>
        /// Active is declared first, but Inactive holds 0, so a default ReviewSetStatus is
        /// Inactive.
        /// </summary>
        Active = 1,
        Inactive = 0,
    }

    [Serializable()]
    public enum RepositoryServerTypes
    {
        None = 0,
        WebApi = 1,
        SMB = 2,
        FTP = 3,
        WebHandler = 4
    }


    [Serializable()]
    public enum PrinterScopeType
    {
        /// <summary>
        /// Only All is numbered. Local and Network take 1 and 2 implicitly.
        /// </summary>
        All = 0,
        Local ,
        Network 
    }


    [Serializable()]
    public enum PrinterInstallStatus
    {
        /// <summary>
        /// The XmlEnum strings keep the numbers in XML. Values run by stage, each ordered in
        /// progress, success, failure: download is 2 to 4, install 5 to 7, queued repair 8, and
        /// uninstall 9 to 11.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("0")]
        None = 0,
        [System.Xml.Serialization.XmlEnum("1")]
        QueuedInstall = 1,
        [System.Xml.Serialization.XmlEnum("2")]
        DownloadInProgress = 2,
        [System.Xml.Serialization.XmlEnum("3")]
        DownloadSuccess = 3,
        [System.Xml.Serialization.XmlEnum("4")]
        DownloadFailed = 4,

        [System.Xml.Serialization.XmlEnum("5")]
        InstallationInProgress = 5,
        [System.Xml.Serialization.XmlEnum("6")]
        InstallationSuccess = 6,
        [System.Xml.Serialization.XmlEnum("7")]
        InstallationFailed = 7,

        [System.Xml.Serialization.XmlEnum("8")]
        QueuedRepair = 8,

        [System.Xml.Serialization.XmlEnum("9")]
        UnInstallationInProgress = 9,
        [System.Xml.Serialization.XmlEnum("10")]
        UnInstallationSuccess = 10,
        [System.Xml.Serialization.XmlEnum("11")]
        UnInstallationFailed = 11
        
    }
    
    [Serializable()]
    public enum ReviewSettingRunStatus
    {
        None =0,
        Completed =1,
        Failed=2
    }

    public enum PortType
    {
        /// <summary>
        /// None = 0 has no attribute. WSDPort is tagged ModuleType.None with empty DisplayText,
        /// while the other ports are tagged ModuleType.RQM.
        /// </summary>
        None = 0,
        [ModuleType(DisplayText = "Null", ModuleType = ModuleType.RQM, ResourceKey = "RQMDriver_Null")]
        Null = 1,
        [ModuleType(DisplayText = "Raw", ModuleType = ModuleType.RQM, ResourceKey = "RQMDriver_Raw")]
        TCPPortRaw = 2,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.None, ResourceKey = "RQMDriver_WSD")]
        WSDPort = 3,
        [ModuleType(DisplayText = "IPP", ModuleType = ModuleType.RQM, ResourceKey = "RQMDriver_IPP")]
        IPPPort = 4,
        [ModuleType(DisplayText = "LPR", ModuleType = ModuleType.RQM, ResourceKey = "RQMDriver_LPR")]
        TCPPortLPR = 5,
        [ModuleType(DisplayText = "IPPS", ModuleType = ModuleType.RQM, ResourceKey = "RQMDriver_IPPS")]
        IPPSPort = 6,
        /// <summary>
        /// TCP, IPP and LPR are second names sharing 2, 4 and 5. USB comes after them with the new
        /// number 7 and has no ModuleType attribute.
        /// </summary>
        TCP = TCPPortRaw,
        IPP = IPPPort,
        LPR = TCPPortLPR,
        USB = 7
    }

    public enum PrintSideOption
    {
        /// <summary>
        /// Default = 0 is separate from Simplex and Duplex, so an unset option equals neither of
        /// them.
        /// </summary>
        Default =0 ,
        Simplex = 1,
        Duplex = 2
    }

    public enum PrintColorOption
    {
        Default =0,
        Color = 1,
        BW = 2
    }

    [Serializable()]
    public enum ManagedPrintQueueRelatedObject
    {
        None = 0,
        ManagedPrintQueue = 1,
        ManagedPrintQueueRelation = 2
    }

    [Serializable()]
    public enum ManagedPrintQueueDetailRelatedObject
    {
        None = 0,
        ManagedPrintQueueDetail = 1
    }

    [Serializable()]
    public enum AfterDownload
    {
        /// <summary>
        /// NewDownload is 0, so an unset AfterDownload equals NewDownload.
        /// </summary>
        NewDownload = 0,
        ReCheck = 1,
        Retry = 2
    }

    public enum RemoteInstallActions
    {
        None = 0,
        Scan = 1,
        Install = 2,
        UnInstall = 3,
        Start=4,
        Stop=5,
        RemoteCommand = 6,
        CheckAvailability=7,
        Remove= 8,
        ClearSelection = 9,
        InvertSelection = 10,
        RemoveAll = 11,
        RemoveSelected = 12
    }
    //do not change sequence
    [Serializable()]
    public enum PrintingLimitType
    {
        /// <summary>
        /// Every member has an explicit number, so moving lines leaves the values intact. Only
        /// changing a number, such as CostBasedLimits = 2, changes what a stored or serialized
        /// value maps to.
        /// </summary>
        None=0,
        CountBasedLimits = 1,
        CostBasedLimits = 2,
        SetByGroup=3,
        DisablePrintingLimits =4
    }
    /// <summary>
    /// These policies are constant strings, not an enum, and are read as
    /// PrintingLimitsResetPolicyOption.Monthly and so on. C# copies const values into each compiled
    /// caller, so changing a string means rebuilding its callers. The struct has no instance
    /// fields.
    /// </summary>
    public struct PrintingLimitsResetPolicyOption
    {
        public const string Monthly = "Monthly";
        public const string Weekly = "Weekly";
        public const string Daily = "Daily";
        public const string None = "None"; 
    }

    //do not change sequence
    [Serializable()]
    public enum BulkImportType
    {
        /// <summary>
        /// Every member is numbered explicitly, with None = 0 as the unset value.
        /// </summary>
        None=0,
        Full =1,
        Incremental =2,
        Multiple =3
    }

    public enum RemoteQueueType
    {
        /// <summary>
        /// SharedQueue is 0 and is therefore the default.
        /// </summary>
        SharedQueue = 0,
        RemoteQueue = 1
    }

    [Serializable()]
    public enum RemoteDeviceType
    {
        /// <summary>
        /// The XmlEnum strings write the numbers 0 to 3 in XML instead of the names.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("0")]
        None=0,
        [System.Xml.Serialization.XmlEnum("1")]
        HomePrinter=1,
        [System.Xml.Serialization.XmlEnum("2")]
        AbacusPrinter=2,
        [System.Xml.Serialization.XmlEnum("3")]
        DirectPrinter=3
    }

    [Serializable()]
    public enum RuleAttributeTypes
    {
        None = 0,
        /// <summary>
        /// Each Description is the lowercase form of its member name, such as "duplex" for Duplex,
        /// and can be read through DescriptionAttribute.
        /// </summary>
        [Description("color")] Color =1,
        [Description("duplex")] Duplex =2,
        [Description("category")] Category =3
    }

    [Serializable()]
    public enum RuleApplyTypes
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no target.
        /// </summary>
        Device = 1,
        Equipment = 2,
        EquipmentGroup = 3
    }

    [Serializable()]
    public enum RuleActionType
    {
        /// <summary>
        /// The numbers 1 to 4 have the same names in RuleCreationTypes, which adds AutoRouting = 5.
        /// </summary>
        None=0,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "Rule_TrackingAddActionSilent")]
        Silent = 1,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "Rule_TrackingAddActionQuota")]
        Quota =2,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "Rule_TrackingAddActionNoTracking")]
        NotTracking =3,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "Rule_DeviceAddActionUserPrompt")]
        UserPrompt =4
    }

    [Serializable()]
    public enum RuleCompareOperator
    {
        None = 0,
        /// <summary>
        /// Only Empty has DisplayText. The other operators supply only a resource key.
        /// </summary>
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_EqualsTo")] EqualsTo = 1,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_NotEqualsTo")] NotEqualsTo = 2,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_Contains")] Contains = 3,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_DoesNotContain")] DoesNotContain = 4,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_StartsWith")] StartsWith = 5,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_EndsWith")] EndsWith = 6,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_LessThan")] LessThan = 7,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_LessThanEqualsTo")] LessThanEqualsTo = 8,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_GreaterThan")] GreaterThan = 9,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_GreaterThanEqualsTo")] GreaterThanEqualsTo = 10,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_Extensions")] Extensions = 11,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_Applications")] Applications = 12,
        [ModuleType(DisplayText = "", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_Difference")] Difference = 13,
        [ModuleType(DisplayText = "Empty", ModuleType = ModuleType.Rules, ResourceKey = "RuleTypeMethod_Empty")] Empty = 14,
        /// <summary>
        /// Equal, NotEqual, NotContains, LessThanEqual and GreaterThanEqual are second names
        /// sharing 1, 2, 4, 8 and 10.
        /// </summary>
        Equal = EqualsTo,
        NotEqual = NotEqualsTo,
        NotContains = DoesNotContain,
        LessThanEqual = LessThanEqualsTo,
        GreaterThanEqual = GreaterThanEqualsTo
    }

    [Serializable()]
    public enum RQMPrinterType
    {
        None = 0,
        MicrosoftCloudPrinter = 1,
        AbacusCloudPrinter = 2,
        WindowsLocalPrinter = 3,
        Libtiff = 4,
        /// <summary>
        /// Client is a second name for WindowsLocalPrinter; both are 3.
        /// </summary>
        Client = WindowsLocalPrinter
    }

    [Serializable()]
    public enum RQMPermissionCompareOperator
    {
        None = 0,
        /// <summary>
        /// Contains and DoesNotContain are tagged ModuleType.None, while the other operators are
        /// tagged ModuleType.RQM.
        /// </summary>
        [ModuleType(DisplayText = "Equals to", ModuleType = ModuleType.RQM, ResourceKey = "")]
        EqualsTo =1,
        [ModuleType(DisplayText = "Not equals to",ModuleType =ModuleType.RQM,ResourceKey ="")]
        NotEqualsTo=2,
        [ModuleType(DisplayText = "Contains",ModuleType =ModuleType.None,ResourceKey ="")]
        Contains=3,
        [ModuleType(DisplayText = "Does not contain",ModuleType=ModuleType.None,ResourceKey="")]
        DoesNotContain=4,
        [ModuleType(DisplayText = "Starts with",ModuleType =ModuleType.RQM,ResourceKey = "")]
        StartsWith=5,
        [ModuleType(DisplayText = "Ends with",ModuleType=ModuleType.RQM,ResourceKey ="")]
        EndsWith=6
    }

    [Serializable()]
    public enum QRCodeImageSize
    {
        /// <summary>
        /// Each size member's value equals its size number, such as Size110 = 110. Default is 0.
        /// </summary>
        Default =0,
        Size100 = 100,
        Size110 = 110,
        Size150 = 150
    }

    [Serializable()]
    public enum DSNPrinterStatus
    {
        None =0,
        Stopped =1,
        Processing =2,
        Idle =3,
        BlockedAndStopped =4
    }

    [Serializable()]
    public enum RuleCreationTypes
    {
        /// <summary>
        /// This enum shares the names for 1 to 4 with RuleActionType, and AutoRouting = 5 exists
        /// only here.
        /// </summary>
        None = 0,
        Silent = 1,
        Quota = 2,
        NotTracking = 3,
        UserPrompt = 4,
        AutoRouting = 5
    }

    [Serializable()]
    public enum RedirectDestinationType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no destination.
        /// </summary>
        Devic = 1,
        dalsaRix = 2
    }

    [Serializable()]
    public enum RelayFieldType
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no field type.
        /// </summary>
        user = 1,
        billingfield = 2
    }

	[Serializable()]
	public enum RecoveryTarget
	{
		None = 0,
		DataCorrection = 1,
		ReplaceData = 2,
		RemoveDuplicateData = 3
	}

	[Serializable()]
	public enum RecoveryOpenMode
	{
		None = 0,
		Button = 1,
		Icon = 2
	}

	[Serializable()]
	public enum RecoveryPhase
	{
		None = 0,
		FirstPhase = 1,
		SecondPhase = 2,
		AceeptWithoutBillingData = 3,
		AceeptWithBillingData = 4,
	}

	[Serializable()]
	public enum RecoveryDeviceType
	{
		None = 0,
		CanonSmallFormat = 1,
		XeroxJBA = 2
	}

	[Serializable()]
    public enum RqmServiceCallingMode
    {
        /// <summary>
        /// RemoteAgent_Console is a second name for RqmAgent; both are 2.
        /// </summary>
        None = 0,
        ImportDevice = 1,
        RqmAgent = 2,
        WebUI =3,
        ImportProfile = 4,
        PCR_Console = 5,
        RemoteAgent_Console = RqmAgent
    }

    [Serializable()]
    public enum PrinterInterfaceType
    {
        /// <summary>
        /// The XmlEnum strings write the numbers 0 to 7 in XML instead of the names.
        /// </summary>
        [System.Xml.Serialization.XmlEnum("0")]
        Unknown = 0,
        [System.Xml.Serialization.XmlEnum("1")]
        Lpt = 1,
        [System.Xml.Serialization.XmlEnum("2")]
        Usb = 2,
        [System.Xml.Serialization.XmlEnum("3")]
        Snmp = 3,
        [System.Xml.Serialization.XmlEnum("4")]
        Wsd = 4,
        [System.Xml.Serialization.XmlEnum("5")]
        Ipp = 5,
        [System.Xml.Serialization.XmlEnum("6")]
        Wifi = 6,
        [System.Xml.Serialization.XmlEnum("7")]
        Bluetooth = 7        
    }

    public enum PrinterScanIPMaskType
    {
        /// <summary>
        /// The values run 1 to 3 in order and are not the bit counts in the names, so Bit16 is 2,
        /// not 16.
        /// </summary>
        Bit24 =1,
        Bit16=2,
        Bit8=3
    }
    
    [Serializable()]
    public enum WebServiceProvider
    {
        /// <summary>
        /// Numbering starts at 1, so 0 names no provider.
        /// </summary>
        RQM = 1,
        OptiKIPWin = 2,
        AbacusReportingService  = 3
    }    
}
