using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AM;
using System.Collections.Generic;
using System;
namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Added for department import
    /// </summary>
    [Serializable()]
    public class DepartMentImportFilter : BaseFilter
    {

        /// <summary>
        /// Gets or sets the depart ment list.
        /// </summary>
        /// <value>
        /// The depart ment list.
        /// </value>
        public List<DepartmentsEntity> DepartMentList { get; set; }


        /// <summary>
        /// Gets or sets the common fields.
        /// </summary>
        /// <value>
        /// The common fields.
        /// </value>
        public DataImportCommonFields CommonFields { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="DepartMentImportFilter"/> class.
        /// </summary>
        public DepartMentImportFilter()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="DepartMentImportFilter"/> class.
        /// </summary>
        /// <param name="departMentList">The depart ment list.</param>
        /// <param name="commonFields">The common fields.</param>
        public DepartMentImportFilter(List<DepartmentsEntity> departMentList, DataImportCommonFields commonFields)
        {
            // This sets only DepartMentList and leaves DepartmentValuesList null.
            DepartMentList = departMentList;
            CommonFields = commonFields;
        }


        /// <summary>
        /// This overload sets only DepartmentValuesList and leaves DepartMentList null. Passing a
        /// bare null as the first argument is ambiguous between the two overloads and will not
        /// compile.
        /// </summary>
        public DepartMentImportFilter(List<DSDepartmentImportValues> departmentValuesList, DataImportCommonFields commonFields)
        {
            DepartmentValuesList = departmentValuesList;
            CommonFields = commonFields;
        }

        /// <summary>
        /// This is null whenever the object was built by the other constructors.
        /// </summary>
        public List<DSDepartmentImportValues> DepartmentValuesList { get; set; }
    }
}
