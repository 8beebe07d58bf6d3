using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Net.Cache;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization.Json;
using System.Security;
using System.Xml.Serialization;
using Newtonsoft.Json;

namespace DalvoZa.Popup.Application.dalsarix
{
    /// <summary>
    /// Order request data.
    /// </summary>
    public class PrintOrder
    {
        /// <summary>
        /// The Order identifier for this order.
        /// </summary>
        public int OrderID { get; set; }

        /// <summary>
        /// The purchase order information entered for this print order.
        /// </summary>
        public string PONo { get; set; }

        /// <summary>
        /// Gets or sets the JobNo.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the JobNo. </value>
        public string JobNo { get; set; }

        /// <summary>
        /// Gets or sets the JobName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the JobName. </value>
        public string JobName { get; set; }

        /// <summary>
        /// Gets or sets the OwnerType.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OwnerType. </value>
        public int OwnerType { get; set; }

        /// <summary>
        /// Gets or sets the IsPrintRequest.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the IsPrintRequest. </value>
        public int IsPrintRequest { get; set; }

        /// <summary>
        /// Gets or sets the OrderStatusID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderStatusID. </value>
        public int OrderStatusID { get; set; }

        /// <summary>
        /// Gets or sets the Ordered_By.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Ordered_By. </value>
        public string Ordered_By { get; set; }

        /// <summary>
        /// Gets or sets the OrderInstruction.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the OrderInstruction. </value>
        public string OrderInstruction { get; set; }

        /// <summary>
        /// Gets or sets the SenderEmailID.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderEmailID. </value>
        public string SenderEmailID { get; set; }

