namespace AbacusSync.Common
{
    /// <summary>
    /// Enums that control how the sync process is to run
    /// </summary>
    public enum SyncModes
    {
        /// <summary>
        /// No member is 0, so default(SyncModes) is not a named mode.
        /// </summary>
        OneWay = 1,
        TwoWay = 2,
        Relay = 3,
    }

    public enum SyncTypes
    {
        None = 0,
        Export_Push = 1,
        Export_Pull = 2,
        Import = 3,
        RelaySync = 4,
        Export_Pull_Import = 5,
        Export_Push_Import = 6,
        AccountingSync = 7,
        WFHActivityInsertToDB = 8,
        WFHJobStoreInsertToDB = 9,
    }

    public enum ServerTypes
    {
        None = 0,
        Central_Server = 1,
        Client = 2,
    }

    public enum SyncIDTypes
    {
        None = 0,
        LocalExportID = 1,
        LocalImportID = 2,
        RemoteExportID = 3,
        RemoteImportID = 4,
    }

    public enum SyncProcessStatus
    {
        /// <summary>
        /// NotSuccess is 0, so a default or uninitialized status reads as NotSuccess, never as
        /// Success.
        /// </summary>
        Success = 1,
        NotSuccess = 0,
    }

    public enum SyncDirection
    {
        None = 0,
        LocalToCentralSync = 1, // Export
        CentralToLocalSync = 2, // Import
    }

    public enum SortOptions
    {
        None = 0,

        /// <summary>
        /// Description text can differ from the member name (DSC, LIST), so lookups by description
        /// must use these strings exactly.
        /// </summary>
        [System.ComponentModel.Description("ASC")]
        ASC = 1,

        [System.ComponentModel.Description("DSC")]
        DSC = 2,

        [System.ComponentModel.Description("Name")]
        Name = 3,

        [System.ComponentModel.Description("Number")]
        Number = 4,
    }

    /// <summary>
    /// No explicit values, so V4_2 is 0 and V5_0 is 1; inserting or reordering members changes any
    /// stored or compared numeric value.
    /// </summary>
    public enum SourceDBVersion
    {
        V4_2,
        V5_0
    }

    public enum SyncFileProcessStatus
    {
        Unprocessed = 0,
        Processed = 1
    }

    public enum ValidationOptions
    {
        None = 0,
        [System.ComponentModel.Description("Always")]
        Always = 1,

        [System.ComponentModel.Description("Optional")]
        Optional = 2,

        [System.ComponentModel.Description("LIST")]
        LIST = 3,
        [System.ComponentModel.Description("BYPASS")]
        BYPASS = 4,

    }

    /// <summary>
    /// State of a sync entity; 028's BusinessEntityRoot carries it (not written to XML).
    /// </summary>
    public enum EntityStatus
    {
        None = 0,
    }

    /// <summary>
    /// What kind of id a SyncGuids entry holds.
    /// </summary>
    public enum GuidType
    {
        None = 0,
    }

    /// <summary>
    /// Written by name as the "itemvaluetype" attribute of 028's BillingItems.
    /// </summary>
    public enum BillingItemValueType
    {
        Predefined = 0,
    }
}
