/*
 * Holds the outcome of processing relay files for an account and location: a result summary, the
 * processed time, a numeric status and remarks.
 */
using System;
namespace DalvoZa.Central.Business.Entity
{
	public class RelayFilesResultsEntity : BaseEntity
	{
		public RelayFilesResultsEntity()
		{
		}

		/// <summary>
		/// Copies each argument into its property without checks.
		/// </summary>
		public RelayFilesResultsEntity(Int32 relayfilesResultsID, Guid accountID, Guid locationID, String resultsummary, DateTime processedDate, Int32 status, String remarks ) : this()
		{
			this.RelayFilesResultsID = relayfilesResultsID; 
			this.AccountID = accountID; 
			this.LocationID = locationID; 
			this.ResultSummary = resultsummary; 
			this.ProcessedDate = processedDate; 
			this.Status = status; 
			this.Remarks = remarks; 
		}

		#region Properties
		/// <summary>
		/// The key is an Int32, unlike the Guid keys used by the other entities here.
		/// </summary>
		public Int32 RelayFilesResultsID { get; set; } 
		public Guid AccountID { get; set; } 
		public Guid LocationID { get; set; } 
		public String ResultSummary { get; set; } 
		public DateTime ProcessedDate { get; set; } 
		public Int32 Status { get; set; } 
		public String Remarks { get; set; } 
		#endregion

	}//End of RelayFilesResultsEntity

}//End of namespace
