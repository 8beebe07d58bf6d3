/*
 * Uploads one file segment to an HTTP handler as a chain of POST requests, each carrying at most
 * ChunkSize bytes. StartUpload builds the piece URL, Write2Stream streams the bytes from disk and
 * starts an asynchronous wait for the response, and ReadHttpResponseCallback checks the reply. It
 * then either calls StartUpload for the next piece or raises UploadFinished or UploadFailed.
 * _dataSent and UserFile.CurrentFileIndex move forward as bytes are written and move back when a
 * piece fails or times out. Cancellation is cooperative: CancelUpload sets a flag and aborts the
 * live request, and later steps check that flag and turn it into IsCancelled.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Web;
using System.Threading;
using Cyvaro.FrameWork.LogManagement;
using Cyvaro.FrameWork.HighResolutionClock;

namespace dalsaRix.UploadFiles
{
    /// <summary>
    /// An instance is driven from several threads at once: the caller's thread, the pool thread
    /// running ReadHttpResponseCallback, and the pool thread running TimeoutCallback. All of them
    /// read and write _dataSent, _dicContext and the cancel flags. The only lock the class takes is
    /// the Monitor on typeof(HttpFileUploader), held around the failure notification in the two
    /// response handlers.
    /// </summary>
    public class HttpFileUploader : IFileUploader
    {
        #region protected constants
        /// <summary>
        /// Milliseconds the thread-pool wait registered in Write2Stream allows for a piece's
        /// response. After that, TimeoutCallback aborts the request, rolls the counters back and
        /// queues a resend of the same piece.
        /// </summary>
        private const int DefaultTimeout = 60000;
        #endregion

        #region class constants
        private const int buffer_size_frac = 1024;
       /// <summary>
       /// Largest body of one POST, 256 KiB. Write2Stream sends the smaller of this and the bytes
       /// left in the segment. When the response handlers fail and do not know how many bytes went
       /// out, they roll back by a whole ChunkSize.
       /// </summary>
       public const long ChunkSize = 262144L;
        #endregion
        #region private properties

        /// <summary>
        /// Segment being sent. Its CurrentFileIndex, State and BytesUploaded are updated piece by
        /// piece, and its State and IsDeleted values can stop the write loop in Write2Stream.
        /// </summary>
        private UserFile _file;
        /// <summary>
        /// Absolute end offset of the segment in the file: EndFileIndex, or the stream length when
        /// EndFileIndex is 0 or less. The upload counts as finished once _dataSent reaches this
        /// value.
        /// </summary>
        private long _dataLength;
        /// <summary>
        /// Absolute file offset of the next byte to send, starting at StartFileIndex. It moves
        /// forward during the write, before the server has answered, and moves back by the piece's
        /// byte count when the piece fails or times out.
        /// </summary>
        private long _dataSent;
        /// <summary>
        /// Last value passed to the public StartUpload, kept so the IsCancelled setter can replay a
        /// start that was parked while a cancel was in flight.
        /// </summary>
        public string _initParams;
        /// <summary>
        /// Optional list of vaults, indexed by _currValutindex. When it is present, StartUpload
        /// takes the VaultID and the domain inserted into the upload URL from it.
        /// </summary>
        private List<VaultCollection> _vaultCollection;
        /// <summary>
        /// Index into _vaultCollection taken from the constructor's vaultOccIndex; no member of the
        /// class changes it afterwards.
        /// </summary>
        private int _currValutindex;
        /// <summary>
        /// Context of the request currently in flight, set by StartUpload. CancelUpload and
        /// TimeoutCallback look up its WebRequest entry to abort the request, and
        /// ClearContextDetails removes the entries once a reply or a timeout has been handled.
        /// </summary>
        private Dictionary<string, object> _dicContext;
        /// <summary>
        /// Composite format string for the piece URL, rebuilt on every StartUpload call from the
        /// file's FileURL or UploadURL.
        /// </summary>
        private string UploadUrl;
        /// <summary>
        /// Instance field. Write2Stream declares a local variable of the same name, so the file
        /// that method opens is never stored here.
        /// </summary>
        private FileStream streamFile;
        private bool _IsCancelled;
        private bool _isStartPending; // to keep track if start call came while cancel call
        private bool _isCancelledInitiated;// to  keep track users clicking cancel after clicking delete.

        #region Events
        /// <summary>
        /// Raised by the response callback, with null event arguments, once _dataSent has reached
        /// _dataLength.
        /// </summary>
        public event EventHandler UploadFinished;
        /// <summary>
        /// Raised through NotifyUploadFailed, which skips it while a cancel is pending.
        /// ErrorMessage holds the reason by the time handlers run.
        /// </summary>
        public event EventHandler UploadFailed;
        public event EventHandler TotalUploadFailed;

        #endregion Events

        #region Public properties
        public UserFile File
        {
            get { return _file; }
        }

        public bool IsUpload {get;set;}
        #endregion

        #region IFileUploader Members
        /// <summary>
        /// Doubles as the hand-off point for cancellation. Setting it to false also clears the
        /// cancel request. Setting it to true while a start is parked replays that start. Every
        /// step that sets this property to true can therefore begin a new upload on its own thread.
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                return _IsCancelled;
            }
            set
            {
                _IsCancelled = value;

                // Clearing the request is what lets later starts proceed, because StartUpload,
                // Write2Stream and the callbacks all test _isCancelledInitiated rather than this
                // property.
                if (value == false)
                {
                    _isCancelledInitiated = false;
                }

                // When this runs, IsCancelled is already true, so the public StartUpload takes its
                // else branch: it resets both flags and sends the piece at _dataSent.
                if (value == true
                    && _isStartPending == true)
                {
                    StartUpload(_initParams);
                }
            }
        }

        /// <summary>
        /// Message of the most recent failure. NotifyUploadFailedAsync sets it just before
        /// UploadFailed is raised; it starts empty.
        /// </summary>
        public string ErrorMessage = string.Empty;
        #endregion


        #endregion

        /// <summary>
        /// Size of the read buffer, half of ChunkSize. A full piece therefore takes two reads and
        /// two writes in Write2Stream.
        /// </summary>
        private long _bufferSize = 131072L;
        /// <summary>
        /// Address of the status-change endpoint used by ItemFailed; while it is empty, ItemFailed
        /// sends nothing.
        /// </summary>
        private string _statuschangerUrl = string.Empty;
        #region constructor
        /// <summary>
        /// Prepares the uploader for one segment without contacting the server. Sending begins only
        /// when StartUpload or StartUploadAsync is called.
        /// </summary>
        public HttpFileUploader(UserFile file, string httpHandlerName, 
            List<VaultCollection> vaultCollection, int vaultOccIndex)
        {
            try
            {
                _file = file;
                // Goes through the property setter, so _isCancelledInitiated is cleared too.
                // _isStartPending is still false at this point, so no upload is started here.
                IsCancelled = false;
                // A value of 0 or less means the segment runs to the end of the stream. Example:
                // StartFileIndex 262144 and EndFileIndex 524288 leave exactly one full ChunkSize
                // piece to send.
                if (file.EndFileIndex > 0)
                {
                    _dataLength = file.EndFileIndex;
                }
                else
                {
                    _dataLength = _file.FileStream.Length;
                }
                // _dataSent holds an absolute offset, not a count. That is why it is compared
                // directly with _dataLength and used as the seek position in Write2Stream.
                _dataSent = file.StartFileIndex;
                if (string.IsNullOrEmpty(httpHandlerName))
                {
                    // Only a fallback value. Both branches in the private StartUpload overwrite
                    // UploadUrl before any request is made.
                    httpHandlerName = "HttpUploadHandler.ashx";
                }

                UploadUrl = httpHandlerName;
                _vaultCollection = vaultCollection;
                _currValutindex = vaultOccIndex;
                LogManager.Trace("HttpFileUploader", TraceCategoryType.Information,
                      "Segement Info:Identifier", this._file.Identifier,
                      "StartIdx", this._file.StartFileIndex.ToString(),
                      "EndIdx", this._file.EndFileIndex.ToString(), 
                      "CurrentFileIndex",this._file.CurrentFileIndex.ToString());
            }
            catch (Exception ex)
            {
                // Exceptions are only logged. Fields assigned after the failing step keep their
                // defaults; if reading the stream length throws, for instance, _dataLength stays 0
                // and the URL and vault fields stay unset.
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("HttpFileUploader Exception:", ex);
            }
        }
        #endregion

        #region Async Methods

        /// <summary>
        /// WaitCallback entry point, queued by TimeoutCallback to resend a piece. It repeats the
        /// public StartUpload logic on the uploader passed in as state, using an empty init string.
        /// </summary>
        public static void StartUploadAsync(object obj)
        {
            HttpFileUploader httpUploader = (HttpFileUploader)obj;
            string initParams = "";
            //Below condition is saying you clicked Delete Before Start button click
            if (httpUploader._isCancelledInitiated == true
                && httpUploader.IsCancelled == false)
            {
                // A cancel has been requested but no step has observed it yet, so this start is
                // parked. The IsCancelled setter replays it once some step sets IsCancelled to
                // true.
                httpUploader._isStartPending = true;
                httpUploader._initParams = initParams;
            }
            else
            {
                httpUploader._isStartPending = false;
                // Clearing IsCancelled also clears _isCancelledInitiated, so the cancel checks
                // inside the private StartUpload see no request.
                httpUploader.IsCancelled = false;
                httpUploader._initParams = initParams;
                // Sends the piece at the current _dataSent offset. From here on, the response
                // callback keeps the chain going.
                httpUploader.StartUpload((long)httpUploader._currValutindex);
            }
        }

        #endregion


        #region Public Methods
        /// <summary>
        /// Public entry point. While a cancel is still in flight it only records the request, so a
        /// new piece is not started alongside the one being aborted. Otherwise it resets the cancel
        /// state and sends the piece at _dataSent.
        /// </summary>
        public void StartUpload(string initParams)
        {
            //Below condition is saying you clicked Delete Before Start button click
            if (_isCancelledInitiated == true
                && IsCancelled == false)
            {
                _isStartPending = true;
                _initParams = initParams; 
            }
            else
            {
                _isStartPending = false;
                IsCancelled = false;
                _initParams = initParams;
                this.StartUpload((long)this._currValutindex);
            }
        }

        /// <summary>
        /// True from the moment CancelUpload runs until some step observes the cancel and sets
        /// IsCancelled. NotifyUploadFailed raises nothing during this window.
        /// </summary>
        public bool IsCancelPenidng
        {
            get
            {
                return (_isCancelledInitiated == true && IsCancelled == false);
            }
        }

        /// <summary>
        /// Only requests the cancel: it sets the flag and aborts the request found in _dicContext.
        /// The worker threads notice the flag at their next check, and the abort makes a blocked
        /// write or a pending response fail on the thread that owns it.
        /// </summary>
        public void CancelUpload()
        {
            try
            {
                LogManager.Trace("HHtpFileUploader::CancelUpload",
                    TraceCategoryType.Information,
                    "Started - identifier", this._file.Identifier);
                // Set before the abort so that whichever step sees the aborted request also sees
                // the flag, and treats the failure as a cancel instead of reporting UploadFailed.
                _isCancelledInitiated = true;

                // _dicContext is null before the first StartUpload, and the entry is gone after
                // ClearContextDetails. In those cases only the flag is set, and the cancel is
                // picked up at the next check.
                if (_dicContext != null && _dicContext.ContainsKey("WebRequest"))
                {

                    // This is the request that StartUpload stored in the context. Abort makes
                    // GetRequestStream, a stream write, or the pending BeginGetResponse end in an
                    // exception on its own thread.
                    HttpWebRequest request = (HttpWebRequest)_dicContext["WebRequest"];
                    if (request != null)
                    {
                        LogManager.Trace("HHtpFileUploader::CancelUpload",
                    TraceCategoryType.Information,
                    "Before Abort - identifier", this._file.Identifier);
                        request.Abort();
                    }

                }
            }
            catch (Exception ex)
            {
                // Errors raised by the abort are logged, and the cancel flag stays set.
                Cyvaro.FrameWork.LogManagement.LogManager.Trace("HHtpFileUploader::CancelUpload",
                    ex,
                    "identifier", this._file.Identifier);
            }

            
        }


        /// <summary>
        /// Reports the item's failure to the status-change endpoint with a single GET that is only
        /// begun, never waited on. The reply goes to StatusChangeCallBack, whose body is empty.
        /// </summary>
        public void ItemFailed()
        {
            LogManager.Trace("HTTPFileuploader::ItemFailed", TraceCategoryType.Information,
            "UserFileIndentifiaction", this._file.Identifier,
            "StartFileIndex", this._dataSent.ToString(),
            "orderid", this._file.OrderID.ToString(),
            "itemid", this._file.OrderItemID.ToString());

            // The query carries the order, item, vault, activity and total file size, together
            // with fixed StatusID, RMode and failedattempt values. The values are concatenated as
            // they are.
            string queryString = "OrderItemID=" + this._file.OrderItemID.ToString()
                + "&StatusID=6"
                + "&OID=" + this._file.OrderID + "&VaultID=" + this._file.VaultID
                + "&OrderactivityID=" + this._file.OrderActivityID + "&RMode=0"
                + "&Length=" + this._file.FileSize
                + "&failedattempt=0";
            try
            {
                if (!string.IsNullOrEmpty(this._statuschangerUrl))
                {
                    string url = this._statuschangerUrl + "?" + queryString;
                    // A malformed address makes the Uri constructor throw, and the catch below
                    // logs it. Problems that occur after the request has been begun surface only
                    // in StatusChangeCallBack.
                    HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new Uri(url));
                    webRequest.Method = "GET";
                    webRequest.BeginGetResponse(new AsyncCallback(StatusChangeCallBack), (object)webRequest);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("HTTPFileuploader::ItemFailed", ex, "UserFileIndentifiaction", this._file.Identifier,
            "StartFileIndex", this._dataSent.ToString(),
            "orderid", this._file.OrderID.ToString(),
            "itemid", this._file.OrderItemID.ToString());
            }
            

        }

        /// <summary>
        /// Receives the status-change reply begun by ItemFailed.
        /// </summary>
        private void StatusChangeCallBack(IAsyncResult asynchronousResult)
        {
            //Can be implemented as per requirement.
        }

        /// <summary>
        /// Sends one piece. It picks the vault, builds the piece URL from the current offsets,
        /// creates the POST and passes it to Write2Stream, which writes the body and starts the
        /// response wait. It returns quietly if IsCancelled is already true, and returns with
        /// IsCancelled set if a cancel arrives during setup.
        /// </summary>
        private void StartUpload(long datasent)
        {
            LogManager.Trace("HTTPFileUploader::StartUpload", TraceCategoryType.Information,
                "StartFileIndex", this._dataSent.ToString(),
                "orderid", this._file.OrderID.ToString(),
                "itemid", this._file.OrderItemID.ToString(),
                "FileName", this._file.FileName,
                "UserFileIDentifier", this._file.Identifier);
            try
            {
                if (IsCancelled == true)
                {
                    // After a cancel has been observed, IsCancelled stays true. Only the public
                    // start paths reset it, so only they can resume the upload.
                    return;
                }

                bool isLastChunk = false;

                // True only at offset 0, so a segment that starts in the middle of the file never
                // sends the first-piece flag as true.
                bool isfirstChunk = this._dataSent == 0;

                // A percent sign in the name is replaced on the shared UserFile itself. The change
                // therefore also affects the traces and the FILENAME header of every later piece.
                if (_file.FileName.IndexOf("%") >= 0)
                {
                    _file.FileName = _file.FileName.Replace("%", "&#37");
                }

                // Both vault blocks index the list with _currValutindex. If a list is given, the
                // index must be valid; otherwise the outer catch logs the error and no piece is
                // sent.
                if (this._vaultCollection != null)
                {
                    this._file.VaultID = this._vaultCollection[this._currValutindex].VaultID;
                }

                if (this._vaultCollection != null)
                {
                    // The vault's domain is substituted only where FileURL contains "/vault/". A
                    // URL without that segment is used unchanged.
                    this.UploadUrl = this._file.FileURL.Replace("/vault/",
                        "/" + this._vaultCollection[this._currValutindex].domainName + "/");
                    this._file.VaultID = this._vaultCollection[this._currValutindex].VaultID;
                }
                else
                {
                    // Without a vault list, the file's own UploadURL is used and VaultID keeps
                    // whatever value it already had.
                    this.UploadUrl = this._file.UploadURL;
                }

               // Decides whether this piece is the last one. The piece size is ChunkSize or
               // whatever remains of the segment, whichever is smaller. With FileSize 1000000,
               // _dataSent 900000 and _dataLength - _dataSent 100000, that gives 900000 +
               // 100000 >= 1000000, so it is true.
               isLastChunk = _dataSent + (ChunkSize > (_dataLength - _dataSent) ?
                    (_dataLength - _dataSent) : ChunkSize) >= _file.FileSize;

               LogManager.Trace("HTTPFileUploader::StartUpload", TraceCategoryType.Information,
                "StartFileIndex", this._dataSent.ToString(),
                "orderid", this._file.OrderID.ToString(),
                "itemid", this._file.OrderItemID.ToString(),
                "FileName", this._file.FileName,
                "UserFileIDentifier", this._file.Identifier);
               // The session ID comes from the parent file when this segment belongs to one, and
               // from the segment itself otherwise.
               string ssIDstring = string.Empty;
               if (this._file.ParentUserFile != null)
               {
                   ssIDstring = this._file.ParentUserFile.SessionID;
               }
               else
               {
                   ssIDstring = this._file.SessionID;
               }
               // UploadUrl is a composite format string: {0} is _dataSent, {1} the last-piece
               // flag, {2} the first-piece flag, {3} the VaultID and {4} the session ID. The flags
               // format as True or False. A bad format or URI throws into the outer catch, which
               // only logs it.
               Uri targetuploadurl = new Uri(string.Format(this.UploadUrl,
                   this._dataSent,
                   isLastChunk,
                   isfirstChunk,
                   this._file.VaultID
                   , ssIDstring));
               // Process-wide setting: -1 means idle connections are never closed on a timer. It
               // affects every ServicePoint created afterwards, not only this uploader's.
               ServicePointManager.MaxServicePointIdleTime = -1;
               HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(targetuploadurl);
               webRequest.Method = "POST";
               // A cancel requested during setup stops the piece here, before any bytes are sent.
               // Setting IsCancelled may itself replay a parked start.
               if (this._isCancelledInitiated == true)
               {
                   this.IsCancelled = true;
                   return;
               }
               
               // This context reaches _dicContext only after the second cancel check. From then on
               // CancelUpload and TimeoutCallback can abort the request. The currentVaultID entry
               // is only recorded.
               Dictionary<string, object> context = new Dictionary<string, object>();
               context["WebRequest"] = webRequest;
               context["currentVaultID"] = this._file.VaultID;

               LogManager.Trace("HTTPFileUploader::StartUpload", TraceCategoryType.Information,
                "Before - BeginGetRequestStream - StartFileIndex", this._dataSent.ToString(),
                "orderid", this._file.OrderID.ToString(),
                "itemid", this._file.OrderItemID.ToString(),
                "FileName", this._file.FileName,
                "UserFileIDentifier", this._file.Identifier);

               // Last check before the request is published. A cancel that arrives after this
               // point is handled by aborting the request instead.
               if (this._isCancelledInitiated == true)
               {
                   this.IsCancelled = true;
                   return;
               }

               _dicContext = context;
               try
               {
                   // Write2Stream handles its own errors. An exception that reaches this catch
                   // comes from code outside its try, such as its final trace, or from inside its
                   // catch block, such as an exception thrown by an UploadFailed handler.
                   Write2Stream(webRequest);
               }
               catch (Exception ex1)
               {
                   // If a cancel is in flight, the exception is treated as the cancel taking
                   // effect rather than as a failure.
                   if (this._isCancelledInitiated == true)
                   {
                       this.IsCancelled = true;
                       return;
                   }

                   LogManager.Trace("HTTPFileUploader::StartUpload - Inside ",
                            ex1,

                            "StartFileIndex", this._dataSent.ToString(),
                            "orderid", this._file.OrderID.ToString(),
                            "itemid", this._file.OrderItemID.ToString(),
                            "FileName", this._file.FileName,
                            "UserFileIDentifier", this._file.Identifier);
                   // Stores the message and raises UploadFailed unless a cancel is still pending.
                   NotifyUploadFailedAsync(ex1.Message);
               }
            }          
            catch (Exception ex)
            {
                // Failures while preparing the piece, such as a bad vault index or a bad URL, are
                // only logged. No event is raised and the chain of pieces stops.
                LogManager.Trace("HTTPFileUploader::StartUpload ",
                       ex,

                       "StartFileIndex", this._dataSent.ToString(),
                       "orderid", this._file.OrderID.ToString(),
                       "itemid", this._file.OrderItemID.ToString(),
                       "FileName", this._file.FileName,
                       "UserFileIDentifier", this._file.Identifier);
            }
        }

        /// <summary>
        /// Standalone helper that the upload methods do not call. It reads up to FileSize
        /// characters of decoded text, not raw bytes, from the named file and writes the count and
        /// the text to the console.
        /// </summary>
        public void ReadFile(string FileName, int FileSize)
        {
            char[] fileContents = new char[FileSize];
            // Closing the reader below also closes the FileStream it wraps.
            StreamReader charIn = new StreamReader(new FileStream(FileName, FileMode.Open, FileAccess.Read));
            int bytesRead = charIn.ReadBlock(fileContents, 0, FileSize);
            Console.Write("Total Bytes Read = " + bytesRead + "\n");
            // The array always has FileSize slots, so a shorter file leaves trailing '\0'
            // characters in the printed string.
            string s = new string(fileContents);
            Console.WriteLine(s);
            charIn.Close();
        }



        #endregion
        #region progress updating events

        /// <summary>
        /// Called by Write2Stream after each piece. Progress is measured from the segment's start:
        /// StartFileIndex 1048576 and CurrentFileIndex 1572864 give BytesUploaded 524288. A cancel
        /// in flight is turned into IsCancelled instead, and nothing is updated.
        /// </summary>
        void OnProgressChanged()
        {
            if (_isCancelledInitiated == true)
            {
                this.IsCancelled = true;
                return;
            }
                _file.BytesUploaded = (_file.CurrentFileIndex - _file.StartFileIndex);
            
        }
        #endregion
        #region Spacial Characters

        /// <summary>
        /// Replaces special characters in a string and returns the replaced string
        /// </summary>
        /// <param name="spChars">String that contains special characters</param>
        /// <returns>Replace string</returns>
        string ReplaceSpacialCharacters(string spChars) {
			// Each replacement works on the result of the one before, so their order matters:
			// "&#38;#37;" becomes "&#37;" at the ampersand step and then "%" at the percent step.
			spChars = spChars.Replace("&#43;", "+");
			spChars = spChars.Replace("&#36;", "$");
			spChars = spChars.Replace("&#38;", "&");
			spChars = spChars.Replace("&#44;", ",");
			spChars = spChars.Replace("&#47;", "/");
			spChars = spChars.Replace("&#58;", ":");
			spChars = spChars.Replace("&#59;", ";");
			spChars = spChars.Replace("&#61;", "=");
			spChars = spChars.Replace("&#63;", "?");
			spChars = spChars.Replace("&#64;", "@");
			spChars = spChars.Replace("&#34;", "?");
			spChars = spChars.Replace("&#60;", "<");
			spChars = spChars.Replace("&#62;", ">");
			spChars = spChars.Replace("&#35;", "#");
			spChars = spChars.Replace("&#37;", "%");
			spChars = spChars.Replace("&#123;", "{");
			spChars = spChars.Replace("&#125;", "}");
			spChars = spChars.Replace("&#124;", "|");
			spChars = spChars.Replace("&#92;", "\\");
			spChars = spChars.Replace("&#94;", "^");
			spChars = spChars.Replace("&#126;", "~");
			spChars = spChars.Replace("&#91;", "[");
			spChars = spChars.Replace("&#93;", "]");
			spChars = spChars.Replace("&#96;", "`");
			// Every apostrophe left in the string is then expanded to four, so O'Neil becomes
			// O''''Neil.
			spChars = this.ReplaceSingleQuote(spChars, 4);

			return spChars;
		}
		#endregion
        #region ReplaceSigleQuotes
        /// <summary>
        /// Replaces single quotes in a string and returns the replaced string
        /// </summary>
        /// <param name="inputValue">String that contains single quotes</param>
        /// <param name="numQuotes">Number of single quotes</param>
        /// <returns>Replaced string value</returns>
        string ReplaceSingleQuote(string inputValue, int numQuotes) {
			// Builds a run of numQuotes apostrophes. A value of 0 or less gives an empty run, and
			// the Replace below then deletes every apostrophe.
			string strQuery = "";
			for (int qCount = 1; qCount <= numQuotes; qCount++) {
				strQuery = strQuery + "'";
			}   
			string dSflString = inputValue.Replace("'", strQuery);
			return dSflString;
		}
		#endregion

        /// <summary>
        /// Runs synchronously on the calling thread despite its name. It stores the message in
        /// ErrorMessage and then raises UploadFailed through NotifyUploadFailed, so exceptions
        /// thrown by handlers reach the caller.
        /// </summary>
        private void NotifyUploadFailedAsync(string message)
        {
            LogManager.Trace("HTTPFileUploader::NotifyUploadFailedAsync", TraceCategoryType.Information,
              "Started -StartIdx", this._dataSent.ToString(),
              "orderid", this._file.OrderID.ToString(),
              "itemid", this._file.OrderItemID.ToString(),
              "FileName", this._file.FileName,
              "UserFileIDentifier", this._file.Identifier);
            ErrorMessage = message;
            this.NotifyUploadFailed(this);
        }
        	#region NotifyUploadFailed
        /// <summary>
        /// Raises the UploadFailed event unless a cancel is pending
        /// </summary>
        /// <param name="sender">HttpFileUploader that failed</param>
        private void NotifyUploadFailed(object sender)
        {
            // Every call in this class passes this instance as the sender. IsCancelPenidng becomes
            // false once a step has set IsCancelled to true, so a cancel that has already been
            // observed no longer holds the event back.
            HttpFileUploader httpUploader = (HttpFileUploader)sender;
            if (httpUploader.IsCancelPenidng)
            {
                return;
            }
           
            LogManager.Trace("HTTPFileUploader::NotifyUploadFailed", TraceCategoryType.Information,
            "Started -StartIdx", httpUploader._dataSent.ToString(),
            "orderid", httpUploader._file.OrderID.ToString(),
            "itemid", httpUploader._file.OrderItemID.ToString(),
            "FileName", httpUploader._file.FileName,
            "UserFileIDentifier", httpUploader._file.Identifier);
            // The event is raised on whichever thread reports the failure: the caller's, the
            // response callback's, or the pool thread running a timeout retry.
            if (httpUploader.UploadFailed != null)
            {
                httpUploader.UploadFailed(httpUploader, EventArgs.Empty);
            }
            LogManager.Trace("HTTPFileUploader::NotifyUploadFailed", TraceCategoryType.Information,
            "Leaving -StartIdx", httpUploader._dataSent.ToString(),
            "orderid", httpUploader._file.OrderID.ToString(),
            "itemid", httpUploader._file.OrderItemID.ToString(),
            "FileName", httpUploader._file.FileName,
            "UserFileIDentifier", httpUploader._file.Identifier);
        }

        #endregion

        /// <summary>
        /// Sends one piece synchronously, then starts the response wait. It sets the content length
        /// and headers and opens the request stream. It copies min(ChunkSize, _dataLength -
        /// _dataSent) bytes from the file, starting at offset _dataSent, in buffer-sized reads, and
        /// advances both counters. Finally it closes the body and registers
        /// ReadHttpResponseCallback, plus a DefaultTimeout watch that calls TimeoutCallback.
        /// </summary>
        private void Write2Stream(HttpWebRequest webRequest)
        {
            // bytesSent counts only this piece's bytes and is the amount every rollback subtracts;
            // i is the size of the most recent read.
            int i = 0, bytesSent = 0;
            byte[] buff;
            Stream writeStream = null;
            long length  = 0;
            // Tells the catch whether CurrentFileIndex already includes this piece, so that it is
            // undone only in that case; _dataSent is undone either way.
            bool indexAdvanced = false;
            FileStream streamFile = null;
            try
            {
                #region setting http headers
                #region Log

                LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                "Context[WebRequest] - orderid", this._file.OrderID.ToString(),
                "itemid", this._file.OrderItemID.ToString(),
                "FileName", this._file.FileName,
                "UserFileIDentifier", this._file.Identifier,
                "ChunkSize", HttpFileUploader.ChunkSize.ToString());

                #endregion
                webRequest.ContentType = "multipart/form-data";
                // With write buffering off, the body goes straight to the connection.
                // ContentLength must therefore be set before GetRequestStream, and exactly that
                // many bytes must be written before the stream is closed.
                webRequest.AllowWriteStreamBuffering = false;
                // Example: with 300000 bytes left, this piece carries 262144 and the next carries
                // 37856. With 200000 left, a single piece carries all 200000.
                if ((_dataLength - _dataSent) >= ChunkSize)
                {
                    webRequest.ContentLength = ChunkSize;
                    length = ChunkSize;
                }
                else
                {
                    webRequest.ContentLength = _dataLength - _dataSent;
                    length = (_dataLength - _dataSent);
                }

                // UrlEncodeUnicode escapes non-ASCII characters as %uXXXX so the name fits in a
                // header. The size, item and token are sent as plain header values.
                webRequest.Headers["FILENAME"] = System.Web.HttpUtility.UrlEncodeUnicode(this._file.FileName);
                webRequest.Headers["TOTALFILESIZE"] = this._file.FileSize.ToString();
                webRequest.Headers["ORDERITEMID"] = _file.OrderItemID.ToString();
                string securityToken = string.Empty;
                // CommonUtils derives the token from OrderID and OrderItemID, and it is sent
                // unchanged in the TOKEN header.
                CommonUtils.CreateSecurityToken(_file.OrderID, _file.OrderItemID, out securityToken);
                webRequest.Headers["TOKEN"] = securityToken;
                

                // Opens the connection and sends the headers. Failures here, including an abort
                // from CancelUpload, go to the catch below before any bytes have been counted.
                writeStream = webRequest.GetRequestStream();

                #region Log
                LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,

                    "After Context[WebRequest] - orderid", this._file.OrderID.ToString(),
                    "itemid", this._file.OrderItemID.ToString(),
                    "FileName", this._file.FileName,
                    "UserFileIDentifier", this._file.Identifier
                    );
                #endregion

                // The buffer holds 131072 bytes, so a full piece needs two reads.
                buff = new byte[this._bufferSize];

                #region Synchro Start
                if (this._isCancelledInitiated == true)
                {
                    this.IsCancelled = true;
                    return;
                }
                #endregion

                // Only times the file read and the network write, for the trace written after the
                // loop.
                HighResolutionClock clock = new HighResolutionClock();
                clock.Start();
                
                #region Log
                LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                "Before Lock Started  - StartFileIndex", "");
                #endregion

                // The file is reopened for every piece. FileShare.ReadWrite allows the open to
                // succeed while other handles, including writers, have the file open.
                streamFile = new FileStream(this._file._filePath, 
                    FileMode.Open, FileAccess.Read ,FileShare.ReadWrite);
                #region Log
                LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                "Inside lock Started  - StartFileIndex", this._dataSent.ToString(),
                "orderid", this._file.OrderID.ToString(),
                "itemid", this._file.OrderItemID.ToString(),
                "FileName", this._file.FileName,
                "UserFileIDentifier", this._file.Identifier);
                #endregion
                if (this._dataSent >= 0)
                {
                    #region Log

                    LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                    "Before Seek Started  - StartFileIndex", this._dataSent.ToString(),
                    "orderid", this._file.OrderID.ToString(),
                    "itemid", this._file.OrderItemID.ToString(),
                    "FileName", this._file.FileName,
                    "UserFileIDentifier", this._file.Identifier);

                    #endregion
                    // Seeking to the absolute offset is what makes a retry resend the correct
                    // bytes after a rollback has moved _dataSent back.
                    streamFile.Seek(this._dataSent, System.IO.SeekOrigin.Begin);
                    #region Log

                    LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                    "After Seek Started  - StartFileIndex", this._dataSent.ToString(),
                    "orderid", this._file.OrderID.ToString(),
                    "itemid", this._file.OrderItemID.ToString(),
                    "FileName", this._file.FileName,
                    "UserFileIDentifier", this._file.Identifier);

                    #endregion
                }
                if (this._isCancelledInitiated == true)
                {
                    this.IsCancelled = true;
                    return;
                }
                bool breakNow = false;
                #region Log

                LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                    "Before WriteLoop- StartFileIndex", this._dataSent.ToString(),
                    "orderid", this._file.OrderID.ToString(),
                    "itemid", this._file.OrderItemID.ToString(),
                    "FileName", this._file.FileName,
                    "UserFileIDentifier", this._file.Identifier);

                #endregion
                long length2write = 0;
                // Besides the exits inside the loop, the loop requires the file's State to differ
                // from Error and the file not to be deleted. A segment left in Error therefore
                // sends no bytes until its State is changed.
                while (!breakNow && this._file.State != Constants.FileStates.Error
                    && (this._file.IsDeleted == false))
                {

                    if ((_dataLength - _dataSent) == 0)
                    {
                        break;
                    }

                    // length2write is the smaller of the buffer size and the bytes this piece
                    // still owes. With a length of 262144 it takes the values 131072, 131072 and
                    // then 0, which ends the loop.
                    if (length - bytesSent > buff.Length)
                    {
                        length2write = buff.Length;
                    }
                    else
                    {
                        length2write = length - bytesSent;
                    }

                    if (length2write > 0)
                    {
                        i = streamFile.Read(buff, 0, (int)length2write);
                    }
                    else
                    {
                        breakNow = true;
                        break;
                    }

                    // Checked after the read and before the write, so a cancel returns without
                    // sending that buffer and without registering a response wait; no callback
                    // follows for this piece.
                    if (this._isCancelledInitiated == true)
                    {
                        this.IsCancelled = true;
                        LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                    "Inside IsCancelled - StartFileIndex", this._dataSent.ToString(),
                    "orderid", this._file.OrderID.ToString(),
                    "itemid", this._file.OrderItemID.ToString(),
                    "FileName", this._file.FileName,
                    "UserFileIDentifier", this._file.Identifier);
                        return;
                    }

                    if (i > 0)
                    {
                        //putting stuff into bits
                        writeStream.Write(buff, 0, i);
                        // Flushing after every write pushes each buffer onto the connection
                        // immediately instead of letting it collect in the stream.
                        writeStream.Flush();
                        // _dataSent moves forward before the server confirms the piece. The
                        // response handlers and TimeoutCallback subtract bytesSent to undo this
                        // when the piece does not succeed.
                        _dataSent += i;
                        bytesSent += i;
                    }
                    else
                    {
                        breakNow = true;
                        break;
                    }
                }
                #region Log

                LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                    "After WriteLoop- StartFileIndex", this._dataSent.ToString(),
                    "orderid", this._file.OrderID.ToString(),
                    "itemid", this._file.OrderItemID.ToString(),
                    "FileName", this._file.FileName,
                    "UserFileIDentifier", this._file.Identifier);

                #endregion

                // CurrentFileIndex is advanced once per piece, by the whole bytesSent, after the
                // loop has finished.
                if (bytesSent > 0)
                {
                    this._file.CurrentFileIndex += bytesSent;
                    indexAdvanced = true;
                }

                if (streamFile != null)
                {
                    streamFile.Close();
                    streamFile = null;
                }

                clock.End();
                double actval = clock.GetTimeDifference();
                #region Log
                LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                    "outsidelock- StartFileIndex", this._dataSent.ToString(),
                    "orderid", this._file.OrderID.ToString(),
                    "itemid", this._file.OrderItemID.ToString(),
                    "FileName", this._file.FileName,
                    "UserFileIDentifier", this._file.Identifier,
                    "Write Stream Lock - time taken for:",actval.ToString() );
                #endregion
                #endregion Synchro End

                //stream is not required anymore
                buff = null;
                // Closing the request stream completes the body. If fewer bytes than ContentLength
                // were written, the close throws and control goes to the catch, which rolls the
                // piece back.
                writeStream.Close();
                try
                {
                    // Errors from the progress update are logged and do not fail the piece.
                    this.OnProgressChanged();
                }
                catch (Exception ex)
                {
                    LogManager.Trace("HTTPFileUploader::Write2Stream - Inside",
                            ex,

                            "StartFileIndex", this._dataSent.ToString(),
                            "orderid", this._file.OrderID.ToString(),
                            "itemid", this._file.OrderItemID.ToString(),
                            "FileName", this._file.FileName,
                            "UserFileIDentifier", this._file.Identifier);
                }
               
                // This per-piece dictionary is the state that ReadHttpResponseCallback and
                // TimeoutCallback receive. BytesSentInReuqest is the amount they roll back, and
                // HttpFileUploadHandler identifies the instance to update.
                Dictionary<string, object> dictContext = new Dictionary<string, object>();
                dictContext.Add("WebRequest", webRequest);
                dictContext.Add("BytesSentInReuqest", bytesSent);
                dictContext.Add("HttpFileUploadHandler", this);
                IAsyncResult async = webRequest.BeginGetResponse(new AsyncCallback(ReadHttpResponseCallback), dictContext);
                // The AsyncResult entry is added only after BeginGetResponse returns. A callback
                // that runs earlier finds the entry missing and skips the comparison that uses it.
                dictContext.Add("AsyncResult", async);
                // Waits once on the response's handle for DefaultTimeout milliseconds. If the
                // response completes first, TimeoutCallback receives timedOut false and does
                // nothing; otherwise it aborts the request and queues a resend.
                ThreadPool.RegisterWaitForSingleObject(async.AsyncWaitHandle,
                       new WaitOrTimerCallback(TimeoutCallback), dictContext,
                       HttpFileUploader.DefaultTimeout, true);
                LogManager.Trace("Write2Stream FileName: ", TraceCategoryType.Information, webRequest.Headers["FILENAME"] + " File Size: " + webRequest.Headers["TOTALFILESIZE"] + "Data Sent Value: " + this._dataSent
                                                      ,"FileName",this._file.FileName,"UserFileIDentifier", this._file.Identifier);
            }
            catch (Exception ex)
            {
                // Reached when any step above fails, such as GetRequestStream, opening the file, a
                // body write or the close of the request stream.
                LogManager.Trace("HTTPFileUploader::Write2Stream", ex,
                    "StartFileIndex", this._dataSent.ToString(),
                    "orderid", this._file.OrderID.ToString(),
                    "itemid", this._file.OrderItemID.ToString(),
                    "FileName", this._file.FileName,
                    "UserFileIDentifier", this._file.Identifier);
                
                 // On a write error, both counters are moved back by this piece's bytes and
                 // CurrentFileIndex is clamped at 0, unless this was a cancel.
                 if(this._isCancelledInitiated == true)
                            {
                                // The IsCancelled setter may replay a parked start from here.
                                this.IsCancelled = true;
                            }
                            else
                            {
                                if (indexAdvanced)
                                {
                                    this._file.CurrentFileIndex -= bytesSent;
                                }
                                this._dataSent -= bytesSent;

                                if (this._file.CurrentFileIndex < 0)
                                {
                                    this._file.CurrentFileIndex = 0;
                                }
                            }

                            // Called in both branches. After the cancel branch IsCancelled is
                            // true, so IsCancelPenidng is false and UploadFailed is still raised.
                            this.NotifyUploadFailedAsync( ex.Message);
            }

            try
            {
                // Covers the case where the catch ran before the normal close; on the normal path
                // the local was already set to null.
                if (streamFile != null)
                {
                    streamFile.Close();
                    streamFile = null;
                }
            }
            catch (Exception) { }

            LogManager.Trace("HTTPFileUploader::Write2Stream", TraceCategoryType.Information,
                    "Leaving Write2Stream- StartFileIndex", this._dataSent.ToString(),
                    "orderid", this._file.OrderID.ToString(),
                    "itemid", this._file.OrderItemID.ToString(),
                    "FileName", this._file.FileName,
                    "UserFileIDentifier", this._file.Identifier);
        }

        private void ExecuteGetOrderDetails(object state)
        {
        }

        #region ReadHttpResponseCallback
        /// <summary>
        /// Callback method when a http response get completed
        /// </summary>
        /// <param name="asynchronousResult">Async result carrying the upload context</param>
        private void ReadHttpResponseCallback(IAsyncResult asynchronousResult)
        {

            // Runs on a pool thread when the piece's response completes or the request is aborted.
            // It reads the reply and rolls the counters back on an error reply or an exception. It
            // then clears the request from _dicContext and either sends the next piece, reports a
            // failure, or raises UploadFinished.
            Dictionary<string, object> context = (Dictionary<string,object>)asynchronousResult.AsyncState;
            // A request aborted by TimeoutCallback has already been rolled back and retried there.
            if (context.ContainsKey("TimedOut"))
            {
                // Returning here leaves _dicContext, the counters and the file's State exactly as
                // TimeoutCallback set them.
                return;
            }
            HttpFileUploader httpUploader = null;
            IAsyncResult readCallbackasynresult = null;
            if (context.ContainsKey("AsyncResult"))
            {
                readCallbackasynresult = (IAsyncResult)context["AsyncResult"];
            }
            if(readCallbackasynresult != null && readCallbackasynresult != asynchronousResult)
            {
                LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                    "Both Async Result not matching", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier,
                    "IAsyncResult::IsCompleted", asynchronousResult.IsCompleted.ToString());
             }

            if (context.ContainsKey("HttpFileUploadHandler"))
            {
                // The uploader is read from the context rather than taken from this, so the
                // instance updated is the one that sent the piece.
                httpUploader = (HttpFileUploader)context["HttpFileUploadHandler"];
            }

            if (context.ContainsKey("HttpFileUploadHandler"))
            {
                httpUploader = (HttpFileUploader)context["HttpFileUploadHandler"];
            }

            LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                "Started  - StartFileIndex",httpUploader._dataSent.ToString(),
                "orderid", httpUploader._file.OrderID.ToString(),
                "itemid", httpUploader._file.OrderItemID.ToString(),
                "FileName", httpUploader._file.FileName,
                "UserFileIDentifier", httpUploader._file.Identifier,
                "IAsyncResult::IsCompleted", asynchronousResult.IsCompleted.ToString());
            // A cancel seen here returns before EndGetResponse and before any rollback, so the
            // counters still include the piece as sent.
            if (httpUploader._isCancelledInitiated == true)
            {
                httpUploader.IsCancelled = true;
                return;
            }
            
            bool throwException = false;
            
            int bytesSent = 0;
            HttpWebRequest webRequest = null;
            if(context.ContainsKey("BytesSentInReuqest"))
            {
                // Stays 0 when the key is missing. The exception handler below treats 0 as an
                // unknown amount and undoes a whole ChunkSize.
                bytesSent = (int)context["BytesSentInReuqest"];
            }

            if (context.ContainsKey("WebRequest"))
            {
                 webRequest = (HttpWebRequest)context["WebRequest"];
            }

            HttpWebResponse response = null;
           

            //Handled For File is being accessed by another process - File corrupted connection reset
            try
            {
                LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                    "In Try block  - StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier,
                    "bytesSentinRequest", bytesSent.ToString());
                // IsCancelled alone, without a new cancel request, also ends the callback here
                // without touching the counters.
                if (httpUploader.IsCancelled == true)
                {
                    return;
                }
                
                // EndGetResponse throws a WebException for an aborted request or an error status
                // code. That sends control to the catch, which rolls this piece back and marks the
                // file as Error.
                response = (HttpWebResponse)webRequest.EndGetResponse(asynchronousResult);
                LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                    "Before StreamReader- StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier);
                StreamReader strreader = new StreamReader(response.GetResponseStream());
                // Checked again after the response arrives, because CancelUpload may have run
                // while the pool thread was waiting.
                if (httpUploader._isCancelledInitiated == true)
                {
                    httpUploader.IsCancelled = true;
                    LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                        "IsCancelled True- StartFileIndex", httpUploader._dataSent.ToString(),
                        "orderid", httpUploader._file.OrderID.ToString(),
                        "itemid", httpUploader._file.OrderItemID.ToString(),
                        "FileName", httpUploader._file.FileName,
                        "UserFileIDentifier", httpUploader._file.Identifier);
                    return;
                }
                string responseString = strreader.ReadToEnd();
                LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                    " Dump Response - StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier,
                    "responsestring", responseString);

                // An empty body is neither an error nor a position report, so the piece counts as
                // accepted and the next one follows.
                if (responseString != string.Empty)
                {
                    if (httpUploader._isCancelledInitiated == true)
                    {
                        httpUploader.IsCancelled = true;
                        return;
                    }
                            // The response counts as an error only when it starts with "Error".
                            bool blIsErrMsg = responseString.StartsWith("Error");

                            // An error reply is logged twice: once with the piece details and once
                            // under the general category.
                            if (responseString != string.Empty && blIsErrMsg == true)
                            {
                                LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                                "Inside Error - StartFileIndex", httpUploader._dataSent.ToString(),
                                "orderid", httpUploader._file.OrderID.ToString(),
                                "itemid", httpUploader._file.OrderItemID.ToString(),
                                "FileName", httpUploader._file.FileName,
                                "UserFileIDentifier", httpUploader._file.Identifier,
                                "responsestring", responseString);
                                LogManager.Trace("Server Response Error :", TraceCategoryType.General, responseString);

                                // While a cancel is in flight the counters and the State are left
                                // alone; the cancel checks after the finally then end the method.
                                if (httpUploader._isCancelledInitiated == true)
                                {
                                }
                                else
                                {
                                    // Example: _dataSent 524288 after a piece of 262144 bytes goes
                                    // back to 262144, so a later restart resends the same bytes.
                                    // State Error then routes control to the failure branch below.
                                    if (bytesSent > 0)
                                    {
                                        httpUploader._file.CurrentFileIndex -= bytesSent;
                                        httpUploader._dataSent -= bytesSent;
                                    }

                                    if (httpUploader._file.CurrentFileIndex < 0)
                                    {
                                        httpUploader._file.CurrentFileIndex = 0;
                                    }

                                    httpUploader._file.State = Constants.FileStates.Error;
                                }
                            }
                            else
                            {
                                long responsestartidx = 0;
                                long responseendidx = 0;

                                // Any other body is parsed for SI: and EI: positions. In this
                                // handler a match is only logged and a mismatch changes nothing,
                                // whereas ProcessResponse moves both counters to the server's end
                                // index.
                                bool responsecretval = this.ParseResponseText(httpUploader, responseString,
                                    out responsestartidx, out responseendidx);

                                if (responsecretval == true)
                                {
                                    if (httpUploader._dataSent == responseendidx)
                                    {
                                        LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                                        "ResponseEndIdx and ActualEndidx are matching - ResponseStartIdx", responsestartidx.ToString(),
                                        "ResponseEndIdx", responseendidx.ToString(),
                                        "ActualStartIdx", httpUploader._dataSent.ToString(),
                                        "orderid", httpUploader._file.OrderID.ToString(),
                                        "itemid", httpUploader._file.OrderItemID.ToString(),
                                        "FileName", httpUploader._file.FileName,
                                        "UserFileIDentifier", httpUploader._file.Identifier);
                                    }
                                }
                            }
                }

                if (strreader != null)
                {
                    strreader.Close();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", ex,
                    " StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier,
                    "bytesSent", bytesSent.ToString());
                // Marks the piece as failed, so the code after the finally takes the failure
                // branch instead of sending the next piece.
                throwException = true;
				//Micro UL
				try
                {
                    // With no byte count, a whole ChunkSize is taken back and both counters are
                    // floored at 0; for example, a _dataSent of 100000 becomes 0.
                    if (bytesSent == 0)
                    {
                        httpUploader._file.CurrentFileIndex -= ChunkSize;
                        httpUploader._dataSent -= ChunkSize;

                        if (httpUploader._file.CurrentFileIndex < 0)
                        {
                            httpUploader._file.CurrentFileIndex = 0;
                        }

                        if (httpUploader._dataSent < 0)
                        {
                            httpUploader._dataSent = 0;
                        }
                    }
                    // With a known count only this piece is undone, and then only CurrentFileIndex
                    // is floored at 0.
                    if (bytesSent > 0)
                    {
                        httpUploader._file.CurrentFileIndex -= bytesSent;
                        httpUploader._dataSent -= bytesSent;
                    }

                    if (httpUploader._file.CurrentFileIndex < 0)
                    {
                        httpUploader._file.CurrentFileIndex = 0;
                    }

                    // Setting State to Error also stops the Write2Stream loop for this file until
                    // the State is changed.
                    httpUploader._file.State = Constants.FileStates.Error;
                }
                catch (Exception)
                {
                    // Failures during the rollback itself are logged under the original exception,
                    // and the method goes on to the finally.
                    LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", ex,
                    "Constants.FileStates.Error - StartFileIndex",httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier);
                }
            }
            finally
            {
                LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                    "DataSent- StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "DataSent", bytesSent.ToString(),
                    "UserFileIDentifier", httpUploader._file.Identifier);

                if (response != null)
                {
                    response.Close();
                }

                // Removes the request from _dicContext, so a later CancelUpload has nothing to
                // abort until the next piece stores a new request.
                httpUploader.ClearContextDetails();
            }

            // Compares the absolute offset with the segment end. After a successful last piece,
            // _dataSent equals _dataLength and UploadFinished is raised.
            if (httpUploader._dataSent < httpUploader._dataLength)
            {
                if (httpUploader._file.State != Constants.FileStates.Error
                    && throwException == false)
                {
                    LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                    "Beore StartUpload- StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier);
                    // Last cancel check before the next piece. The next piece is then sent from
                    // this callback's thread, so each piece is started from the callback of the
                    // one before it.
                    if (httpUploader._isCancelledInitiated == true)
                    {
                        httpUploader.IsCancelled = true;
                        return;
                    }
                    //Start the Next part of the file
                    httpUploader.StartUpload((long) httpUploader._currValutindex );
                }
                else
                {
                    if (httpUploader._isCancelledInitiated == true)
                    {
                        httpUploader.IsCancelled = true;
                        return;
                    }

                     
                    LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                    "ELSE Part- StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier);

                    if (bytesSent > 0)
                    {
                        if (httpUploader._isCancelledInitiated == true)
                        {
                            httpUploader.IsCancelled = true;
                            return;
                        }
                        LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                    "Inside iF Part- StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier);
                    }

                    if (httpUploader._isCancelledInitiated == true)
                    {
                        httpUploader.IsCancelled = true;
                        return;
                    }
                    // Floors CurrentFileIndex at 0 once more before the failure is reported.
                    if (httpUploader._file.CurrentFileIndex < 0)
                    {
                        httpUploader._file.CurrentFileIndex = 0;
                    }

                    // Without UploadFailed subscribers, no message is stored and no notification
                    // is made; the chain simply stops.
                    if (httpUploader.UploadFailed != null)
                    {
                        LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                            "Before calling UploadFailed- StartFileIndex", httpUploader._dataSent.ToString(),
                            "orderid", httpUploader._file.OrderID.ToString(),
                            "itemid", httpUploader._file.OrderItemID.ToString(),
                            "FileName", httpUploader._file.FileName,
                            "UserFileIDentifier", httpUploader._file.Identifier);
                        // The lock is on the type object, so failure notifications from every
                        // uploader in the process are serialized, and handlers run while the lock
                        // is held.
                        System.Threading.Monitor.Enter(typeof(HttpFileUploader));
                        try
                        {
                            if (httpUploader._isCancelledInitiated == true)
                            {
                                httpUploader.IsCancelled = true;
                                // Returning inside the try still runs the finally, so the lock is
                                // released.
                                return;
                            }
                            httpUploader.NotifyUploadFailedAsync("Http Response Callback Error");
                        }
                        finally
                        {
                            System.Threading.Monitor.Exit(typeof(HttpFileUploader));
                        }
                        
                    }

                    
                }
            }
            else
            {
                //raised the event
                try
                {
                    // A cancel that arrives after the last piece is accepted suppresses
                    // UploadFinished even though every byte was sent.
                    if (httpUploader.UploadFinished != null)
                    {
                        LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback", TraceCategoryType.Information,
                            "UploadFinished - StartFileIndex", httpUploader._dataSent.ToString(),
                            "orderid", httpUploader._file.OrderID.ToString(),
                            "itemid", httpUploader._file.OrderItemID.ToString(),
                            "FileName", httpUploader._file.FileName,
                            "UserFileIDentifier", httpUploader._file.Identifier);
                        if (httpUploader._isCancelledInitiated == true)
                        {
                            httpUploader.IsCancelled = true;
                            return;
                        }
                        // Raised with null rather than EventArgs.Empty, so handlers must not rely
                        // on the argument.
                        httpUploader.UploadFinished(httpUploader, null);
                    }
                }
                catch (Exception ex1)
                {
                    // Exceptions from UploadFinished handlers are logged and swallowed here, so
                    // they do not escape onto the pool thread.
                    LogManager.Trace("HTTPFileUploader::ReadHttpResponseCallback - outter",
                        ex1,
                        "DataSent- StartFileIndex", httpUploader._dataSent.ToString(),
                        "orderid", httpUploader._file.OrderID.ToString(),
                        "itemid", httpUploader._file.OrderItemID.ToString(),
                        "FileName", httpUploader._file.FileName,
                        "DataSent", bytesSent.ToString(),
                        "UserFileIDentifier", httpUploader._file.Identifier);
                }
            }

            //Micro UL
            //FILE STREAM should be closed at the end - its opened before start each part
           if (httpUploader.streamFile != null)
           {
               // Closes only a stream held in the instance field, which Write2Stream does not set.
               httpUploader.streamFile.Close();
           }
        }
        #endregion

        private void TimeoutCallback(object state, bool timedOut)
        {
            // Called once by the wait registered in Write2Stream. On a timeout it marks the
            // context so the response callback ignores the abort, then aborts the request. It
            // rolls both counters back by the piece's bytes and queues StartUploadAsync to resend
            // the same piece. If the response arrived in time, it does nothing.
            Dictionary<string, object> context = (Dictionary<string,object>)state;
            HttpFileUploader httpUploader = null;
            if (context.ContainsKey("HttpFileUploadHandler"))
            {
                    httpUploader = (HttpFileUploader)context["HttpFileUploadHandler"];
                }
            if(httpUploader == null)
                {
                // Without an uploader in the context there is nothing to roll back or resend.
                return;
            }

            LogManager.Trace("HttpFileUploader::TimeoutCallback", TraceCategoryType.Information,
                "StartIdx", httpUploader._dataSent.ToString(),
                "orderid", httpUploader._file.OrderID.ToString(),
                "itemid", httpUploader._file.OrderItemID.ToString(),
                "FileName", httpUploader._file.FileName,
                "UserFileIDentifier", httpUploader._file.Identifier,
                "timedOut", timedOut.ToString());
            try
            {
                // timedOut is false when the response's wait handle was signalled before
                // DefaultTimeout elapsed.
                if (timedOut)
                {
                    // Set before Abort, because the abort completes the pending BeginGetResponse,
                    // and ReadHttpResponseCallback must already see the flag so that it skips its
                    // own rollback and its next-piece or failure handling.
                    context["TimedOut"] = true;
                    LogManager.Trace("HttpFileUploader::TimeoutCallback", TraceCategoryType.Information,
                "Inside timeout loop - StartIdx", httpUploader._dataSent.ToString(),
                "orderid", httpUploader._file.OrderID.ToString(),
                "itemid", httpUploader._file.OrderItemID.ToString(),
                "FileName", httpUploader._file.FileName,
                "UserFileIDentifier", httpUploader._file.Identifier,
                "timedOut", timedOut.ToString());
                    HttpWebRequest webRequest = null;
                    // The request is taken from _dicContext, not from this context. If the
                    // response callback has already run ClearContextDetails, the entry is absent
                    // and nothing is aborted.
                    if(httpUploader._dicContext.ContainsKey("WebRequest"))
                    {
                        webRequest=(HttpWebRequest)httpUploader._dicContext["WebRequest"];
                    }
                    if (webRequest != null)
                    {
                        LogManager.Trace("HttpFileUploader::TimeoutCallback", TraceCategoryType.Information,
                            "Before Abort - StartIdx", httpUploader._dataSent.ToString(),
                            "orderid", httpUploader._file.OrderID.ToString(),
                            "itemid", httpUploader._file.OrderItemID.ToString(),
                            "FileName", httpUploader._file.FileName,
                            "UserFileIDentifier", httpUploader._file.Identifier,
                            "timedOut", timedOut.ToString());
                        webRequest.Abort();
                    }

                    int bytesSent = 0;
                    if (context.ContainsKey("BytesSentInReuqest"))
                    {
                        bytesSent = (int)context["BytesSentInReuqest"];
                    }
                    LogManager.Trace("HttpFileUploader::TimeoutCallback", TraceCategoryType.Information,
                            "Before Bytes Sent - StartIdx", httpUploader._dataSent.ToString(),
                            "orderid", httpUploader._file.OrderID.ToString(),
                            "itemid", httpUploader._file.OrderItemID.ToString(),
                            "FileName", httpUploader._file.FileName,
                            "UserFileIDentifier", httpUploader._file.Identifier,
                            "bytesSent", bytesSent.ToString());
                    // Unlike the response handlers, this rollback has no floor at 0. Example: a
                    // _dataSent of 786432 with 262144 bytes in the piece goes back to 524288.
                    httpUploader._file.CurrentFileIndex -= bytesSent;
                    httpUploader._dataSent -= bytesSent;

                    // The resend runs on another pool thread. If a cancel is in flight, it parks
                    // itself just as the public StartUpload does.
                    ThreadPool.QueueUserWorkItem(new WaitCallback(StartUploadAsync), httpUploader);
                    LogManager.Trace("HttpFileUploader::TimeoutCallback", TraceCategoryType.Information,
                            "After Start Upload - StartIdx", httpUploader._dataSent.ToString(),
                            "orderid", httpUploader._file.OrderID.ToString(),
                            "itemid", httpUploader._file.OrderItemID.ToString(),
                            "FileName", httpUploader._file.FileName,
                            "UserFileIDentifier", httpUploader._file.Identifier,
                            "bytesSent", bytesSent.ToString());
                    httpUploader.ClearContextDetails();
                    
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("HttpFileUploader::TimeoutCallback", ex,
                "StartIdx", httpUploader._dataSent.ToString(),
                "orderid", httpUploader._file.OrderID.ToString(),
                "itemid", httpUploader._file.OrderItemID.ToString(),
                "FileName", httpUploader._file.FileName,
                "UserFileIDentifier", httpUploader._file.Identifier);
            }

            
        }

        /// <summary>
        /// Removes the request and byte-count entries from _dicContext. _dicContext must not be
        /// null, which holds once StartUpload has run for this instance.
        /// </summary>
        private void ClearContextDetails()
        {
            #region cleanup
            if (_dicContext.ContainsKey("WebRequest"))
            {
                _dicContext.Remove("WebRequest");
            }

            if (_dicContext.ContainsKey("BytesSentInReuqest"))
            {
                _dicContext.Remove("BytesSentInReuqest");
            }
            #endregion cleanup
        }

        /// <summary>
        /// Process the ResponseText
        /// </summary>
        private bool ParseResponseText(HttpFileUploader _thisHttpFileUploader, string responseext,
            out long responsestartidx, out long responseendidx)
        {
            // Reads two numbers from the reply: the text between "SI:" and the first "~~" as the
            // start index, and everything after "EI:" as the end index. Example: "SI:0~~EI:262144"
            // gives 0 and 262144. A missing marker leaves that value at 0 and the method still
            // returns true; blank text between markers also gives 0.
            bool bretnull = false;
            responsestartidx = 0;
            responseendidx = 0;

            try
            {
                LogManager.Trace("HttpFileUploader::ParseResponseText", TraceCategoryType.Information,
                    "Started - StartIdx", _thisHttpFileUploader._dataSent.ToString(),
                    "orderid", _thisHttpFileUploader._file.OrderID.ToString(),
                    "itemid", _thisHttpFileUploader._file.OrderItemID.ToString(),
                    "FileName", _thisHttpFileUploader._file.FileName,
                    "UserFileIDentifier", _thisHttpFileUploader._file.Identifier,
                    "ResponseText", responseext);

                string responsestartidxtxt = string.Empty;
                string responseendidxtxt = string.Empty;
                int xmlvalstartidx = responseext.IndexOf("SI:");
                if (xmlvalstartidx != -1)
                {
                    int enddindx = responseext.IndexOf("~~");
                    if (enddindx != -1)
                    {
                        // If "~~" comes before "SI:", this length is negative, Substring throws,
                        // and the method returns false.
                        int respcryptedtxtlength = enddindx - (xmlvalstartidx + 3);
                        responsestartidxtxt = responseext.Substring(xmlvalstartidx + 3, respcryptedtxtlength);
                        responsestartidxtxt = responsestartidxtxt.Trim();
                        if (responsestartidxtxt == string.Empty)
                        {
                            responsestartidxtxt = "0";
                        }
                        // Convert.ToInt64 throws on text that is not a number, which also makes
                        // the method return false. A start index parsed before the failure stays
                        // in its out value.
                        responsestartidx = Convert.ToInt64(responsestartidxtxt);
                    }
                }

                int xmlvalstartidx1 = responseext.IndexOf("EI:");
                if (xmlvalstartidx1 != -1)
                {
                    // The end index takes the rest of the reply, so nothing may follow the number
                    // except the whitespace that Trim removes.
                    int respcryptedtxtlength = (responseext.Length) - (xmlvalstartidx1 + 3);
                    responseendidxtxt = responseext.Substring(xmlvalstartidx1 + 3, respcryptedtxtlength);
                    responseendidxtxt = responseendidxtxt.Trim();
                    if (responseendidxtxt == string.Empty)
                    {
                        responseendidxtxt = "0";
                    }
                    responseendidx = Convert.ToInt64(responseendidxtxt);
                }

                bretnull = true;
            }
            catch (Exception ex)
            {
                LogManager.Trace("HttpFileUploader::ParseResponseText", ex,
                    "StartIdx", _thisHttpFileUploader._dataSent.ToString(),
                    "orderid", _thisHttpFileUploader._file.OrderID.ToString(),
                    "itemid", _thisHttpFileUploader._file.OrderItemID.ToString(),
                    "FileName", _thisHttpFileUploader._file.FileName,
                    "UserFileIDentifier", _thisHttpFileUploader._file.Identifier,
                    "ResponseText", responseext);
                bretnull = false;
            }

            LogManager.Trace("HttpFileUploader::ParseResponseText", TraceCategoryType.Information,
                "Leaving - StartIdx", _thisHttpFileUploader._dataSent.ToString(),
                "orderid", _thisHttpFileUploader._file.OrderID.ToString(),
                "itemid", _thisHttpFileUploader._file.OrderItemID.ToString(),
                "FileName", _thisHttpFileUploader._file.FileName,
                "UserFileIDentifier", _thisHttpFileUploader._file.Identifier,
                "ResponseText", responseext,
                "responsestartidx", responsestartidx.ToString(),
                "responseendidx", responseendidx.ToString());

            return bretnull;
        }

        /// <summary>
        /// Processes a completed upload response and continues or ends the upload
        /// </summary>
        private void ProcessResponse(WebResponse webResponse,
            IDictionary<string, object> context,
            HttpWebRequest webRequest)
        {
            // Handles a response that has already been obtained, much as ReadHttpResponseCallback
            // does, but with no cancel checks before reading. It trusts the server's position:
            // when the parsed end index differs from _dataSent, both counters jump to that index.
            // A reply that cannot be parsed is treated like an error reply.
            HttpFileUploader httpUploader = null;
            if (context.ContainsKey("HttpFileUploadHandler"))
            {
                httpUploader = (HttpFileUploader)context["HttpFileUploadHandler"];
            }

            if (context.ContainsKey("HttpFileUploadHandler"))
            {
                httpUploader = (HttpFileUploader)context["HttpFileUploadHandler"];
            }

            LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                "Started  - StartFileIndex",httpUploader._dataSent.ToString(),
                "orderid", httpUploader._file.OrderID.ToString(),
                "itemid", httpUploader._file.OrderItemID.ToString(),
                "FileName", httpUploader._file.FileName,
                "UserFileIDentifier", httpUploader._file.Identifier);

            // Set by the catch. Together with State, it decides below whether the next piece is
            // sent.
            bool throwException = false;
            int bytesSent = 0;
            if (context.ContainsKey("BytesSentInReuqest"))
            {
                bytesSent = (int)context["BytesSentInReuqest"];
            }

            //Handled For File is being accessed by another process - File corrupted connection reset
            try
            {
                LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                    "In Try block  - StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier,
                    "bytesSentinRequest", bytesSent.ToString());
                
                // Reading the body can throw, for example on a reset connection. Control then goes
                // to the catch, which rolls the piece back and marks the file as Error.
                StreamReader strreader = new StreamReader(webResponse.GetResponseStream());
                string responseString = strreader.ReadToEnd();
                LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                    " Dump Response - StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier,
                    "responsestring", responseString);

                // An empty body counts as an accepted piece, and the next one follows.
                if (responseString != string.Empty)
                {
                            bool blIsErrMsg = responseString.StartsWith("Error");

                            if (responseString != string.Empty && blIsErrMsg == true)
                            {
                                LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                                "Inside Error - StartFileIndex", httpUploader._dataSent.ToString(),
                                "orderid", httpUploader._file.OrderID.ToString(),
                                "itemid", httpUploader._file.OrderItemID.ToString(),
                                "FileName", httpUploader._file.FileName,
                                "UserFileIDentifier", httpUploader._file.Identifier,
                                "responsestring", responseString);
                                LogManager.Trace("Server Response Error :", TraceCategoryType.General, responseString);

                                // While a cancel is in flight the counters and the State are left
                                // alone; the cancel checks after the finally end the method.
                                if (httpUploader._isCancelledInitiated == true)
                                {
                                }
                                else
                                {
                                    // Example: _dataSent 524288 after a 262144-byte piece goes
                                    // back to 262144, and State Error sends control to the failure
                                    // branch below.
                                    if (bytesSent > 0)
                                    {
                                        httpUploader._file.CurrentFileIndex -= bytesSent;
                                        httpUploader._dataSent -= bytesSent;
                                    }

                                    if (httpUploader._file.CurrentFileIndex < 0)
                                    {
                                        httpUploader._file.CurrentFileIndex = 0;
                                    }

                                    httpUploader._file.State = Constants.FileStates.Error;
                                }
                            }
                            else
                            {
                                long responsestartidx = 0;
                                long responseendidx = 0;

                                bool responsecretval = this.ParseResponseText(httpUploader , responseString,
                                    out responsestartidx, out responseendidx);

                                if (responsecretval == true)
                                {
                                    //Check the Start and End Indexes with Your Actuals
                                    #region Response and Senttimeresponse index comparison
                                    if(httpUploader._dataSent == responseendidx)
                                    {
                                        // The counters already include the piece, so a matching
                                        // end index needs no change.
                                        LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                                        "ResponseEndIdx and ActualEndidx are matching - ResponseStartIdx", responsestartidx.ToString(),
                                        "ResponseEndIdx", responseendidx.ToString(),
                                        "ActualStartIdx", httpUploader._dataSent.ToString(),
                                        "orderid", httpUploader._file.OrderID.ToString(),
                                        "itemid", httpUploader._file.OrderItemID.ToString(),
                                        "FileName", httpUploader._file.FileName,
                                        "UserFileIDentifier", httpUploader._file.Identifier);
                                    }
                                    else
                                    {
                                        LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                                       "ResponseEndIdx and ActualEndidx are not matching - ResponseStartIdx", responsestartidx.ToString(),
                                        "ResponseEndIdx", responseendidx.ToString(),
                                        "ActualStartIdx", httpUploader._dataSent.ToString(),
                                        "orderid", httpUploader._file.OrderID.ToString(),
                                        "itemid", httpUploader._file.OrderItemID.ToString(),
                                        "FileName", httpUploader._file.FileName,
                                        "UserFileIDentifier", httpUploader._file.Identifier);
                                        // Example: a _dataSent of 524288 and a reply ending
                                        // "EI:262144" move both counters back to 262144, so the
                                        // next piece resends from the server's position.
                                        httpUploader._dataSent = responseendidx;
                                        httpUploader._file.CurrentFileIndex = responseendidx;
                                    }
                                    #endregion
                                }
                                else
                                {
                                    LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.General,
                                       "ParseResponseText is failed - ResponseStartIdx", responsestartidx.ToString(),
                                        "ResponseEndIdx", responseendidx.ToString(),
                                        "ActualStartIdx", httpUploader._dataSent.ToString(),
                                        "orderid", httpUploader._file.OrderID.ToString(),
                                        "itemid", httpUploader._file.OrderItemID.ToString(),
                                        "FileName", httpUploader._file.FileName,
                                        "UserFileIDentifier", httpUploader._file.Identifier);

                                    // A reply that cannot be parsed undoes this piece and sets
                                    // State to Error, which ends the chain below.
                                    if (bytesSent > 0)
                                    {
                                        httpUploader._file.CurrentFileIndex -= bytesSent;
                                        httpUploader._dataSent -= bytesSent;
                                    }

                                    if (httpUploader._file.CurrentFileIndex < 0)
                                    {
                                        httpUploader._file.CurrentFileIndex = 0;
                                    }

                                    httpUploader._file.State = Constants.FileStates.Error;

                                }
                            }
                }

                if (strreader != null)
                {
                    strreader.Close();
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("HTTPFileUploader::ProcessResponse", ex,
                    " StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier,
                    "bytesSent", bytesSent.ToString());
                // Forces the failure branch after the finally, even if the State were left
                // unchanged.
                throwException = true;
				//Micro UL
				try
                {
                    // Same rollback as in ReadHttpResponseCallback. A missing byte count undoes a
                    // whole ChunkSize, and both counters are floored at 0.
                    if (bytesSent == 0)
                    {
                        httpUploader._file.CurrentFileIndex -= ChunkSize;
                        httpUploader._dataSent -= ChunkSize;

                        if (httpUploader._file.CurrentFileIndex < 0)
                        {
                            httpUploader._file.CurrentFileIndex = 0;
                        }

                        if (httpUploader._dataSent < 0)
                        {
                            httpUploader._dataSent = 0;
                        }
                    }
                    if (bytesSent > 0)
                    {
                        httpUploader._file.CurrentFileIndex -= bytesSent;
                        httpUploader._dataSent -= bytesSent;
                    }

                    if (httpUploader._file.CurrentFileIndex < 0)
                    {
                        httpUploader._file.CurrentFileIndex = 0;
                    }

                    httpUploader._file.State = Constants.FileStates.Error;
                }
                catch (Exception)
                {
                    LogManager.Trace("HTTPFileUploader::ProcessResponse", ex,
                    "Constants.FileStates.Error - StartFileIndex",httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier);
                }
            }
            finally
            {
                LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                    "DataSent- StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "DataSent", bytesSent.ToString(),
                    "UserFileIDentifier", httpUploader._file.Identifier);

                if (webResponse != null)
                {
                    webResponse.Close();
                }

                // Removes the request from _dicContext, so CancelUpload has nothing to abort until
                // the next piece is sent.
                httpUploader.ClearContextDetails();
            }

            // Reaching the segment end raises UploadFinished; otherwise the next piece is sent, or
            // the failure is reported.
            if (httpUploader._dataSent < httpUploader._dataLength)
            {
                if (httpUploader._file.State != Constants.FileStates.Error
                    && throwException == false)
                {
                    LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                    "Beore StartUpload- StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier);
                    // Last cancel check before the next piece is sent from this thread.
                    if (httpUploader._isCancelledInitiated == true)
                    {
                        httpUploader.IsCancelled = true;
                        return;
                    }
                    //Start the Next part of the file
                    httpUploader.StartUpload((long)httpUploader._currValutindex);
                }
                else
                {
                    if (httpUploader._isCancelledInitiated == true)
                    {
                        httpUploader.IsCancelled = true;
                        return;
                    }

                    
                    LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                    "ELSE Part- StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier);

                    if (bytesSent > 0)
                    {
                        if (httpUploader._isCancelledInitiated == true)
                        {
                            httpUploader.IsCancelled = true;
                            return;
                        }
                        LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                    "Inside iF Part- StartFileIndex", httpUploader._dataSent.ToString(),
                    "orderid", httpUploader._file.OrderID.ToString(),
                    "itemid", httpUploader._file.OrderItemID.ToString(),
                    "FileName", httpUploader._file.FileName,
                    "UserFileIDentifier", httpUploader._file.Identifier);
                    }

                    if (httpUploader._isCancelledInitiated == true)
                    {
                        httpUploader.IsCancelled = true;
                        return;
                    }
                    if (httpUploader._file.CurrentFileIndex < 0)
                    {
                        httpUploader._file.CurrentFileIndex = 0;
                    }

                    // Without UploadFailed subscribers the chain stops silently, and ErrorMessage
                    // is left unchanged.
                    if (httpUploader.UploadFailed != null)
                    {
                        LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                            "Before calling UploadFailed- StartFileIndex", httpUploader._dataSent.ToString(),
                            "orderid", httpUploader._file.OrderID.ToString(),
                            "itemid", httpUploader._file.OrderItemID.ToString(),
                            "FileName", httpUploader._file.FileName,
                            "UserFileIDentifier", httpUploader._file.Identifier);
                        // Same process-wide lock on the type object as in
                        // ReadHttpResponseCallback, so failure reports from both handlers are
                        // serialized.
                        System.Threading.Monitor.Enter(typeof(HttpFileUploader));
                        try
                        {
                            if (httpUploader._isCancelledInitiated == true)
                            {
                                httpUploader.IsCancelled = true;
                                return;
                            }
                            httpUploader.NotifyUploadFailedAsync("Process Response error");
                        }
                        finally
                        {
                            System.Threading.Monitor.Exit(typeof(HttpFileUploader));
                        }
                        
                    }

                    
                }
            }
            else
            {
                //raised the event
                try
                {
                    if (httpUploader.UploadFinished != null)
                    {
                        LogManager.Trace("HTTPFileUploader::ProcessResponse", TraceCategoryType.Information,
                            "UploadFinished - StartFileIndex", httpUploader._dataSent.ToString(),
                            "orderid", httpUploader._file.OrderID.ToString(),
                            "itemid", httpUploader._file.OrderItemID.ToString(),
                            "FileName", httpUploader._file.FileName,
                            "UserFileIDentifier", httpUploader._file.Identifier);
                        if (httpUploader._isCancelledInitiated == true)
                        {
                            httpUploader.IsCancelled = true;
                            return;
                        }
                        // Raised with null event arguments; any exception it throws is logged and
                        // swallowed by the catch below.
                        httpUploader.UploadFinished(httpUploader, null);
                    }
                }
                catch (Exception ex1)
                {
                    LogManager.Trace("HTTPFileUploader::ProcessResponse - outter",
                        ex1,
                        "DataSent- StartFileIndex", httpUploader._dataSent.ToString(),
                        "orderid", httpUploader._file.OrderID.ToString(),
                        "itemid", httpUploader._file.OrderItemID.ToString(),
                        "FileName", httpUploader._file.FileName,
                        "DataSent", bytesSent.ToString(),
                        "UserFileIDentifier", httpUploader._file.Identifier);
                }
            }

            //Micro UL
            //FILE STREAM should be closed at the end - its opened before start each part
            if (httpUploader.streamFile != null)
            {
                // Closes only a stream held in the instance field, which Write2Stream does not
                // set.
                httpUploader.streamFile.Close();
            }
        }
    }
}
