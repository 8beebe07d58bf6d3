/*
 * Turns a DalsaRixRequest into either a print order or a file-share order, posts it as JSON to a
 * web service, then uploads the local files through a FileCollection using the upload URLs the
 * service returns. HandleRequest starts a new STA thread that creates a handler and calls Execute,
 * which sets the ishipAuthenticator settings and branches on the request type. On the print path,
 * BuildPrintOrder fills _printOder and SendPrintOrder posts it and starts the upload. The
 * FileCollection events later call OnCompleteOrderUpload, which posts a sanitized XML
 * order-history record to a second server and shows a status dialog on the WPF dispatcher. The
 * share path uses SendOrder and UploadSharedFiles and reports only through a tray notification.
 * Instance fields carry state from step to step, so each handler serves exactly one request.
 */
using DalvoZa.Common;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Popup.Data;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Windows;
using System.Windows.Threading;
using dalsaRix.UploadFiles;
using DalvoZa.Data;
using DalvoZa.DataCache;
using Cyvaro.FrameWork.LogManagement;
using DalvoZa.Popup.Application.dalsarix;

namespace DalvoZa.Popup.Application
{
    /// <summary>
    /// Holds the state of a single request from order creation through upload completion. Event
    /// handlers on the FileCollection objects keep the instance referenced after Execute returns.
    /// </summary>
    public class DalsaRixHandler
    {
        /// <summary>
        /// Joins the first billing parts of CustRefText_2. For example, Phase "P1", Media "Paper",
        /// BillingFiled "X", GlobalComments "G" and CustomField1 "C" give "P1 / Paper / XGC". Only
        /// the first two joins use the delimiter; the last three parts are run together.
        /// </summary>
        const string BillingDelim = " / ";
        DalsaRixRequest _request;
        PrintOrderInfo _printOder;
        PrintOrderResponse _orderResponse;
        FileCollection _orderFilesList;
        /// <summary>
        /// Created with the handler and filled step by step: BuildPrintOrder sets Activity and
        /// User, SendPrintOrder sets OrderDetails, and UpdateOrderHistoryToAbacusServer sets
        /// Status, OrerId and Error. DisplayStatusMessage reads Status to choose its text.
        /// </summary>
        SendFilesOrderDetails _OrderHistory = new SendFilesOrderDetails();
        FileCollection _sharedFilesList;
        SendFileResponse _sendfileResp;
        /// <summary>
        /// Stays null unless OnCompleteOrderUpload receives a failure. When set, it overrides the
        /// order result in the history record.
        /// </summary>
        string _uploadError;

        public DalsaRixHandler(DalsaRixRequest request)
        {
            _request = request;
        }

        /// <summary>
        /// Returns an empty string until SendPrintOrder has stored a response that carries an
        /// Order.
        /// </summary>
        public string OrderID
        {
            get
            {
                if ((_orderResponse != null) && ( _orderResponse.Order != null))
                {
                    return _orderResponse.Order.OrderID.ToString();
                }
                return string.Empty;
            }
        }

