/*
 * Data shapes for the print order exchange with a web service: enums for statuses and options, and
 * plain property classes that Json.NET maps to and from JSON by property name. PrintOrderInfo,
 * with its FileInfo array and nested DeliveryInfo, is the request body. UploadPrintOrderInfo, with
 * its UploadPrintItemInfo array, is what the response is read into.
 */
using System;

namespace DalvoZa.Popup.Application.dalsarix
{
    /// <summary>
    /// No explicit values, so members number from NEW = 0 to EMAILEDTRANSIT = 10 in declaration
    /// order; inserting or reordering a member changes the numbers of those after it.
    /// </summary>
    public enum EUploadStatus
    {
        NEW,
        PENDING,
        PROCESSING,
        PACKED,
        DISPATCHED,
        COMPLETED,
        SETTLED,
        CANCELED,
        UNPACKED,
        INSUFFICIENTTRANSIT,
        EMAILEDTRANSIT
    }

    /// <summary>
    /// Starts at 1, so the default value 0 of an unset ResponseStatus matches neither member.
    /// </summary>
    public enum ResponseStatus
    {
        Completed = 1,
        Failed = 2
    }
    /// <summary>
    /// DIRECT follows the explicit 0 and is therefore 1.
    /// </summary>
    public enum EPrintDeliveryMethod
    {
        DATEBased = 0,
        DIRECT
    }
    public enum EOSType
    {
        PC = 1,
        MAC = 2
    }
    /// <summary>
    /// DIRECT continues from FTP and is therefore 3.
    /// </summary>
    public enum ELoginType
    {
        DALSARIX = 1,
        FTP = 2,
        DIRECT
    }
    /// <summary>
    /// Yes follows the explicit 0 and is therefore 1.
    /// </summary>
    public enum EStateless
    {
        No = 0,
        Yes
    }

    /// <summary>
    /// One job entry in a deserialized order; it carries a JID, where the request-side FileInfo
    /// carries a local FilePath instead.
    /// </summary>
    public class UploadPrintItemInfo
    {
        public string JID { get; set; }
        public string FileName { get; set; }
        public Int64 FileSize { get; set; }
        public string DownloadURL { get; set; }
        public string ThumbGenURL { get; set; }
        public int OrderItemID { get; set; }
        public int CabinetFolderID { get; set; }
        public int RefOrderItemType { get; set; }

    }

    /// <summary>
    /// Response-side counterpart of PrintOrderInfo. CustomerRefID1 and CustomerRefID2 are strings
    /// here but ints in the request class, and the reference texts are named CustomerRefText_1/_2
    /// rather than CustRefText_1/_2, so the JSON keys differ between the two.
    /// </summary>
    public class UploadPrintOrderInfo
    {
        public UploadPrintItemInfo[] Jobs { get; set; }
        public string OwnerName { get; set; }
        public string OwnerEmail { get; set; }
        public string UploadCode { get; set; }
        public PDataInitiateUpload RequestParams { get; set; }
        public string AccessKey { get; set; }
        public string From { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int PWUserID { get; set; }
        public int SenderAccountAddressID { get; set; }
        public int SenderPWAccountID { get; set; }
        public int IsPrintRequest { get; set; }
        public int OrderType { get; set; }
        public int OwnerSubType { get; set; }
        public int SourceAppType { get; set; }
        public string CustomerRefID1 { get; set; }
        public string CustomerRefID2 { get; set; }
        public string CustomerRefText_1 { get; set; }
        public string CustomerRefText_2 { get; set; }
        public int CustomerRefID3 { get; set; }
        public string CompanyName { get; set; }
        public string ContactName { get; set; }
        public string City { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string ZipCode { get; set; }
        public string Phone { get; set; }
        public string PhoneMobile { get; set; }
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public int StateID { get; set; }
        public string StateName { get; set; }
        public string Email { get; set; }
        public int ReproPWAccountID { get; set; }
        public int ReproAccountAddressID { get; set; }
        public string OrderDueDate { get; set; }
        public string PrintInstruction { get; set; }
        public DataUploadPrintOrder DeliveryInfo { get; set; }

    }

    /// <summary>
    /// Within this namespace the name FileInfo binds to this class ahead of System.IO.FileInfo,
    /// even in files that import System.IO.
    /// </summary>
    public class FileInfo
    {
        public string FileName { get; set; }
        public Int64 FileSize { get; set; }
        public string DownloadURL { get; set; }
        public string ThumbGenURL { get; set; }
        public string FilePath { get; set; }
        public int OrderItemID { get; set; }
        public int CabinetFolderID { get; set; }
        public int RefOrderItemType { get; set; }
    }

    /// <summary>
    /// Nested delivery details of a PrintOrderInfo, where the property carries the same name as
    /// this type.
    /// </summary>
    public class DeliveryInfo
    {
        public string Name { get; set; }
        public string Phone { get; set; }
        public string PhoneMobile { get; set; }
        public string Address1 { get; set; }
        public string Address2 { get; set; }
        public string City { get; set; }
        public string ZipCode { get; set; }
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public int StateID { get; set; }
        public string StateName { get; set; }
        public string Email { get; set; }
        public string SenderEmail { get; set; }
        public string DeliveryInstruction { get; set; }
        public int OrderDeliveryStatus { get; set; }
        public string CompanyName { get; set; }
        public string DepartmentName { get; set; }
        public int OrderID { get; set; }
        public int OrderDestinationID { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }

    }

    /// <summary>
    /// Request body for a print order; Json.NET writes each public property under its own name, so
    /// renaming one changes the field the service receives.
    /// </summary>
    public class PrintOrderInfo
    {
        public FileInfo[] Files { get; set; }
        public string RefOrderItemSourceType { get; set; }
        public string CustRefText_1 { get; set; }
        public string CustRefText_2 { get; set; }
        public int CustomerRefID3 { get; set; }
        public string From { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public int PWUserID { get; set; }
        public int SenderAccountAddressID { get; set; }
        public int SenderPWAccountID { get; set; }
        public int IsPrintRequest { get; set; }
        public int OrderType { get; set; }
        public int OwnerSubType { get; set; }
        public int SourceAppType { get; set; }
        public int CustomerRefID1 { get; set; }
        public int CustomerRefID2 { get; set; }
        public string CompanyName { get; set; }
        public string ContactName { get; set; }
        public string City { get; set; }
        public string DeliveryAddress1 { get; set; }
        public string DeliveryAddress2 { get; set; }
        public string ZipCode { get; set; }
        public string Phone { get; set; }
        public string PhoneMobile { get; set; }
        public int CountryID { get; set; }
        public string CountryName { get; set; }
        public int StateID { get; set; }
        public string StateName { get; set; }
        public string Email { get; set; }
        public int ReproPWAccountID { get; set; }
        public int ReproAccountAddressID { get; set; }
        public string OrderDueDate { get; set; }
        public string PrintInstruction { get; set; }
        public DeliveryInfo DeliveryInfo { get; set; }

    }

}
