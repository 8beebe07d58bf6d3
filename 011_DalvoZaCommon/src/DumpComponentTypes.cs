using System;

namespace DalvoZa.Common
{
    /// <summary>
    /// All = 0 is also the default value of the type.
    /// </summary>
    [Serializable]
    public enum DumpComponentTypes
    {
        All = 0,
        Activity = 1,
        JobStore = 2,
        ScanToDesk = 3,
        AuthenticateUser = 4,
        FailedDocuments = 5,
        FailedDocumentsPostProcess = 6,
        ScanHistory=7,
        /// <summary>
        /// MellatiaUser has no explicit value and takes 8, one past ScanHistory.
        /// </summary>
        MellatiaUser
    }
}
