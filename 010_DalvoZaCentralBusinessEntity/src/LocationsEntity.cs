/*
 * Carries one location record plus the inherited outcome fields, and is tied to an account through
 * AccountID. One constructor leaves everything at its default; the other sets all twenty
 * properties from its arguments.
 */
using System;
namespace DalvoZa.Central.Business.Entity
{
	public class LocationsEntity : BaseEntity
	{
		public LocationsEntity()
		{
		}

		/// <summary>
		/// Assigns each argument to its property unchecked. Unlike AccountsEntity, the country
		/// comes in as the numeric countryID rather than a string, and there is no account type.
		/// </summary>
		public LocationsEntity(Guid locationID, Guid accountID, String name, String address1, String address2, String city, String state, String zipCode, String locationCode, String phoneWork, String phoneMobile, String email, String fax, Byte status, Int32 flags, DateTime createDateUtc, DateTime lastModifiedUtc, Int32 countryID, Int32 primaryAreaCode, Double gMTDiff ) : this()
		{
			this.LocationID = locationID; 
			this.AccountID = accountID; 
			this.Name = name; 
			this.Address1 = address1; 
			this.Address2 = address2; 
			this.City = city; 
			this.State = state; 
			this.ZipCode = zipCode; 
			this.LocationCode = locationCode; 
			this.PhoneWork = phoneWork; 
			this.PhoneMobile = phoneMobile; 
			this.Email = email; 
			this.Fax = fax; 
			this.Status = status; 
			this.Flags = flags; 
			this.CreateDateUtc = createDateUtc; 
			this.LastModifiedUtc = lastModifiedUtc; 
			this.CountryID = countryID; 
			this.PrimaryAreaCode = primaryAreaCode; 
			this.GMTDiff = gMTDiff; 
		}

		#region Properties
		/// <summary>
		/// AccountID links this location to the AccountsEntity that has the same AccountID.
		/// </summary>
		public Guid LocationID { get; set; } 
		public Guid AccountID { get; set; } 
		public String Name { get; set; } 
		public String Address1 { get; set; } 
		public String Address2 { get; set; } 
		public String City { get; set; } 
		public String State { get; set; } 
		public String ZipCode { get; set; } 
		public String LocationCode { get; set; } 
		public String PhoneWork { get; set; } 
		public String PhoneMobile { get; set; } 
		public String Email { get; set; } 
		public String Fax { get; set; } 
		public Byte Status { get; set; } 
		public Int32 Flags { get; set; } 
		public DateTime CreateDateUtc { get; set; } 
		public DateTime LastModifiedUtc { get; set; } 
		public Int32 CountryID { get; set; } 
		public Int32 PrimaryAreaCode { get; set; } 
		/// <summary>
		/// GMTDiff is a Double, so fractional values can be stored; the class keeps it as given and
		/// converts nothing.
		/// </summary>
		public Double GMTDiff { get; set; } 
		#endregion

	}//End of LocationsEntity

}//End of namespace
