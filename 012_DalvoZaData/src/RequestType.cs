namespace DalvoZa.Data
{
    public enum RequestType
    {
        /// <summary>
        /// This is parallel to ActivityState, using the same numbering.
        /// </summary>
        ActivityStandard = 1,
        ActivitySendtoDalsarix = 2
    }
}
