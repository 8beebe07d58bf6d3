/*
 * Groups the options for a remote installation run: a wait flag with a maximum duration,
 * simultaneous execution with a thread count, and WMI use. It also covers checking for the latest
 * config, a custom share with its name and local path, standard pipes, DoNotCopy, an interactive
 * remote service and DisableWOW. Every property wraps a private field with no validation. A new
 * instance therefore has all bools false, both ints 0 and both strings null.
 */
namespace DalvoZa.Business.Entity.WM
{
    public class RemoteInstallerOptionsEntity : BaseEntity
    {
        bool _waitForRemoteInstaller;
        public bool WaitForRemoteInstaller
        {
            get { return _waitForRemoteInstaller; }
            set { _waitForRemoteInstaller = value; }
        }
        /// <summary>
        /// No unit is defined here, and neither 0 nor a negative value is rejected.
        /// </summary>
        int _maxWaitDuration;
        public int MaxWaitDuration
        {
            get { return _maxWaitDuration; }
            set { _maxWaitDuration = value; }
        }
        bool _simultaneouslyExecution;
        public bool SimultaneouslyExecution
        {
            get { return _simultaneouslyExecution; }
            set { _simultaneouslyExecution = value; }
        }
        /// <summary>
        /// Defaults to 0, and the setter accepts any int, including 0 and negatives.
        /// </summary>
        int _maxThreads;

        public int MaxThreads
        {
            get { return _maxThreads; }
            set { _maxThreads = value; }
        }
        
        bool _useWMI;
        public bool UseWMI
        {
            get { return _useWMI; }
            set { _useWMI = value; }
        }
        bool _checkForLatestConfig;
        public bool CheckForLatestConfig
        {
            get { return _checkForLatestConfig; }
            set { _checkForLatestConfig = value; }
        }
        bool _useCustomShare;
        public bool UseCustomShare
        {
            get { return _useCustomShare; }
            set { _useCustomShare = value; }
        }
        /// <summary>
        /// ShareName and LocalPath are free text with no format check.
        /// </summary>
        string _shareName;
        public string ShareName
        {
            get { return _shareName; }
            set { _shareName = value; }
        }
        string _localPath;
        public string LocalPath
        {
            get { return _localPath; }
            set { _localPath = value; }
        }
        bool _useStdPipes;
        public bool UseStdPipes
        {
            get { return _useStdPipes; }
            set { _useStdPipes = value; }
        }
        bool _doNotCopy;
        public bool DoNotCopy
        {
            get { return _doNotCopy; }
            set { _doNotCopy = value; }
        }
        bool _useInteractiveRemoteService;
        public bool UseInteractiveRemoteService
        {
            get { return _useInteractiveRemoteService; }
            set { _useInteractiveRemoteService = value; }
        }
        bool _disableWOW;
        public bool DisableWOW
        {
            get { return _disableWOW; }
            set { _disableWOW = value; }
        }

        public RemoteInstallerOptionsEntity() { }
    }
}
