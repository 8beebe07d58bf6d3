using System;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AM
{
	///<summary>
	///Entity for MellaTia Bulk User Sync Request
	///</summary>
	[Serializable()]
	public class MellaTiaBulkUserSyncRequestEntity : BusinessEntityRoot
	{
		/// <summary>
		/// AccountID is set only by the overload below, so this constructor leaves it as
		/// Guid.Empty.
		/// </summary>
		public MellaTiaBulkUserSyncRequestEntity() { }

		/// <summary>
		/// Fills the property having inbound values
		/// </summary>
		/// <param name="accountID"></param>
		public MellaTiaBulkUserSyncRequestEntity(Guid accountID) : this()
		{
			// The export, import and status fields are left at their defaults and filled in later
			// as the sync progresses.
			AccountID = accountID;
		}

		#region Properties

		/// <summary>
		/// Gets or sets SyncRequestID value
		/// </summary>
		public Guid SyncRequestID { get; set; }

		/// <summary>
		/// Gets or sets AccountID value
		/// </summary>
		public Guid AccountID { get; set; }

		/// <summary>
		/// Gets or sets LocationID value
		/// </summary>
		public Guid? LocationID { get; set; }

		/// <summary>
		/// Gets or sets MellaTiaPWAccountID value
		/// </summary>
		public String MellaTiaPWAccountID { get; set; }

		/// <summary>
		/// Gets or sets ExportTaskID value
		/// </summary>
		public Guid ExportTaskID { get; set; }

		/// <summary>
		/// Gets or sets ExportDateTimeUtc value
		/// </summary>
		public DateTime? ExportDateTimeUtc { get; set; }

		/// <summary>
		/// Gets or sets ExportedRecordCount value
		/// </summary>
		public int? ExportedRecordCount { get; set; }

		/// <summary>
		/// Gets or sets ExportedFileName value
		/// </summary>
		public String ExportedFileName { get; set; }
		
		/// <summary>
		/// Gets or sets ImportTaskID value
		/// </summary>
		public Guid? ImportTaskID { get; set; }

		/// <summary>
		/// Gets or sets ImportDateTimeUtc value
		/// </summary>
		public DateTime? ImportDateTimeUtc { get; set; }

		/// <summary>
		/// Gets or sets ImportedRecordCount value
		/// </summary>
		public int? ImportedRecordCount { get; set; }

		/// <summary>
		/// Gets or sets DiscrepancyReport value
		/// </summary>
		public String DiscrepancyReport { get; set; }

		/// <summary>
		/// Gets or sets CallbackFileName value
		/// </summary>
		public String CallbackFileName { get; set; }

		/// <summary>
		/// Gets or sets BulkSyncStatus value
		/// </summary>
		public MellaTiaBulkUserSyncStatus BulkSyncStatus { get; set; }

		/// <summary>
		/// Gets or sets CreateDateUtc value
		/// </summary>
		public DateTime CreateDateUtc { get; set; }

		/// <summary>
		/// Gets or sets LastModifiedUtc value
		/// </summary>
		public DateTime LastModifiedUtc { get; set; }

		/// <summary>
		/// Gets or sets Status value
		/// </summary>
		public Byte Status { get; set; }

		/// <summary>
		/// Gets or sets Remarks value
		/// </summary>
		public String Remarks { get; set; }

		#endregion Properties
	}
}
