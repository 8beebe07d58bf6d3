using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using System.Collections.Generic;
using System;
namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Added for global comments import
    /// </summary>
    [Serializable()]
    public class GlobalCommentsImportFilter : BaseFilter
    {

        /// <summary>
        /// Gets or sets the global comments list.
        /// </summary>
        /// <value>
        /// The global comments list.
        /// </value>
        public List<GlobalCommentsEntity> GlobalCommentsList { get; set; }


        /// <summary>
        /// Gets or sets the common fields.
        /// </summary>
        /// <value>
        /// The common fields.
        /// </value>
        public DataImportCommonFields CommonFields { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalCommentsImportFilter"/> class.
        /// </summary>
        public GlobalCommentsImportFilter()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="GlobalCommentsImportFilter"/> class.
        /// </summary>
        /// <param name="globalCommentsList">The global comments list.</param>
        /// <param name="commonFields">The common fields.</param>
        public GlobalCommentsImportFilter(List<GlobalCommentsEntity> globalCommentsList, DataImportCommonFields commonFields)
        {
            // The list is stored by reference, not copied, so the caller's later changes show up
            // here.
            GlobalCommentsList = globalCommentsList;
            // Null is accepted for either argument; nothing here checks the values.
            CommonFields = commonFields;
        }
    }
}
