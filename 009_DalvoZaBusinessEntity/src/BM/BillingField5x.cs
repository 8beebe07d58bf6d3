using System;

namespace DalvoZa.Business.Entity.BM
{
    /// <summary>
    /// Class hold the 5.x billing field values
    /// </summary>
    public class BillingField5x
    {
        /// <summary>
        /// Gets or sets the BillingTypeID
        /// </summary>
        public Guid BillingTypeID { get; set; }

        /// <summary>
        /// Gets or sets the MediaID
        /// </summary>
        public Guid MediaID { get; set; }

        /// <summary>
        /// Gets or sets the Project_FieldID
        /// </summary>
        public Guid Project_FieldID { get; set; }
        /// <summary>
        /// To skip the default growth after removing the inserting row in proejct table
        /// </summary>
        public int Project_PredefinedFieldType { get; set; }
       
        ///// <summary>
        ///// Gets or sets the Project ID Int field
        ///// </summary>
        public int Project_FieldValueIDInt { get; set; }

        ///// <summary>
        ///// Gets or sets the Phase_FieldID
        ///// </summary>
        public Guid Phase_FieldID { get; set; }
        /// <summary>
        /// To skip the default growth after removing the inserting row in proejct table
        /// </summary>
        public int Phase_PredefinedFieldType { get; set; }
      
        ///// <summary>
        ///// Gets or sets the Phase ID Int field
        ///// </summary>
        public int Phase_FieldValueIDInt { get; set; }

        ///// <summary>
        ///// Gets or sets the Task_FieldID
        ///// </summary>
        public Guid Task_FieldID { get; set; }
        /// <summary>
        /// To skip the default growth after removing the inserting row in proejct table
        /// </summary>
        public int Task_PredefinedFieldType { get; set; }

        /// <summary>
        /// Gets or sets the Task ID Int field
        /// </summary>
        public int Task_FieldValueIDInt { get; set; }
    }
}
