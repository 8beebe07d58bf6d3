using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AM
{
    /// <summary>
    /// Entity class for Accounts Management
    /// </summary>
    [Serializable]
    public class AccountsEntity : BusinessEntityRoot
    {
        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountsEntity"/> class.
        /// </summary>
        public AccountsEntity()
            : base()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountsEntity"/> class.
        /// </summary>
        /// <param name="accountID">The account ID of the account</param>
        public AccountsEntity(Guid accountID)
            : this()
        {
            // The parameterless constructor runs first through this(), so base initialisation
            // happens before the id is set.
            this.AccountID = accountID;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AccountsEntity"/> class.
        /// </summary>
        /// <param name="accountID">The ID of the account</param>
        /// <param name="name">The name of the primary contact</param>
        /// <param name="address1">The address line 1</param>
        /// <param name="address2">The address line 2</param>
        /// <param name="city">The city</param>
        /// <param name="state">The state</param>
        /// <param name="countryID">The ID of the country</param>
        /// <param name="zipCode">The zip code</param>
        /// <param name="accountCode">The code of the account</param>
        /// <param name="phoneWork">Work phone number</param>
        /// <param name="phoneMobile">Mobile phone number</param>
        /// <param name="email">The Email Id</param>
        /// <param name="fax">The fax number</param>
        /// <param name="status">The status of the account</param>
        /// <param name="accountType">The account type</param>
        /// <param name="flags">The some extra flags about the account</param>
        /// <param name="createDateUtc">The date and time when the account was created</param>
        /// <param name="lastModifiedUtc">The date and time when the account information was last modified</param>
        /// <param name="primaryContact">The primary contact</param>
        /// <param name="companycode"> Company codename</param>
        public AccountsEntity(Guid accountID, string name, string address1, string address2, string city, string state, int countryID, string zipCode, string accountCode, string phoneWork, string phoneMobile, string email, string fax, byte status, AccountTypes accountType, int flags, DateTime createDateUtc, DateTime lastModifiedUtc, string primaryContact, string companycode)
            : this()
        {
            // Every argument is copied as given with no trimming or validation, so the Trim
            // attributes only apply where some other component reads them.
            this.AccountID = accountID;
            this.Name = name;
            this.Address1 = address1;
            this.Address2 = address2;
            this.City = city;
            this.State = state;
            this.CountryID = countryID;
            this.ZipCode = zipCode;
            this.AccountCode = accountCode;
            this.PhoneWork = phoneWork;
            this.PhoneMobile = phoneMobile;
            this.Email = email;
            this.Fax = fax;
            // Status is a byte, so callers passing larger numeric codes must cast and will wrap
            // past 255.
            this.Status = status;
            this.AccountType = accountType;
            // Flags is stored as a plain int; the bit meanings live outside this class, so combine
            // values with bitwise operations rather than addition when a bit may already be set.
            this.Flags = flags;
            // Both timestamps are taken as given; nothing here converts to UTC, so callers must
            // pass UTC values to match the property names.
            this.CreateDateUtc = createDateUtc;
            this.LastModifiedUtc = lastModifiedUtc;
            // MellatiaAccountKey and IsEPremierAccount are not constructor arguments and stay null
            // and false unless set afterwards.
            this.PrimaryContact = primaryContact;
            this.Companycode = companycode;

        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the account ID of the accounts
        /// </summary>
        /// <value>The account ID of the account</value>
        public Guid AccountID { get; set; }

        /// <summary>
        /// Gets or sets the account name of the account
        /// </summary>
        /// <value>The name of the account</value>
        [Trim]
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets the address line 1
        /// </summary>
        /// <value>The address line 1</value>
        [Trim]
        public string Address1 { get; set; }

        /// <summary>
        /// Gets or sets the address line 2
        /// </summary>
        /// <value>The address line 2</value>
        [Trim]
        public string Address2 { get; set; }

        /// <summary>
        /// Gets or sets the city 
        /// </summary>
        /// <value>The city</value>
        [Trim]
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the state 
        /// </summary>
        /// <value>The state</value>
        [Trim]
        public string State { get; set; }

        /// <summary>
        /// Gets or sets the country id 
        /// </summary>
        /// <value>The country id</value>
        public int CountryID { get; set; }

        /// <summary>
        /// Gets or sets the zip code 
        /// </summary>
        /// <value>The zip code</value>
        [Trim]
        public string ZipCode { get; set; }

        /// <summary>
        /// Gets or sets the account code
        /// </summary>
        /// <value>The account code</value>
        [Trim]
        public string AccountCode { get; set; }

        /// <summary>
        /// Gets or sets the work phone number
        /// </summary>
        /// <value>The work phone number</value>
        [Trim]
        public string PhoneWork { get; set; }

        /// <summary>
        /// Gets or sets the mobile phone number
        /// </summary>
        /// <value>The mobile phone number</value>
        [Trim]
        public string PhoneMobile { get; set; }

        /// <summary>
        /// Gets or sets the Email Id
        /// </summary>
        /// <value>The Email Id</value>
        [Trim]
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the fax number
        /// </summary>
        /// <value>The fax number</value>
        [Trim]
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets the status
        /// </summary>
        /// <value>The status</value>
        public byte Status { get; set; }

        /// <summary>
        /// Gets or sets the account type
        /// </summary>
        /// <value>The account type</value>
        public AccountTypes AccountType { get; set; }

        /// <summary>
        /// Gets or sets the some flags to keep track of certain information
        /// </summary>
        /// <value>The flags</value>
        public int Flags { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the account was created
        /// </summary>
        /// <value>The create date UTC</value>
        public DateTime CreateDateUtc { get; set; }

        /// <summary>
        /// Gets or sets the date and time when the account information was modified
        /// </summary>
        /// <value>The last modified UTC</value>
        public DateTime LastModifiedUtc { get; set; }


        /// <summary>
        /// Gets or sets the primary contact of the account
        /// </summary>
        /// <value>The primary contact</value>
        [Trim]
        public string PrimaryContact { get; set; }

        /// <summary>
        /// The Mellatia account id if the printing device is registered with a Mellatia account
        /// </summary>
        public string MellatiaAccountKey { get; set; }

        /// <summary>
        /// The value specifies whether the current account is of type "EPremier Account"
        /// </summary>
        public bool IsEPremierAccount { get; set; }
        /// <summary>
        /// companycode
        /// </summary>
        public string  Companycode { get; set; }

        #endregion
    }
}
