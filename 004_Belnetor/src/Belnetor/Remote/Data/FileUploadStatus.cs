using DalvoZa.Common;
using System;

namespace Abacus.Remote.Data
{
    /// <summary>
    /// Result of one upload.
    /// </summary>
    [Serializable]
    public class FileUploadStatus
    {
        /// <summary>
        /// Upload Status.
        /// </summary>
        public MultipartFileStatus Status { get; set; }

        /// <summary>
        /// Final DB Id if saved in db.
        /// </summary>
        public Guid DBId { get; set; }

        /// <summary>
        /// Text explaining the status.
        /// </summary>
        public string Message { get; set; }
    }
}
