/*
 * Stores one named tracking setting for a machine, keyed by TrackSettingsID and MachineID. It
 * holds Name and Value strings, a TrackSettingsType, creation and last-modified UTC times and a
 * byte status. Only the empty constructor exists, so callers set each property individually.
 */
using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.TM
{
    [Serializable]
    public class TrackSettingsEntity : BaseEntity
    {
        #region Constructors

        public TrackSettingsEntity()
        {
        }

        #endregion

        #region Public Properties

        public Guid TrackSettingsID
        {
            get;
            set;
        }

        public Guid MachineID
        {
            get;
            set;
        }

        [Trim()]
        public string Name
        {
            get;
            set;
        }

        [Trim()]
        public string Value
        {
            get;
            set;
        }

        [Trim()]
        public TrackSettingsType Type
        {
            get;
            set;
        }

        public DateTime CreateDateUtc
        {
            get;
            set;
        }

        public DateTime LastModifiedUtc
        {
            get;
            set;
        }

        /// <summary>
        /// A Byte rather than an enum, so no value check happens here.
        /// </summary>
        public Byte Status
        {
            get;
            set;
        }

        #endregion
    }
}
