namespace DalvoZa.Common.PopupApplication
{
    /// <summary>
    /// Kind of a message the libraries ask the popup to show (IApplication.ShowBalloonTip).
    /// </summary>
    public enum EnumPopupUserMessage
    {
        None = 0
    }
}
