namespace Abacus.ServiceApi.Core
{
    /// <summary>
    /// The calls of the tracking web API, which has none yet; TrackingWebProxy implements it.
    /// </summary>
    public interface ITrackingApi
    {
    }
}
