using System;

namespace DalvoZa.Business.Entity.RPT
{
    /// <summary>
    /// Representation of ReportRecipientProfile.
    /// </summary>
    [Serializable]
    public class ReportRecipientProfileEntity : BaseEntity
    {
        /// <summary>
        /// Leaves every property at its default. The full constructor chains through this one
        /// before it assigns each value.
        /// </summary>
        public ReportRecipientProfileEntity()
        {

        }
        /// <summary>
        /// Initializes a new instance of the <see cref="ReportRecipientProfileEntity"/> class.
        /// </summary>
        public ReportRecipientProfileEntity(Guid profileID, string companyName,
            string profileName, string address, string country, string state, string city,
            string zipCode, string phone, string fax, byte[] logo, byte status)
            : this()
        {
            // Every property is taken from the arguments as given. Strings may stay null, because
            // nothing here checks them.
            this.ProfileID = profileID;
            this.CompanyName = companyName;
            this.ProfileName = profileName;
            this.Address = address;
            this.Country = country;
            this.State = state;
            this.City = city;
            this.ZipCode = zipCode;
            this.Phone = phone;
            this.Fax = fax;
            // The array reference is stored, not copied, so later changes to the caller's logo
            // bytes show here.
            this.Logo = logo;
            this.Status = status;
        }

        /// <summary>
        /// Gets or sets ProfileID.
        /// </summary>
        public Guid ProfileID { get; set; }

        /// <summary>
        /// Gets or sets CompanyName.
        /// </summary>
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets ProfileName.
        /// </summary>
        public string ProfileName { get; set; }

        /// <summary>
        /// Gets or sets Address.
        /// </summary>
        public string Address { get; set; }

        /// <summary>
        /// Gets or sets Country.
        /// </summary>
        public string Country { get; set; }

        /// <summary>
        /// Gets or sets State.
        /// </summary>
        public string State { get; set; }

        /// <summary>
        /// Gets or sets City.
        /// </summary>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets ZipCode.
        /// </summary>
        public string ZipCode { get; set; }

        /// <summary>
        /// Gets or sets Phone.
        /// </summary>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets Fax.
        /// </summary>
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets Logo.
        /// </summary>
        public byte[] Logo { get; set; }

        /// <summary>
        /// Gets or sets Status.
        /// </summary>
        public byte Status { get; set; }
    }
}
