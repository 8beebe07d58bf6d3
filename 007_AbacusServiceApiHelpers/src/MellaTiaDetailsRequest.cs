/*
 * Serializable request that carries a mellaTia user key string, an integer mellaTiaPrimaryUser
 * value and a user id.
 */
using System;


namespace Abacus.ServiceApi.Helpers
{
    [Serializable()]
    public class MellaTiaDetailsRequest : BaseFilter
    {
        public MellaTiaDetailsRequest()
        {
            
        }

        public string mellaTiaUserKey { get; set; }
        public int mellaTiaPrimaryUser { get; set; }
        public Guid userID { get; set; }
    }
}
