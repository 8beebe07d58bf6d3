/*
 * Pairs a file name with that file's byte content.
 */
namespace DalvoZa.Popup.Service
{
    internal class FileInfoZip
    {
        public byte[] data { get; set; }

        public string FileName { get; set; }
    }
}
