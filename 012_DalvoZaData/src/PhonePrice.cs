/*
 * Price entry from one country to another with provider, account and client price tiers. It also
 * carries the ISearch sorting and paging fields.
 */
using System;
using System.ComponentModel.DataAnnotations;
using DalvoZa.DataAccess.Core;

namespace DalvoZa.Data
{
    public class PhonePrice :  ISearch, IDisposable 
    {
        public Guid ItemID { get; set; }
        public Guid CatalogID { get; set; }
        public Guid MediaID { get; set; }
        /// <summary>
        /// Required tests for null, and an int is never null, so a value of 0 satisfies this
        /// attribute.
        /// </summary>
        [Required(ErrorMessage="Select a value")]
        public int FromCountryID { get; set; }
        public int ToCountryID { get; set; }
       
        public Byte Type { get; set; }
        public decimal Provider_Price { get; set; }
        public decimal Account_Price { get; set; }
        public decimal Client_Price { get; set; }
        public string FromCountryName { get; set; }
        public string ToCountryName { get; set; }
       
        public int SortColumnIndex { get; set; }     

        public bool SortDirection { get; set; }

        public int RecordsPerPage { get; set; }

        public int CurrentPageNumber { get; set; }

        public long TotalRecordCount { get; set; }

        /// <summary>
        /// Holds no resources; the empty body only fulfils IDisposable.
        /// </summary>
        public void Dispose()
        {
        
        }

      
    }
}
