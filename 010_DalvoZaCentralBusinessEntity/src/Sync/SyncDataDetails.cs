/*
 * Tracks the result of syncing one kind of data: whether it synced, the record counts before and
 * after, an error text, a display label, and a status that GetErrorInfo turns into readable text.
 */
using DalvoZa.Common;

namespace DalvoZa.Central.Business.Entity.Sync
{
    public class SyncDataDetails
    {
        #region Data Members
        
        public bool IsSynced { get; set; }
        
        public long BeforeCount { get; set; }

        public long AfterCount { get; set; }

        public string ErrorMsg { get; set; }

        public string DisplayText { get; set; }

        /// <summary>
        /// Starts as InternalError, which has no case in GetErrorInfo, so a new instance reports
        /// Unknown Error until a caller sets the status.
        /// </summary>
        public eStatusType eStatus = eStatusType.InternalError;

        #endregion

        #region Constructor

        public SyncDataDetails()
        {
            this.IsSynced = false;
            this.BeforeCount = 0;
            this.AfterCount = 0;
            this.ErrorMsg = string.Empty;
            this.DisplayText = string.Empty;//Generalized for Billings.
        }

        #endregion

        #region Error Related

        /// <summary>
        /// Maps five known statuses to fixed text; any other value, including InternalError, falls
        /// through to the default.
        /// </summary>
        public string GetErrorInfo()
        {
            switch (eStatus)
            {
                case eStatusType.DataNotFound:
                    return "Data Doesn't Exists";
                case eStatusType.ErrorWhileExecuting:
                    return "Processed With Error";
                case eStatusType.Success:
                    return "Success";
                case eStatusType.UnableToAccessFiles:
                    return "Unable To Access File";
                case eStatusType.FileEmpty:
                    return "No New File For Processing";
                default:
                    return "Unknown Error";
            }
        }
        #endregion
    }
}
