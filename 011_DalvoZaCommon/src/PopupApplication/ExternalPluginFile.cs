namespace DalvoZa.Common.PopupApplication
{
    /// <summary>
    /// One file of a downloaded package: its name and target as the package gives them, and the
    /// path it was written to.
    /// </summary>
    public class ExternalPluginFile
    {
        public string DownlaodedFilePath = string.Empty;
        public string Target = string.Empty;
        public string FileName = string.Empty;
    }
}
