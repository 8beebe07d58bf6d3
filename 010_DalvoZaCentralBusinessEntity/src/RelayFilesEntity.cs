/*
 * Records one relay file received for an account and location: its path, when it was received and
 * processed, a numeric process status and remarks.
 */
using System;
namespace DalvoZa.Central.Business.Entity
{
	public class RelayFilesEntity : BaseEntity
	{
		public RelayFilesEntity()
		{
		}

		/// <summary>
		/// Sets each property from its argument in order, without checks.
		/// </summary>
		public RelayFilesEntity(Guid relayfileid ,Guid accountID, Guid locationID, String relayFilePath, DateTime receivedDate, Int32 processStatus, DateTime processedDate, String remarks ) : this()
		{
            this.RelayFileID = relayfileid; 
            this.AccountID = accountID; 
			this.LocationID = locationID; 
			this.RelayFilePath = relayFilePath; 
			this.ReceivedDate = receivedDate; 
			this.ProcessStatus = processStatus; 
			this.ProcessedDate = processedDate; 
			this.Remarks = remarks; 
		}

		#region Properties
        public Guid RelayFileID { get; set; } 
        public Guid AccountID { get; set; } 
		public Guid LocationID { get; set; } 
		public String RelayFilePath { get; set; } 
		public DateTime ReceivedDate { get; set; } 
		public Int32 ProcessStatus { get; set; } 
		/// <summary>
		/// ProcessedDate is a non-nullable DateTime, so an unprocessed record still holds some
		/// value, which is DateTime.MinValue when it is left at its default.
		/// </summary>
		public DateTime ProcessedDate { get; set; } 
		public String Remarks { get; set; } 
		#endregion

	}//End of RelayFilesEntity

}//End of namespace
