/*
 * One file from a plugin package: its name, its target attribute, and the path it was written to.
 */
#nullable disable

namespace DalvoZa.Popup.Host.Runtime
{
    public class ExternalPluginFile
    {
        public string DownlaodedFilePath = string.Empty;
        public string Target = string.Empty;
        public string FileName = string.Empty;
    }
}
