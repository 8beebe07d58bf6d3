using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.BM;
using System.Collections.Generic;
using System;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Added for billing import 
    /// </summary>
    [Serializable()]
    public class BillingFieldImportFilter : BaseFilter
    {

        /// <summary>
        /// Gets or sets the billing field values list.
        /// </summary>
        /// <value>
        /// The billing field values list.
        /// </value>
        public List<DSBillingFieldValues> BillingFieldValuesList { get; set; }


        /// <summary>
        /// Gets or sets the common fields.
        /// </summary>
        /// <value>
        /// The common fields.
        /// </value>
        public DataImportCommonFields CommonFields { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BillingFieldImportFilter"/> class.
        /// </summary>
        public BillingFieldImportFilter()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="BillingFieldImportFilter"/> class.
        /// </summary>
        /// <param name="billingFieldValuesList">The billing field values list.</param>
        /// <param name="commonFields">The common fields.</param>
        public BillingFieldImportFilter(List<DSBillingFieldValues> billingFieldValuesList, DataImportCommonFields commonFields)
        {
            // The list is stored by reference, not copied, so later changes to the caller's list
            // show up here.
            BillingFieldValuesList = billingFieldValuesList;
            // Null is accepted for either argument; nothing here checks the values.
            CommonFields = commonFields;
        }
    }
}
