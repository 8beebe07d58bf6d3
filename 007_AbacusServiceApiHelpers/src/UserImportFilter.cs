using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AM;
using System.Collections.Generic;
using System;

namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Added for user import
    /// </summary>
    [Serializable()]
    public class UserImportFilter : BaseFilter
    {
        public List<DSUserImportValues> UserImportData { get; set; }
        public DataImportCommonFields CommonFields { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="UserImportFilter"/> class.
        /// </summary>
        public UserImportFilter()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="UserImportFilter"/> class.
        /// </summary>
        /// <param name="userImportData">The user import data.</param>
        /// <param name="commonFields">The common fields.</param>
        public UserImportFilter(List<DSUserImportValues> userImportData, DataImportCommonFields commonFields, List<string> mappedColumns = null)
        {
            // The lists are stored by reference, not copied, so later changes to the caller's
            // lists show up here.
            UserImportData = userImportData;
            CommonFields = commonFields;
            // mappedColumns is optional, so two-argument calls compile and leave MappedColumns
            // null.
            MappedColumns = mappedColumns;
        }

        /// <summary>
        /// Only the three-argument constructor or a direct set gives this a value.
        /// </summary>
        public List<string> MappedColumns { get; set; }
    }
}
