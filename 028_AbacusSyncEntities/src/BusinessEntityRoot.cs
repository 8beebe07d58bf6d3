/*
 * Supplies base classes whose status members (Acknowledgement, EntityStatus, Message) stay out of
 * XML, while BaseEntity exposes AccountID and LocationID through string twins for serialization.
 */
using System;

namespace AbacusSync.Entities
{
    public enum Acknowledgement
    {
        Fail,
        Success,
        /// <summary>
        /// The values are Fail 0, Success 1 and Duplicate 3; no member has 2.
        /// </summary>
        Duplicate = 3,
    }

    [Serializable]
    public abstract class BusinessEntityRoot
    {
        [System.Xml.Serialization.XmlIgnore]
        public Acknowledgement Acknowledgement;

        [System.Xml.Serialization.XmlIgnore]
        public Common.EntityStatus EntityStatus { get; set; }

        [System.Xml.Serialization.XmlIgnore]
        public string Message = string.Empty;
    }

    [Serializable]
    public abstract class BaseEntity : BusinessEntityRoot
    {
        [System.Xml.Serialization.XmlIgnore]
        public Guid AccountID { get; set; }

        [System.Xml.Serialization.XmlElement("AccountID")]
        public string AccountIDStr
        {
            get => AccountID != Guid.Empty ? AccountID.ToString() : string.Empty;
            // Empty text maps to Guid.Empty and Guid.Empty writes back as empty text, so the round
            // trip is stable. Malformed text makes Guid.Parse throw FormatException.
            set => AccountID = string.IsNullOrEmpty(value) ? Guid.Empty : Guid.Parse(value);
        }

        [System.Xml.Serialization.XmlIgnore]
        public Guid? LocationID { get; set; }

        [System.Xml.Serialization.XmlElement("LocationID")]
        public string LocationIDStr
        {
            get => LocationID.HasValue ? LocationID.ToString() : string.Empty;
            set => LocationID = string.IsNullOrEmpty(value) ? (Guid?)null : Guid.Parse(value);
        }

    }
}
