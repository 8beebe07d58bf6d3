namespace dalsaRix.UploadFiles
{
    /// <summary>
    /// The state of a file's create request on the upload host: Pending until sent, InProcess
    /// while it runs (and after a failed or refused one), Success once the host answered "success".
    /// </summary>
    public enum FileCreateStatus
    {
        Pending,
        InProcess,
        Success
    }
}
