/*
 * Serializable filter that carries an account id defaulting to Guid.Empty, an import item type, a
 * billing field id and a filter id.
 */
using DalvoZa.Common;
using System;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class CommonFilters : BaseFilter
    {
        #region Properties
        public Guid AccountId { get; set; } = Guid.Empty;

        public ImportItemType ImportItemType { get; set; }

        public Guid BillingFieldID { get; set; }

        public Guid FilterId { get; set; }
        #endregion

        public CommonFilters()
        {


        }


    }
}
