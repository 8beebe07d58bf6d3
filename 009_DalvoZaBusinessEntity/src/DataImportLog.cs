/*
 * Records the outcome of one data import run for a task and session. It holds a run status flag
 * with the time it was last updated, and counts of added, updated, deleted, failed and skipped
 * data with message and error text. It does not derive from BaseEntity, so it carries no account
 * or location ID.
 */
using System;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity
{
    [Serializable]
    public class DataImportLog
    {
        /// <summary>
        /// Data Import ID - Auto Increment ID
        /// </summary>
        public Int32 ID
        {
            get;
            set;
        }
        /// <summary>
        /// Foreign Key TaskID. to task master.
        /// </summary>
        public Guid TaskID
        {
            get;
            set;
        }
        /// <summary>
        /// Reference From other tables to track
        /// data source generated table.
        /// </summary>
        public Guid SessionID
        {
            get;
            set;
        }

        public Guid RecordID
        {
            get;
            set;
        }

        /// <summary>
        /// Kept as a plain Int32 rather than an enum, so this class does not check its values.
        /// </summary>
        public Int32 RunStatusFlag
        {
            get;
            set;
        }

        public DateTime StatusUpdatedOn
        {
            get;
            set;
        }

        /// <summary>
        /// Each count is an Int32 that reads 0 until assigned.
        /// </summary>
        public Int32 AddedData
        {
            get;
            set;
        }

        public Int32 UpdatedData
        {
            get;
            set;
        }

        public Int32 DeletedData
        {
            get;
            set;
        }

        public Int32 FailedData
        {
            get;
            set;
        }

        public Int32 SkippedData
        {
            get;
            set;
        }

        /// <summary>
        /// Only the two text properties carry the Trim attribute.
        /// </summary>
        [Trim()]
        public string Message
        {
            get;
            set;
        }

        [Trim()]
        public string ErrorMsg
        {
            get;
            set;
        }

        #region Constructors

        public DataImportLog()
        {
        }


        #endregion
    }
}
