/*
 * Serializable request that passes raw condition, order-by, direction and header strings for a
 * user fetch; IsDeletedData defaults to false.
 */
using System;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class GetUserRequest : BaseFilter
    {
        public GetUserRequest()
        {
            
        }
        public string strCondition { get; set; }
        public string strOrderBy { get; set; }
        public string direction { get; set; }
        public string strheader { get; set; }
        public bool IsDeletedData { get; set; } = false;
    }
}
