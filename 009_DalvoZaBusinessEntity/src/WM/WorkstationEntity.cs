/*
 * Describes a workstation and its users for XML exchange under the root "workstationinfo". It
 * covers identity, IPv4 and IPv6 addresses, OS info, status, ports, versions and statuses of the
 * popup and tracking services, SSL flags and a list of users. Most values are written as XML
 * attributes, while the register and modify times, OSType and RemoteTrackingStatus are ignored by
 * XmlSerializer. CreateNewInstance fills a new instance from the local machine through WinUtility
 * and can add the current logged-on user. WorkstationUsersEntity holds each user, with username
 * and status as its only XML attributes.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using System.Xml;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.WM
{
    [Serializable]
    [XmlRoot("workstationinfo")]
    public class WorkstationsEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Assigning false matches the default a bool already has, so an absent "usessl" attribute
        /// reads as false.
        /// </summary>
        public WorkstationsEntity()
        {
            //Dont have the bool field so make default value as false.
            this.UseSSL = false;
        }

        /// <summary>
        /// Chains to this() and assigns fifteen values. IPAddressV6, WSUser, SubnetMask, OSType,
        /// RemoteTrackingStatus, IsTrackServerSSL and the users list are left unset.
        /// </summary>
        public WorkstationsEntity(Guid machineID, string machineName, string iPAddress, string oSInfo, Int16 status, int flags, byte popupStatus, int popupPort, string popupVersion, byte trackingStatus, int trackingPort, string trackingVersion, DateTime registerDateUtc, DateTime lastModifiedUtc, int abacusWebServicePort)
            : this()
        {
            this.MachineID = machineID;
            this.MachineName = machineName;
            this.IPAddress = iPAddress;
            this.OSInfo = oSInfo;
            this.Status = status;
            this.Flags = flags;
            this.PopupStatus = popupStatus;
            this.PopupPort = popupPort;
            this.PopupVersion = popupVersion;
            this.TrackingStatus = trackingStatus;
            this.TrackingPort = trackingPort;
            this.TrackingVersion = trackingVersion;
            this.RegisterDateUtc = registerDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            this.AbacusWebServicePort = abacusWebServicePort;
        }

        #endregion

        #region Public Properties

        [XmlAttribute("id")]
        public Guid MachineID
        {
            get;
            set;
        }

        [Trim()]
        [XmlAttribute("machinename")]
        public string MachineName
        {
            get;
            set;
        }

        [Trim()]
        [XmlAttribute("ipv4")]
        public string IPAddress
        {
            get;
            set;
        }

        [Trim()]
        [XmlAttribute("osinfo")]
        public string OSInfo
        {
            get;
            set;
        }
        /// <summary>
        /// 0--Inactive, 1--Active, 2--Disconnected
        /// </summary>
        [XmlAttribute("status")]
        public Int16 Status
        {
            get;
            set;
        }

        /// <summary>
        /// A plain int; this class defines no meaning for its bits.
        /// </summary>
        [XmlAttribute("flags")]
        public int Flags
        {
            get;
            set;
        }

        [XmlAttribute("popupstatus")]
        public byte PopupStatus
        {
            get;
            set;
        }

        [XmlAttribute("popupport")]
        public int PopupPort
        {
            get;
            set;
        }

        [XmlAttribute("usessl")]
        public bool UseSSL
        {
            get;
            set;
        }

        [Trim()]
        [XmlAttribute("popupversion")]
        public string PopupVersion
        {
            get;
            set;
        }

        [XmlAttribute("trackingstatus")]
        public byte TrackingStatus
        {
            get;
            set;
        }

        [XmlAttribute("trackingport")]
        public int TrackingPort
        {
            get;
            set;
        }

        [Trim()]
        [XmlAttribute("trackingversion")]
        public string TrackingVersion
        {
            get;
            set;
        }

        [Trim()]
        [XmlAttribute("ipv6")]
        public string IPAddressV6
        {
            get;
            set;
        }

        /// <summary>
        /// Not serialized, so after reading XML this and LastModifiedUtc hold DateTime.MinValue.
        /// </summary>
        [XmlIgnore()]
        public DateTime RegisterDateUtc
        {
            get;
            set;
        }

        [XmlIgnore()]
        public DateTime LastModifiedUtc
        {
            get;
            set;
        }

        [Trim()]
        [XmlAttribute("workstationuser")]
        public string WSUser
        {
            get;
            set;
        }

        [XmlAttribute("abacuswebserviceport")]
        public int AbacusWebServicePort
        {
            get;
            set;
        }

        /// <summary>
        /// A public field, not a property, but XmlSerializer still writes it as &lt;userslist&gt;.
        /// Each item takes its element name from the XmlType "workstationuser", and the list stays
        /// null unless filled.
        /// </summary>
        [XmlArray("userslist")]
        [XmlArrayItem(typeof(WorkstationUsersEntity))]
        public List<WorkstationUsersEntity> WorkstationUsersList;

        [XmlIgnore()]
        public OSType OSType
        {
            get;
            set;
        }

        [Trim()]
        [XmlAttribute("subnetmask")]
        public string SubnetMask
        {
            get;
            set;
        }

        /// <summary>
        /// Track status property
        /// </summary>
        [XmlIgnore()]
        public bool RemoteTrackingStatus
        {
            get;
            set;
        }

        /// <summary>
        /// Track Server SSL(http/https)
        /// </summary>
        [XmlAttribute("istrackserverssl")]
        public bool IsTrackServerSSL
        {
            get;
            set;
        }
        
        #endregion

        #region Public Methods

        /// <summary>
        /// With the default false, WorkstationUsersList stays null; true creates a list holding
        /// only the current user.
        /// </summary>
        public static WorkstationsEntity CreateNewInstance(bool bFillUser= false)
        {
            WorkstationsEntity workstationEntity = new WorkstationsEntity();
            // Each value comes from a separate WinUtility call on the machine running this code.
            workstationEntity.MachineName = WinUtility.GetHostNameEx();
            workstationEntity.IPAddress = WinUtility.GetIPV4(true);
            workstationEntity.OSInfo = WinUtility.GetOSVersionInfoString();
            // Status and OSType start at 0 whatever the machine's actual state.
            workstationEntity.Status = 0;
            workstationEntity.IPAddressV6 = WinUtility.GetIPV6(true);
            workstationEntity.WSUser = WinUtility.GetCurrentLogedOnUser();
            // Depends on the IPv4 address read just above, so it must come after that assignment.
            workstationEntity.SubnetMask = WinUtility.GetSubnetMask(workstationEntity.IPAddress);
            workstationEntity.OSType = 0;

            if (bFillUser)
            {
                WorkstationUsersEntity workStationUserEntity = new WorkstationUsersEntity();
                // Calls GetCurrentLogedOnUser again instead of reusing WSUser, so the two values
                // come from separate lookups.
                workStationUserEntity.UserName = WinUtility.GetCurrentLogedOnUser();
                workstationEntity.WorkstationUsersList = new List<WorkstationUsersEntity>();
                workstationEntity.WorkstationUsersList.Add(workStationUserEntity);
            }
            return workstationEntity;
        }
        #endregion
    }

    /// <summary>
    /// The XmlType name sets the element name of each item inside "userslist".
    /// </summary>
    [Serializable]
    [XmlType(TypeName = "workstationuser")]
    public class WorkstationUsersEntity : BaseEntity
    {
        #region Constructors

        public WorkstationUsersEntity()
        {
        }

        /// <summary>
        /// Chains to this() and sets four values; WorkStationUsersId stays Guid.Empty.
        /// </summary>
        public WorkstationUsersEntity(Guid machineID, string userName, DateTime registerDateUtc, byte status)
            : this()
        {
            this.MachineID = machineID;
            this.UserName = userName;
            this.RegisterDateUtc = registerDateUtc;
            this.Status = status;
        }

        #endregion

        #region Public Properties
        
        [Trim()]
        [XmlAttribute("username")]
        public string UserName
        {
            get;
            set;
        }

        [XmlAttribute("status")]
        public byte Status
        {
            get;
            set;
        }

        /// <summary>
        /// MachineID, RegisterDateUtc and WorkStationUsersId are not in the XML, so only username
        /// and status travel with each user.
        /// </summary>
        [XmlIgnore()]
        public Guid MachineID
        {
            get;
            set;
        }

        /// <summary>
        /// WorkstationUsers Register Date Utc
        /// </summary>
        [XmlIgnore()]
        public DateTime RegisterDateUtc
        {
            get;
            set;
        }

        [XmlIgnore()]
        public Guid WorkStationUsersId
        {
            get;
            set;
        }

        #endregion
    }
}
