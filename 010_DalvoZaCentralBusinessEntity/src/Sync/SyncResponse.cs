/*
 * Collects the outcome of a sync for one account and location: an overall status and error, plus
 * one SyncDataDetails for each kind of data covered. These kinds are users, departments, media,
 * page size, six billing slots and two billing field entries. GetErrorInfo turns the overall
 * status into text, and GetDisplayText turns the per-kind counts into an HTML fragment. The
 * constructor fills every details slot, so callers can set counts and statuses without creating
 * the objects first.
 */
using System;

using DalvoZa.Common;

namespace DalvoZa.Central.Business.Entity.Sync
{
    public class SyncResponse
    {
        #region Properties
        /// <summary>
        /// Both ids stay Guid.Empty until the caller sets them; this class never reads them.
        /// </summary>
        public Guid AccountID { get; set; }
        public Guid LocationID { get; set; }
        public string Error { get; set; }
        /// <summary>
        /// This is separate from the eStatus of each SyncDataDetails, and only GetErrorInfo on this
        /// class reads it.
        /// </summary>
        public eStatusType eStatus { get; set; }
        /// <summary>
        /// GetDisplayText does not use this property; it reads DisplayText from each billing
        /// details slot instead.
        /// </summary>
        public string DisplayText { get; set; }

        public SyncDataDetails SyncDetailsUser { get; set; }
        public SyncDataDetails SyncDetailsDepartment { get; set; }
        public SyncDataDetails SyncDetailsMedia { get; set; }
        public SyncDataDetails SyncDetailsPagesize { get; set; }
        /// <summary>
        /// SyncBillingField and SyncBillingFieldExtendedValues are created by the constructor but
        /// never appear in GetDisplayText.
        /// </summary>
        public SyncDataDetails SyncBillingField { get; set; }
        public SyncDataDetails SyncDetailsBilling1 { get; set; }
        public SyncDataDetails SyncDetailsBilling2 { get; set; }
        public SyncDataDetails SyncDetailsBilling3 { get; set; }
        public SyncDataDetails SyncDetailsBilling4 { get; set; }
        public SyncDataDetails SyncDetailsBilling5 { get; set; }
        public SyncDataDetails SyncDetailsBilling6 { get; set; }
        public SyncDataDetails SyncBillingFieldExtendedValues { get; set; }
        #endregion Public Properties

        #region Constructors
        /// <summary>
        /// Starts with InternalError and empty text, and creates all twelve details objects, unlike
        /// SyncRequest, whose sections start null.
        /// </summary>
        public SyncResponse()
        {
            AccountID = Guid.Empty;
            LocationID = Guid.Empty;
            Error = String.Empty;
            eStatus = eStatusType.InternalError;
            DisplayText = string.Empty;

            SyncDetailsUser = new SyncDataDetails();
            SyncDetailsMedia = new SyncDataDetails();
            SyncDetailsPagesize = new SyncDataDetails();
            SyncDetailsDepartment = new SyncDataDetails();
            SyncDetailsBilling1 = new SyncDataDetails();
            SyncDetailsBilling2 = new SyncDataDetails();
            SyncDetailsBilling3 = new SyncDataDetails();
            SyncDetailsBilling4 = new SyncDataDetails();
            SyncDetailsBilling5 = new SyncDataDetails();
            SyncDetailsBilling6 = new SyncDataDetails();
            SyncBillingField = new SyncDataDetails();
            SyncBillingFieldExtendedValues = new SyncDataDetails();
        }

        #endregion Constructors

        #region Error Related

        /// <summary>
        /// Uses the same mapping as SyncDataDetails.GetErrorInfo, applied to the overall status, so
        /// a new response reports Unknown Error.
        /// </summary>
        public string GetErrorInfo()
        {
            switch (eStatus)
            {
                case eStatusType.DataNotFound:
                    return "Data Doesn't Exists";
                case eStatusType.ErrorWhileExecuting:
                    return "Processed With Error";
                case eStatusType.Success:
                    return "Success";
                case eStatusType.UnableToAccessFiles:
                    return "Unable To Access File";
                case eStatusType.FileEmpty:
                    return "No New File For Processing";
                default:
                    return "Unknown Error";
            }
        }

