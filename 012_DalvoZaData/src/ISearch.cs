using System;
using System.Linq.Expressions;

namespace DalvoZa.Data
{
    /// <summary>
    /// 
    /// This interface represents all search criteria
    /// 
    /// </summary>

    public interface ISearch : IDisposable
    {
        /// <summary>
        /// 
        /// This property gets or sets the Column Index of grid that represents the sort column
        /// 
        /// </summary>

        int SortColumnIndex { get; set; }

        /// <summary>
        /// 
        /// This property represents the sort direction
        /// 
        /// </summary>

        bool SortDirection { get; set; }

        /// <summary>
        /// 
        /// This property gets or sets the number of records per page to be displayed in grid
        /// 
        /// </summary>
        int RecordsPerPage { get; set; }

        /// <summary>
        /// 
        /// This property gets or sets the current page number, this reuqires when traversing through pages on grid
        /// 
        /// </summary>
        int CurrentPageNumber { get; set; }

        /// <summary>
        /// 
        /// This property represents the total record count
        /// 
        /// </summary>
        long TotalRecordCount { get; set; }
    }
}
