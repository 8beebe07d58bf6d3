using DalvoZa.Common;
using System;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.DM
{
    [Serializable]
    public class SNMPSettingEntity : BaseEntity
    {
        public SNMPSettingEntity() { }

        /// <summary>
        /// Parameter names differ from the properties: deviceReportTime goes to ReportTimeout,
        /// encryptionType to AuthenticationProtocol and privacyProviderType to PrivacyProtocol.
        /// SettingName, ContextName, ManufacturerID, Status and the dates are left at their
        /// defaults.
        /// </summary>
        public SNMPSettingEntity(Guid sNMPSettingID, int portNumber, int deviceReportTime, int deviceDiscoveryTime, string communityName, string userName, SNMPAuthenticationProtocolType encryptionType, string authenticationPhrase, SNMPPrivacyProtocolType privacyProviderType, string privacyPhrase)
            : this()
        {
            SNMPSettingID = sNMPSettingID;
            PortNumber = portNumber;
            ReportTimeout = deviceReportTime;
            DiscoveryTimeout = deviceDiscoveryTime;
            CommunityName = communityName;
            UserName = userName;
            AuthenticationProtocol = encryptionType;
            AuthenticationPhrase = authenticationPhrase;
            PrivacyProtocol = privacyProviderType;
            PrivacyPhrase = privacyPhrase;
        }

        public string SettingName { get; set; }
        public Guid SNMPSettingID { get; set; }
        /// <summary>
        /// Nullable, so null here means not set, which is different from zero.
        /// </summary>
        public Nullable<int> PortNumber { get; set; }

        /// <summary>
        /// This is the device report time entered by the user converted to milliseconds.
        /// </summary>
        public Nullable<int> ReportTimeout { get; set; }

        /// <summary>
        /// This is the device discovery time entered by the user converted to milliseconds.
        /// </summary>
        public Nullable<int> DiscoveryTimeout { get; set; }

        /// <summary>
        /// Corresponds to Community Name in the Snmp module. Used to associate valid communication between servers in the network.
        /// </summary>
        public string CommunityName { get; set; }

        /// <summary>
        /// This is the user name entered by the user in the SNMP Setting screen.
        /// </summary>
        public string UserName { get; set; }

        /// <summary>
        /// Authentication Protocol setting.
        /// </summary>
        public SNMPAuthenticationProtocolType AuthenticationProtocol { get; set; }

        /// <summary>
        /// Authentication Password converted to secure string format.
        /// </summary>
        public string AuthenticationPhrase { get; set; }

        /// <summary>
        /// Privacy Provider Type.
        /// </summary>
        public SNMPPrivacyProtocolType PrivacyProtocol { get; set; }

        /// <summary>
        /// Privacy Password converted to secure string format.
        /// </summary>
        public string PrivacyPhrase { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets the create date UTC.
        /// </summary>
        /// <value>The create date UTC.</value>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the last modified UTC.
        /// </summary>
        /// <value>The last modified UTC.</value>
        public DateTime LastModifiedUtc { get; set; }

        public string ContextName { get; set; }

        public Nullable<int> ManufacturerID { get; set; }
    }

    /// <summary>
    /// Pairs a manufacturer with a context name and its display label.
    /// </summary>
    [Serializable]
    public class EquipmentContextEntity
    {
        public EquipmentContextEntity() { }

        public Nullable<int> ManufacturerID { get; set; }

        public string ContextName { get; set; }

        public string ContextDisplayName { get; set; }
    }
}
