/*
 * Carries one account record as a flat set of settable properties, together with the
 * Acknowledgement and Message outcome fields inherited from BaseEntity. One constructor leaves
 * every property at its default. The other fills all nineteen properties from its arguments, in
 * the same order as the property list.
 */
using System;
namespace DalvoZa.Central.Business.Entity
{
	public class AccountsEntity : BaseEntity
	{
		public AccountsEntity()
		{
		}

		/// <summary>
		/// Copies each argument into the property of the same name without checking it, so null
		/// strings and Guid.Empty pass straight through. The chained this() adds nothing.
		/// </summary>
		public AccountsEntity(Guid accountID, String name, String address1, String address2, String city, String state, String country, String zipCode, String accountCode, String phoneWork, String phoneMobile, String email, String fax, Byte status, Byte accountType, Int32 flags, DateTime createDateUtc, DateTime lastModifiedUtc, String primaryContact ) : this()
		{
			this.AccountID = accountID; 
			this.Name = name; 
			this.Address1 = address1; 
			this.Address2 = address2; 
			this.City = city; 
			this.State = state; 
			this.Country = country; 
			this.ZipCode = zipCode; 
			this.AccountCode = accountCode; 
			this.PhoneWork = phoneWork; 
			this.PhoneMobile = phoneMobile; 
			this.Email = email; 
			this.Fax = fax; 
			this.Status = status; 
			this.AccountType = accountType; 
			this.Flags = flags; 
			this.CreateDateUtc = createDateUtc; 
			this.LastModifiedUtc = lastModifiedUtc; 
			this.PrimaryContact = primaryContact; 
		}

		#region Properties
		public Guid AccountID { get; set; } 
		public String Name { get; set; } 
		public String Address1 { get; set; } 
		public String Address2 { get; set; } 
		public String City { get; set; } 
		public String State { get; set; } 
		public String Country { get; set; } 
		public String ZipCode { get; set; } 
		public String AccountCode { get; set; } 
		public String PhoneWork { get; set; } 
		public String PhoneMobile { get; set; } 
		public String Email { get; set; } 
		public String Fax { get; set; } 
		/// <summary>
		/// Status, AccountType and Flags are plain numbers, and this class defines no meaning for
		/// their values.
		/// </summary>
		public Byte Status { get; set; } 
		public Byte AccountType { get; set; } 
		public Int32 Flags { get; set; } 
		public DateTime CreateDateUtc { get; set; } 
		public DateTime LastModifiedUtc { get; set; } 
		public String PrimaryContact { get; set; } 
		#endregion

	}//End of AccountsEntity

}//End of namespace
