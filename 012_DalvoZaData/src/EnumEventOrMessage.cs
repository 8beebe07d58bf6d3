namespace DalvoZa.Data
{
    public enum EnumMessageType
    {
        /// <summary>
        /// The values 1 to 3 must stay equal to those in CopyOfEnumMessageType.
        /// </summary>
        ActivityBilling = 1,
        ActivityValidation = 2,
        RuleNotification = 3,
        Message = 4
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
        ShareLink = 2
    }
    /// <summary>
    /// These values equal the Notification prompt bits 1, 2 and 4 and must stay in step with them.
    /// </summary>
    public enum eEnumDeviceRuleButton
    {
      

            prompt_resubmit_cancel =1,

            prompt_reroute =2,


            prompt_continue =4
        
    }
}
