using System;

namespace dalsaRix.UploadFiles
{
    /// <summary>
    /// Uploads the byte range of one UserFile (HttpFileUploader over HTTP).
    /// </summary>
    public interface IFileUploader
    {
        /// <summary>The last chunk of the range was answered.</summary>
        event EventHandler UploadFinished;

        /// <summary>A chunk failed; the owner decides whether to start again.</summary>
        event EventHandler UploadFailed;

        bool IsUpload { get; set; }

        bool IsCancelled { get; set; }

        /// <summary>Stops at the next step and aborts the request in flight.</summary>
        void CancelUpload();
    }
}
