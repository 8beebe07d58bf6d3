/*
 * Carries dropdown search input and paging state through ISearch: ids, name and number, sort
 * column and direction, page size, current page and total count. RecordsPerPage is 15 until set,
 * and Dispose does nothing.
 */
#region NameSpaces...
using System;
#endregion

namespace DalvoZa.Data
{
    public class DropdownData : ISearch 
    {
        public string ID { get; set; }
        public string ValueID { get; set; }
        public string Name { get; set; }
        public string Number { get; set; }
        public Int32 SortColumnIndex { get; set; }
        public bool SortDirection { get; set; }
        int _RecordsPerPage = 15;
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
        public int CurrentPageNumber { get; set; }
        public long TotalRecordCount { get; set; }

        #region IDisposable Members

        public void Dispose()
        {
        }

        
        #endregion
    }
}
