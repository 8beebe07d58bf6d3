using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.DO
{
    /// <summary>
    /// Represents Copy Tracking Session Details Entity
    /// </summary>
    /// <Remarks>
    /// Class is used to get Copy Tracking session details like SessionID login time, logout time
    /// </Remarks>
    [Serializable]
    [XmlRoot("SessionDetails")]
    public class CopyTrackingSessionDetailsEntity : BaseEntity
    {
        /// <summary>
        /// Gets or sets the copy tracking session id.
        /// </summary>
        /// <value>
        /// The copy tracking session id.
        /// </value>
        [XmlAttribute("copytrackingsessionid")]
        public Guid CopyTrackingSessionID { get; set; }


        /// <summary>
        /// Gets or sets the username.
        /// </summary>
        /// <value>
        /// The username.
        /// </value>
        [XmlAttribute("username")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the serial no.
        /// </summary>
        /// <value>
        /// The serial no.
        /// </value>
        [XmlAttribute("devserial")]
        public string SerialNo { get; set; }

        /// <summary>
        /// Gets or sets the equipment id.
        /// </summary>
        /// <value>
        /// The equipment id.
        /// </value>
        [XmlIgnore]
        public Nullable<Guid> EquipmentID { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>
        /// The status.
        /// </value>
        [XmlIgnore]
        public Status Status { get; set; }

        /// <summary>
        /// Gets or sets the created date UTC.
        /// </summary>
        /// <value>
        /// The created date UTC.
        /// </value>
        [XmlIgnore]
        public Nullable<DateTime> CreatedDateUTC { get; set; }

        /// <summary>
        /// Gets or sets the login time UTC.
        /// </summary>
        /// <value>
        /// The login time UTC.
        /// </value>
        [XmlIgnore]
        public Nullable<DateTime> LoginTimeUTC { get; set; }

        /// <summary>
        /// Gets or sets the log out time UTC.
        /// </summary>
        /// <value>
        /// The log out time UTC.
        /// </value>
        [XmlIgnore]
        public Nullable<DateTime> LogOutTimeUTC { get; set; }

        /// <summary>
        /// Gets or sets the login time string.
        /// </summary>
        /// <value>
        /// The login time string.
        /// </value>
        [XmlAttribute("logintime")]
        public string LoginTimeStr { get; set; }

        /// <summary>
        /// Gets or sets the log out time string.
        /// </summary>
        /// <value>
        /// The log out time string.
        /// </value>
        [XmlAttribute("logouttime")]
        public string LogOutTimeStr { get; set; }
    }
}
