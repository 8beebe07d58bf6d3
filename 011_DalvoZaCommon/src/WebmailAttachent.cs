/*
 * Plain settable data holder for one attachment: file path, encrypted flag and output file name.
 */
namespace DalvoZa.Common
{
    public class WebmailAttachent
    {
        public string FilePath { get; set; }

        public bool IsEncryptedFile { get; set; }
        
        public string OutPutFileName { get; set; }
    }
}
