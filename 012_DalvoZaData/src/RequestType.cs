namespace DalvoZa.Data
{
    public enum RequestType
    {
        /// <summary>
        /// This is parallel to ActivityState, using the same numbering.
        /// </summary>
        ActivityStandard = 1,
        ActivitySendtoDalsarix = 2,
        Activity = ActivityStandard,
        Standard = ActivityStandard,
        iShipDocRequest = ActivitySendtoDalsarix,
        Add = 3,
        PopupRequest = 4,
        iShipDocFile = 5,
        LabelData = 6,
        PrintJob = 7,
        JobOptionsEntry = 8,
        FileChecked = 9,
        PROJECT_BASED = 10,
        _rt_nonmanualupload = 11
    }
}
