/*
 * Sends a print order to a web service and wraps the outcome. PrintOrder takes a fixed sample
 * order from PrintOrderInfo(), serializes it with Json.NET and posts it with the caller's ids in
 * request headers. It deserializes the reply into an UploadPrintOrderInfo and returns it in a
 * PrintOrderResponse whose status depends on whether the HTTP helper reported an error message.
 * Any exception becomes a Failed response carrying that exception.
 */
using System;
using System.Collections.Generic;
using DalvoZa.Common;
using Newtonsoft.Json;

namespace DalvoZa.Popup.Application.dalsarix
{
    public class PrintOrderProcess
    {

        /// <summary>
        /// The two ids are passed through unchanged as headers. The status is Completed with no
        /// error when the helper's error text is null or empty; otherwise it is Failed, with that
        /// text wrapped in a new Exception.
        /// </summary>
        public PrintOrderResponse PrintOrder(string PWuserID, string PWAccountID)
        {
            PrintOrderInfo orderInfo = null;
            String strErrorMsg = string.Empty;
            Dictionary<String, String> requestQueryParams = new Dictionary<String, String>();
            Dictionary<String, String> responseHeaders = new Dictionary<String, String>();
            Dictionary<String, String> requestHeaders = requestHeaders = new Dictionary<String, String>();

            try
            {
                orderInfo = new PrintOrderInfo();
                orderInfo = PrintOrderInfo();
                // Three headers go with the request: the partner token and the caller's user and
                // account ids. Adding the same header name twice would throw, but each dictionary
                // here is new per call.
                requestHeaders.Add("PartnerTokenKey", ishipAuthenticator.PartnerTokenKey);
                requestHeaders.Add("PWPUserID", PWuserID);
                requestHeaders.Add("PWPAccountID", PWAccountID);
                requestQueryParams.Add("ForAllFiles","true");
                Dictionary<String, String> responseParams = new Dictionary<String, String>();
                // With default Json.NET settings, every public property of PrintOrderInfo appears
                // under its own name, and null ones are written as JSON null.
                string inputData = JsonConvert.SerializeObject(orderInfo);
                // POSTs the JSON to /ishipPrintOrders over HTTP; any error description comes back
                // through the out parameter strErrorMsg, which decides the status below.
                var responseStream = new HttpHelper((int)ishipWSCommon.EnumProtocolType.Http).InvokeService("/ishipPrintOrders", "POST", inputData, requestQueryParams, requestHeaders, out strErrorMsg);
                string jsonResponse = null;
                if (strErrorMsg != null)
                {
                    jsonResponse = HttpHelper.GetText(responseStream.GetResponseStream());
                }
                return new PrintOrderResponse { Order = JsonConvert.DeserializeObject<UploadPrintOrderInfo>(jsonResponse), Status = (string.IsNullOrEmpty(strErrorMsg)) ? ResponseStatus.Completed : ResponseStatus.Failed, Error = (string.IsNullOrEmpty(strErrorMsg)) ? null : new Exception(strErrorMsg) };
            }
            catch (Exception ex1)
            {
                // Covers failures in header setup, serialization, the HTTP call or parsing; Order
                // stays null in this response.
                return new PrintOrderResponse { Status = ResponseStatus.Failed, Error = ex1 };
            }
        }

