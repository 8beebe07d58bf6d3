namespace DalvoZa.Popup.Application.dalsarix
{
    #region Public Enums
    /// <summary>
    /// Enumeration for SourceAppType 
    /// </summary>
    public enum SourceAppType 
    {
        /// <summary>
        ///dalsaRix-Web Application
        /// </summary>
        dalsaRixWebApp = 1,
        /// <summary>
        ///dalsaRix-Mobile Application
        /// </summary>
        dalsaRixMobileApp = 2,
        /// <summary>
        ///OutlookSingleMail
        /// </summary>
        OutlookSingleMail = 3,
        /// <summary>
        ///OutlookMultipleMail
        /// </summary>
        OutlookMultipleMail = 4,
        /// <summary>
        ///dalsaRix-Android
        /// </summary>
        DalsarixAndriod = 5,
        /// <summary>
        ///dalsaRix-iPad
        /// </summary>
        DalsarixIpad = 6,
        /// <summary>
        ///dalsaRixIpod
        /// </summary>
        DalsarixIpod = 7,
        /// <summary>
        ///DalsarixDesktop
        /// </summary>
        DalsarixDesktop = 8,
        /// <summary>
        /// dalsaRixPartner-Web Application
        /// </summary>
        PartnerWeb = 9,
        /// <summary>
        /// dalsaRixPartner-iPhone/iPod/iPad
        /// </summary>
        PartnerIphone = 10,
        /// <summary>
        /// dalsaRixPartner-Android
        /// </summary>
        PartnerAndriod = 11,
        /// <summary>
        /// dalsaRixPartner-iPad
        /// </summary>
        PartnerIpad = 12,
        /// <summary>
        /// Abacus Web-Application
        /// </summary>
        AbacusWeb = 14,
        /// <summary>
        /// Abacus iPhone/iPod
        /// </summary>
        AbacusIphone = 15,
        /// <summary>
        /// Abacus Android
        /// </summary>
        AbacusAndriod = 16,
        /// <summary>
        /// AbacusIPAD
        /// </summary>
        AbacusIpad = 17,
        /// <summary>
        /// AbacusIpod
        /// </summary>
        AbacusIpod = 18,
        /// <summary>
        /// AbacusDesktop
        /// </summary>
        AbacusDesktop = 19,
        /// <summary>
        ///dalsaRix-IphoneLite
        /// </summary>
        DalsarixIphoneLite = 20,
        /// <summary>
        ///dalsaRix-AndroidLite
        /// </summary>
        DalsarixAndriodLite = 21,
        /// <summary>
        ///dalsaRix-IpadLite
        /// </summary>
        DalsarixIpadLite = 22,
        /// <summary>
        ///dalsaRix-IpodLite
        /// </summary>
        DalsarixIpodLite = 23,
        /// <summary>
        ///Printer
        /// </summary>
        Printer = 24
    }

    /// <summary>
    /// Enumeration for OrderSearchSource 
    /// </summary>
    public enum OrderSearchSource
    {
        /// <summary>
        /// Refers to all
        /// </summary>
        All = 0,
        /// <summary>
        /// Refers to Inbox
        /// </summary>
        Inbox = 1,
        /// <summary>
        /// Refers to SentItems
        /// </summary>
        SentItems = 2,
        /// <summary>
        /// Refers to Tracking
        /// </summary>
        Tracking = 3,
        /// <summary>
        /// Refers to PartnerOrder
        /// </summary>
        PartnerOrder = 4,
        /// <summary>
        /// Refers to FileDownloadEmailTemplate
        /// </summary>
        FileDownloadEmailTemplate = 5,
        /// <summary>
        /// Refers to PrintMyOrders
        /// </summary>
        PrintMyOrders = 6,
        /// <summary>
        /// Refers to InboxUnRead
        /// </summary>
        InboxUnRead = 7
    }

   
    /// <summary>
    /// Enumeration for OrderSearchCountSource 
    /// </summary>
    public enum OrderSearchCountSource
    {
        /// <summary>
        /// Refers to all
        /// </summary>
        All = 0,
        /// <summary>
        /// Refers to Inbox
        /// </summary>
        Inbox = 1,
        /// <summary>
        /// Refers to SentItems
        /// </summary>
        SentItems = 2,
        /// <summary>
        /// Refers to Print
        /// </summary>
        Print = 3,
        /// <summary>
        /// Refers to InboxSentItems
        /// </summary>
        InboxSentItems = 4,
        /// <summary>
        /// Refers to InboxPrint
        /// </summary>
        InboxPrint = 5,
        /// <summary>
        /// Refers to SentItemsPrint
        /// </summary>
        SentItemsPrint = 6,
        /// <summary>
        /// Refers to InboxUnRead
        /// </summary>
        InboxUnRead = 7,
    }

    /// <summary>
    /// Enumeration for Service Response
    /// </summary>
    public enum ResponseStatus
    {
        /// <summary>
        /// Refers to Response Status of Unknown
        /// </summary>
        Unknown = 0,
        /// <summary>
        /// Refers to Response Status of Successful
        /// </summary>
        Successful = 1,
        /// <summary>
        /// Refers to Response Status of Failed
        /// </summary>
        Failed = 2,
        /// <summary>
        /// Refers to Response Status of Completed, the same as Successful
        /// </summary>
        Completed = Successful
    }
    #endregion
}
