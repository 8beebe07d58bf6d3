using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.DM;
using System.Collections.Generic;
using System;
namespace Abacus.ServiceApi.Helpers
{
    /// <summary>
    /// Added for paper size import parameters
    /// </summary>
    [Serializable()]
    public class PaperSizesImportFilter : BaseFilter
    {
        public List<PaperSizesEntity> PaperSizesList { get; set; }
        public DataImportCommonFields CommonFields { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="PaperSizesImportFilter"/> class.
        /// </summary>
        public PaperSizesImportFilter()
        {

        }


        /// <summary>
        /// Initializes a new instance of the <see cref="PaperSizesImportFilter"/> class.
        /// </summary>
        /// <param name="paperSizesList">The paper sizes list.</param>
        /// <param name="commonFields">The common fields.</param>
        public PaperSizesImportFilter(List<PaperSizesEntity> paperSizesList, DataImportCommonFields commonFields)
        {
            // The list is stored by reference, not copied, so later changes to the caller's list
            // appear here.
            PaperSizesList = paperSizesList;
            // Null is accepted for either argument; nothing here validates them.
            CommonFields = commonFields;
        }
    }
}
