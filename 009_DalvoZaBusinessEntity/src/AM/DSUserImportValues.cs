using System;
using DalvoZa.Common;
using System.Xml.Serialization;

namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// An entity class represents the Data Syncronization (DS) import values for Users 
    /// </summary>
    [Serializable]
    [XmlRoot("dsuserimportvalues")]
    public class DSUserImportValues : BaseEntity
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DSUserImportValues"/> class.
        /// </summary>
        public DSUserImportValues()
        {
            // Web login defaults to enabled so imported records lacking an iswebloginenabled
            // element keep 1 after XML deserialization; the serializer only overwrites it when the
            // element is present.
            IsWebLoginEnabled = 1;
        }

        /// <summary>
        /// Gets or sets the value takes whether the user is enabled or diabled log in through web.
        /// </summary>
        /// <value>The value of the User able to login through web or not </value>
        [XmlElement("iswebloginenabled")]
        public byte IsWebLoginEnabled { get; set; }

        /// <summary>
        /// Gets or sets the user name of the User
        /// </summary>
        /// <value>the user Name of the User</value>
        [Trim]
        [XmlElement("username")]
        public string UserName { get; set; }

        /// <summary>
        /// Gets or sets the first name of the User
        /// </summary>
        /// <value>The first name of the User</value>
        [Trim]
        [XmlElement("firstname")]
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the last name of the User
        /// </summary>
        /// <value>The last name of the User</value>
        [Trim]
        [XmlElement("lastname")]
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the status
        /// </summary>
        /// <value>The status</value>
        [XmlElement("status")]
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets the email id of the User
        /// </summary>
        /// <value>The email id}</value>
        [Trim]
        [XmlElement("email")]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the phone extn of the user
        /// </summary>
        /// <value>The phone extn</value>
        [Trim]
        [XmlElement("phoneextn")]
        public string PhoneExtn { get; set; }           

        /// <summary>
        /// Gets or sets the domain name
        /// </summary>
        /// <value>The domain name</value>
        [Trim]
        [XmlElement("domainname")]
        public string DomainName { get; set; }

        /// <summary>
        /// Gets or sets the password
        /// </summary>
        /// <value>The password</value>
        [Trim]
        [XmlElement("password")]
        public string Password { get; set; }

        /// <summary>
        /// Gets or sets the pin number
        /// </summary>
        /// <value>The pin number</value>
        [Trim]
        [XmlElement("pinnumber")]
        public string PinNumber { get; set; }

        /// <summary>
        /// Gets or sets the card ID of the User
        /// </summary>
        /// <value>The card ID</value>
        [Trim]
        [XmlElement("cardid")]
        public string CardID { get; set; }

        /// <summary>
        /// Gets or sets the phone number of the User
        /// </summary>
        /// <value>The phone number</value>
        [Trim]
        [XmlElement("phonenumber")]
        public string PhoneNumber { get; set; }        

        /// <summary>
        /// Gets or sets the department number of the department of the User.
        /// </summary>
        /// <value>The department number</value>
        [Trim]
        [XmlElement("departmentnumber")]
        public string DepartmentNumber { get; set; }

        /// <summary>
        /// Gets or sets the location name of the location of the User
        /// </summary>
        /// <value>The location name </value>
        [Trim]
        [XmlElement("locationname")]
        public string LocationName { get; set; }

        /// <summary>
        /// Gets or sets the group name of the User
        /// </summary>
        /// <value>The group name </value>
        [Trim]
        [XmlElement("groupname")]
        public string GroupName { get; set; }

        /// <summary>
        /// Gets or sets the web permissions 
        /// </summary>
        /// <value>The web permissions<see cref="DalvoZa.Common.AbacusWebPermissions"/></value>
        [XmlIgnore]
        public long WebPermissions { get; set; }

        /// <summary>
        /// Gets or sets the device cap permissions.
        /// </summary>
        /// <value>The device cap permissions <see cref="DalvoZa.Common.eDeviceCapPermissions"/></value>
        [XmlIgnore]
        public long DeviceCapPermissions { get; set; }

        /// <summary>
        /// Gets or sets the print retrieval permissions.
        /// </summary>
        /// <value>The print retrieval permissions <see cref="DalvoZa.Common.ePrintRetrivalPermissions"/></value>
        [XmlIgnore]
        public long PrintRetrievalPermissions { get; set; }

        /// <summary>
        /// Gets or sets the max job popup quota.
        /// </summary>
        /// <value>The max job popup quota.</value>
        [XmlIgnore]
        public int MaxJobPopupQuota { get; set; }

        /// <summary>
        /// Gets or sets the max snooze time.
        /// </summary>
        /// <value>The max snooze time.</value>
        [XmlIgnore]
        public int MaxSnoozeTime { get; set; }

        /// <summary>
        /// Gets or sets the max snoozes allowed.
        /// </summary>
        /// <value>The max snoozes allowed.</value>
        [XmlIgnore]
        public int MaxSnoozesAllowed { get; set; }

        /// <summary>
        /// Gets or sets the total prints limit.
        /// </summary>
        /// <value>The total prints limit.</value>
        [XmlIgnore]
        public int TotalPrintsLimit { get; set; }

        /// <summary>
        /// Gets or sets the total color prints limit.
        /// </summary>
        /// <value>The total color prints limit.</value>
        [XmlIgnore]
        public int TotalColorPrintsLimit { get; set; }

        /// <summary>
        /// Gets or sets the cost limit.
        /// </summary>
        /// <value>The cost limit.</value>
        [XmlIgnore]
        public double CostLimit { get; set; }

        /// <summary>
        /// Gets or sets the flags.
        /// </summary>
        /// <value>The flags.</value>
        [XmlIgnore]
        public long Flags { get; set; }

        /// <summary>
        /// Gets or sets the type of the printing limit.
        /// </summary>
        /// <value>The type of the printing limit.<see cref="DalvoZa.Common.PrintingLimitType"/></value>
        [XmlIgnore]
        public PrintingLimitType PrintingLimitType { get; set; }

        /// <summary>
        /// Gets or sets the total SQFT limit.
        /// </summary>
        /// <value>The total SQFT limit.</value>
        [XmlIgnore]
        public int TotalSQFTLimit { get; set; }

        /// <summary>
        /// Gets or sets role id
        /// </summary>
        /// <value>The role id</value>
        [Trim]
        [XmlElement("roleid")]
        public string RoleID { get; set; }     

    }
}
