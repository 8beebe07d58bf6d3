/*
 * Declares flat, serializable snapshot records that pair an identifier with a data string and a
 * timestamp. There is one for activities, users, document control, document control
 * post-processing, job store, scan history, scan-to-desk and the entity named MellatiaUser, plus a
 * small record pairing a database version GUID with an application version string. None of them
 * has logic.
 */
using System;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// Unlike the other records, this one carries a reference string, and it has an int Type with
    /// no enum attached. Reading Type correctly depends on code that fills it.
    /// </summary>
    [Serializable]
    public class DumpActivityEntity
    {
        public Guid ActivityId { get; set; }
        public string ActivityReference { get; set; }
        public string ActivityData { get; set; }
        public DateTime ActivityDate { get; set; }
        public int Type { get; set; }
    }

    [Serializable]
    public class DumpUserEntity
    {
        public Guid UserId { get; set; }
        public string UserData { get; set; }
        public DateTime CreateDate { get; set; }
    }
    /// <summary>
    /// This record and the post-process record below have the same shape: a GUID Id, a Data string
    /// and a CreateDate.
    /// </summary>
    [Serializable]
    public class DumpDocumentControlEntity
    {
        public Guid Id { get; set; }
        public string Data { get; set; }
        public DateTime CreateDate { get; set; }
    }

    [Serializable]
    public class DumpDocumentControlPostProcessEntity
    {
        public Guid Id { get; set; }
        public string Data { get; set; }
        public DateTime CreateDate { get; set; }
    }
    [Serializable]
    public class DumpJobstoreEntity
    {
        public Guid JobstoreId { get; set; }
        public string JobstoreData { get; set; }
        public DateTime CreateDate { get; set; }
    }
    [Serializable]
    public class DumpScanHistoryEntity
    {
        public Guid ScanHistoryId { get; set; }
        public string ScanHistoryData { get; set; }
        public DateTime CreateDate { get; set; }
    }
    [Serializable]
    public class DumpScanToDeskEntity
    {
        public Guid ScanToDeskId { get; set; }
        public string ScanToDeskData { get; set; }
        public DateTime CreateDate { get; set; }
    }
    [Serializable]
    public class DumpMellatiaUserEntity
    {
        public Guid MellatiaUserId { get; set; }
        public string MellatiaUserData { get; set; }
        public DateTime CreateDate { get; set; }
    }

    /// <summary>
    /// DBVersion is typed as a Guid, while AppVersion is free text. Comparing versions means
    /// comparing them as a GUID and as a string.
    /// </summary>
    [Serializable]
    public class VersionInfoEntity
    {
        public Guid DBVersion { get; set; }
        public string AppVersion { get; set; }
    }
}
