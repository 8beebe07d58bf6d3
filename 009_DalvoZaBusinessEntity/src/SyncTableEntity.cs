/*
 * Describes one table sync mapping: source and destination table names, a direction string, a CSV
 * file location and file name, a byte Enabled value, a creation date and an integer ID. The full
 * constructor assigns all eight values. Its parameters put enabled and crtDate before csvfile and
 * filenm, unlike the property order, so positional calls must follow the constructor.
 */
using DalvoZa.Common;
using System;

namespace DalvoZa.Business.Entity
{
    [Serializable]
    public class SyncTableEntity : BaseEntity
    {
        public int ID { get; set; }

        [Trim()]
        public string SourceTable
        {
            get; set;
        }

        [Trim()]
        public string DestTable
        {
            get; set;
        }

        /// <summary>
        /// Free text; no set of allowed directions is enforced here.
        /// </summary>
        [Trim()]
        public string Direction
        {
            get; set;
        }

        [Trim()]
        public string CSVFileLocation
        {
            get; set;
        }

        /// <summary>
        /// A Byte rather than a bool, so values other than 0 and 1 are stored as given.
        /// </summary>
        public Byte Enabled
        {
            get; set;
        }

        [Trim()]
        public string FileName
        {
            get; set;
        }

        public DateTime CreateDate
        {
            get; set;
        }

        public SyncTableEntity()
        {
        }

        public SyncTableEntity(
            int id,
            string srctable, 
            string desttable,
            string drirction,
            Byte enabled,
            DateTime crtDate,
            string csvfile,
            string filenm) : this()
        {
            ID = id;
            SourceTable = srctable;
            DestTable = desttable;
            Direction = drirction;
            Enabled = enabled;
            CreateDate = crtDate;
            CSVFileLocation = csvfile;
            FileName = filenm;
        }
    }
}