        /// <summary>
        /// Builds a fixed sample order: two files, sender and receiver references, an address and a
        /// nested DeliveryInfo. The catch swallows any failure, so the order is returned with
        /// whatever fields were set before it.
        /// </summary>
        private PrintOrderInfo PrintOrderInfo()
        {
            PrintOrderInfo orderInfo = new PrintOrderInfo();
            try
            {
                // Exactly two slots, both filled below; the second file leaves CabinetFolderID at
                // its default 0.
                FileInfo[] filesinfo = new FileInfo[2];
                FileInfo info = new FileInfo();

                info.FileName = "Koala.jpg";
                // Convert.ToInt64 only widens the int literal to the Int64 FileSize.
                info.FileSize = Convert.ToInt64(780831);
                info.DownloadURL = "";
                info.CabinetFolderID = 0;
                info.FilePath = @"C:\Users\Public\Pictures\Sample Pictures\Koala.jpg";
                info.RefOrderItemType = 1;

                filesinfo[0] = info;

                FileInfo info1 = new FileInfo();

                info1.FileName = "Desert.jpg";
                info1.FileSize = Convert.ToInt64(845941);
                info1.DownloadURL = "";
                info1.FilePath = @"C:\Users\Public\Pictures\Sample Pictures\Desert.jpg";
                info1.RefOrderItemType = 1;

                filesinfo[1] = info1;
                orderInfo.Files = filesinfo;

                orderInfo.RefOrderItemSourceType = "1";
                orderInfo.CustRefText_1 = "0";
                orderInfo.CustRefText_2 = "0";
                orderInfo.CustomerRefID3 = 0;
                
                orderInfo.From = "test.user@mail.example";
                orderInfo.FirstName = "alex";
                orderInfo.LastName = "M";
                orderInfo.PWUserID = -1;
                orderInfo.SenderAccountAddressID = -1;
                orderInfo.SenderPWAccountID = -1;
                orderInfo.IsPrintRequest = 1;
                orderInfo.OrderType = 1;
                orderInfo.OwnerSubType = 3;
                orderInfo.SourceAppType = 9;

                orderInfo.CustomerRefID1 = 101;
                orderInfo.CustomerRefID2 = 101;
                orderInfo.CompanyName = "SampleCo";
                orderInfo.ContactName = " abc";
                orderInfo.City = "kolkata";
                orderInfo.DeliveryAddress1 = "street-1";
                orderInfo.DeliveryAddress2 = "";
                orderInfo.ZipCode = "123456";
                orderInfo.Phone = "000000";
                orderInfo.PhoneMobile = "00000";
                orderInfo.CountryID = 14;
                orderInfo.CountryName = "india";
                orderInfo.StateID = 416;
                orderInfo.StateName = "West Bengal";
                orderInfo.Email = "test.user@mail.example";
                orderInfo.ReproPWAccountID = 11205;
                orderInfo.ReproAccountAddressID = 11206;
                orderInfo.IsPrintRequest = 1;
                // DateTime.Now.ToString() uses the current culture's short date and long time
                // pattern, so the due date text varies with the machine's regional settings.
                orderInfo.OrderDueDate = DateTime.Now.ToString();
                orderInfo.PrintInstruction = "wewqeqweqwewq";

                orderInfo.DeliveryInfo = new DeliveryInfo();
                orderInfo.DeliveryInfo.Address1 = "qwqwwq";
                orderInfo.DeliveryInfo.Address2 = "";
                orderInfo.DeliveryInfo.City = "kolkata";
                orderInfo.DeliveryInfo.CompanyName = "sampleco";
                orderInfo.DeliveryInfo.CountryID = 14;
                orderInfo.DeliveryInfo.CountryName = "india";
                orderInfo.DeliveryInfo.DeliveryInstruction = "dasdsasd";
                orderInfo.DeliveryInfo.Email = "test.user@mail.example";
                orderInfo.DeliveryInfo.FirstName = "Alex";
                orderInfo.DeliveryInfo.LastName = "M";
                orderInfo.DeliveryInfo.Name = "";
                orderInfo.DeliveryInfo.OrderDeliveryStatus = 0;
                orderInfo.DeliveryInfo.Phone = "00";
                orderInfo.DeliveryInfo.PhoneMobile = "3213";
                orderInfo.DeliveryInfo.SenderEmail = "sender@mail.example";
                orderInfo.DeliveryInfo.StateID = 416;
                orderInfo.DeliveryInfo.StateName = "West Bengal";
                orderInfo.DeliveryInfo.ZipCode = "123456";
                orderInfo.DeliveryInfo.OrderID = 0;
                orderInfo.DeliveryInfo.OrderDestinationID = 0;

            }
            catch(Exception ex) { }
            // Returned even if the try block stopped early, since the catch does not rethrow.
            return orderInfo;
        }
    }
}
