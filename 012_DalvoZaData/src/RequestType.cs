/*
 * Request type codes where many names alias 1 or 2, so a stored 1 or 2 cannot tell which alias was
 * meant; 3 to 6 are distinct.
 */
namespace DalvoZa.Data
{
    public enum RequestType
    {
        ActivityStandard = 1,
        ActivitySendtoDalsarix = 2,
        Activity = ActivityStandard,
        Standard = ActivityStandard,
        PopupRequest = ActivityStandard,
        PROJECT_BASED = ActivityStandard,
        iShipDocRequest = ActivitySendtoDalsarix,
        iShipDocFile = ActivitySendtoDalsarix,
        Add = ActivitySendtoDalsarix,
        PrintJob = ActivitySendtoDalsarix,
        LabelData = 3,
        JobOptionsEntry = 4,
        FileChecked = 5,
        _rt_nonmanualupload = 6
    }
}