        /// <summary>
        /// Gets or sets the SenderOrderStatusDesc.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderOrderStatusDesc. </value>
        public string SenderOrderStatusDesc { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverOrderStatusDesc.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverOrderStatusDesc. </value>
        public string ReceiverOrderStatusDesc { get; set; }

        /// <summary>
        /// Gets or sets the CompanyName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the CompanyName. </value>
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the AccountStatus.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the AccountStatus. </value>
        public int AccountStatus { get; set; }

        /// <summary>
        /// Gets or sets the AccountStatusDesc.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the AccountStatusDesc. </value>
        public string AccountStatusDesc { get; set; }

        /// <summary>
        /// Gets or sets the BranchName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchName. </value>
        public string BranchName { get; set; }

        /// <summary>
        /// Gets or sets the SenderCompanyName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderCompanyName. </value>
        public string SenderCompanyName { get; set; }

        /// <summary>
        /// Gets or sets the SenderFistName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderFistName. </value>
        public string SenderFistName { get; set; }

        /// <summary>
        /// Gets or sets the SenderLastName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderLastName. </value>
        public string SenderLastName { get; set; }

        /// <summary>
        /// Gets or sets the SenderPhone.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderPhone. </value>
        public string SenderPhone { get; set; }

        /// <summary>
        /// Gets or sets the SenderEmail.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderEmail. </value>
        public string SenderEmail { get; set; }

        /// <summary>
        /// Gets or sets the SenderAddress1.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderAddress1. </value>
        public string SenderAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the SenderAdderss2.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderAdderss2. </value>
        public string SenderAdderss2 { get; set; }

        /// <summary>
        /// Gets or sets the SenderCity.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderCity. </value>
        public string SenderCity { get; set; }

        /// <summary>
        /// Gets or sets the SenderCountryName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderCountryName. </value>
        public string SenderCountryName { get; set; }

        /// <summary>
        /// Gets or sets the SenderStateName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderStateName. </value>
        public string SenderStateName { get; set; }

        /// <summary>
        /// Gets or sets the SenderZipCode.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the SenderZipCode. </value>
        public string SenderZipCode { get; set; }

        /// <summary>
        /// Gets or sets the OrderDueDate.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the OrderDueDate. </value>
        public string OrderDueDate { get; set; }

        /// <summary>
        /// Gets or sets the PrintInstruction.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the PrintInstruction. </value>
        public string PrintInstruction { get; set; }

        /// <summary>
        /// Gets or sets the Subject.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Subject. </value>
        public string Subject { get; set; }

        /// <summary>
        /// Gets or sets the Message.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Message. </value>
        public string Message { get; set; }

        /// <summary>
        /// Gets or sets the OrderType.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderType. </value>
        public int OrderType { get; set; }

        /// <summary>
        /// Gets or sets the OwnerSubType.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OwnerSubType. </value>
        public int OwnerSubType { get; set; }

        /// <summary>
        /// Gets or sets the SourceAppType.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the SourceAppType. </value>
        public int SourceAppType { get; set; }

        /// <summary>
        /// Item data.
        /// </summary>
        public OrderItemInfo[] Items { get; set; }

        /// <summary>
        /// Delivery information.
        /// </summary>
        public OrderDelivary DeliveryInfo { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverCompanyName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverCompanyName. </value>
        public string ReceiverCompanyName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverFistName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverFistName. </value>
        public string ReceiverFistName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverLastName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverLastName. </value>
        public string ReceiverLastName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverARCNetContact.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverARCNetContact. </value>
        public string ReceiverARCNetContact { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverPhone.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverPhone. </value>
        public string ReceiverPhone { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverEmail.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverEmail. </value>
        public string ReceiverEmail { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverPhoneMobile.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverPhoneMobile. </value>
        public string ReceiverPhoneMobile { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverBranchName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverBranchName. </value>
        public string ReceiverBranchName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverAddress1.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverAddress1. </value>
        public string ReceiverAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverAddress2.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverAddress2. </value>
        public string ReceiverAddress2 { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverCity.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverCity. </value>
        public string ReceiverCity { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverCountryName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverCountryName. </value>
        public string ReceiverCountryName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverStateName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverStateName. </value>
        public string ReceiverStateName { get; set; }

        /// <summary>
        /// Gets or sets the CustRefID_3.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the CustRefID_3. </value>
        public int CustRefID_3 { get; set; }

        /// <summary>
        /// Gets or sets the CustRefText_1.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the CustRefText_1. </value>
        public string CustRefText_1 { get; set; }

        /// <summary>
        /// Gets or sets the CustRefText_2.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the CustRefText_2. </value>
        public string CustRefText_2 { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverPWAccountID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the ReceiverPWAccountID. </value>
        public int ReceiverPWAccountID { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverAccountAddressID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the ReceiverAccountAddressID. </value>
        public int ReceiverAccountAddressID { get; set; }
    }

    public class PSPInfo
    {
        /// <summary>
        /// Gets or sets the ReceiverCompanyName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverCompanyName. </value>
        public string ReceiverCompanyName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverFistName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverFistName. </value>
        public string ReceiverFistName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverLastName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverLastName. </value>
        public string ReceiverLastName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverARCNetContact.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverARCNetContact. </value>
        public string ReceiverARCNetContact { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverPhone.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverPhone. </value>
        public string ReceiverPhone { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverEmail.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverEmail. </value>
        public string ReceiverEmail { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverPhoneMobile.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverPhoneMobile. </value>
        public string ReceiverPhoneMobile { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverBranchName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverBranchName. </value>
        public string ReceiverBranchName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverAddress1.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverAddress1. </value>
        public string ReceiverAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverAddress2.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverAddress2. </value>
        public string ReceiverAddress2 { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverCity.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverCity. </value>
        public string ReceiverCity { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverCountryName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverCountryName. </value>
        public string ReceiverCountryName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverStateName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverStateName. </value>
        public string ReceiverStateName { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverBranchAddress1.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverBranchAddress1. </value>
        public string ReceiverBranchAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverBranchAddress2.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverBranchAddress2. </value>
        public string ReceiverBranchAddress2 { get; set; }
    }

    /// <summary>
    /// Envelope around a single PSPUSerBranchInfo. The payload is expected as an object whose
    /// PSPDetails key holds the branch fields. Deserializing such a payload straight into
    /// PSPUSerBranchInfo would, under default Newtonsoft.Json settings, skip the unrecognised
    /// PSPDetails key without error. Every field would then keep its default, 0 for the numbers and
    /// null for the strings. If PSPDetails is absent or null in the payload, the property stays
    /// null, so callers must test it before reading any member.
    /// </summary>
    public class GetPSPUSerBranchInfoResponse
    {
        /// <summary>
        /// Gets or sets the PSPDetails.
        /// </summary>
        /// <value> A <see cref="PSPUSerBranchInfo"/> value specifies that the PSPDetails. </value>
        public PSPUSerBranchInfo PSPDetails { get; set; }
    }

    public class PSPUSerBranchInfo
    {
        /// <summary>
        /// Gets or sets the PWAccountID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the PWAccountID. </value>
        public int PWAccountID { get; set; }

        /// <summary>
        /// Gets or sets the CompanyName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the CompanyName. </value>
        public string CompanyName { get; set; }

        /// <summary>
        /// Gets or sets the Address1.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Address1. </value>
        public string Address1 { get; set; }

        /// <summary>
        /// Gets or sets the Address2.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Address2. </value>
        public string Address2 { get; set; }

        /// <summary>
        /// Gets or sets the TimeZoneID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the TimeZoneID. </value>
        public int TimeZoneID { get; set; }


        /// <summary>
        /// Gets or sets the City.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the City. </value>
        public string City { get; set; }

        /// <summary>
        /// Gets or sets the StateID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the StateID. </value>
        public int StateID { get; set; }

        /// <summary>
        /// Gets or sets the CountryID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the CountryID. </value>
        public int CountryID { get; set; }

        /// <summary>
        /// Gets or sets the ZipCode.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ZipCode. </value>
        public string ZipCode { get; set; }

        /// <summary>
        /// Gets or sets the Phone.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Phone. </value>
        public string Phone { get; set; }

        /// <summary>
        /// Gets or sets the Fax.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Fax. </value>
        public string Fax { get; set; }

        /// <summary>
        /// Gets or sets the WebURL.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the WebURL. </value>
        public string WebURL { get; set; }

        /// <summary>
        /// Gets or sets the PrimaryUserID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the PrimaryUserID. </value>
        public int PrimaryUserID { get; set; }

        /// <summary>
        /// Gets or sets the AccountStatus.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the AccountStatus. </value>
        public int AccountStatus { get; set; }

        /// <summary>
        /// Gets or sets the StateName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the StateName. </value>
        public string StateName { get; set; }

        /// <summary>
        /// Gets or sets the CountryName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the CountryName. </value>
        public string CountryName { get; set; }

        /// <summary>
        /// Gets or sets the Time_Zone.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Time_Zone. </value>
        public string Time_Zone { get; set; }

        /// <summary>
        /// Gets or sets the FirstName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the FirstName. </value>
        public string FirstName { get; set; }

        /// <summary>
        /// Gets or sets the LastName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the LastName. </value>
        public string LastName { get; set; }

        /// <summary>
        /// Gets or sets the PhoneWork.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the PhoneWork. </value>
        public string PhoneWork { get; set; }

        /// <summary>
        ///   Gets or sets the PhoneExt.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the PhoneExt. </value>
        public string PhoneExt { get; set; }

        /// <summary>
        /// Gets or sets the PhoneMobile.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the PhoneMobile. </value>
        public string PhoneMobile { get; set; }

        /// <summary>
        /// Gets or sets the Email.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Email. </value>
        public string Email { get; set; }

        /// <summary>
        /// Gets or sets the BranchName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchName. </value>
        public string BranchName { get; set; }

        /// <summary>
        /// Gets or sets the AccountAddressID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the AccountAddressID. </value>
        public int AccountAddressID { get; set; }

        /// <summary>
        /// Gets or sets the BranchAddress1.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchAddress1. </value>
        public string BranchAddress1 { get; set; }

        /// <summary>
        /// Gets or sets the BranchAddress2.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchAddress2. </value>
        public string BranchAddress2 { get; set; }

        /// <summary>
        ///  Gets or sets the BranchCity.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchCity. </value>
        public string BranchCity { get; set; }

        /// <summary>
        /// Gets or sets the BranchZipCode.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchZipCode. </value>
        public string BranchZipCode { get; set; }

        /// <summary>
        /// Gets or sets the BranchPhone.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchPhone. </value>
        public string BranchPhone { get; set; }

        /// <summary>
        /// Gets or sets the BranchFax.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchFax. </value>
        public string BranchFax { get; set; }

        /// <summary>
        /// Gets or sets the BranchEmail.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchEmail. </value>
        public string BranchEmail { get; set; }

        /// <summary>
        /// Gets or sets the BranchPhoneMobile.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchPhoneMobile. </value>
        public string BranchPhoneMobile { get; set; }

        /// <summary>
        /// Gets or sets the BranchStateName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchStateName. </value>
        public string BranchStateName { get; set; }

        /// <summary>
        /// Gets or sets the BranchCountryName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the BranchCountryName. </value>
        public string BranchCountryName { get; set; }

        /// <summary>
        /// Gets or sets the AddressType.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the AddressType. </value>
        public string AddressType { get; set; }

        /// <summary>
        /// Gets or sets the PSPLocalDateTime.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the PSPLocalDateTime. </value>
        public string PSPLocalDateTime { get; set; }

        /// <summary>
        /// Gets or sets the PSPLocalDisplayDateTime.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the PSPLocalDisplayDateTime. </value>
        public string PSPLocalDisplayDateTime { get; set; }

        /// <summary>
        /// Gets or sets the Latitude.
        /// </summary>
        /// <value> A <see cref="float"/> value specifies that the Latitude. </value>
        public float Latitude { get; set; }

        /// <summary>
        /// Gets or sets the Longitude.
        /// </summary>
        /// <value> A <see cref="float"/> value specifies that the Longitude. </value>
        public float Longitude { get; set; }

        /// <summary>
        /// Gets or sets the HReproTimediff_ca.
        /// </summary>
        /// <value> A <see cref="float"/> value specifies that the HReproTimediff_ca. </value>
        public float HReproTimediff_ca { get; set; }
    }

    /// <summary>
    /// Item File information.
    /// </summary>
    public class FileInfo
    {
        /// <summary>
        /// Name of the file.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Size of the file.
        /// </summary>
        public long FileSize { get; set; }

        /// <summary>
        /// Gets or sets the path to the file.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Current status of the uploaded file.
        /// </summary>
        public string FileStatus { get; set; }
        /// <summary>
        /// Gets or sets the FolderName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the FolderName. </value>
        public string FolderName { get; set; }

        /// <summary>
        /// Gets or sets the OriginalFileName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the OriginalFileName. </value>
        public string OriginalFileName { get; set; }

        /// <summary>
        /// Gets or sets the PWAccountID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the PWAccountID. </value>
        public int PWAccountID { get; set; }

        /// <summary>
        /// Gets or sets the CabinetFolderID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the CabinetFolderID. </value>
        public int CabinetFolderID { get; set; }

        /// <summary>
        /// Gets or sets the DocumentID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the DocumentID. </value>
        public int DocumentID { get; set; }

        /// <summary>
        /// Gets or sets the RefOrderItemType.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the RefOrderItemType. </value>
        public int RefOrderItemType { get; set; }

        /// <summary>
        /// Gets or sets the DownloadURL.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the DownloadURL. </value>
        public string DownloadURL { get; set; }

        /// <summary>
        /// Gets or sets the RemoteDownloadURL.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the RemoteDownloadURL. </value>
        public string RemoteDownloadURL { get; set; }

        /// <summary>
        /// Gets or sets the OrderItemPrintSpec.
        /// </summary>
        /// <value> A <see cref="OrderItemPrintSpec"/> value specifies that the OrderItemPrintSpec. </value>
        public OrderItemPrintSpec[] OrderItemPrintSpec { get; set; }

        public int OrderItemID { get; set; }

        public string ThumbGenURL { get; set; }
    }

    ///<summary>
    /// Additional specification data for an <see cref="FileInfo">Item</see>.
    ///</summary>
    public class OrderItemPrintSpec
    {
        /// <summary>
        /// Gets or sets the ItemSpecsID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the ItemSpecsID. </value>
        public int ItemSpecsID { get; set; }

        /// <summary>
        /// Gets or sets the OrderID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderID. </value>
        public int OrderID { get; set; }

        /// <summary>
        /// Gets or sets the OrderItemID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderItemID. </value>
        public int OrderItemID { get; set; }

        /// <summary>
        /// Gets or sets the ProductID.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ProductID. </value>
        public string ProductID { get; set; }

        /// <summary>
        /// Gets or sets the ProductName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ProductName. </value>
        public string ProductName { get; set; }

        /// <summary>
        /// Gets or sets the LanguageSpecs.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the LanguageSpecs. </value>
        public string LanguageSpecs { get; set; }

        /// <summary>
        /// Gets or sets the ColorType.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ColorType. </value>
        public string ColorType { get; set; }

        /// <summary>
        /// Gets or sets the ColorSpecs.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ColorSpecs. </value>
        public string ColorSpecs { get; set; }

        /// <summary>
        /// Gets or sets the Quantity.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the Quantity. </value>
        public int Quantity { get; set; }

        /// <summary>
        /// Gets or sets the OutputSize.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the OutputSize. </value>
        public string OutputSize { get; set; }

        /// <summary>
        /// Gets or sets the DPI.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the DPI. </value>
        public string DPI { get; set; }

        /// <summary>
        /// Gets or sets the PaperThickness.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the PaperThickness. </value>
        public string PaperThickness { get; set; }

        /// <summary>
        /// Gets or sets the FinishingSpecs.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the FinishingSpecs. </value>
        public string FinishingSpecs { get; set; }

        /// <summary>
        /// Gets or sets the UserComments.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the UserComments. </value>
        public string UserComments { get; set; }

        /// <summary>
        /// Gets or sets the CreateDate.
        /// </summary>
        /// <value> A <see cref="DateTime"/> value specifies that the CreateDate. </value>
        public DateTime CreateDate { get; set; }

        /// <summary>
        /// Gets or sets the ModifyDate.
        /// </summary>
        /// <value> A <see cref="DateTime"/> value specifies that the ModifyDate. </value>
        public DateTime ModifyDate { get; set; }

        /// <summary>
        /// Gets or sets the SerialNo.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the SerialNo. </value>
        public int SerialNo { get; set; }
    }

    /// <summary>
    /// Order Item.
    /// </summary>
    public class OrderItemInfo
    {
        /// <summary>
        /// Gets or sets the FileName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the FileName. </value>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the FileSize.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the FileSize. </value>
        public string FileSize { get; set; }

        /// <summary>
        /// Gets or sets the FilePath.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the FilePath. </value>
        public string FilePath { get; set; }

        /// <summary>
        /// Gets or sets the FileStatusDesc.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the FileStatusDesc. </value>
        public string FileStatusDesc { get; set; }

        /// <summary>
        /// Gets or sets the OrderID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderID. </value>
        public int OrderID { get; set; }

        /// <summary>
        /// Gets or sets the OrderItemsID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderItemsID. </value>
        public int OrderItemsID { get; set; }

        /// <summary>
        /// Gets or sets the DownloadURL.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the DownloadURL. </value>
        public string DownloadURL { get; set; }

        /// <summary>
        /// Gets or sets the OrderItemID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderItemID. </value>
        public int OrderItemID { get; set; }
    }

    /// <summary>
    /// Order upload response.
    /// </summary>
    public class UploadOrderInfo
    {
        /// <summary>
        /// Order identifier.
        /// </summary>
        public int OrderID { get; set; }

        /// <summary>
        /// Current Order Status.
        /// </summary>
        public string OrderStatusDesc { get; set; }

        /// <summary>
        /// Gets or sets the Items.
        /// </summary>
        /// <value> Any value implementing <see cref="IEnumerable{T}"/>. </value>
        public IEnumerable<UploadFeedItem> Items { get; set; }

        /// <summary>
        /// Gets or sets the Recipients.
        /// </summary>
        /// <value> Any value implementing <see cref="IEnumerable{T}"/>. </value>
        public IEnumerable<RecipientDownload> Recipients { get; set; }

        /// <summary>
        /// Gets or sets the Vaults.
        /// </summary>
        /// <value> A <see cref="UploadVaultInfo"/> array that specifies the Vaults. </value>
        public UploadVaultInfo[] Vaults { get; set; }

        /// <summary>
        /// Gets or sets the Error.
        /// </summary>
        /// <value> A <see cref="ErrorInfo"/> value specifies that the Error. </value>
        public ErrorInfo Error { get; set; }


        /// <summary>
        /// Gets or sets the OrderStatusID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderStatusID. </value>
        [JsonIgnore]
        [XmlIgnore]
        public int OrderStatusID { get; set; }
    }

    /// <summary>
    /// Error Details.
    /// </summary>
    public class ErrorInfo
    {
        /// <summary>
        /// Gets or sets the ErrorCode.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ErrorCode. </value>
        public string ErrorCode { get; set; }

        /// <summary>
        /// Gets or sets the description of the error.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the description of the error. </value>
        public string ErrorDesc { get; set; }
    }

    /// <summary>
    /// Recipient download info.
    /// </summary>
    public class RecipientDownload
    {
        /// <summary>
        /// Gets or sets the RECVEmail.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the RECVEmail. </value>
        public string RECVEmail { get; set; }

        /// <summary>
        /// Gets or sets the OrderDeliveryID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderDeliveryID. </value>
        [XmlIgnore]
        [JsonIgnore]
        public int OrderDeliveryID { get; set; }

        /// <summary>
        /// Gets or sets the ReceiverCompanyName.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ReceiverCompanyName. </value>
        [XmlIgnore]
        [JsonIgnore]
        public string ReceiverCompanyName { get; set; }

        /// <summary>
        /// Gets or sets the DownloadCount.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the DownloadCount. </value>
        [XmlIgnore]
        [JsonIgnore]
        public int DownloadCount { get; set; }

        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the Status. </value>
        [XmlIgnore]
        [JsonIgnore]
        public string Status { get; set; }
    }

    /// <summary>
    /// Item Upload information.
    /// </summary>
    public class UploadFeedItem
    {
        /// <summary>
        /// Internal identifier.
        /// </summary>
        public int FileSno { get; set; }

        /// <summary>
        /// Name of the file.
        /// </summary>
        public string FileName { get; set; }

        /// <summary>
        /// Gets or sets the path to the file.
        /// </summary>
        public string FilePath { get; set; }

        /// <summary>
        /// Size in bytes of the file.
        /// </summary>
        public string FileSize { get; set; }

        /// <summary>
        /// The url for downloading the file.
        /// </summary>
        public string DownloadURL { get; set; }

        /// <summary>
        /// Current Status of the item upload.
        /// </summary>
        public string FileStatusDesc { get; set; }

        /// <summary>
        /// Gets or sets the UploadURL.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the UploadURL. </value>
        public string UploadURL { get; set; }

        /// <summary>
        /// Gets or sets the ParamSets.
        /// </summary>
        /// <value> A <see cref="string"/> value specifies that the ParamSets. </value>
        public string ParamSets { get; set; }

        /// <summary>
        /// Gets or sets the FileStatus.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the FileStatus. </value>
        public int FileStatus { get; set; }

        /// <summary>
        /// Gets or sets the OrderItemsID.
        /// </summary>
        /// <value> A <see cref="int"/> value specifies that the OrderItemsID. </value>
        public int OrderItemsID { get; set; }
    }

    /// <summary>
    /// Vault Upload information
    /// </summary>
    public class UploadVaultInfo
    {
        /// <summary>
        /// Creates a new instance of the <see cref="UploadVaultInfo"/> class.
        /// </summary>
        public UploadVaultInfo()
        {

        }

        /// <summary>
        /// Internal identifier.
        /// </summary>
        public int VaultId { get; set; }

        /// <summary>
        /// URL used for uploading files to the vault.
        /// </summary>
        public string UploadUrl { get; set; }

        /// <summary>
        /// URL used for re-connecting to a failed upload.
        /// </summary>
        public string ResumeURL { get; set; }
    }

    /// <summary>
    /// Print Order Reponse.
    /// </summary>
    public class PrintOrderResponse : ResponseBase
    {
        /// <summary>
        /// Gets or sets the Order.
        /// </summary>
        /// <value> A <see cref="UploadPrintOrderInfo"/> value specifies that the Order. </value>
        public UploadPrintOrderInfo Order { get; internal set; }

        /// <summary>
        /// Gets or sets the Items.
        /// </summary>
        /// <value> Any value implementing <see cref="IEnumerable{T}"/>. </value>
        public IEnumerable<UploadFeedItem> Items { get; internal set; }
    }

    /// <summary>
    /// Base Response object for Print API's. 
    /// </summary>
    public abstract class ResponseBase
    {
        /// <summary>
        /// Gets or sets the Status.
        /// </summary>
        /// <value> A <see cref="ResponseStatus"/> value specifies that the Status. </value>
        public ResponseStatus Status { get; internal set; }

        /// <summary>
        /// Gets or sets the Error.
        /// </summary>
        /// <value> A <see cref="Exception"/> value specifies that the Error. </value>
        public Exception Error { get; internal set; }
    }
}
