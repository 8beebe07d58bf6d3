/*
 * Serializable request that passes raw condition, order-by, direction and header strings for an
 * activity fetch, with no checks of its own.
 */
using System;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class GetActivitesRequest : BaseFilter
    {
        public GetActivitesRequest()
        {
            
        }
        public string strCondition { get; set; }
        public string strOrderBy { get; set; }
        public string direction { get; set; }
        public string strheader { get; set; }
    }
}
