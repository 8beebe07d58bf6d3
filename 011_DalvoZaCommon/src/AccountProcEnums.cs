/*
 * Enumerations for push jobs, process filters, transfer protocols, filter settings and pre- and
 * post-job steps. Every member has an explicit number, so a stored or serialized value keeps its
 * meaning when declarations are reordered. Two enums also give a second name to a number that is
 * already in use.
 */
using DalvoZa.Common;
using System;

namespace DalvoZa.Common
{
    [Serializable()]
    public enum PushJobCategory
    {
        None = 0,
        Export = 1,
        Maintenance = 2,
        Custom = 3
    }

    [Serializable()]
    public enum PushJobSubType
    {
        None = 0,
        BillingFields = 1,
        Activities = 2,
        Users = 3,
        KIP62AndLower = 4,
        KIPOther = 5
    }

    [Serializable()]
    public enum ProcessFilterType
    {
        Unknown = 0,
        GenericActivity = 1,
        OceAccountCenter = 2,
        ReproDesk = 3,
        KIP = 4,
        MetaPrint = 5,
        IPlot = 6,
        Fiery = 7,
        HPDesignJet = 8,
        XeroxJBA = 9,
        LaserTrack = 10,
        Konica = 11,
        CiscoCallManager = 12,
        eQuorumPlot = 13,
        CanonIPF = 14,
        XeroxFuji = 15,
        Toshiba = 16,
        MediaImport = 17,
        PageSizeImport = 18,
        UserImport = 19,
        BillingFieldsImport = 20,
        DepartmentsIMport = 21,
        /// <summary>
        /// ClientsImport and NotesImport sit among the import members but take 36 and 37, after
        /// Country = 35. Values come from the written numbers, not from position, so a new member
        /// must take an unused number such as 38 to stay distinct.
        /// </summary>
        ClientsImport = 36,
        NotesImport = 37,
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
        OceSmartClicks = 33,
        Time = 34,
        Country = 35,
        /// <summary>
        /// AbacusProcessor is a second name for 0, so it equals Unknown. When 0 is turned back into
        /// text with Enum.ToString, .NET does not promise which of the two names it returns.
        /// </summary>
        AbacusProcessor = Unknown
    }

    [Serializable()]
    public enum Protocol
    {
        None = 0,
        /// <summary>
        /// No member takes 3, so a stored 3 casts to a Protocol with no name. Each Description text
        /// repeats its member name and can be read back through DescriptionAttribute.
        /// </summary>
        [System.ComponentModel.Description("FTP")]
        FTP = 1,
        [System.ComponentModel.Description("HTTP")]
        HTTP =2,
        [System.ComponentModel.Description("FILE")]
        FILE = 4,
        [System.ComponentModel.Description("EXTERNAL")]
        EXTERNAL = 5,
        [System.ComponentModel.Description("CUSTOM")]
        CUSTOM = 6,
        [System.ComponentModel.Description("OLEDB")]
        OLEDB = 7,
        [System.ComponentModel.Description("LDAP")]
        LDAP = 8,
        [System.ComponentModel.Description("WebApi")]
        WebApi = 9,
        [System.ComponentModel.Description("DSN")]
        DSN = 10,
    }

    [Serializable()]
    public enum ProcessFilterKey
    {
        //Common 
        Unknown = 0,
        GmtDiff = 1,
        GmtCountry = 2,
        TrackPrintToFileJobs = 3,
        ProcessBillingInfo = 4,
        ErrorStatusHandling = 5,
        WarningStatusHandling = 6,
        UnknownExtension = 7,
        TrackLocalCalls = 8,
        TrackLongDistanceCalls = 9,
        TrackInternationalCalls = 10,
        TrackIncomingCalls = 11,
        TrackOutgoingCalls = 12,
        DiscardBadData = 13,
        ControllerIDFirst = 14,
        UserNameFirst = 15,
        PlotWithAccountingInfo = 16,
        DataImportSyncType = 17,
        /// <summary>
        /// No member takes 18. PaperSizeImportUnit follows DataImportSyncType = 17 with 19.
        /// </summary>
        PaperSizeImportUnit = 19,
        EliminateDuplicateUser = 20,
        BulkImportRequired = 21,
        AutoClearLog = 22,
        //Multi Device Types
        MultiDevicePerServiceType = 23,
        LogDimensionType = 24,
        MultiDeviceMapType = 25,

        //KIP Specific
        IgnoreCatagory = 26,

        //Fiery Specific
        TrackByImages = 27,
        ColorThreshold = 28,

        //Xerox JBA Specific
        CopyJobMachineName = 29,
        /// <summary>
        /// None is a second name for Unknown. Both are 0, so a default ProcessFilterKey equals
        /// either one.
        /// </summary>
        None = Unknown,

    }

    [Serializable()]
    public enum PrePostJob
    {
        PreJob = 0,
        PostJob = 1
    }

    [Serializable()]
    public enum PrePostJobType
    {
        /// <summary>
        /// PrePostJobType starts at 1, so its default value 0 matches no member. PrePostJob is
        /// different: its default is PreJob.
        /// </summary>
        AbacusJob = 1,
        ExternalJob = 2,
        DisplayMessage = 3,
    }


}
