/*
 * Message, action, ship-request and device-button codes. eEnumDeviceRuleButton uses 1, 2 and 4,
 * the same bits as Notification's resubmit/cancel, reroute and continue prompts, and
 * eEnumActionType's first four values line up with eTrackingMode.
 */
namespace DalvoZa.Data
{
    public enum EnumMessageType
    {
        ActivityBilling = 1,
        ActivityValidation = 2,
        RuleNotification = 3,
        Message = 4,
        /// <summary>
        /// Billing, Validation and Notification alias 1, 2 and 3, so a switch cannot list both
        /// names of a pair as separate cases.
        /// </summary>
        Billing = ActivityBilling,
        Validation = ActivityValidation,
        Notification = RuleNotification,
        None = 0,
        NotificationNoReply = 5,
        Notify = 6,
        Email = 7,
        PrintJob = 8,
        RELEASE = 9,
        SURE_TO_PRINT_CONTROL = 10,
        NotVaild = 11,
        FileSelected = 12,
        FileFiled = 13,
        file = 14,
        stream = 15
    }
    public enum CopyOfEnumMessageType
    {
        ActivityBilling = 1,
        ActivityValidation = 2,
        RuleNotification = 3

    }

    public enum eEnumActionType
    {
        rules_method_regular = 1,
        rules_method_silent = 2,
        rules_method_quota = 3,
        rules_method_dtrack = 4,
        rules_method_devicebase = 5
    }

    public enum iShipRequestType
    {
        SendFiles = 1,
        ShareLink = 2,
        /// <summary>
        /// Share and ShareFiles are both 2, the same as ShareLink.
        /// </summary>
        Share = ShareLink,
        ShareFiles = ShareLink
    }
    public enum eEnumDeviceRuleButton
    {
      

            prompt_resubmit_cancel =1,

            prompt_reroute =2,


            prompt_continue =4
        
    }
}
