using System.Collections.Generic;
using System.Collections;

namespace DalvoZa.DataCache
{
    /// <summary>
    /// This class represents all popup settings related data.
    /// </summary>
    public class PopupSettings : IDeepCloneable<PopupSettings>
    {
        /// <summary>
        /// A public parameterless constructor is kept; every member starts at its default until it
        /// is set.
        /// </summary>
        public PopupSettings() { }
        /// <summary>
        /// This represents the max batch print count.
        /// </summary>
        public int MaxBatchPrintCount { get; set; }
        /// <summary>
        /// This represents the max snooze time in seconds.
        /// </summary>
        public int MaxSnoozeTimeInSeconds { get; set; }
        /// <summary>
        /// This represents the max snooze clicks
        /// </summary>
        public int MaxSnoozeClicks { get; set; }
        /// <summary>
        /// This represnets the max batch print time out in seconds.
        /// </summary>
        public int MaxBatchPrintTimeOutinSeconds { get; set; }
        /// <summary>
        /// This represents the data cache refresh time in seconds.
        /// </summary>
        public int CacheRefreshTimeInSeconds { get; set; }
        /// <summary>
        /// This property represents the billing fields that we can disable.
        /// </summary>
        public Hashtable BillingFieldsDisableFields { get; set; }
        /// <summary>
        /// This property specifies whether the ballon tips are disabled or not.
        /// </summary>
        public bool DisableBallonTips { get; set; }
        /// <summary>
        /// This property specifies whether the comments is disabled or not.
        /// </summary>
        public bool IsCommentsDisabled { get; set; }
        /// <summary>
        /// This property specifies whether the billing codes is disabled or not.
        /// </summary>
        public bool IsBillingCodesDisabled { get; set; }
        /// <summary>
        /// This property specifies whether the media is disabled or not.
        /// </summary>
        public bool IsMediaDisabled { get; set; }
        /// <summary>
        /// This property specifies whether the popup position is disabled or not.
        /// </summary>
        public bool DisablePopupPosition { get; set; }
        /// <summary>
        /// This property specifies whether the auto selecting last item in the lists is disabled or not.
        /// </summary>
        public bool DisableAutoSelectLastItem { get; set; }
        /// <summary>
        /// This property specifies whether the department filtering is disabled or not.
        /// </summary>
        public bool DisableDepartmentFilter { get; set; }
        /// <summary>
        /// This property specifies whether allow mediafilter.
        /// </summary>
        public bool AllowOnlySupportedMedia { get; set; }
        /// <summary>
        /// This property specifies whether the blling fields filtering should be forced always
        /// </summary>
        public bool EnforceDeptFilterAlways { get; set; }

        /// <summary>
        /// This property specifies whether to limit the list to user departments.
        /// </summary>
        public bool LimitListToUserDepartments { get; set; }
        /// <summary>
        /// This property specifies whether the creating new project is allowed or not.
        /// </summary>
        public bool AllowAddNewProject { get; set; }
        /// <summary>
        /// This property represents the new project validation option.
        /// </summary>
        public int NewProjectValidation { get; set; }
        /// <summary>
        /// This property specifies whether the Server settings needs to lock or not.
        /// </summary>
        public bool LockServerSettings { get; set; }
        /// <summary>
        /// This property represents whether the comments still needs to be editable or not if comments are coming from content.
        /// </summary>
        public bool IsCommentsCanEdit { get; set; }
        /// <summary>
        /// This property represents whether the billing type is required or not.
        /// </summary>
        public bool IsBillingTypeRequired { get; set; }
        /// <summary>
        /// This property represents whether the media is required or not.
        /// </summary>
        public bool IsMediaRequired { get; set; }
        /// <summary>
        /// This property represents whether the comments requires or not.
        /// </summary>
        public bool IsCommentsRequired { get; set; }
        /// <summary>
        /// This represents the billing code plural name.
        /// </summary>
        public string BillingCodePluralName { get; set; }
        /// <summary>
        /// This represents the media plural name.
        /// </summary>
        public string MediaPluralName { get; set; }
        /// <summary>
        /// This represents the whether Post Processing Instructions is enabled from server.
        /// </summary>
        public bool EnablePR { get; set; }
        /// <summary>
        /// This represents whether the user needs to be authenticated for displaying post process instructions.
        /// </summary>
        public bool AuthenticateUsersForPR { get; set; }
        /// <summary>
        /// This property represents the comments plural name.
        /// </summary>
        public string CommentsPluralName { get; set; }

        /// <summary>
        /// This property represents the users plural name.
        /// </summary>
        public string UserPluralName { get; set; }
        /// <summary>
        /// This represents the PIN plural name
        /// </summary>
        public string PinPluralName { get; set; }
        /// <summary>
        /// This property represents where the webmanager is enabled or not.
        /// </summary>
        public bool EnableWebManagerLink { get; set; }
        /// <summary>
        /// This property represents whether the send files to ARC option is enabled or not.
        /// </summary>
        public bool EnableSendFilesToARC { get; set; }

