/*
 * Tracking modes 1 to 4, matching eEnumActionType's first four values.
 */
namespace DalvoZa.Data
{
    public enum eTrackingMode
    {
        TrackingMode_regular =1,
        TrackingMode_silent = 2,
        TrackingMode_quota = 3,
        TrackingMode_dtrack = 4
    }
}
