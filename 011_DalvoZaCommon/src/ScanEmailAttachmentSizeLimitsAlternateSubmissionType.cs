namespace DalvoZa.Common;

using System;

/// <summary>
/// Indicates the alternate submission to use for Scan to Email when
/// the specified Attachment Size Limits are exceeded.
/// </summary>
[Serializable]
public enum ScanEmailAttachmentSizeLimitsAlternateSubmissionType
{
    /// <summary>
    /// Default
    /// </summary>
    None = 0,

    /// <summary>
    /// Email Attachment File Size Limits: Use a local link to large PDF attachments
    /// </summary>
    UseLocalLink,

    /// <summary>
    /// Email Attachment File Size Limits: Use dalsaRix to email Use dalsaRix links to large PDF attachments
    /// </summary>
    UseDalsaRix
}
