/*
 * Carries a company's name and integer ID with an optional date range.
 */
using System;



namespace DalvoZa.Business.Entity.BM
{
    [Serializable]
    public class ImportFleetEntity : BaseEntity
    {
        #region Constructors

        /// <summary>
        /// Constructor method
        /// </summary>
        public ImportFleetEntity()
        {
            //Do nothing
        }

        /// <summary>
        /// Constructor method
        /// </summary>
        public ImportFleetEntity(String companyName, int companyID, DateTime? minimumDate, DateTime? maximumDate)
            : this()
        {
            // The four-argument constructor only assigns these fields and does no validation.
            this.CompanyName = companyName;
            this.CompanyID = companyID;
            this.MinimumDate = minimumDate;
            this.MaximumDate = maximumDate;
        }

        #endregion Constructors

        public string CompanyName { get; set; }

        public int CompanyID { get; set; }

        /// <summary>
        /// Both bounds are nullable, so either end can be left open, and nothing here makes
        /// MinimumDate precede MaximumDate.
        /// </summary>
        public DateTime? MinimumDate { get; set; }

        public DateTime? MaximumDate { get; set; }
    }
}
