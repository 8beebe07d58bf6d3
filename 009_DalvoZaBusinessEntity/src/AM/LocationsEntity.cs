using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using DalvoZa.Business.Entity.DM;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AM
{
	/// <summary>
	/// Object for Locations
	/// </summary>
	[Serializable()]
	public class LocationsEntity : BusinessEntityRoot
	{
		#region Private

		#endregion

		#region Properties

		#region LocationID

		/// <summary>
		/// Gets or sets the LocationID.
		/// </summary>
		/// <value>The LocationID.</value>
		public Guid LocationID { get; set; }

		/// <summary>
		/// Gets the LocationIDStr
		/// </summary>
		/// <value>The LocationID.</value>
		[XmlElement("LocationID")]
		public string LocationIDStr
		{
			// Guid.Empty is written to XML as an empty element rather than the all-zero GUID text.
			// The getter has no setter, so it is only written out and never read back in.
			get { return (LocationID == Guid.Empty) ? "" : LocationID.ToString(); }
		}
		#endregion

		#region AccountID

		/// <summary>
		/// Gets or sets the AccountID.
		/// </summary>
		/// <value>The AccountID.</value>
		public Guid AccountID { get; set; }

		/// <summary>
		/// Gets the AccountIDStr.
		/// </summary>
		/// <value>The AccountID.</value>
		[XmlElement("AccountID")]
		public string AccountIDStr
		{
			// Same rule as LocationIDStr: an empty AccountID is written as an empty string.
			get { return (AccountID == Guid.Empty) ? "" : AccountID.ToString(); }
		}
		#endregion

		#region Name

		/// <summary>
		/// Gets or sets the Name.
		/// </summary>
		/// <value>The Name.</value>
		[TrimAttribute()]
		public string Name { get; set; }

		#endregion

		#region Address1

		/// <summary>
		/// Gets or sets the Address1.
		/// </summary>
		/// <value>The Address1.</value>
		[TrimAttribute()]
		public string Address1 { get; set; }

		#endregion

		#region Address2

		/// <summary>
		/// Gets or sets the Address2.
		/// </summary>
		/// <value>The Address2.</value>
		[TrimAttribute()]
		public string Address2 { get; set; }

		#endregion

		#region City

		/// <summary>
		/// Gets or sets the City.
		/// </summary>
		/// <value>The City.</value>
		[TrimAttribute()]
		public string City { get; set; }

		#endregion

		#region State

		/// <summary>
		/// Gets or sets the State.
		/// </summary>
		/// <value>The State.</value>
		[TrimAttribute()]
		public string State { get; set; }

		#endregion

		#region ZipCode

		/// <summary>
		/// Gets or sets the ZipCode.
		/// </summary>
		/// <value>The ZipCode.</value>
		[TrimAttribute()]
		public string ZipCode { get; set; }

		#endregion

		#region LocationCode

		/// <summary>
		/// Gets or sets the LocationCode.
		/// </summary>
		/// <value>The LocationCode.</value>
		[TrimAttribute()]
		public string LocationCode { get; set; }

		#endregion

		#region PhoneWork

		/// <summary>
		/// Gets or sets the PhoneWork.
		/// </summary>
		/// <value>The PhoneWork.</value>
		[TrimAttribute()]
		public string PhoneWork { get; set; }
		#endregion

		#region PhoneMobile

		/// <summary>
		/// Gets or sets the PhoneMobile.
		/// </summary>
		/// <value>The PhoneMobile.</value>
		[TrimAttribute()]
		public string PhoneMobile { get; set; }
		#endregion

		#region Email

		/// <summary>
		/// Gets or sets the Email.
		/// </summary>
		/// <value>The Email.</value>
		[TrimAttribute()]
		public string Email { get; set; }
		#endregion

		#region Fax

		/// <summary>
		/// Gets or sets the Fax.
		/// </summary>
		/// <value>The Fax.</value>
		[TrimAttribute()]
		public string Fax { get; set; }
		#endregion

		#region Status

		/// <summary>
		/// Gets or sets the Status.
		/// </summary>
		/// <value>The Status.</value>
		public Byte Status { get; set; }

		#endregion

		#region Flags

		/// <summary>
		/// Gets or sets the flags of Locations Table.
		/// </summary>
		public int Flags { get; set; }

		#endregion

		#region CreateDateUtc

		/// <summary>
		/// Gets or sets the CreateDateUtc.
		/// </summary>
		/// <value>The CreateDateUtc.</value>
		public DateTime CreateDateUtc { get; set; }

		#endregion

		#region LastModifiedUtc

		/// <summary>
		/// Gets or sets the LastModifiedUtc.
		/// </summary>
		/// <value>The LastModifiedUtc.</value>
		public DateTime LastModifiedUtc { get; set; }

		#endregion

		/// <summary>
		/// Gets or sets the CountryID.
		/// </summary>
		public int CountryID { get; set; }

		/// <summary>
		/// Gets or sets the PrimaryAreaCode.
		/// </summary>
		public int PrimaryAreaCode { get; set; }

		/// <summary>
		/// Nullable, so a location can have no offset. The full constructor below always sets a
		/// value, though.
		/// </summary>
		public double? GMTDiff { get; set; }

		/// <summary>
		/// The server that the location belongs to.
		/// </summary>
		public Guid ServerID { get; set; }
		#endregion

		#region constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="LocationsEntity"/> class.
		/// </summary>
		public LocationsEntity() { }

		/// <summary>
		/// When the argument is null, LocationID stays Guid.Empty, which LocationIDStr writes out
		/// as an empty string.
		/// </summary>
		public LocationsEntity(Guid? locationID)
		{
			if (locationID != null) this.LocationID = (Guid)locationID;
		}

		/// <summary>
		/// Assigns every stored column in table order. The EquipmentList related list is not set
		/// here and stays null.
		/// </summary>
		public LocationsEntity(Guid locationID, Guid accountID, string name, string address1, string address2, string city, string state, string zipCode, string locationCode, string phoneWork, string phoneMobile, string email, string fax, Byte status, int flags, DateTime createDateUtc, DateTime lastModifiedUtc, int countryID, int primaryAreaCode, double gMTDiff, Guid serverID)
		{
			LocationID = locationID;
			AccountID = accountID;
			Name = name;
			Address1 = address1;
			Address2 = address2;
			City = city;
			State = state;
			ZipCode = zipCode;
			LocationCode = locationCode;
			PhoneWork = phoneWork;
			PhoneMobile = phoneMobile;
			Email = email;
			Fax = fax;
			Status = status;
			Flags = flags;
			CreateDateUtc = createDateUtc;
			LastModifiedUtc = lastModifiedUtc;
			CountryID = countryID;
			PrimaryAreaCode = primaryAreaCode;
			GMTDiff = gMTDiff;
			ServerID = serverID;
		}
		#endregion constructors

		#region Related Objects

		/// <summary>
		/// Gets or sets the LocationEqiupmentList.
		/// </summary>
		/// <value>LocationEquipments.</value>
		public System.Collections.Generic.List<EquipmentEntity> EquipmentList;

		#endregion Related Objects
	}
}
