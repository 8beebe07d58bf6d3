//===============================================================================
// Filter Class File
//===============================================================================

//===============================================================================
// Namespace import section
//===============================================================================
using System;
using System.ComponentModel.DataAnnotations;

namespace DalvoZa.Data
{
    /// <summary>
    /// This entity class is used for filter setting
    /// </summary>
    public class FilterActivity : ISearch, IDisposable
    {
        /// <summary>
        /// Defaults to 15 rows per page. The setter stores any int, including zero or negative
        /// values, unchecked.
        /// </summary>
        private int _RecordsPerPage = 15;

        public string ID { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public int SortColumnIndex { get; set; }
        public bool SortDirection { get; set; }
        public int RecordsPerPage
        {
            get
            {
                return _RecordsPerPage;
            }
            set
            {
                _RecordsPerPage = value;
            }
        }
        /// <summary>
        /// Not initialized, so it starts at 0 until set.
        /// </summary>
        public int CurrentPageNumber { get; set; }
        /// <summary>
        /// Int64, so it can hold counts larger than the int paging fields can.
        /// </summary>
        public Int64 TotalRecordCount { get; set; }

        /// <summary>
        /// Dispose method
        /// </summary>
        public void Dispose()
        {

        }
    }

    /// <summary>
    /// Pairs a display title with a column name.
    /// </summary>
    public class ActivityFilterColumnName
    {
        public string Title { get; set; }
        public string ColName { get; set; }
    }
}
