/*
 * Names each kind of email the system sends, numbered 0 to 37 with no gaps, and gives every member
 * except None a DisplayText caption. No member sets a ModuleType or a ResourceKey, so the caption
 * is all that code reading the attribute gets. Because every number is explicit, a new kind added
 * with the next free number, 38, leaves the existing numbers unchanged.
 */
using System;

namespace DalvoZa.Common
{
    [Serializable]
    public enum EmailType
    {
        /// <summary>
        /// None is 0, the default, and has no ModuleTypeAttribute, so a reader of that attribute
        /// gets nothing for it.
        /// </summary>
        None = 0,
        [ModuleTypeAttribute(DisplayText = "Master Template")]
        MasterTemplate =1,
        [ModuleTypeAttribute(DisplayText = "Scan to email")]
        ScanToEmail =2,
        /// <summary>
        /// Guest print emails fall in two ranges, 3 to 9 and 11 to 13, with ScanWorkflowFailed at
        /// 10 between them, so a numeric check for 3 to 13 would also take in ScanWorkflowFailed.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Guest print acknowledgment")]
        GuestPrintAcknoledgement = 3,
        [ModuleTypeAttribute(DisplayText = "Guest print no attachment")]
        GuestPrintNoAttachments = 4,
        [ModuleTypeAttribute(DisplayText = "Guest print not supported filetype")]
        GuestPrintNotSupportedFileType = 5,
        [ModuleTypeAttribute(DisplayText = "Guest print verification link")]
        GuestPrintVerificationLink = 6,
        [ModuleTypeAttribute(DisplayText = "Guest print authentication link")]
        GuestPrintAthenticationLink = 7,
        [ModuleTypeAttribute(DisplayText = "Guest print completion status")]
        GuestPrintCompletionStatus = 8,
        [ModuleTypeAttribute(DisplayText = "Guest print error")]
        GuestPrintSystemError = 9,
        [ModuleTypeAttribute(DisplayText = "Scan workflow failed")]
        ScanWorkflowFailed = 10,
        [ModuleTypeAttribute(DisplayText = "Guest print with pin")]
        GuestPrintWithPIN = 11,
        [ModuleTypeAttribute(DisplayText = "Guest print available from device")]
        GuestPrintAvilableFromDevice = 12,
        [ModuleTypeAttribute(DisplayText = "Guest print available from device with pin")]
        GuestPrintAvilableFromDeviceWithPIN = 13,
        [ModuleTypeAttribute(DisplayText = "Review set email to reviewer")]
        ReviewSetEmail = 14,
        [ModuleTypeAttribute(DisplayText = "Pending activity email")]
        PendingActivityEmail= 15,
        [ModuleTypeAttribute(DisplayText = "Delete review set email")]
        DeleteReviewSetEmail=16,
        /// <summary>
        /// The three PIN emails, for creating, updating and removing a PIN, take 17, 18 and 19 in a
        /// row.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Create new pin")]
        CreateNewPin = 17,
        [ModuleTypeAttribute(DisplayText = "Update pin")]
        UpdatePin = 18,
        [ModuleTypeAttribute(DisplayText = "Remove pin")]
        RemovePin = 19,
        [ModuleTypeAttribute(DisplayText = "Reset password")]
        ResetPassword = 20,
        /// <summary>
        /// Each scheduled export has a "with no data" twin: ReportSchedule 21 pairs with 29,
        /// ActivitySchedule 22 with 30, UserExportSchedule 34 with 35 and
        /// BillingFieldExportSchedule 36 with 37, so no fixed offset leads from a member to its
        /// twin.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Report schedule")]
        ReportSchedule = 21,
        [ModuleTypeAttribute(DisplayText = "Activity schedule")]
        ActivitySchedule = 22,
        [ModuleTypeAttribute(DisplayText = "Relay import")]
        RelayImport = 23,
        [ModuleTypeAttribute(DisplayText = "Audit report")]
        AuditReport = 24,
        [ModuleTypeAttribute(DisplayText = "Consolidate audit report")]
        ConsolidateAuditReport = 25,
        [ModuleTypeAttribute(DisplayText = "Scan to email large files")]
        ScanToEmailLargeFiles = 26,
        [ModuleTypeAttribute(DisplayText = "WFH Otp Send")]
        WFHOTPSend= 27,
        [ModuleTypeAttribute(DisplayText = "Job details to delegate member email")]
        JobDetailsToDelegateMemberEmail = 28,
        [ModuleTypeAttribute(DisplayText = "Report schedule with no data")]
        ReportScheduleWithNoData = 29,
        [ModuleTypeAttribute(DisplayText = "Activity schedule with no data")]
        ActivityScheduleWithNoData = 30,
        [ModuleTypeAttribute(DisplayText = "Scan to desk fallback email")]
        SanToDeskFallbackEmail=31,
        [ModuleTypeAttribute(DisplayText = "Generate token link email")]
        GenerateToken = 32,
        /// <summary>
        /// This caption reads as a message to the user rather than as a label like the other
        /// captions.
        /// </summary>
        [ModuleTypeAttribute(DisplayText = "Please login to OneDrive")]
        OneDriveLoginLink = 33,
        [ModuleTypeAttribute(DisplayText = "User export schedule")]
        UserExportSchedule = 34,
        [ModuleTypeAttribute(DisplayText = "User export schedule with no data")]
        UserExportScheduleWithNoData = 35,
        [ModuleTypeAttribute(DisplayText = "Billing field export schedule")]
        BillingFieldExportSchedule = 36,
        [ModuleTypeAttribute(DisplayText = "Billing field export schedule with no data")]
        BillingFieldExportScheduleWithNoData = 37
    };
}
