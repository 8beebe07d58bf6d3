/*
 * Describes one table export for an account: the source table, a column list held as a single
 * string, a creation date, an integer id and a version string.
 */
using System;
namespace DalvoZa.Central.Business.Entity
{
	public class TableDataExportEntity : BaseEntity
	{
		public TableDataExportEntity()
		{
		}

		/// <summary>
		/// Each argument goes to the property in the same position, and nothing is checked.
		/// </summary>
		public TableDataExportEntity(Guid accountID, String srctable, String clmlst, DateTime crtDate, Int32 id, String vrs ) : this()
		{
			this.AccountID = accountID; 
			this.SourceTable = srctable; 
			this.ColumnList = clmlst; 
			this.CreateDate = crtDate; 
			this.ID = id; 
			this.Version = vrs; 
		}

		#region Properties
		public Guid AccountID { get; set; } 
		public String SourceTable { get; set; } 
		public String ColumnList { get; set; } 
		public DateTime CreateDate { get; set; } 
		public Int32 ID { get; set; } 
		public String Version { get; set; } 
		#endregion

	}//End of TableDataExportEntity

}//End of namespace
