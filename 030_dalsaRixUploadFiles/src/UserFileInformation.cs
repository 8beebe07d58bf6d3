/*
 * Holds one user file's upload details and progress as mutable public fields with no methods, so
 * keeping indexes, byte counts and percentage consistent rests entirely on the code that updates
 * them.
 */
#region Using Directives
using System.IO;
#endregion
namespace dalsaRix.UploadFiles
{
    public class userFileInformation
    {
        public int CurrVaultCounter;
        public int NoOfSegments;
        public string FileName;
        public string FilePath;
        public Constants.FileStates State;
        public string StateString;
        public long StartFileIndex;
        public long EndFileIndex;
        public long CurrentFileIndex;
        public bool IsDeleted;
        /// <summary>
        /// Defaults to null, and this class has no method to close it.
        /// </summary>
        public System.IO.Stream FileStream;
        public string InitParams;
        public int FileItemID;
        public int VaultID;
        public int OrderID;
        public int OrderActivityID;
        public string FileURL;
        public int SLNo;
        public double FileSize;
        public double BytesUploaded;
        public int Percentage;
        public string ErrorMessage;
        public string UploadURL;
    }   
}
