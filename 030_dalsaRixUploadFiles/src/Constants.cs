namespace dalsaRix.UploadFiles
{
    public class Constants
    {
        /// <summary>
        /// The life of a file or segment upload: Pending until started, Uploading while chunks
        /// go out (also again after a failed chunk is retried), Finished once the last chunk is
        /// answered, Error when a chunk failed.
        /// </summary>
        public enum FileStates
        {
            Pending,
            Uploading,
            Finished,
            Error
        }
    }
}
