namespace ENET.Service.TR.Contracts
{
    /// <summary>
    /// State of the popup as the workstation reports it to the server (WorkstationsEntity.PopupStatus;
    /// the same values as DalvoZa.Common.EnumPopupServiceStatus).
    /// </summary>
    public enum PopupStatus : byte
    {
        Unavailable = 0,
        Available = 1
    }
}