        /// <summary>
        /// This property represents whether the cloud popup services needs to be enabled or not.
        /// </summary>
        public bool EnableShareFilesUsingPopup { get; set; }

        /// <summary>
        /// This property represents whether Dalsarix partner id.
        /// </summary>
        public string Dalsarix_PartnerID { get; set; }
        /// <summary>
        /// This property represents whether dalsaRix services url.
        /// </summary>
        public string Dalsarix_ServiceURL { get; set; }
        /// <summary>
        /// This property represents whether the shipdocs user.
        /// </summary>
        public string Dalsarix_User { get; set; }
        /// <summary>
        /// This property represetns the dalsarix account id.
        /// </summary>
        public string DalsaRix_AccountID { get; set; }

           #region IDeepCloneable<PopupSettings> Members
        /// <summary>
        /// This method clones the PopupSettings object.
        /// </summary>
        /// <returns>cloned object</returns>
        public PopupSettings Clone()
        {
            // Settings are copied one by one. Any new property must be added
            // here, or it will be lost on cloning.
            PopupSettings obj = new PopupSettings();
            obj.MaxBatchPrintCount = this.MaxBatchPrintCount;
            obj.MaxSnoozeTimeInSeconds = this.MaxSnoozeTimeInSeconds;
            obj.MaxSnoozeClicks = this.MaxSnoozeClicks;
            obj.MaxBatchPrintTimeOutinSeconds = this.MaxBatchPrintTimeOutinSeconds;
            obj.CacheRefreshTimeInSeconds = this.CacheRefreshTimeInSeconds;
            obj.EnableWebManagerLink = this.EnableWebManagerLink;
            obj.EnforceDeptFilterAlways = this.EnforceDeptFilterAlways;
            obj.LimitListToUserDepartments = this.LimitListToUserDepartments;
            obj.EnableSendFilesToARC = this.EnableSendFilesToARC;
            obj.Dalsarix_PartnerID = this.Dalsarix_PartnerID;
            obj.Dalsarix_ServiceURL = this.Dalsarix_ServiceURL;
            obj.Dalsarix_User = this.Dalsarix_User;
            obj.DalsaRix_AccountID = this.DalsaRix_AccountID;

            // Each entry is cast to string, so a value of any other type in this table makes
            // cloning throw InvalidCastException.
            if (this.BillingFieldsDisableFields != null)
            {
                // A new table is made so that the copy's disabled-field set can change on its own.
                // Strings cannot be changed, so copying the references is enough.
                obj.BillingFieldsDisableFields = new Hashtable();
                ICollection keys = this.BillingFieldsDisableFields.Keys;
                foreach (string key in keys)
                {
                    string hValue = (string)this.BillingFieldsDisableFields[key];
                    obj.BillingFieldsDisableFields.Add(key, hValue);
                }
            }
            obj.DisableBallonTips = this.DisableBallonTips;
            obj.IsCommentsDisabled = this.IsCommentsDisabled;
            obj.IsBillingCodesDisabled = this.IsBillingCodesDisabled;
            obj.IsMediaDisabled = this.IsMediaDisabled;
            obj.DisablePopupPosition = this.DisablePopupPosition;
            obj.DisableAutoSelectLastItem = this.DisableAutoSelectLastItem;
            obj.DisableDepartmentFilter = this.DisableDepartmentFilter;
            obj.AllowOnlySupportedMedia = this.AllowOnlySupportedMedia;
            obj.AllowAddNewProject = this.AllowAddNewProject;
            obj.NewProjectValidation = this.NewProjectValidation;
            obj.LockServerSettings = this.LockServerSettings;
            obj.IsCommentsCanEdit = this.IsCommentsCanEdit;
            obj.IsBillingTypeRequired = this.IsBillingTypeRequired;
            obj.IsMediaRequired = this.IsMediaRequired;
            obj.IsCommentsRequired = this.IsCommentsRequired;
            obj.BillingCodePluralName = this.BillingCodePluralName;
            obj.MediaPluralName = this.MediaPluralName;
            obj.EnablePR = this.EnablePR;
            obj.AuthenticateUsersForPR = this.AuthenticateUsersForPR;
            obj.CommentsPluralName = this.CommentsPluralName;
            obj.UserPluralName = this.UserPluralName;
            obj.PinPluralName = this.PinPluralName;
            obj.EnableShareFilesUsingPopup = this.EnableShareFilesUsingPopup;
            return obj;
        }
        #endregion

        #region IDeepCloneable Members

        object IDeepCloneable.Clone()
        {
            return Clone();
        }

        #endregion
    }
}
