using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AM
{
	/// <summary>
	/// UserApplicationSettings Entity
	/// </summary>
	[Serializable()]
	public class UserApplicationSettingsEntity : BaseEntity
	{
		/// <summary>
		/// Parameterless constructor, kept for serialization.
		/// </summary>
		public UserApplicationSettingsEntity() { }
		/// <summary>
		/// Status and UserApplicationSettingID are not set here and stay at their defaults, 0 and
		/// Guid.Empty.
		/// </summary>
		public UserApplicationSettingsEntity(Guid userID, Byte appSettingType, string settingData)
			: this()
		{
			UserID = userID;
			AppSettingType = appSettingType;
			SettingData = settingData;
		}

		/// <summary>
		/// Gets or sets the UserID.
		/// </summary>
		/// <value>UserID.</value>
		public Guid UserID { get; set; }

		/// <summary>
		/// Gets or sets the AppSettingType.
		/// </summary>
		/// <value>AppSettingType.</value>
		public Byte AppSettingType { get; set; }

		/// <summary>
		/// Gets or sets the SettingData.
		/// </summary>
		/// <value>SettingData.</value>
		[TrimAttribute()]
		public string SettingData { get; set; }

		/// <summary>
		/// Gets or sets the Status.
		/// </summary>
		/// <value>Status.</value>
		public Byte Status { get; set; }

		/// <summary>
		/// The record's own key. It is separate from UserID, because one user can hold settings of
		/// several AppSettingType values.
		/// </summary>
		public Guid UserApplicationSettingID { get; set; }
	}
}
