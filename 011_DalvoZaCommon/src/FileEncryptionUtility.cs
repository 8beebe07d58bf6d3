namespace DalvoZa.Common
{
    /// <summary>
    /// Placeholder for scan-file encryption. ScanCommonHelper creates one but calls nothing on it,
    /// so it has no members.
    /// </summary>
    public class FileEncryptionUtility
    {
    }
}
