/*
 * Serializable request for billing field lookups that carries raw condition, order-by, direction
 * and header strings, plus a field id and parent field text; IsDeletedData defaults to false.
 */
using System;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class BillingFieldRequest : BaseFilter
    {
        public BillingFieldRequest()
        {
            
        }
        public string strCondition { get; set; }
        public string strOrderBy { get; set; }
        public string direction { get; set; }
        public string strheader { get; set; }
        public Guid fieldID { get; set; }
        public string parentFieldText { get; set; }
        public bool IsDeletedData { get; set; } = false;
    }
}
