/*
 * Implements ITrackingApi with no members, holding no state of its own.
 */
using Abacus.ServiceApi.Core;

namespace Abacus.ServiceApi.Web.Proxy
{
    public class TrackingWebProxy : ITrackingApi
    {
        public TrackingWebProxy()
        { }
    }
}
