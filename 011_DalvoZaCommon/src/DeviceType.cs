using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// Values are stored identifiers; the import and export entries share this numbering with
    /// physical devices, so a new member needs an unused number.
    /// </summary>
    [Serializable]
    public enum DeviceType
    {
        Unknown = 0, // Unknown Devices      
        Equorum = 1,  // copier - Developed by Automated Design Systems Corp. 
        IPlot = 2,   // copier - Developed by ECD 
        LaserTrackImport = 3, // special purpose abacus device type 
        KIPJobImport = 4, // KIP Job Import Device Type 
        ReproDesk = 5,  // printer - Developed by TopNerd 
        ActivityDataImport = 6,
        CanonIPF = 7,  // Canon port specific device types 
        Toshiba = 8,   // Toshiba port specific device types 
        HP = 9,        // HP port specific device types 
        FieryJobImport = 10, // Fiery Job Import device 
        OCEImport = 11, // OCE printer job import 
        Konica = 12,
        XeroxJBA = 13,
        XeroxFUJI = 14,
        MetaPrint = 15,
        ActiveDirectory = 16,
        UserDataImport = 17,
        MediaDataImport = 18,
        PageSizeDataImport = 19,
        ClientDataImport = 20,
        LaserTrackExport = 21,
        RootField = 22,
        ChildField = 23,
        KIPJobExport = 24,
        NotesDataImport = 25,
        DataExport = 26,
        ActivtyDataExport = 27,
        /// <summary>
        /// BillingFieldDataExport = 28 is currently the highest value.
        /// </summary>
        BillingFieldDataExport =28
    }
}