        void BuildPrintOrder()
        {
            try
            {
                _printOder = new PrintOrderInfo();

                ActivityDispatch activity = _request.Activities[0];
                List<dalsarix.FileInfo> fileList = new List<dalsarix.FileInfo>();
                foreach (ActivityDispatch a in _request.Activities)
                {
                    var info = new dalsarix.FileInfo();
                    info.FileName = Path.GetFileName(a.LocalFilePath);
                    info.FileSize = Convert.ToInt64(a.FileSize);
                    info.FilePath = Path.GetDirectoryName(a.LocalFilePath);
                    info.RefOrderItemType = 1;
                    fileList.Add(info);
                }

                _OrderHistory.Activity = new ActivityDispatchList();
                // The history keeps the same Activities list that the request holds, and that list
                // is serialized into the XML record later.
                _OrderHistory.Activity.Activities = _request.Activities;


                _printOder.Files = fileList.ToArray();
                _printOder.RefOrderItemSourceType = "1";
                _printOder.CustRefText_1 = activity.BillingInfo.Project;

                string billRef1 = activity.BillingInfo.Phase +
                    BillingDelim + activity.BillingInfo.Media +
                    BillingDelim + activity.BillingInfo.BillingFiled +
                    activity.BillingInfo.GlobalComments +
                    activity.BillingInfo.CustomField1;

                _printOder.CustRefText_2 = billRef1;
                _printOder.CustomerRefID3 = 0;

                // The program instance is read from the WPF Application object even though this
                // code runs on the upload thread.
                Program program = ((App)System.Windows.Application.Current).ProgramInstance;

                UserDetails lUser = program.UserPrefManager.GetUserDetails();

                // The ship-to email is used as both From and Email, while the sender's city, state
                // and address fill the order-level address fields.
                _printOder.From = _request.UserAction.ShiptoEmail;
                _printOder.FirstName = _request.UserAction.FirstName;
                _printOder.LastName = _request.UserAction.LastName;
                _printOder.PWUserID = -1;
                _printOder.SenderAccountAddressID = -1;
                _printOder.SenderPWAccountID = -1;
                _printOder.IsPrintRequest = 1;
                _printOder.OrderType = 1;
                _printOder.OwnerSubType = 3;
                _printOder.SourceAppType = 9;

                _printOder.City = _request.UserAction.SenderCity;
                _printOder.StateName = _request.UserAction.SenderState;
                _printOder.PONo = _request.UserAction.PONumber;

                _OrderHistory.User = lUser.UserName;

                _printOder.CustomerRefID1 = 101;
                _printOder.CustomerRefID2 = 101;

                _printOder.ContactName = _request.UserAction.FirstName + " " + _request.UserAction.LastName;
                _printOder.CompanyName = lUser.CompanyName;
                _printOder.DeliveryAddress1 = _request.UserAction.SendersAddress;
                _printOder.DeliveryAddress2 = "";
                _printOder.ZipCode = _request.UserAction.ShiptoLocation;
                _printOder.Phone = _request.UserAction.PhoneNumber;
                _printOder.PhoneMobile = _request.UserAction.PhoneNumber;
                _printOder.CountryID = -1;
                _printOder.CountryName = _request.UserAction.SenderCountry;
                _printOder.StateID = -1;
                _printOder.Email = _request.UserAction.ShiptoEmail;
                _printOder.OrderDueDate = _request.UserAction.DueDate;
                _printOder.PrintInstruction = _request.UserAction.SpecialInstrucations;

                // Each delivery field falls back to the matching sender value when the receiver
                // value is null or empty. For example, ReceiverCity "" with SenderCity "Lyon"
                // gives City "Lyon". The zip code falls back to ShiptoLocation, the same value
                // used for the order-level ZipCode.
                _printOder.DeliveryInfo = new DeliveryInfo();
                if (!string.IsNullOrEmpty(_request.UserAction.ReceiverAddress))
                {
                    _printOder.DeliveryInfo.Address1 = _request.UserAction.ReceiverAddress;
                }
                else
                {
                    _printOder.DeliveryInfo.Address1 = _request.UserAction.SendersAddress;
                }
                _printOder.DeliveryInfo.Address2 = "";
                if (!string.IsNullOrEmpty(_request.UserAction.ReceiverCity))
                {
                    _printOder.DeliveryInfo.City = _request.UserAction.ReceiverCity;
                }
                else
                {
                    _printOder.DeliveryInfo.City = _request.UserAction.SenderCity;
                }
                _printOder.DeliveryInfo.CompanyName = lUser.CompanyName;
                _printOder.DeliveryInfo.CountryID = -1;
                if (!string.IsNullOrEmpty(_request.UserAction.ReceiverCountry))
                {
                    _printOder.DeliveryInfo.CountryName = _request.UserAction.ReceiverCountry;
                }
                else
                {
                    _printOder.DeliveryInfo.CountryName = _request.UserAction.SenderCountry;
                }
                _printOder.DeliveryInfo.DeliveryInstruction = _request.UserAction.SpecialInstrucations;
                if (!string.IsNullOrEmpty(_request.UserAction.ReceiverEmail))
                {
                    _printOder.DeliveryInfo.Email = _request.UserAction.ReceiverEmail;
                }
                else
                {
                    _printOder.DeliveryInfo.Email = _request.UserAction.ShiptoEmail;
                }
                _printOder.DeliveryInfo.FirstName = 
                    !string.IsNullOrEmpty(_request.UserAction.ReceiverFirstName) ? 
                    _request.UserAction.ReceiverFirstName : _request.UserAction.FirstName;

                _printOder.DeliveryInfo.LastName = 
                    !string.IsNullOrEmpty(_request.UserAction.ReceiverLasttName) ? 
                    _request.UserAction.ReceiverLasttName : _request.UserAction.LastName;

                // Name takes only the resolved first name, not the full name.
                _printOder.DeliveryInfo.Name = _printOder.DeliveryInfo.FirstName;
                _printOder.DeliveryInfo.OrderDeliveryStatus = 0;
                _printOder.DeliveryInfo.Phone = 
                    !string.IsNullOrEmpty(_request.UserAction.ReceiverPhone) ?
                    _request.UserAction.ReceiverPhone: _request.UserAction.PhoneNumber;
                _printOder.DeliveryInfo.PhoneMobile = _printOder.DeliveryInfo.Phone ;
                _printOder.DeliveryInfo.SenderEmail = _request.UserAction.ShiptoEmail;
                _printOder.DeliveryInfo.StateID = -1;
                _printOder.DeliveryInfo.StateName =
                    !string.IsNullOrEmpty(_request.UserAction.ReceiverState)?
                    _request.UserAction.ReceiverState: _request.UserAction.SenderState ;
                _printOder.DeliveryInfo.PhoneMobile = _printOder.DeliveryInfo.Phone ;
                _printOder.DeliveryInfo.ZipCode =
                    !string.IsNullOrEmpty( _request.UserAction.ReceiverZipCode)?
                    _request.UserAction.ReceiverZipCode: _request.UserAction.ShiptoLocation;

                _printOder.DeliveryInfo.OrderID = 0;
                _printOder.DeliveryInfo.OrderDestinationID = 0;
            }
            catch (Exception ex)
            {
                LogManager.Trace("dalsaRix.BuildPrintOrder", ex);
                throw new Exception("Unexpected error");
            }
            return;
        }