        /// <summary>
        /// Appends one HTML block per kind in a fixed order: department, user, media, page size,
        /// then billing 1 to 6. The result is wrapped in a table under a Central Server Sync
        /// Details heading. Each block is a bold status row followed by a before-count row and an
        /// after-count row, prefixed by three non-breaking spaces and followed by a BR.
        /// </summary>
        public string GetDisplayText()
        {
            string strCurrent = string.Empty;

            // The null checks cover callers that replace a slot with null after construction.
            if (SyncDetailsDepartment != null)
            {
                // A kind is listed only if either count is above zero. For example, BeforeCount 0,
                // AfterCount 12 and status Success give a Department block that shows Success, a
                // before count of 0 and an after count of 12. With both counts at 0 the block is
                // skipped, even if that kind failed.
                if (SyncDetailsDepartment.BeforeCount > 0 || SyncDetailsDepartment.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>Department Sync Status : {0}</b> </TD></TR><TR><TD> Before sync count = {1} </TD></TR><TR><TD> After sync count = {2}</TD></TR><BR>",
                        SyncDetailsDepartment.GetErrorInfo(), SyncDetailsDepartment.BeforeCount, SyncDetailsDepartment.AfterCount);
            }

            // Each later block repeats the Department rule, using its own label and details
            // object.
            if (SyncDetailsUser != null)
            {
                if (SyncDetailsUser.BeforeCount > 0 || SyncDetailsUser.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>User Sync Status : {0}</b> </TD></TR><TR><TD> Before sync count = {1} </TD></TR><TR><TD> After sync count = {2} </TD></TR><BR>",
                        SyncDetailsUser.GetErrorInfo(), SyncDetailsUser.BeforeCount, SyncDetailsUser.AfterCount);
            }

            if (SyncDetailsMedia != null)
            {
                if (SyncDetailsMedia.BeforeCount > 0 || SyncDetailsMedia.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>Media Sync Status : {0}</b> </TD></TR><TR><TD> Before sync count = {1} </TD></TR><TR><TD> After sync count = {2} </TD></TR><BR>",
                        SyncDetailsMedia.GetErrorInfo(), SyncDetailsMedia.BeforeCount, SyncDetailsMedia.AfterCount);
            }

            if (SyncDetailsPagesize != null)
            {
                if (SyncDetailsPagesize.BeforeCount > 0 || SyncDetailsPagesize.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>Pagesize Sync Status : {0}</b> </TD></TR><TR><TD> Before sync count = {1} </TD></TR><TR><TD> After sync count = {2} </TD></TR><BR>",
                        SyncDetailsPagesize.GetErrorInfo(), SyncDetailsPagesize.BeforeCount, SyncDetailsPagesize.AfterCount);
            }

            // Billing blocks take their label from DisplayText and fall back to Project when it is
            // null or empty. The later slots fall back to Phase, Task, Billing 4, Billing 5 and
            // Billing 6.
            if (SyncDetailsBilling1 != null)
            {
                if (SyncDetailsBilling1.BeforeCount > 0 || SyncDetailsBilling1.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>{0} Sync Status : {1} </b></TD></TR><TR><TD> Before sync count = {2} </TD></TR><TR><TD> After sync count = {3} </TD></TR><BR>",
                        String.IsNullOrEmpty(SyncDetailsBilling1.DisplayText) ? "Project" : SyncDetailsBilling1.DisplayText,
                        SyncDetailsBilling1.GetErrorInfo(), SyncDetailsBilling1.BeforeCount, SyncDetailsBilling1.AfterCount);
            }

            if (SyncDetailsBilling2 != null)
            {
                if (SyncDetailsBilling2.BeforeCount > 0 || SyncDetailsBilling2.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>{0} Sync Status : {1} </b></TD></TR><TR><TD> Before sync count = {2} </TD></TR><TR><TD> After sync count = {3} </TD></TR><BR>",
                        String.IsNullOrEmpty(SyncDetailsBilling2.DisplayText) ? "Phase" : SyncDetailsBilling2.DisplayText,
                        SyncDetailsBilling2.GetErrorInfo(), SyncDetailsBilling2.BeforeCount, SyncDetailsBilling2.AfterCount);
            }

            if (SyncDetailsBilling3 != null)
            {
                if (SyncDetailsBilling3.BeforeCount > 0 || SyncDetailsBilling3.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>{0} Sync Status : {1} </b></TD></TR><TR><TD> Before sync count = {2} </TD></TR><TR><TD> After sync count = {3} </TD></TR><BR>",
                        String.IsNullOrEmpty(SyncDetailsBilling3.DisplayText) ? "Task" : SyncDetailsBilling3.DisplayText,
                        SyncDetailsBilling3.GetErrorInfo(), SyncDetailsBilling3.BeforeCount, SyncDetailsBilling3.AfterCount);
            }

            if (SyncDetailsBilling4 != null)
            {
                if (SyncDetailsBilling4.BeforeCount > 0 || SyncDetailsBilling4.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>{0} Sync Status : {1}</b> </TD></TR><TR><TD> Before sync count = {2} </TD></TR><TR><TD> After sync count = {3} </TD></TR><BR>",
                        String.IsNullOrEmpty(SyncDetailsBilling4.DisplayText) ? "Billing 4" : SyncDetailsBilling4.DisplayText,
                        SyncDetailsBilling4.GetErrorInfo(), SyncDetailsBilling4.BeforeCount, SyncDetailsBilling4.AfterCount);
            }

            if (SyncDetailsBilling5 != null)
            {
                if (SyncDetailsBilling5.BeforeCount > 0 || SyncDetailsBilling5.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>{0} Sync Status : {1} </b></TD></TR><TR><TD> Before sync count = {2} </TD></TR><TR><TD> After sync count = {3} </TD></TR><BR>",
                        String.IsNullOrEmpty(SyncDetailsBilling5.DisplayText) ? "Billing 5" : SyncDetailsBilling5.DisplayText,
                        SyncDetailsBilling5.GetErrorInfo(), SyncDetailsBilling5.BeforeCount, SyncDetailsBilling5.AfterCount);
            }

            if (SyncDetailsBilling6 != null)
            {
                if (SyncDetailsBilling6.BeforeCount > 0 || SyncDetailsBilling6.AfterCount > 0)
                    strCurrent += string.Format("&nbsp;&nbsp;&nbsp;<TR><TD><b>{0} Sync Status : {1} </b></TD></TR><TR><TD> Before sync count = {2} </TD></TR><TR><TD> After sync count = {3} </TD></TR><BR>",
                        String.IsNullOrEmpty(SyncDetailsBilling6.DisplayText) ? "Billing 6" : SyncDetailsBilling6.DisplayText,
                        SyncDetailsBilling6.GetErrorInfo(), SyncDetailsBilling6.BeforeCount, SyncDetailsBilling6.AfterCount);
            }

            // When nothing was appended, a fixed No Data Synced table is returned instead of an
            // empty heading.
            string data = string.Empty;
            if (!string.IsNullOrEmpty(strCurrent))
                data = string.Format("<table><tr><td><b>Central Server Sync Details</b></td></tr><BR>{0}</table>", strCurrent);
            else
                data = string.Format("<table><TR><TD>No Data Synced</TD></TR></table>", strCurrent);
            return data;
        }

        #endregion Error Related
    }
}
