/*
 * Tracks the upload of one local file, or of one byte range of it, and reports progress to bound
 * UI through property change events. A top-level file can be split into child UserFile segments,
 * either evenly by the NoOfSegments setter or from server-reported missing ranges by
 * ProvisionMissingChunks. Each child refers to the parent's stream and is uploaded by its own
 * HttpFileUploader queued on the thread pool. The parent listens to each segment's PropertyChanged
 * and OperationFailed, sums their bytes into its own progress, and raises FileUploadCompleted once
 * every segment reaches Finished. Failures are retried up to _maxReAttemptValue times, with
 * segments counting against the parent's attempt counter. FileSize must be set, or FileStream
 * assigned, before NoOfSegments, because the split reads it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows;
using System.Windows.Threading;

using System.Collections.Generic;
using Cyvaro.FrameWork.LogManagement;



namespace dalsaRix.UploadFiles
{
    public class UserFile : INotifyPropertyChanged
    {
        #region Private Members
        string _fileName;
        bool _isDeleted = false;
        /// <summary>
        /// Upload writes this field directly rather than through State, so the switch to Uploading
        /// there raises no PropertyChanged.
        /// </summary>
        Constants.FileStates _state = Constants.FileStates.Pending;
        double _bytesUploaded = 0;
        double _fileSize = 0;
        int _percentage = 0;
        private IFileUploader _fileUploader = null;
        /// <summary>
        /// Defaults to Stream.Null rather than null, and the FileStream setter takes a length only
        /// from a real stream, so Stream.Null marks a closed or absent stream.
        /// </summary>
        private Stream _fileStream = Stream.Null;
        private string _fileitemid = string.Empty;
        private int _vaultid = 1;
        private string _orderid = string.Empty;
        private string _orderactivityid = string.Empty;
        public string _filePath;

        int _slno;

        /// <summary>
        /// ProvisionMissingChunks writes this field directly rather than through the NoOfSegments
        /// setter, because the setter would discard the segments it just built and split the file
        /// again.
        /// </summary>
        private int _NoOfSegments = 1;
        /// <summary>
        /// Compared against localUploadAttempt after each failure. A retry is queued while the
        /// incremented count is below this value, so with 15 the fifteenth failure raises
        /// OperationFailed instead of retrying.
        /// </summary>
        public int _maxReAttemptValue = 15;

        private string _OrderItemID = "0";
        private bool _UploadCheck = true;
        UserFile _ParentUserFile = null;
        private int _currVaultCounter;
        private string _TrackingDetailsID = "";
        /// <summary>
        /// Set by a field initializer, so every instance, including each segment built by the copy
        /// constructor, gets its own GUID rather than the parent's.
        /// </summary>
        private string _sessionID = Guid.NewGuid().ToString();
        /// <summary>
        /// The range as first assigned by the NoOfSegments setter. CancelUpload restores
        /// StartFileIndex, EndFileIndex and CurrentFileIndex from these two fields.
        /// </summary>
        long _actualstartindex = 0;
        long _actualendindex = 0;

        /// <summary>
        /// Files of this size or smaller are never split, whatever NoOfSegments is set to.
        /// </summary>
        private double maxChunksepratorSize = 262144; //256 kb

        private string _uploadURL;
        private string _createFileURL;

        private string _identifier = string.Empty;

        private FileCreateStatus _FileCreatedStatus = FileCreateStatus.Pending;

        #endregion

        #region Public Properties

        public System.Windows.Threading.Dispatcher UIDispatcher
        {
            get;
            set;
        }
        public bool HttpUploader
        {
            get;set;
        }
        public string UploadHandlerName
        {
            get;set;
        }
        /// <summary>
        /// _IsCancelled is set only to true, by CancelUpload, so once an instance is cancelled
        /// every later Upload call on it returns at once.
        /// </summary>
        public bool IsCancelled
        {
            get
            {
                return _IsCancelled;
            }
        }
        public string TrackingDetailsID
        {
            get
            {
                return _TrackingDetailsID;
            }
            set
            {
                _TrackingDetailsID = value;
            }
        }

        /// <summary>
        /// Guarded by lock(this) because the create-file callback writes it on another thread while
        /// callers poll it.
        /// </summary>
        public FileCreateStatus FileCreatedStatus
        {
            get {
                FileCreateStatus val = FileCreateStatus.Pending;
                lock (this)
                {
                    val  = _FileCreatedStatus;
                }
                return val;
            }
            set {
                lock (this)
                {
                    _FileCreatedStatus = value;
                }
            }
        }
        public string SessionID
        {
            get
            {
                return _sessionID;
            }
        }

        public string UploadURL
        {
            get { return _uploadURL; }
            set { _uploadURL = value; }
        }

        public string CreateFileURL
        {
            get { return _createFileURL; }
            set { _createFileURL = value; }
        }

        public int CurrVaultCounter
        {
            get { return _currVaultCounter; }
            set { _currVaultCounter = value; }
        }

        public string OrderItemID
        {
            get { return _OrderItemID; }
            set { _OrderItemID = value; }
        }

        public UserFile ParentUserFile
        {
            get { return _ParentUserFile; }
            set { _ParentUserFile = value; }
        }

        public string Identifier { get { return _identifier; } set { _identifier = value; } }

        /// <summary>
        /// Setting this value does the splitting. A value above 1 on a file larger than 256 KiB
        /// replaces SegmentFiles with that many new child segments. Any other value leaves
        /// SegmentFiles as it is and gives this instance the whole file as its range.
        /// </summary>
        public int NoOfSegments
        {
            get { return _NoOfSegments; }

            set
            {
                WinApi.SYSTEM_INFO lpSystemInfo;

                lpSystemInfo = new WinApi.SYSTEM_INFO();

                // dwAllocationGranularity from the system info is used below to align segment
                // boundaries.
                WinApi.GetSystemInfo(ref lpSystemInfo);
                _NoOfSegments = value;

                if (_NoOfSegments > 1 && FileSize > maxChunksepratorSize)
                {
                    SegmentFiles = new List<UserFile>();

                    // Example: FileSize 10,000,000 with 3 segments gives 3,333,333. With a
                    // granularity of 65,536 the remainder 56,533 is dropped, giving 3,276,800. The
                    // ranges are 0–3,276,800, 3,276,800–6,553,600 and 6,553,600–10,000,000.
                    long StepFileSize = (long)(FileSize / _NoOfSegments);

                    // Rounds the step down to a multiple of the allocation granularity, so every
                    // segment but the first starts on a granularity boundary.
                    long tempRem = StepFileSize % lpSystemInfo.dwAllocationGranularity;
                    StepFileSize = StepFileSize - tempRem;

                    long LocalStart = 0;

                    for (int i = 1; i <= _NoOfSegments; i++)
                    {
                        UserFile uf = new UserFile(this);
                        // The identifier combines the file name, the 1-based segment number, the
                        // start offset and the vault counter at split time.
                        uf._identifier = _fileName + "_Segement:" + i.ToString() + "_" + LocalStart.ToString() + "_Val-" + _currVaultCounter.ToString();
                        uf.StartFileIndex = uf.CurrentFileIndex = LocalStart;

                        // The last segment runs to FileSize and absorbs everything the
                        // rounded-down steps left over.
                        if (i == _NoOfSegments)
                        {
                            uf.EndFileIndex = (long)FileSize;
                        }
                        else
                        {
                            uf.EndFileIndex = (LocalStart + StepFileSize);
                            LocalStart += StepFileSize;
                        }
                        // Saved so CancelUpload can put the segment back to its original range.
                        uf._actualstartindex = uf.StartFileIndex;
                        uf._actualendindex = uf.EndFileIndex;
                        // UploadURL is copied here because the copy constructor does not copy it.
                        // FileURL reaches segments through the copy constructor and later through
                        // its own setter.
                        uf.UploadURL = _uploadURL;
                        SegmentFiles.Add(uf);
                    }
                }
                else
                {
                    // Unsplit case: this instance uploads the full file from offset 0 itself.
                    StartFileIndex = CurrentFileIndex = 0;
                    EndFileIndex = (long)FileSize;

                    _actualstartindex = StartFileIndex;
                    _actualendindex = EndFileIndex;

                }
            }
        }

        /// <summary>
        /// Creates new Instance of UserFile
        /// </summary>
        public UserFile()
        {
        }

        /// <summary>
        /// Builds a segment from a parent by copying its identity, order fields, state, size, URL
        /// and stream reference. SegmentFiles, the byte range, CurrVaultCounter, InitParams and
        /// UploadURL are left for the caller to set. If the parent is null, reading its first
        /// member throws; the exception is logged and the instance keeps only the null
        /// ParentUserFile and its defaults.
        /// </summary>
        public UserFile(UserFile parentUserFile)
        {
            try
            {
            this.ParentUserFile = parentUserFile;
            this.FileItemID = parentUserFile.FileItemID;
            this.FileName = parentUserFile.FileName;
            this.FilePath = parentUserFile.FilePath;
            // The FileStream setter reads the stream length into _fileSize, but FileSize is
            // assigned again below from the parent, so the parent's value wins.
            this.FileStream = parentUserFile.FileStream;
            this.HttpUploader = parentUserFile.HttpUploader;
            // Copying a true IsDeleted runs the IsDeleted setter, which calls CancelUpload on the
            // new segment.
            this.IsDeleted = parentUserFile.IsDeleted;
            this.OrderActivityID = parentUserFile.OrderActivityID;
            this.OrderID = parentUserFile.OrderID;
            this.SLNo = parentUserFile.SLNo;
            this.State = parentUserFile.State;
            this.UploadHandlerName = parentUserFile.UploadHandlerName;
            this.VaultID = parentUserFile.VaultID;
            this.FileSize = parentUserFile.FileSize;
            this.UIDispatcher = parentUserFile.UIDispatcher;
            this.FileURL = parentUserFile.FileURL;
            this.OrderItemID = parentUserFile.OrderItemID;
            }
            catch (Exception ex)
            {
                LogManager.Trace("UserFile :", ex);
            }
        }
        /// <summary>
        /// Null for a file that was never split. Both the NoOfSegments setter and
        /// ProvisionMissingChunks replace it with a new list.
        /// </summary>
        public IList<UserFile> SegmentFiles { get; set; }
        #endregion

        #region EventProperties

        public string FileName
        {
            get
            {
                return _fileName;
            }
            set
            {
                _fileName = value;
                this.NotifyPropertyChanged("FileName");
            }
        }

        public string FilePath
        {
            get
            {
                return _filePath;
            }
            set
            {
                _filePath = value;
            }

        }


        public Constants.FileStates State
        {
            get
            {
                return _state;
            }
            set
            {
                _state = value;
                this.NotifyPropertyChanged("State");
            }
        }

        public string StateString
        {
            get
            {
                return _state.ToString();
            }
        }

        public long StartFileIndex
        {
            get;
            set;
        }
        public long EndFileIndex
        {
            get;
            set;
        }
        public long CurrentFileIndex
        {
            get;
            set;
        }

        /// <summary>
        /// Setting true cancels the upload, including any segments, before listeners are notified.
        /// </summary>
        public bool IsDeleted
        {
            get
            {
                return _isDeleted;
            }
            set
            {
                _isDeleted = value;
                if (_isDeleted)
                {
                    CancelUpload();
                }
                this.NotifyPropertyChanged("IsDeleted");
            }
        }

        /// <summary>
        /// Each assignment of a real stream overwrites FileSize with its Length. Null or
        /// Stream.Null leaves the size unchanged, so closing a file after upload keeps its size.
        /// </summary>
        public Stream FileStream
        {
            get
            {
                return _fileStream;
            }
            set
            {
                _fileStream = value;

                if (_fileStream != null && _fileStream != Stream.Null)
                {
                    _fileSize = _fileStream.Length;
                }
            }
        }

        public string InitParams
        {
            get;
            set;
        }

        public string FileItemID
        {
            get { return _fileitemid; }
            set { _fileitemid = value; }
        }

        public int VaultID
        {
            get { return _vaultid; }
            set { _vaultid = value; }
        }

        public string OrderID
        {
            get { return _orderid; }
            set { _orderid = value; }
        }

        public string OrderActivityID
        {
            get { return _orderactivityid; }
            set { _orderactivityid = value; }
        }

        private string _FileURL;
        /// <summary>
        /// Pushes the new URL down to segments that already exist. Segments created later take it
        /// from the copy constructor.
        /// </summary>
        public string FileURL
        {
            get
            {
                return _FileURL;
            }
            set
            {
                _FileURL = value;
                if (SegmentFiles != null)
                {
                    foreach (UserFile uf in SegmentFiles)
                    {
                        uf.FileURL = value;
                    }
                }
            }
        }
        public int SLNo
        {
            get { return _slno; }
            set
            {
                _slno = value;
            }
        }

        public double FileSize
        {
            get { return _fileSize; }
            set { _fileSize = value; }
        }

        /// <summary>
        /// Negative values are stored as 0, but Percentage is computed from the raw value against
        /// FileSize. Example: 1,000,000 of 4,000,000 gives 25. The BytesUploaded notification is
        /// what a parent's item_PropertyChanged uses to recount totals.
        /// </summary>
        public double BytesUploaded
        {
            get
            {
                return _bytesUploaded;
            }
            set
            {
                if(value>=0)
                {
                    _bytesUploaded = value;
                }
                else
                {
                    _bytesUploaded = 0;
                }



                this.NotifyPropertyChanged("BytesUploaded");
                this.Percentage = (int)((value * 100) / this.FileSize);
                if (this.UploadPercentageChanged != null)
                {
                    this.UploadPercentageChanged(this, null);
                }
            }
        }

        public int Percentage
        {
            get
            {
                return _percentage;
            }
            set
            {
                    _percentage = value;
                    this.NotifyPropertyChanged("Percentage");

            }
        }


        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raised when retries run out. A parent re-raises its segments' failures through
        /// item_OperationFailed.
        /// </summary>
        public event EventHandler OperationFailed;
        public event EventHandler OperationFinished;
        public event EventHandler UploadPercentageChanged;
        /// <summary>
        /// Raised once per top-level file: in fileUploader_UploadFinished for an unsplit file, or
        /// in item_PropertyChanged when all segments of a split file are Finished.
        /// </summary>
        public event EventHandler FileUploadCompleted;
        public event EventHandler FileUploadStarted;

        #endregion

        public string ErrorMessage { get; set; }

        /// <summary>
        /// Split files fan out: the parent raises FileUploadStarted, then wires and starts every
        /// segment, and each segment goes through the else branch. A list with one segment also
        /// goes to the else branch, so this instance uploads itself. The method returns as soon as
        /// the work is queued.
        /// </summary>
        public void Upload(string initParams, List<VaultCollection> vaultCollection)
        {

            try
            {
                if (_IsCancelled)
                {
                    LogManager.Trace("UserFile::Upload", TraceCategoryType.FrameworkInfo, "_IsCancelled TRUE- UserFileIDentifier", this.Identifier);
                    return;
                }
            this.InitParams = initParams;


            if (SegmentFiles != null && SegmentFiles.Count > 1)
            {
                LogManager.Trace("UserFile::Upload", TraceCategoryType.FrameworkInfo, "inside if - UserFileIDentifier", this.Identifier);
                _state = Constants.FileStates.Uploading;
                if (this.FileUploadStarted != null)
                {
                    FileUploadStarted(this, null);
                }

                foreach (UserFile item in SegmentFiles)
                {

                    // The segment's vault counter is taken from the parent at this moment, so
                    // changes the parent makes before Upload reach the segments.
                    item._state = Constants.FileStates.Uploading;
                    item.CurrVaultCounter = CurrVaultCounter;
                    item.InitParams = initParams;
                    item.OperationFailed += new EventHandler(item_OperationFailed);
                    item.PropertyChanged += new PropertyChangedEventHandler(item_PropertyChanged);
                    item.Upload(initParams, vaultCollection);
                }
            }
            else
            {
                _state = Constants.FileStates.Uploading;

                // Segments never raise FileUploadStarted here. Their parent raised it once in the
                // branch above.
                if (ParentUserFile == null && this.NoOfSegments == 1)
                {
                    if (this.FileUploadStarted != null)
                    {
                        FileUploadStarted(this, null);
                    }
                }
                LogManager.Trace("UserFile::Upload", TraceCategoryType.FrameworkInfo, "inside else - UserFileIDentifier", this.Identifier);
                // Picks up the parent's current stream, so a segment reads from whatever stream
                // the parent holds at upload time, not the one copied at construction.
                if (this.ParentUserFile != null)
                {
                    this.FileStream = this.ParentUserFile.FileStream;
                }

                // A fresh uploader is made on every call, and its finish and failure events come
                // back to this instance's handlers.
                _fileUploader = new HttpFileUploader(this, UploadHandlerName, vaultCollection, _currVaultCounter);
                if (_fileUploader != null)
                {
                    _fileUploader.UploadFinished += new EventHandler(fileUploader_UploadFinished);
                        _fileUploader.UploadFailed += new EventHandler(_fileUploader_UploadFailed);
                    if (ParentUserFile != null)
                    {
                        // Segments take the parent's UploadCheck as it stands when Upload runs.
                        // Top-level files always pass true.
                        _fileUploader.IsUpload = ParentUserFile._UploadCheck;
                    }
                    else
                    {
                        _fileUploader.IsUpload = true;
                    }
                    // The transfer runs on a thread-pool thread, so the handlers and every
                    // notification they raise may run off the UI thread.
                    System.Threading.ThreadPool.QueueUserWorkItem(HttpFileUploader.StartUploadAsync, _fileUploader);
                }
            }
            }
            catch (Exception e)
            {
                LogManager.Trace("UserFile::Upload", e, "UserFileIDentifier", this.Identifier);
            }
        }

        /// <summary>
        /// Forwards a segment's failure to this parent's own subscribers, keeping the failing
        /// segment as sender. The default message is set only when ErrorMessage is exactly the
        /// empty string, not when it is null.
        /// </summary>
        void item_OperationFailed(object sender, EventArgs e)
        {
            UserFile uf = ParentUserFile;

            try
            {
                if (OperationFailed != null)
                {
                    if (ErrorMessage == string.Empty)
                    {
                        ErrorMessage = "Maximum No of Upload Attempt Made !! Process terminated !!";
                    }
                    OperationFailed(sender, e);
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("UserFile::item_OperationFailed", ex, "UserFileIdentification", this.Identifier);
            }
        }

        /// <summary>
        /// Serialised on a lock over typeof(UserFile), so failure handling for all instances runs
        /// one at a time. The nested locks below take the same monitor again, which a thread that
        /// already holds it may do.
        /// </summary>
        void _fileUploader_UploadFailed(object sender, EventArgs e)
        {

            lock (typeof(UserFile))
            {
                LogManager.Trace("UserFile::_fileUploader_UploadFailed", TraceCategoryType.FrameworkInfo, "Started- UserFileIDentifier", this.Identifier);
                if (this.ParentUserFile != null)
                {
                    LogManager.Trace("UserFile::_fileUploader_UploadFailed", TraceCategoryType.FrameworkInfo, "Started- Parent UserFileIDentifier", this.ParentUserFile.Identifier);
                }
                try
                {
                    if (ParentUserFile != null)
                    {
                        // All segments of one file share the parent's attempt budget. Example:
                        // with 15, three segments failing five times each use it up.
                        this.ParentUserFile.localUploadAttempt = this.ParentUserFile.localUploadAttempt + 1;
                        this.ParentUserFile.BytesUploaded = 0;
                        // Resetting the segment raises BytesUploaded, which makes the parent
                        // recount. The parent therefore ends up holding the sum of the other
                        // segments' progress rather than 0.
                        this.BytesUploaded = 0;
                        if (this.ParentUserFile.localUploadAttempt < _maxReAttemptValue)
                        {
                            LogManager.Trace("UserFile::_fileUploader_UploadFailed", TraceCategoryType.FrameworkInfo, "Less than Max Num attempts - UserFileIDentifier", this.Identifier);
                            lock (typeof(UserFile))
                            {
                                this.State = Constants.FileStates.Uploading;
                                LogManager.Trace("UserFile::_fileUploader_UploadFailed", TraceCategoryType.FrameworkInfo, "Before calling startuplaod again- UserFileIDentifier", this.Identifier);
                                // Requeues the same uploader object rather than creating a new
                                // one.
                                System.Threading.ThreadPool.QueueUserWorkItem(HttpFileUploader.StartUploadAsync, _fileUploader);
                                LogManager.Trace("UserFile::_fileUploader_UploadFailed", TraceCategoryType.FrameworkInfo, "After calling startuplaod again- UserFileIDentifier", this.Identifier);
                            }
                        }
                        else
                        {
                            LogManager.Trace("UserFile::_fileUploader_UploadFailed", TraceCategoryType.FrameworkInfo, "Inside else Max number of attempts reached - UserFileIDentifier", this.Identifier);
                            HttpFileUploader _fileUploaderfail = (HttpFileUploader)sender;
                            ErrorMessage = _fileUploaderfail.ErrorMessage;
                            // When retries run out, a segment whose vault counter is behind the
                            // parent's returns without raising OperationFailed.
                            if (ParentUserFile != null && CurrVaultCounter < ParentUserFile.CurrVaultCounter)
                            {
                                return;
                            }
                            if (OperationFailed != null)
                            {
                                HttpFileUploader _fileUploaderfail1 = (HttpFileUploader)sender;
                                ParentUserFile.ErrorMessage = _fileUploaderfail1.ErrorMessage;
                                LogManager.Trace("UserFile::_fileUploader_UploadFailed", TraceCategoryType.FrameworkInfo, "Before calling -OperationFailed - UserFileIDentifier", this.Identifier);
                                // Raised with this segment as sender. The parent's
                                // item_OperationFailed passes it on to the parent's subscribers.
                                OperationFailed(this, System.EventArgs.Empty);
                            }
                        }
                    }
                    else
                    {
                        // A top-level file counts its own failures.
                        localUploadAttempt = localUploadAttempt + 1;

                        if (localUploadAttempt < _maxReAttemptValue)
                        {
                            lock (typeof(UserFile))
                            {
                                this.State = Constants.FileStates.Uploading;
                                System.Threading.ThreadPool.QueueUserWorkItem(HttpFileUploader.StartUploadAsync, _fileUploader);
                            }
                        }
                        else
                        {
                            if (OperationFailed != null)
                            {
                                HttpFileUploader _fileUploaderfail = (HttpFileUploader)sender;
                                ErrorMessage = _fileUploaderfail.ErrorMessage;
                                OperationFailed(this, System.EventArgs.Empty);
                            }
                        }
                    }


                }
                catch (Exception ex1)
                {
                    LogManager.Trace("UserFile::_fileUploader_UploadFailed", ex1, "- UserFileIDentifier", this.Identifier);

                }
            }
        }
        /// <summary>
        /// Parent-side handler for each segment. A State change counts the Finished segments. When
        /// all are Finished, it closes the shared stream and raises FileUploadCompleted, guarded
        /// under the global lock by the parent not already being Finished. A BytesUploaded change
        /// recounts progress and sets the parent back to Uploading.
        /// </summary>
        void item_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            try
            {
                if (e.PropertyName == "State")
                {
                    int iFinished = 0;
                    int iError = 0;

                    foreach (UserFile userfile in SegmentFiles)
                    {
                        if (userfile.State == Constants.FileStates.Finished)
                        {
                            iFinished += 1;
                        }
                    }
                    int check = iError;

                    int mci = _maxReAttemptValue;

                    if (iFinished == SegmentFiles.Count)
                    {
                        _fileUploader = null;
                        if (this.FileStream != null)
                        {
                            // Closed only here, after all segments finish, because every segment
                            // reads from this same stream.
                            this.FileStream.Close();
                            this.FileStream.Dispose();
                            this.FileStream = Stream.Null;
                        }

                        lock (typeof(UserFile))
                        {
                            if (this.State != Constants.FileStates.Finished)
                            {
                                if (FileUploadCompleted != null)
                                {
                                    FileUploadCompleted(this, null);
                                }
                                // Set after the completion event, so a later State notification
                                // finds Finished and does not raise the event again.
                                this.State = Constants.FileStates.Finished;
                            }
                        }
                    }
                }

                else if (e.PropertyName == "BytesUploaded" && sender is UserFile)
                {
                    if ((sender as UserFile).ParentUserFile != null)
                    {
                        RecountTotal(sender as UserFile);
                    }
                    (sender as UserFile).ParentUserFile.State = Constants.FileStates.Uploading;
                }

            }
            catch (Exception ex)
            {

                LogManager.Trace("item_PropertyChanged Exception:", ex, ex.Message);
            }

        }

        /// <summary>
        /// Sums each segment's range length, or its FileSize when the range is empty or inverted,
        /// along with its uploaded bytes. It then writes the totals to the parent. Example: ranges
        /// totalling 10,000,000 with 1,000,000, 500,000 and 0 uploaded give 1,500,000 bytes and 15.
        /// </summary>
        private void RecountTotal(UserFile userfile)
        {

            double totalFileSize = 0;
            double bytesUploaded = 0;
            try
            {

                foreach (UserFile item in userfile.ParentUserFile.SegmentFiles)
                {
                    if (item.EndFileIndex > item.StartFileIndex)
                        //potential errors accounted
                    {
                        totalFileSize += (item.EndFileIndex - item.StartFileIndex);
                    }
                    else
                    {
                        totalFileSize += item.FileSize;
                    }
                    bytesUploaded += item.BytesUploaded;

                }

                double percetage = 0;

                if (totalFileSize > 0)
                {
                    percetage = (100 * bytesUploaded) / totalFileSize;
                }
                // The parent's BytesUploaded setter computes a Percentage from FileSize. The next
                // line overwrites it with the range-based figure.
                userfile.ParentUserFile.BytesUploaded = bytesUploaded;

                userfile.ParentUserFile.Percentage = ((int)percetage);

            }
            catch (Exception ex)
            {

                LogManager.Trace("RecountTotal Exception:", ex, ex.Message);
            }
        }

        private bool _IsCancelled = false;
        /// <summary>
        /// Counts failures for retry decisions. Segments use their parent's counter instead of
        /// their own, and CancelUpload resets it to 0.
        /// </summary>
        public int localUploadAttempt = 0;
        /// <summary>
        /// A split file cancels each segment recursively, then resets its own progress and attempt
        /// count. An unsplit file acts only if an uploader exists. Calling this before Upload on an
        /// unsplit file therefore changes nothing, and _IsCancelled stays false.
        /// </summary>
        public void CancelUpload()
        {
            try
            {
                UserFile uf = this.ParentUserFile;
                if (SegmentFiles != null && SegmentFiles.Count > 0)
                {
                    for (int i = 0; i < SegmentFiles.Count; i++)
                    {
                        UserFile item = SegmentFiles[i];
                        item.CancelUpload();
                    }
                    this.localUploadAttempt = 0;
                    this.BytesUploaded = 0;
                    _IsCancelled = true;
                }
                else
                {
                    if (_fileUploader != null)
                    {
                        // The non-short-circuit | joins four state checks. The branch runs when
                        // the state is any one of them.
                        if (this.State == Constants.FileStates.Uploading | this.State == Constants.FileStates.Pending | this.State == Constants.FileStates.Error | this.State == Constants.FileStates.Finished)
                        {
                            // Written to the field, so no BytesUploaded notification and no parent
                            // recount occur here.
                            _bytesUploaded = 0;
                            _fileUploader.CancelUpload();
                            this.CurrentFileIndex = this.StartFileIndex;
                            this.localUploadAttempt = 0;
                            // Raises a State notification, which a parent's item_PropertyChanged
                            // treats like any other state change.
                            this.State = Constants.FileStates.Pending;
                            _IsCancelled = true;
                            this.StartFileIndex = _actualstartindex;
                            this.EndFileIndex = _actualendindex;
                            this.CurrentFileIndex = _actualstartindex;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("CancelUpload Exception:", ex, "UserFileIdentification", this.Identifier);
            }
        }

        /// <summary>
        /// Runs when an uploader reports success. The sender is the uploader, and its File is the
        /// instance it uploaded.
        /// </summary>
        void fileUploader_UploadFinished(object sender, EventArgs e)
        {

            UserFile uf = ParentUserFile;
            HttpFileUploader lfu_ = (HttpFileUploader)sender;
            UserFile uf2 = null;
            string temp = string.Empty;
            string temp2 = string.Empty;

            try
            {
                if (lfu_.File != null)
                {
                    uf2 = lfu_.File;
                    // A top-level file with NoOfSegments 1 closes its stream and raises completion
                    // here. A split parent completes in item_PropertyChanged.
                    if (uf2.NoOfSegments == 1 && uf2.ParentUserFile == null)
                    {
                        // Kept only so the catch block can log which order the failure belonged
                        // to.
                        temp = uf2.OrderID;
                        temp2 = uf2.OrderItemID;
                        uf2._fileUploader = null;
                        if (uf2.FileStream != null)
                        {
                            uf2.FileStream.Close();
                            uf2.FileStream.Dispose();
                            uf2.FileStream = Stream.Null;
                        }

                        lock (typeof(UserFile))
                        {
                            if (uf2.State != Constants.FileStates.Finished)
                            {
                                if (uf2.FileUploadCompleted != null)
                                {
                                    uf2.FileUploadCompleted(uf2, null);
                                }
                            }
                        }
                    }
                }
                // Runs for segments too. For a segment, this State notification is what the parent
                // counts in item_PropertyChanged. For a top-level file it comes after the
                // completion event, which was guarded by the Finished check above.
                this.State = Constants.FileStates.Finished;
            }
            catch (Exception ex)
            {
                LogManager.Trace("UserFile::fileUploader_UploadFinished", ex, "id", temp, "OrderItemID", temp2);
            }
        }

        /// <summary>
        /// Raised synchronously on whichever thread changes the property.
        /// </summary>
        private void NotifyPropertyChanged(string prop)
        {
            if (this.PropertyChanged != null)
            {
                this.PropertyChanged(this, new PropertyChangedEventArgs(prop));
            }
        }

        /// <summary>
        /// Rebuilds SegmentFiles so that only the byte ranges listed as missing are uploaded.
        /// Returns false for null or empty input, and also when every range is empty, in which case
        /// SegmentFiles is left as an empty list. An exception is logged and returns false,
        /// possibly after some segments were added.
        /// </summary>
        public bool ProvisionMissingChunks(FeedFileInfo feedfile)
        {
            bool retVal = false;

            if (feedfile == null || feedfile.MsiisngChunks == null || feedfile.MsiisngChunks.Count == 0)
            {
                return false;
            }

            try
            {
                SegmentFiles = new List<UserFile>();
                // Each missing range is cut into pieces of at most FileSize/5, or kept whole when
                // that step is zero. Example: FileSize
                // 10,000,000 gives a step of 2,000,000. A missing range 3,000,000–7,500,000 then
                // becomes 3,000,000–5,000,000, 5,000,000–7,000,000 and 7,000,000–7,500,000.
                long StepFileSize = (long)(FileSize / 5);

                int localSegments = 0;
                long localStartFileIndex = 0;
                ulong missingBytes = 0;
                foreach (MissingFileInformation mfInfo in feedfile.MsiisngChunks)
                {
                    long originalStartbyte = Convert.ToInt64(mfInfo.OriginalStartByte);
                    long remainingUploadSize = Convert.ToInt64(mfInfo.EndByte - mfInfo.StartByte);
                    missingBytes += (ulong)remainingUploadSize;
                    long LocalStart = Convert.ToInt64(mfInfo.StartByte);

                    localStartFileIndex += remainingUploadSize;
                    while (remainingUploadSize > 0)
                    {
                        localSegments++;
                        UserFile uf = new UserFile(this);
                        uf._identifier = _fileName + "_Segement:" + localSegments.ToString() + "_" + LocalStart.ToString();
                        // The first piece of a range starts at OriginalStartByte while its
                        // CurrentFileIndex starts at StartByte. Each later piece starts where the
                        // previous piece ended.
                        uf.StartFileIndex = originalStartbyte;
                        uf.CurrentFileIndex = Convert.ToInt64(LocalStart);
                        if (StepFileSize <= 0 || LocalStart + StepFileSize > Convert.ToInt64(mfInfo.EndByte))
                        {
                            uf.EndFileIndex = Convert.ToInt64(mfInfo.EndByte);
                            LocalStart = uf.EndFileIndex;
                        }
                        else
                        {
                            uf.EndFileIndex = (LocalStart + StepFileSize);
                            LocalStart += StepFileSize;
                        }

                        // Recomputed from the current position rather than decremented, so the
                        // loop ends once LocalStart reaches EndByte.
                        remainingUploadSize = Convert.ToInt64(mfInfo.EndByte) - LocalStart;
                        originalStartbyte = uf.EndFileIndex;
                        SegmentFiles.Add(uf);
                    }
                    this._NoOfSegments = localSegments;
                }
                if (this.SegmentFiles.Count > 0)
                {
                    // Counts everything outside the missing ranges as already uploaded. Example:
                    // FileSize 10,000,000 with 4,500,000 missing gives 5,500,000, which the setter
                    // turns into 55 percent against a FileSize of 10,000,000.
                    this.BytesUploaded = feedfile.FileSize - missingBytes;
                    retVal = true;
                }
            }
            catch (Exception exc)
            {
                LogManager.Trace("UserFile::ProvisionMissingChunks", exc, "feedfileName", feedfile.FileName, "Chunks - cnt", feedfile.MsiisngChunks.Count.ToString());
                retVal = false;
            }

            return retVal;
        }

        /// <summary>
        /// Read by each segment when Upload runs, and passed to that segment's uploader as
        /// IsUpload.
        /// </summary>
        public bool UploadCheck
        {

            get
            {
                return _UploadCheck;
            }

            set
            {
                _UploadCheck = value;
            }
        }

        /// <summary>
        /// For a split file, returns false as soon as any segment has an uncancelled uploader and
        /// is Uploading; otherwise true, except that an empty segment list returns false. For an
        /// unsplit file, returns true unless it is Uploading with an uploader, in which case the
        /// uploader's IsCancelled is returned.
        /// </summary>
        public bool IsUploadCancelled()
        {
            bool retVal = false;
            if (SegmentFiles != null)
            {
                foreach (UserFile item in SegmentFiles)
                {
                    if (item._fileUploader == null)
                    {
                        retVal = true;
                    }
                    else if (item._fileUploader.IsCancelled)
                    {
                        retVal = true;
                    }
                    else
                    {
                        if (item.State == Constants.FileStates.Uploading)
                        {
                            retVal = false;
                            break;
                        }
                        else
                        {
                            retVal = true;
                        }
                    }
                }
            }
            else
            {
                if (this.State == Constants.FileStates.Uploading)
                {
                    if (_fileUploader != null)
                    {
                        retVal = _fileUploader.IsCancelled;
                    }
                    else
                    {
                        retVal = true;
                    }
                }
                else
                {
                    retVal = true;
                }
            }
            return retVal;
        }

        /// <summary>
        /// Marks the given file InProcess before queueing, so anyone polling sees the change at
        /// once. It always returns true and acts on the argument, not on this instance.
        /// </summary>
        public bool SendCreateFileRequestAsync(UserFile file)
        {
            file.FileCreatedStatus = FileCreateStatus.InProcess;
            System.Threading.ThreadPool.QueueUserWorkItem(file.ProcessCreateFileRequest, file);
            return true;
        }

        /// <summary>
        /// Starts an asynchronous GET of CreateFileURL and routes the reply to the file's own
        /// completion handler. A null or malformed URL makes the Uri constructor throw; the
        /// exception is logged, the status stays InProcess and no completion event is raised.
        /// </summary>
        public void ProcessCreateFileRequest(object obj)
        {
            UserFile uploadfile = (UserFile)obj;
            System.Net.WebClient objService = new System.Net.WebClient();
            string retData = string.Empty;
            LogManager.Trace("ProcessCreateFileRequest", TraceCategoryType.FrameworkInfo, "file-Identifier", uploadfile.Identifier);
            try
            {
                Uri urluri = new Uri(uploadfile.CreateFileURL);
                objService.DownloadStringCompleted += new System.Net.DownloadStringCompletedEventHandler(uploadfile.SendCreateFileRequest_ProcessCompleted);
                objService.DownloadStringAsync(urluri);
                LogManager.Trace("ProcessCreateFileRequest", TraceCategoryType.FrameworkInfo, "Completed - file-Identifier", uploadfile.Identifier);
            }
            catch (Exception exc)
            {
                LogManager.Trace("ProcessCreateFileRequest", exc, "{_createFileURL", uploadfile.CreateFileURL);                
            }
        }

        void SendCreateFileRequest_ProcessCompleted(object o, System.Net.DownloadStringCompletedEventArgs e)
        {
            UserFile uploadfile = this;
            string retData = string.Empty;
            LogManager.Trace("SendCreateFileRequest_ProcessCompleted", TraceCategoryType.FrameworkInfo, "file-Identifier", uploadfile.Identifier);
            try
            {
                // Reading Result throws when the request failed. The status then stays InProcess
                // and FileCreateRequestCompleted is still raised.
                retData = e.Result;
                // The request counts as a success only when the response body is "success",
                // compared case-insensitively. Any other body leaves the status at InProcess.
                if (retData.ToLower() == "success")
                {
                    uploadfile.FileCreatedStatus = FileCreateStatus.Success;
                }
                uploadfile.FileCreateRequestCompleted(uploadfile, e);
            }
            catch (Exception exc)
            {
                LogManager.Trace("SendCreateFileRequest_ProcessCompleted", exc, "Exception", e.Error.Message);
                if (e.Error != null && uploadfile.FileCreateRequestCompleted != null)
                {
                    uploadfile.FileCreateRequestCompleted(uploadfile, e);
                }
            }
        }

        /// <summary>
        /// Raised with the WebClient's completion arguments, so subscribers can inspect the result
        /// or error and read FileCreatedStatus.
        /// </summary>
        public event EventHandler FileCreateRequestCompleted;
    }
}
