using System;
using System.Xml.Serialization;

namespace Abacus.Cache.Entity.WH
{
    /// <summary>
    /// WFHRegistrationRequest
    /// </summary>
    [Serializable]
    [XmlType("wfhregistrationrequest")]
    public class WFHRegistrationRequest
    {
        /// <summary>
        /// One Time Password(OTP)
        /// </summary>
        [XmlElement("otp")]
        public string OTP { get; set; }

        /// <summary>
        /// Email ID
        /// </summary>
        [XmlElement("emailid")]
        public string EmailId { get; set; }

        /// <summary>
        /// CompanyCode
        /// </summary>
        [XmlElement("companycode")]
        public string CompanyCode { get; set; }
    }

    /// <summary>
    /// WFH Validation Request
    /// </summary>
    [Serializable]
    [XmlType("wfhvalidationrequest")]
    public class WFHValidationRequest
    {
        /// <summary>
        /// Email
        /// </summary>
        [XmlElement("email")]
        public string Email { get; set; }

        /// <summary>
        /// Username
        /// </summary>
        [XmlElement("username")]
        public string UserName { get; set; }

        /// <summary>
        /// CompanyCode
        /// </summary>
        [XmlElement("companycode")]
        public string CompanyCode { get; set; }
    }

    /// <summary>
    /// WFHRegistrationResponse
    /// </summary>
    [Serializable]
    [XmlType("wfhregistrationresponse")]
    public class WFHRegistrationResponse
    {
        /// <summary>
        /// Secure token
        /// </summary>
        [XmlElement("securetoken")]
        public Guid SecureToken { get; set; }

        /// <summary>
        /// Username
        /// </summary>
        [XmlElement("username")]
        public string UserName { get; set; }

        /// <summary>
        /// User ID
        /// </summary>
        [XmlElement("userid")]
        public Guid UserId { get; set; }

        /// <summary>
        /// PR Delegate To User Email
        /// </summary>
        [XmlElement("prdelegatetouseremail")]
        public string PRDelegateToUserEmail { get; set; }

        /// <summary>
        /// Account Information
        /// </summary>
        [XmlElement("accountinfo", Type=typeof(DalvoZa.Business.Entity.AM.AccountsEntity))]
        public DalvoZa.Business.Entity.AM.AccountsEntity AccountInfo { get; set; }

        /// <summary>
        /// Status
        /// </summary>
        [XmlElement("status")]
        public bool Status { get; set; }

        /// <summary>
        /// Message
        /// </summary>
        [XmlElement("message")]
        public string Message { get; set; }
    }
}
