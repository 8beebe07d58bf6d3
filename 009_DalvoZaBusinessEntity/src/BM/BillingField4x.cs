using System;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Class hold the 4.x billing field values
    /// </summary>
    public class BillingField4x
    {
        /// <summary>
        /// Gets or sets the Project Nbumber
        /// </summary>
        public string Project_Number { get; set; }

        /// <summary>
        /// Gets or sets the Phase  Nbumber
        /// </summary>
        public string Phase_Number { get; set; }

        /// <summary>
        /// Gets or sets the Billing Name
        /// </summary>
        public string Billing_Name { get; set; }

        ///// <summary>
        ///// Gets or sets the Media Name
        ///// </summary>
        public string Media_name { get; set; }
        ///// <summary>
        ///// Gets or Sets the Comments 
        ///// </summary>
        public String Comments { get; set; }
        ///// <summary>
        ///// Gets or sets the Custom Number
        ///// </summary>
        public String Custom_Number { get; set; }
        ///// <summary>
        /////  Gets or sets the Proejct Unlisted
        ///// </summary>
        public bool Project_Unlisted { get; set; }
        ///// <summary>
        ///// Gets or sets the Phase Unlisted
        ///// </summary>
        public bool Phase_Unlisted { get; set; }
    }
}
