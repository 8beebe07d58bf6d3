namespace Abacus.RemoteAgent.HttpRequestHandler
{
    /// <summary>
    /// What the agent asks the popup service for. The names are the remote console's actions, except
    /// RJinvokeonusersession, which runs a command in the user's session.
    /// </summary>
    public enum UpdateServiceType
    {
        InstallPrinter,
        InstallPackage,
        RJinvokeonusersession,
        RestoreBIDirectional,
        ApplyACLRestricted,
        RemoveQueue,
        RemoveAllQueues,
        GetPrinterProperties,
        GetPrinterPortDetails,
        SetPopupDataPermission,
        RestartSpooler,
        DownloadFile,
        ClearDirectory,
        PackageDriver,
        CheckDriverInstallStatus
    }
}
