/*
 * Stores one unmapped custom value as text against an activity. Each value is tagged with an
 * UnmappedType, its own Guid and UTC create and modify times; it is serializable and derives from
 * BaseEntity.
 */
using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.TR
{
    /// <summary>
    /// This entity is used to store unmapped custom values
    /// </summary>
    [Serializable]
    public class UnmappedValuesEntity : BaseEntity
    {
        public UnmappedValuesEntity()
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iD"></param>
        /// <param name="value"></param>
        /// <param name="activityID"></param>
        /// <param name="type"></param>
        /// <param name="createDateUtc"></param>
        /// <param name="lastModifiedUtc"></param>
        public UnmappedValuesEntity(
            Guid iD,
            string value,
            Guid activityID,
            UnmappedType type,
            DateTime createDateUtc,
            DateTime lastModifiedUtc)
            : this()
        {
            // Status is not a parameter and stays 0 until it is set separately.
            ID = iD;
            Value = value;
            ActivityID = activityID;
            Type = type;
            CreateDateUtc = createDateUtc;
            LastModifiedUtc = lastModifiedUtc;
        }

        public Guid ID { get; set; }

        [Trim]
        public string Value { get; set; }

        [Trim]
        public Guid ActivityID { get; set; }

        public UnmappedType Type { get; set; }

        /// <summary>
        /// Both timestamps are taken as given. Nothing here converts them to UTC or checks that
        /// modification follows creation.
        /// </summary>
        public DateTime CreateDateUtc { get; set; }

        public DateTime LastModifiedUtc { get; set; }

        public byte Status { get; set; }
    }
}
