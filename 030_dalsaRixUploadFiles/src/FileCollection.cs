using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using Cyvaro.FrameWork.LogManagement;

namespace dalsaRix.UploadFiles
{
    /// <summary>
    /// The files of one order (or one share) uploaded together. UploadFiles starts up to
    /// maxUploads files at once and the next one whenever a file ends. The files' progress is
    /// summed into BytesUploaded and Percentage (of TotalSize, which the caller sets), raising
    /// TotalPercentageChanged. AllFilesFinished is raised once every file is Finished, and
    /// ErrorOccurred when a file gives up after its retries (UserFile.OperationFailed); after
    /// either, the collection raises nothing more and starts no more files.
    /// </summary>
    public class FileCollection : ObservableCollection<UserFile>
    {
        private readonly object _lock = new object();
        private readonly string _initParams;
        private readonly int _maxUploads;
        private readonly HashSet<UserFile> _finished = new HashSet<UserFile>();
        private List<VaultCollection> _vaultCollection;
        private int _nextFile;
        private int _running;
        private bool _ended;

        /// <summary>The owner that shows this collection; the collection does not use it.</summary>
        public object _parent;

        /// <param name="initParams">handed to UserFile.Upload of each file</param>
        /// <param name="maxUploads">how many files upload at the same time</param>
        public FileCollection(string initParams, int maxUploads)
        {
            _initParams = initParams;
            _maxUploads = maxUploads;
        }

        public IEnumerable<UserFile> FileList
        {
            get { return this; }
        }

        public string OrderId { get; set; }

        public double TotalSize { get; set; }

        public double BytesUploaded { get; set; }

        public int Percentage { get; set; }

        public event EventHandler AllFilesFinished;
        public event EventHandler ErrorOccurred;
        public event EventHandler TotalPercentageChanged;

        /// <summary>
        /// Uploads every file of the collection through the vaults given (null: each file's own
        /// UploadURL). Returns at once; the events tell the outcome.
        /// </summary>
        public void UploadFiles(List<VaultCollection> vaultCollection)
        {
            LogManager.Trace("FileCollection::UploadFiles", TraceCategoryType.Information, "OrderId", OrderId, "Files", Count.ToString());
            lock (_lock)
            {
                _vaultCollection = vaultCollection;
                foreach (UserFile file in this)
                {
                    file.PropertyChanged += File_PropertyChanged;
                    file.OperationFailed += File_OperationFailed;
                }
            }
            if (Count == 0)
            {
                End(AllFilesFinished);
                return;
            }
            StartFiles();
        }

        private void StartFiles()
        {
            List<UserFile> toStart = new List<UserFile>();
            lock (_lock)
            {
                while (!_ended && _running < _maxUploads && _nextFile < Count)
                {
                    toStart.Add(this[_nextFile++]);
                    _running++;
                }
            }
            foreach (UserFile file in toStart)
            {
                file.Upload(_initParams, _vaultCollection);
            }
        }

        private void File_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UserFile file = (UserFile)sender;
            try
            {
                if (e.PropertyName == "BytesUploaded")
                {
                    lock (_lock)
                    {
                        if (_ended)
                            return;
                        BytesUploaded = this.Sum(f => f.BytesUploaded);
                        Percentage = TotalSize > 0 ? (int)(BytesUploaded * 100 / TotalSize) : 0;
                    }
                    if (TotalPercentageChanged != null)
                    {
                        TotalPercentageChanged(this, EventArgs.Empty);
                    }
                }
                else if (e.PropertyName == "State" && file.State == Constants.FileStates.Finished)
                {
                    bool allFinished;
                    lock (_lock)
                    {
                        if (_ended || !_finished.Add(file))
                            return;
                        _running--;
                        allFinished = _finished.Count == Count;
                    }
                    if (allFinished)
                    {
                        End(AllFilesFinished);
                    }
                    else
                    {
                        StartFiles();
                    }
                }
            }
            catch (Exception ex)
            {
                LogManager.Trace("FileCollection::File_PropertyChanged", ex, "FileName", file.FileName);
            }
        }

        private void File_OperationFailed(object sender, EventArgs e)
        {
            LogManager.Trace("FileCollection::File_OperationFailed", TraceCategoryType.Information, "OrderId", OrderId);
            End(ErrorOccurred);
        }

        /// <summary>Raises the final event, once.</summary>
        private void End(EventHandler finalEvent)
        {
            lock (_lock)
            {
                if (_ended)
                    return;
                _ended = true;
            }
            if (finalEvent != null)
            {
                finalEvent(this, EventArgs.Empty);
            }
        }
    }
}
