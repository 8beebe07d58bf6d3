/*
 * Numeric source codes, one for each input plugin or background job. Every value is set
 * explicitly, so a stored number keeps its meaning whatever the member order. Members given an
 * XmlEnum name use their own number as that name, so XmlSerializer writes and reads digits such as
 * "7" instead of the member name; members without it are written by name. Every member tagged with
 * the ModuleType attribute carries ModuleType.Activities plus a display text and resource key,
 * which sets the activity sources apart from the jobs and tasks.
 */
using System;
using System.Xml.Serialization;
namespace DalvoZa.Common {
    /// <summary>
    /// Plugin names used as source in Abacus Database
    /// Source column values
    /// </summary>
    [Serializable()]
    public enum InputSources {
        /// <summary>
        /// Default value
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Values 1 to 16 all carry both attributes, and each XmlEnum name matches its numeric
        /// value.
        /// </summary>
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Generic activity", ResourceKey= "GenericActivity")]
        [XmlEnum(Name = "1")]
        GenericActivity = 1,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Océ", ResourceKey = "OceAccountCenter")]
        [XmlEnum(Name = "2")]
        OceAccountCenter = 2,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Repro Desk", ResourceKey = "ReproDesk")]
        [XmlEnum(Name = "3")]
        ReproDesk = 3,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "KIP", ResourceKey = "KIP")]
        [XmlEnum(Name = "4")]
        KIP = 4,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "MetaPrint", ResourceKey = "MetaPrint")]
        [XmlEnum(Name = "5")]
        MetaPrint = 5,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "IPlot", ResourceKey = "IPlot")]
        [XmlEnum(Name = "6")]
        IPlot = 6,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Fiery", ResourceKey = "Fiery")]
        [XmlEnum(Name = "7")]
        Fiery = 7,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "HP DesignJet", ResourceKey = "HPDesignJet")]
        [XmlEnum(Name = "8")]
        HPDesignJet = 8,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Xerox JBA", ResourceKey = "XeroxJBA")]
        [XmlEnum(Name = "9")]
        XeroxJBA = 9,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "LaserTrack", ResourceKey = "LaserTrack")]
        [XmlEnum(Name = "10")]
        LaserTrack = 10,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Konica Minolta", ResourceKey = "Konica")]
        [XmlEnum(Name = "11")]
        Konica = 11,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Cisco", ResourceKey = "CiscoCallManager")]
        [XmlEnum(Name = "12")]
        CiscoCallManager = 12,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "eQuorum Plot", ResourceKey = "eQuorumPlot")]
        [XmlEnum(Name = "13")]
        eQuorumPlot = 13,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Canon IPF", ResourceKey = "CanonIPF")]
        [XmlEnum(Name = "14")]
        CanonIPF = 14,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Xerox Fuji", ResourceKey = "XeroxFuji")]
        [XmlEnum(Name = "15")]
        XeroxFuji = 15,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Toshiba", ResourceKey = "Toshiba")]
        [XmlEnum(Name = "16")]
        Toshiba = 16,
        /// <summary>
        /// From here to DeviceHealthMonitor the members carry no attributes except ManualActivity,
        /// so XmlSerializer writes their member names.
        /// </summary>
        MediaImport = 17,
        PageSizeImport = 18,
        UserImport = 19,
        /// <summary>
        /// Values here are not in numeric order: 20 is followed by 33, 34 and 35, and only then by
        /// 21. Before adding a member, check the whole list for the highest value in use (62). C#
        /// accepts a duplicate number silently and turns it into an alias of the existing member.
        /// </summary>
        BillingFieldsImportRoot = 20,
        BillingFieldsImportRootMaster = 33,
        BillingFieldsImportChild = 34,
        ClientsImport = 35,
        DepartmentsImport = 21,
        NotesImport = 36,
        GenericExport = 22,
        ePremierActivity = 23,
        PRCleanup = 24,
        DatabaseBackup = 25,
        DatabaseMaintenance = 26,
        DatabaseGeneric = 27,
        SatelliteSync = 28,
        CleanJobLog = 29,
        ImportMeterReadings = 30,
        Audit = 31,
        External = 32,
        /// <summary>
        /// The values 37 to 39 continue after 36, which NotesImport takes above.
        /// </summary>
        ActivityDataExport = 37,
        BillingFieldDataExport = 38,
        ActivityReportDataExport = 39,
        Maintenance = 40,
        Analytics = 41,
        ActivityScheduleDataExport = 42,

        Accounting = 43,
        ActivityDeltekExport = 44,
        UserExportToMellatia = 45,
        RelayImport = 46,
        MellatiaUserImport = 47,
        DeviceDiscovery = 48,
        /// <summary>
        /// Manual activity
        /// </summary>
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Manual activity", ResourceKey = "ManualActivity")]
        ManualActivity = 49,

        AuditDeviceTracking = 50,

        AuditDataImportTracking = 51,

        AuditApplicationServiceTracking = 52,

        AuditDespatchServiceTracking = 53,

        AuditActivityTracking = 54,

        PendingActivityHealthMonitor = 55,

        DataRecoveryHealthMonitor = 56,

        DeviceHealthMonitor = 57,
        /// <summary>
        /// Values 58 to 60 go back to the tagged pattern, with both attributes and numeric XmlEnum
        /// names.
        /// </summary>
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "HP Agent Tracking", ResourceKey = "HPAgentTracking")]
        [XmlEnum(Name = "58")]
        HPAgentTracking = 58,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Sharp Agent Tracking", ResourceKey = "SharpAgentTracking")]
        [XmlEnum(Name = "59")]
        SharpAgentTracking = 59,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Toshiba Agent Tracking", ResourceKey = "ToshibaAgentTracking")]
        [XmlEnum(Name = "60")]
        ToshibaAgentTracking = 60,
        /// <summary>
        /// Values 61 and 62 have XmlEnum names but no ModuleType attribute, so they are not marked
        /// with ModuleType.Activities.
        /// </summary>
        [XmlEnum(Name = "61")]
        EpremierReportLiveTask = 61,
        [XmlEnum(Name = "62")]
        CanonSmallFormat = 62,
        /// <summary>
        /// The values -1 to -4 sit below Unknown (0), and their XmlEnum names keep the minus sign,
        /// as in "-1".
        /// </summary>
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Windows tracking", ResourceKey = "AbacusTrackingWin")]
        [XmlEnum(Name = "-1")]
        AbacusTrackingWin = -1,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Metaprint tracking", ResourceKey = "AbacusMetaprint")]
        [XmlEnum(Name = "-2")]
        AbacusMetaprint = -2,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Mac tracking", ResourceKey = "AbacusTrackingMac")]
        [XmlEnum(Name = "-3")]
        AbacusTrackingMac = -3,
        [ModuleType(ModuleType = ModuleType.Activities, DisplayText = "Walkup tracking", ResourceKey = "AbacusCopyTracking")]
        [XmlEnum(Name = "-4")]
        AbacusCopyTracking = -4,
        /// <summary>
        /// None is an alias of Unknown, so both equal 0, and ToString on 0 may return either name.
        /// </summary>
        None = Unknown,
    }
}