        /// <summary>
        /// Posts the order as JSON with the partner headers and the query pair ForAllFiles=true. On
        /// success it starts the file upload and returns true. A true result means the upload was
        /// started, not that it finished; completion is reported through the FileCollection events.
        /// </summary>
        bool SendPrintOrder()
        {
            string err = string.Empty;
            try
            {
                Dictionary<string, string> headers = new Dictionary<string, string>();
                Dictionary<string, string> qspairs = new Dictionary<string, string>();
 
                headers.Add("PartnerTokenKey", _request.PartnerTokenKey);
                headers.Add("PWPUserID", _request.PWPUserID);
                headers.Add("PWPAccountID", _request.PWPAccountID);
                qspairs.Add("ForAllFiles", "true");

                // The JSON is serialized once and also stored in the history record, so the record
                // holds exactly the text that was posted.
                string data = JsonConvert.SerializeObject(_printOder);
                _OrderHistory.OrderDetails = data;
                HttpHelper httpHelper = new HttpHelper(3);

                HttpWebResponse response = httpHelper.InvokeService("/ishipPrintOrders", "POST", 
                    data, qspairs, headers, out err);

                
                string str = null;
                if (err != null)
                {
                    str = HttpHelper.GetText(response.GetResponseStream());
                }
                _orderResponse = new PrintOrderResponse();
                _orderResponse.Order = JsonConvert.DeserializeObject<
                    UploadPrintOrderInfo>(str);
                // Success is decided by err alone: a null or empty err counts as Successful,
                // whatever the deserialized Order contains.
                _orderResponse.Status = string.IsNullOrEmpty(err) ?
                    dalsarix.ResponseStatus.Successful :
                    dalsarix.ResponseStatus.Failed;
                _orderResponse.Error = string.IsNullOrEmpty(err) ? null : new Exception(err);

                // On failure it returns false, and ProcessSendFilesReqeust then posts the history
                // record and shows the failure dialog itself.
                if (_orderResponse == null || _orderResponse.Status != dalsarix.ResponseStatus.Successful)
                {
                    LogManager.Trace("ishiphandler.SendPrintOrder", TraceCategoryType.Error, "Failed process order", "Error=", err);
                    return false;
                }
                


                if (_orderResponse != null)
                {
                    LogManager.Trace("", TraceCategoryType.Debug, "uploading order files");
                    // UploadOrderFiles returns false on every path, and its result is not used
                    // here.
                    UploadOrderFiles();
                    LogManager.Trace("", TraceCategoryType.Debug, "uploading order files submitted");
                    LogManager.Trace("SendFiles", TraceCategoryType.Debug, "OrderID:" + _orderResponse.Order.OrderID.ToString());
                }
                LogManager.Trace("ishiphandler.SendPrintOrder", TraceCategoryType.Debug, "orde success ordernumber=", OrderID);
                return true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("Ishiphandler.SendPrintOrder",ex);
                err = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Escapes every character that IsLegalStringChar rejects and copies the rest unchanged.
        /// Markup characters such as '&lt;' and '&amp;' fall in the legal range, so the XML
        /// structure and any entities already present stay intact. Empty input returns an empty
        /// string.
        /// </summary>
        private string SanitizeString(string input)
        {
            string str = "";
            for (int i = 0; i < input.Length; i++)
            {
                if (IsLegalStringChar(input[i]))
                {
                    str = str + input[i];
                }
                else
                {
                    // Each illegal character becomes a decimal character reference built from its
                    // UTF-16 code unit. For example 'é' (233) becomes "&#233;" and a control
                    // character 1 becomes "&#1;". A character outside the BMP becomes two
                    // references, one per surrogate.
                    str += string.Format("&#{0:D};", (int)input[i]);
                }
            }
            return str;
        }


        /// <summary>
        /// Accepts tab, line feed, carriage return and code units from 32 to 128 inclusive. For
        /// example, 'A' (65), 127 and 128 pass, while 31 and 129 are escaped by SanitizeString.
        /// </summary>
        private bool IsLegalStringChar(int character)
        {
            if(character == 9 || character == 10 || character == 13)
                return true;

            return character >= 32 && character <= 128;
        }

        /// <summary>
        /// Derives Status, OrerId and Error from the order response and any upload error,
        /// serializes the record to XML, sanitizes it and posts the UTF-8 bytes to the history
        /// server. It returns true only on HTTP 200; any exception is logged and returns false.
        /// </summary>
        public bool UpdateOrderHistoryToAbacusServer()
        {
            byte[] data;
            try {
                _OrderHistory.Status = false;
                _OrderHistory.Type = "1";
                // An order counts as successful only with a positive OrderID. An ID of 0 falls
                // into the error branch even when the response itself succeeded.
                if (_orderResponse != null && _orderResponse.Order != null && _orderResponse.Order.OrderID > 0)
                {
                    _OrderHistory.Status = true;
                    _OrderHistory.OrerId = _orderResponse.Order.OrderID.ToString();
                }
                else
                {

                    if (_orderResponse != null)
                    {
                        _OrderHistory.Error = _orderResponse.Error.Message;
                    }
                    else
                    {
                        _OrderHistory.Error = "Unknown error";
                    }
                }

                // An upload error takes precedence over a successful order, so a created order
                // whose files failed is still recorded as failed.
                if (_uploadError != null)
                {
                    _OrderHistory.Status = false;
                    _OrderHistory.Error = _uploadError;
                }

                data = null;

                try
                {

                    // ToXml and the sanitizing share one try, so a failure in either is logged and
                    // returns false before any request is sent.
                    string xml = _OrderHistory.ToXml();
                    //for some reason we are getting invalid character in the input
                    //so we need to sanitize it
                    xml = SanitizeString(xml);
                    data = System.Text.Encoding.UTF8.GetBytes(xml);
                }
                catch (Exception ex)
                {
                    LogManager.Trace("UpdateOrderHistoryToAbacusServer", ex);
                    return false;
                }

                if (data == null)
                {
                    LogManager.Trace("UpdateOrderHistoryToAbacusServer", TraceCategoryType.Error, "failed to conver the xml");
                    return false;
                }


                Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                string databaseURL = "http://" + program.GetServerAddress() + ":" + program.GetServerPort() + "/" +
                                    URI.URL_SERVICES_VD_PATH_IISAP + "/" + URI.URL_WEBSERVICE_IISAPI_NAME;

                databaseURL = databaseURL + "?" + URI.METHOD_UPDATE_ORDERHISTORY;

                Cyvaro.FrameWork.MPTHTTPCleint _lHttpClientObj = new Cyvaro.FrameWork.MPTHTTPCleint();
                _lHttpClientObj.HTTPMethod = "POST";

                Cyvaro.FrameWork.MPTHTTPCleint.MPTHTTPCleintResponse resp = _lHttpClientObj.SendRequest(databaseURL, data);

                // A null response and every status other than 200 both fall through to the trace
                // and return false.
                if (null != resp)
                { // successfully finish dilvery to database
                    if (resp.HttpStatusCode == HttpStatusCode.OK)
                        return true;
                }
                LogManager.Trace("UpdateOrderHistoryToAbacusServer", TraceCategoryType.Debug, "Failed to update order history to abacus server orderid =", OrderID);
                return false;
            }
            catch (Exception ex)
            {
                LogManager.Trace("UpdateOrderHistoryToAbacusServer", ex);
                return false;
            }
        }

        /// <summary>
        /// Shows the message through ModalDialog with a single Ok button. Any exception is only
        /// logged, so a failed dialog never reaches the caller.
        /// </summary>
        void DisplayMessage(string message, ModalDialog.Severity severity = ModalDialog.Severity.Error)
        {
            try
            {
                ModalDialog.ShowMessageDialogModeless(message, null, ModalDialog.ModalButtons.Ok, false, severity);
            }
            catch (Exception ex)
            {
                LogManager.Trace("DisplayMessage_dalsarix", ex);
            }
        }

        /// <summary>
        /// Starts from the calling thread's dispatcher and switches to the Application dispatcher
        /// when an Application exists. Invoke is synchronous, so the upload thread waits until
        /// DisplayMessage has run on the UI thread. Exceptions are logged and swallowed.
        /// </summary>
        void ShowErrorDialog(string message, ModalDialog.Severity severity = ModalDialog.Severity .Error )
        {
            Dispatcher disp = Dispatcher.CurrentDispatcher;

            try
            {
                 
                if (System.Windows.Application.Current != null)
                {
                    disp = System.Windows.Application.Current.Dispatcher;
                }
                if (disp != null)
                    disp.Invoke((System.Action)(() =>
                    {
                        DisplayMessage(message, severity);
                    }));
            }
            catch (Exception ex)
            {
                LogManager.Trace("ShowErrorDialog_ishiphandler", ex);
            }
            return;
        }

        /// <summary>
        /// Picks the failure text or the success text from _OrderHistory.Status. For success,
        /// OrerId is formatted into the resource string. The NotifyIconMessageArgs object only
        /// holds the text. Severity is Information on success and Error otherwise.
        /// </summary>
        public void DisplayStatusMessage()
        {
            try
            {
                NotifyIconMessageArgs args = new NotifyIconMessageArgs();
                if (_OrderHistory.Status == false)
                {
                    args.Message = ResourceManager.Instance.GetString("message_failed_sendfiles_format");
                }
                else
                {
                    args.Message = string.Format(ResourceManager.Instance.GetString("message_sendfiles_success_format"),
                        _OrderHistory.OrerId);
                }

                try
                {
                    ShowErrorDialog(args.Message, _OrderHistory.Status ? ModalDialog.Severity.Information : ModalDialog.Severity.Error);
                }
                catch (Exception ex)
                {
                    LogManager.Trace("DisplayStatusMessage.ShowErrorDialog", ex);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("iShipdocHandler.DisplayStatusMessage", ex);
            }
        }
        public void OnCompleteOrderUpload(bool bStatus, string Error)
        {
            try
            {
                LogManager.Trace("OnCompleteOrderUpload", TraceCategoryType.Debug, "status=" + bStatus + " error=" + Error);
                // The history is posted before the finally block applies bStatus. An upload error
                // is handed to the history update first, so both the record sent and the status
                // dialog that follows carry the failure.
                if (bStatus == false)
                {
                    _uploadError = Error;
                }
                if (UpdateOrderHistoryToAbacusServer() == false)
                {
                    LogManager.Trace("iShipDocHandler.Execute", TraceCategoryType.Error, "Failed to update order status to Abacus Server");
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("OnCompleteOrderUpload", ex);
            }
            finally
            {
                // This step runs after UpdateOrderHistoryToAbacusServer has recomputed Status, so
                // the failure is applied again for the dialog. The Error text becomes the argument
                // passed in.
                if (bStatus == false)
                {
                    _OrderHistory.Status = false;
                    _OrderHistory.Error = Error;
                }
                // Running this in finally means the user sees a result even when the history post
                // throws.
                DisplayStatusMessage();
            }
        }

        public bool ProcessSendFilesReqeust()
        {
            try
            {
                // Any failure inside BuildPrintOrder arrives in the catch below as "Unexpected
                // error", which becomes the recorded error text.
                BuildPrintOrder();
                // When the order fails, the history is posted and the status dialog is shown from
                // here; otherwise it appears through the upload events or the catch below.
                if (!SendPrintOrder())
                {
                    UpdateOrderHistoryToAbacusServer();
                    DisplayStatusMessage();
                    return false;
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("DalsarixHandler.Execute", ex);
                _OrderHistory.Status = false;
                _OrderHistory.Error = ex.Message;
                // On this path only the dialog is shown; no history record is posted for an
                // exception raised here.
                DisplayStatusMessage();
            }
            // Returns true even when building the order failed. Callers cannot use this result
            // to detect every failure.
            return true;
        }


        public bool Execute()
        {
            // Both settings are assigned before either branch sends a request.
            ishipAuthenticator.PartnerTokenKey = _request.PartnerTokenKey;
            ishipAuthenticator.ServiceUri = _request.ServiceURL; 

            // The trace records the service URI, user ID and account ID, but not the partner
            // token.
            string traceData = string.Format("suri={0} u={1} a={2}",
                ishipAuthenticator.ServiceUri, _request.PWPUserID, _request.PWPAccountID);
            LogManager.Trace("ishipexecute", TraceCategoryType.Debug, traceData);
 
            // Every request type other than ShareFiles goes down the send-files path.
            if (_request.RequestType == iShipRequestType.ShareFiles)
            {
                return ProcessShareFilesRequest();
            }
            else
                return ProcessSendFilesReqeust();
        }


        /// <summary>
        /// Returns at once; all work runs on the new thread. The apartment must be set to STA
        /// before Start, because it cannot be changed once the thread runs. The thread is a
        /// foreground thread, so the process waits for Execute to return.
        /// </summary>
        public static void HandleRequest(DalsaRixRequest request)
        {
            ThreadStart threadStart = new ThreadStart(() =>
            {
                UploadThreadMain(request);
            });

            Thread thread = new Thread(threadStart);
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>
        /// The result of Execute is discarded, so outcomes reach the user only through the dialogs
        /// and notifications raised along the way.
        /// </summary>
        static void UploadThreadMain(DalsaRixRequest request)
        {
            DalsaRixHandler iship = new DalsaRixHandler(request);
            iship.Execute();
        }
        
        /// <summary>
        /// Builds _orderFilesList from the response items that have a non-empty UploadURL. It
        /// subscribes the progress, error and completion handlers and then calls UploadFiles. Any
        /// exception is logged, and in that case no completion event is wired to report the result.
        /// </summary>
        bool UploadOrderFiles()
        {
            try
            {
                if (_orderResponse == null)
                {
                    LogManager.Trace("UploadOrderFiles", TraceCategoryType.Error, "invalid order");
                    return false;
                }

                Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                // The status line starts at 0% under the order ID, and the percentage handler
                // later replaces it with the same key.
                program.UpdateStatus(_orderResponse.Order.OrderID.ToString(), ResourceManager.Instance.GetString("text_files_uploading") + " : 0%");

                int itemCount = 0;

                _orderResponse.Items = _orderResponse.Order.Items;
                {
                    var iteminfo = _orderResponse.Order.Items as ICollection<UploadFeedItem>;
                    itemCount = iteminfo.Count;

                    // The capacity passed is the count of all items, including items skipped below
                    // for having no upload URL.
                    _orderFilesList = new FileCollection("", itemCount);
                    using (IEnumerator<UploadFeedItem> items = iteminfo.GetEnumerator())
                    {
                        int index = 0;
                        while (items.MoveNext())
                        {
                            if (!string.IsNullOrEmpty(items.Current.UploadURL))
                            {
                                // index counts only the items that are uploaded. For items [url,
                                // empty, url], the two files get OrderItemID 1 and 2.
                                ++index;
                                string strURL = items.Current.UploadURL;
                                // Rebuilds the local path by joining FilePath and FileName with a
                                // backslash. For example, C:\Docs and a.pdf give C:\Docs\a.pdf.
                                string filePath = string.Format("{0}\\{1}", items.Current.FilePath, items.Current.FileName);
                                var userFile = PrepareUserFileObject(strURL, filePath, index);
                                _orderFilesList.Add(userFile);
                                _orderFilesList.TotalSize += userFile.FileSize;
                            }
                        }
                    }

                    // Handlers are attached before UploadFiles is called, so events raised during
                    // that call still reach this handler.
                    _orderFilesList.AllFilesFinished += new EventHandler(_orderFilesList_AllFilesFinished);
                    _orderFilesList.ErrorOccurred += new EventHandler(_orderFilesList_ErrorOccurred);
                    _orderFilesList.TotalPercentageChanged += new EventHandler(_orderFilesList_TotalPercentageChanged);
                    _orderFilesList.BytesUploaded = 0;
                    _orderFilesList.Percentage = 0;
                    _orderFilesList._parent = null;

                    _orderFilesList.OrderId = _orderResponse.Order.OrderID.ToString();
                    _orderFilesList.UploadFiles(null);
                }
                
            }
            catch (Exception ex)
            {
                LogManager.Trace("UploadOrderFiles", ex);
            }
            return false;
        }

        /// <summary>
        /// Rewrites the status line with the collection's Percentage. For example, 40 gives the
        /// uploading text followed by " 40%".
        /// </summary>
        void _orderFilesList_TotalPercentageChanged(object sender, EventArgs e)
        {
            try
            {
                FileCollection f = (FileCollection)sender;
                if (f != null)
                {
                    {
                        Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                        program.UpdateStatus(f.OrderId, string.Format(ResourceManager.Instance.GetString("text_files_uploading") + " {0}%", f.Percentage));
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("_orderFilesList_TotalPercentageChanged", ex);
            }
        }

        /// <summary>
        /// First tells the program the order has ended, and then records the failure. The inner try
        /// ensures that an exception in OnCompleteOrder does not skip OnCompleteOrderUpload.
        /// </summary>
        void _orderFilesList_ErrorOccurred(object sender, EventArgs e)
        {
            try
            {
                FileCollection f = (FileCollection)sender;
                if (f != null)
                {
                    try
                    {
                        Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                        program.OnCompleteOrder(f.OrderId);
                    }
                    catch (Exception ex)
                    {
                        LogManager.Trace("_orderFilesList_ErrorOccurred", ex);
                    }
                    OnCompleteOrderUpload(false, "Unexpected error");
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("_orderFilesList_ErrorOccurred", ex);
            }
        }

        /// <summary>
        /// Uses the order ID from _orderResponse rather than the sender. The call to
        /// OnCompleteOrderUpload sits outside the try, so it runs even when OnCompleteOrder throws.
        /// </summary>
        void _orderFilesList_AllFilesFinished(object sender, EventArgs e)
        {
            LogManager.Trace("_orderFilesList_AllFilesFinished", TraceCategoryType.Debug, "finishd files");
            try
            {
                {
                    Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                    program.OnCompleteOrder(_orderResponse.Order.OrderID.ToString());
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("_orderFilesList_AllFilesFinished", ex);
            }
            OnCompleteOrderUpload(true, string.Empty);
        }

        /// <summary>
        /// Reads the first value of vaultid, OrderID, activityid and itemid from the upload URL's
        /// query; a missing key leaves an empty string. It then builds a new upload URL with the
        /// file details. For a query vaultid=7&amp;OrderID=42&amp;activityid=3&amp;itemid=9 and a
        /// 100-byte file "a b.pdf", the new query is
        /// file=a+b.pdf&amp;offset={0}&amp;last={1}&amp;first={2}&amp;itemid=9&amp;vaultid=7&amp;orderid=42&amp;activityid=3&amp;filesize=100.
        /// </summary>
        private UserFile PrepareUserFileObject(
        string strURL,
        string filePath,
        int nIndex)
        {

            string strOrderID = string.Empty;
            string strOrderActivityID = string.Empty;
            string strOrderItem1ID = string.Empty;
            string strMediaVaultId = string.Empty;
            Uri url = new Uri(strURL);
            NameValueCollection nvc = System.Web.HttpUtility.ParseQueryString(url.Query);

            string[] tmp = nvc.GetValues("vaultid");
            if (tmp != null && tmp.Length > 0)
            {
                strMediaVaultId = tmp[0];
            }
            tmp = nvc.GetValues("OrderID");
            if (tmp != null && tmp.Length > 0)
            {
                strOrderID = tmp[0];
            }
            tmp = nvc.GetValues("activityid");
            if (tmp != null && tmp.Length > 0)
            {
                strOrderActivityID = tmp[0];
            }
            tmp = nvc.GetValues("itemid");
            if (tmp != null && tmp.Length > 0)
            {
                strOrderItem1ID = tmp[0];
            }

            // The file size comes from the file on disk, not from the order item. FileInfo.Length
            // throws when the file does not exist.
            System.IO.FileInfo fi = new System.IO.FileInfo(filePath);

            string strCreateFileURL = string.Empty;

            // GetLeftPart keeps the scheme, host and path and drops the original query, which is
            // rebuilt below.
            string leftPart = url.GetLeftPart(UriPartial.Path);
            string strUploadURL
                = leftPart +
                          "?" +
                          "file=" + System.Web.HttpUtility.UrlEncode(fi.Name) +
                          "&offset={0}&last={1}&first={2}" +
                          "&itemid=" + strOrderItem1ID +
                          "&vaultid=" + strMediaVaultId +
                           "&orderid=" + strOrderID.ToString() +
                          "&activityid=" + strOrderActivityID +
                          "&filesize=" + fi.Length.ToString();

            UserFile f = new UserFile();
            // OrderItemID is the running index from the caller, not the server's item ID, which
            // goes into FileItemID.
            f.OrderItemID = nIndex.ToString();
            f.FileName = fi.Name;
            f.FilePath = filePath;
            f.FileSize = fi.Length;
            f.HttpUploader = true;
            f.OrderID = strOrderID;
            f.OrderActivityID = strOrderActivityID;
            f.FileItemID = strOrderItem1ID;
            f.UploadURL = strUploadURL;
            f.CreateFileURL = strCreateFileURL;
            f.NoOfSegments = 2;
            f.Identifier = fi.Name;
            return f;
        }

        /// <summary>
        /// Mirrors UploadOrderFiles for the share response. It wires no percentage handler and sets
        /// no OrderId, and it reports its result only through DisplayShareFilesMessage from the
        /// event handlers.
        /// </summary>
        bool UploadSharedFiles()
        {
            try
            {
                if (_sendfileResp == null)
                {
                    LogManager.Trace("UploadSharedFiles", TraceCategoryType.Error, "invalid order");
                    return false;
                }

                int itemCount = 0;

                {
                    var iteminfo = _sendfileResp.Order.Items as ICollection<UploadFeedItem>;
                    itemCount = iteminfo.Count;

                    _sharedFilesList = new FileCollection("", itemCount);
                    using (IEnumerator<UploadFeedItem> items = iteminfo.GetEnumerator())
                    {
                        int index = 0;
                        while (items.MoveNext())
                        {
                            if (!string.IsNullOrEmpty(items.Current.UploadURL))
                            {
                                ++index;
                                string strURL = items.Current.UploadURL;
                                string filePath = string.Format("{0}\\{1}", items.Current.FilePath, items.Current.FileName);
                                var userFile = PrepareUserFileObject(strURL, filePath, index);
                                _sharedFilesList.Add(userFile);
                                _sharedFilesList.TotalSize += userFile.FileSize;
                            }
                        }
                    }

                    _sharedFilesList.AllFilesFinished += new EventHandler(_sharedFilesList_AllFilesFinished);
                    _sharedFilesList.ErrorOccurred += new EventHandler(_sharedFilesList_ErrorOccurred);
                    _sharedFilesList.BytesUploaded = 0;
                    _sharedFilesList.Percentage = 0;
                    _sharedFilesList._parent = null;

                    _sharedFilesList.UploadFiles(null);
                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("UploadSharedFiles", ex);
            }
            return false;
        }

        /// <summary>
        /// The message is shown from finally, so the user is notified even when the trace itself
        /// throws.
        /// </summary>
        void _sharedFilesList_ErrorOccurred(object sender, EventArgs e)
        {
            try
            {
                LogManager.Trace("_sharedFilesList_ErrorOccurred", TraceCategoryType.Debug, "failed");
            }
            catch (Exception ex)
            {
                LogManager.Trace("_sharedFilesList_ErrorOccurred", ex);
            }
            finally
            {
                DisplayShareFilesMessage(false, "Unexpected error");
            }
        }

        /// <summary>
        /// As with the error handler, the success notification sits in finally so it appears
        /// whatever the trace does.
        /// </summary>
        void _sharedFilesList_AllFilesFinished(object sender, EventArgs e)
        {
            try
            {
                LogManager.Trace("_sharedFilesList_AllFilesFinished", TraceCategoryType.Debug, "success");
            }
            catch (Exception ex)
            {
                LogManager.Trace("_sharedFilesList_AllFilesFinished", ex);
            }
            finally
            {
                DisplayShareFilesMessage(true, string.Empty);
            }
        }


        /// <summary>
        /// Requires the user's email, because SendOrder uses it as both sender and recipient. It
        /// returns true once the upload has started; each failure before that point shows a
        /// notification and returns false.
        /// </summary>
        bool ProcessShareFilesRequest()
        {
            string err = string.Empty;
            try
            {
                LogManager.Trace("ProcessShareFilesRequest", TraceCategoryType.Debug, "start");
                Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                UserDetails lUser = program.UserPrefManager.GetUserDetails();

                if (string.IsNullOrEmpty(lUser.Email))
                {
                    err = ResourceManager.Instance.GetString("text_invalid_email_address");
                    LogManager.Trace("ProcessShareFilesRequest", TraceCategoryType.Error, "Invalid email address");
                    DisplayShareFilesMessage(false, err);
                    return false;
                }

                string pwUserId = _request.PWPUserID;
                string pwAcctId = _request.PWPAccountID;

                _sendfileResp = SendOrder(pwUserId, pwAcctId);

                // A null response and a Failed status both lead to the same generic "Unexpected
                // error" notification.
                if (_sendfileResp != null && _sendfileResp.Status == dalsarix.ResponseStatus.Successful)
                {
                    UploadSharedFiles();
                }
                else
                {
                    err = "Unexpected error";
                    LogManager.Trace("ProcessShareFilesRequest", TraceCategoryType.Error, "failed to process shard files request");
                    DisplayShareFilesMessage(false, err);
                    return false;
                }

            }
            catch (Exception ex)
            {
                LogManager.Trace("ProcessShareFilesRequest", ex);
                err = ex.Message;
                DisplayShareFilesMessage(false, err);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Raises a persistent, forced notification through Program.ShowNotifyMessage with this
        /// handler as the sender. The failure text embeds the given message; the success text
        /// embeds _OrderHistory.OrerId.
        /// </summary>
        void DisplayShareFilesMessage(bool bStatus, string Message)
        {
            try
            {
                NotifyIconMessageArgs args = new NotifyIconMessageArgs();
                if (bStatus == false)
                {
                    args.Message = string.Format(ResourceManager.Instance.GetString("message_failed_sharefiles_format1"),
                                    Message);
                }
                else
                {
                    args.Message = string.Format(ResourceManager.Instance.GetString("message_sharefile_success_format1"),
                        _OrderHistory.OrerId);
                }
                args.NotificationType = NotifyMessageType.Persistent;
                args.Severity = MessageSeverity.Normal;
                args.ForceMessage = true;
                args.Title = ResourceManager.Instance.GetString("Sharefiles_title");

                Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                program.ShowNotifyMessage(this, args);


            }
            catch (Exception ex)
            {
                LogManager.Trace("iShipdocHandler.DisplayStatusMessage", ex);
            }
        }


        /// <summary>
        /// Lists each requested file by name, directory and length, fills the sender details from
        /// the current user and posts the entity to /ishipOrders with the partner headers and no
        /// query pairs. Exceptions, such as a missing file when its Length is read, are logged and
        /// returned as a Failed response that carries the exception.
        /// </summary>
        public SendFileResponse SendOrder(string PWuserID, string PWAccountID)
        {
            OrderEntity oe = null;
            string err = string.Empty;

            Dictionary<string, string> headers = new Dictionary<string, string>();
            Dictionary<string, string> qspairs = new Dictionary<string, string>();

            try
            {
                oe = new OrderEntity();
                // The array is sized from FilesList.Count, and i advances once per file, so every
                // slot is filled.
                var fileItems = new OrderItemInfo[_request.FilesList.Count];
                int i = 0;
                foreach (var file in _request.FilesList)
                {
                    var fi = new System.IO.FileInfo(file);
                    fileItems[i] = new OrderItemInfo();
                    fileItems[i].FileName = fi.Name;
                    // fi.Directory is null for a root path, which would throw and return a failed
                    // response. ProcessShareFilesRequest then reports the failure instead of
                    // uploading.
                    fileItems[i].FilePath = fi.Directory.FullName;
                    // The size is sent as a decimal string, for example "100" for a 100-byte file.
                    fileItems[i].FileSize = fi.Length.ToString();
                    ++i;
                }
                oe.Files = fileItems;
                Program program = ((App)System.Windows.Application.Current).ProgramInstance;
                UserDetails lUser = program.UserPrefManager.GetUserDetails();

                // The recipient and the sender are both the current user's own email address.
                oe.ToEmail = lUser.Email;
                oe.Subject = ResourceManager.Instance.GetString("sendfiles_email_subject");
                oe.Message = ResourceManager.Instance.GetString("sharefiles_message_template");
                oe.OwnerType = 2;
                oe.SenderEmail = lUser.Email;
                oe.FirstName = lUser.FirstName;
                oe.LastName = lUser.LastName;
                oe.CompanyName = lUser.CompanyName;
                oe.Phone = "";
                oe.PhoneMobile = "";

                headers.Add("PartnerTokenKey", _request.PartnerTokenKey);
                headers.Add("PWPUserID", _request.PWPUserID);
                headers.Add("PWPAccountID", _request.PWPAccountID);

                HttpHelper httpHelper = new HttpHelper(3);
                string data = JsonConvert.SerializeObject(oe);
                HttpWebResponse response = httpHelper.InvokeService("/ishipOrders", "POST", data, qspairs, headers, out err);

                // str is deserialized into the order whatever err holds, and the status below is
                // then set from err alone.
                string str = null;
                if (err != null)
                {
                    str = HttpHelper.GetText(response.GetResponseStream());
                }
                SendFileResponse Result = new SendFileResponse();
                Result.Order = JsonConvert.DeserializeObject<
                    UploadOrderInfo>(str);
                Result.Status = string.IsNullOrEmpty(err) ?
                    dalsarix.ResponseStatus.Successful :
                    dalsarix.ResponseStatus.Failed;
                Result.Error = string.IsNullOrEmpty(err) ? null : new Exception(err);
                // A failed status is returned as an object rather than null. The caller tests the
                // status as well, so no upload is attempted on a failed order.
                return Result;
            }
            catch (Exception ex)
            {
                LogManager.Trace("dalsarixWebApi.PrintOrder", TraceCategoryType.Data, ex.ToString());
                return new SendFileResponse()
                {
                    Status = dalsarix.ResponseStatus.Failed,
                    Error = ex
                };
            }
        }
    }
}
