namespace DalvoZa.Common
{
    /// <summary>
    /// State of the popup as it reports itself to the server (WorkStation.PopupStatus).
    /// </summary>
    public enum EnumPopupServiceStatus
    {
        Stopped = 0,
        Running = 1
    }
}
