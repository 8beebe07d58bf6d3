/*
 * Plain data classes for print orders. PrintOrderInfo carries an order's identifiers, sender and
 * receiver details, job fields and attached files, and nests a DeliveryInfo for the destination
 * and a DeviceInfo for the submitting client. OrderDelivary is a separate flat record of one
 * delivery with its receiver, status and audit fields. Every member is an auto-implemented
 * property with no logic, so nothing checks or fills values: ints start at 0, strings and object
 * references at null, and DateTime fields at DateTime.MinValue until set.
 */
using System;

namespace DalvoZa.Popup.Application.dalsarix
{
    /// <summary>
    /// Holds receiver details twice: in flat properties such as Email, City and ZipCode, and in the
    /// nested DeliveryInfo. Nothing in the class copies one into the other, so code that fills one
    /// set does not fill the other.
    /// </summary>
    public class PrintOrderInfo
    {
        /// <summary>
        /// Numeric IDs default to 0, so an ID that was never set cannot be told apart from an
        /// explicit 0.
        /// </summary>
        public int OrderID { get; set; }
        public string TokenID { get; set; }
        public int VaultID { get; set; }
        public int OrderActivityID { get; set; }
        public int OrderDeliveryID { get; set; }

        public string To { get; set; }
        public string From { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public string PhoneMobile { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string ContactName { get; set; }
        public string City { get; set; }
        /// <summary>
        /// Location is kept both as IDs and as display names; setting StateID does not fill
        /// StateName, nor the reverse.
        /// </summary>
        public int StateID { get; set; }
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public string StateName { get; set; }
        public int SenderPWAccountID { get; set; }
        public int ReceiverPWAccountID { get; set; }
        public int ReceiverAccountAddressID { get; set; }
        public int ReproAccountAddressID { get; set; }
        public int ReproPWAccountID { get; set; }
        public int SenderAccountAddressID { get; set; }
        public int PWUserID { get; set; }
        public int TimeZoneID { get; set; }
        public string UserName { get; set; }
        public string ZipCode { get; set; }
        public string OrderDueDate { get; set; }
        public string PrintInstruction { get; set; }
        public string Subject { get; set; }
        public string Message { get; set; }
        public string PONo { get; set; }
        public string JobNo { get; set; }
        public string JobName { get; set; }
        public int OwnerType { get; set; }
        /// <summary>
        /// IsPrintRequest is an int rather than a bool, so any integer, not just 0 and 1, can be
        /// stored.
        /// </summary>
        public int IsPrintRequest { get; set; }
        public int OrderType { get; set; }
        public int OwnerSubType { get; set; }
        public int SourceAppType { get; set; }
        /// <summary>
        /// Files, DeviceInfo and DeliveryInfo stay null until assigned, so readers must check them
        /// before use.
        /// </summary>
        public FileInfo[] Files { get; set; }
        public DeviceInfo DeviceInfo { get; set; }
        public DeliveryInfo DeliveryInfo { get; set; }
        public string RefOrderItemSourceType { get; set; }
        public int OrderUploadType { get; set; }
        public int PartnerID { get; set; }
        public int ProjectFolderID { get; set; }
        public int PINProjectID { get; set; }
        public int ProjectDocumentID { get; set; }
        public string DocumentsList { get; set; }
        public int OrderSearchSource { get; set; }
        public int CustomerRefID1 { get; set; }
        public int CustomerRefID2 { get; set; }
        public int CustomerRefID3 { get; set; }
        public string CustRefText_1 { get; set; }
        public string CustRefText_2 { get; set; }

        
}

    /// <summary>
    /// Destination details for one order. Its OrderID is a separate value from
    /// PrintOrderInfo.OrderID and is not linked to it automatically.
    /// </summary>
    public class DeliveryInfo
    {
        public int OrderDestinationID { get; set; }
        public int OrderID { get; set; }
        public string CompanyName { get; set; }
        public string Email { get; set; }
        public string Name { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        public string PhoneMobile { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public int StateID { get; set; }
        public int CountryID { get; set; }
        public string ZipCode { get; set; }
        public string DeliveryInstruction { get; set; }
        public int OrderDeliveryStatus { get; set; }
        public string StateName { get; set; }
        public string CountryName { get; set; }
        public string SenderEmail { get; set; }
        public string DepartmentName { get; set; }
    }

    /// <summary>
    /// The RECV prefix keeps the receiver's fields apart from the unprefixed FirstName, LastName,
    /// PhoneWork and EmailID.
    /// </summary>
    public class OrderDelivary
    {
        public int OrderID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string PhoneWork { get; set; }
        public string EmailID { get; set; }
        public string DeliveryNotes { get; set; }
        /// <summary>
        /// TimezoneID is only stored; nothing here converts DeliveryDate, CreateDate or ModifyDate
        /// with it.
        /// </summary>
        public DateTime DeliveryDate { get; set; }
        public int TimezoneID { get; set; }
        public int CreateBy { get; set; }
        public DateTime CreateDate { get; set; }
        public int ModifyBy { get; set; }
        public DateTime ModifyDate { get; set; }
        public int OrderDeliveryStatus { get; set; }
        public string RECVCompanyName { get; set; }
        public string RECVFirstName { get; set; }
        public string RECVLastName { get; set; }
        public string RECVPhoneWork { get; set; }
        public string RECVPhoneMobile { get; set; }
        public string RECVEmail { get; set; }
        public string RECVFax { get; set; }
        public string RECVAddress1 { get; set; }
        public string RECVAddress2 { get; set; }
        public string RECVCity { get; set; }
        public int RECVStateID { get; set; }
        public int RECVCountryID { get; set; }
        public string RECVZip { get; set; }
        public int DownloadStatus { get; set; }
        public int OrderDeliveryID { get; set; }
        public string DeliveryUniqueID { get; set; }
        public string DeliveryInstruction { get; set; }
        public int PWAccountContactID { get; set; }
        public int DownloadCount { get; set; }
        public int SentItemsStatus { get; set; }
    }
    /// <summary>
    /// Every value, including coordinates and IP addresses, is held as a string, so no format is
    /// checked here.
    /// </summary>
    public class DeviceInfo
    {
        public string DeviceNo { get; set; }
        public string Latitude { get; set; }
        public string Longitude { get; set; }
        public string DeviceID { get; set; }
        public string BrowserName { get; set; }
        public string BrowserVersion { get; set; }
        public string OS { get; set; }
        public string Java { get; set; }
        public string PrivateIPAddress { get; set; }
        public string PublicIPAddress { get; set; }
    }
}
