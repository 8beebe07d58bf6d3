using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using DalvoZa.Common;

namespace DalvoZa.Business.Entity.AB
{
    /// <summary>
    /// This class represents the complete Remote install settings tree
    /// </summary>
    [XmlRoot("remoteinstallsettings")]
    [Serializable()]
    public class RemoteInstallSettingsEntity
    {
        /// <summary>
        /// Represents the remote install action to perform
        /// </summary>
        [XmlElement("action")]
        public RemoteInstallActions Action { get; set; }

        /// <summary>
        /// No XmlArrayItem is given, so each Guid inside computerids gets XmlSerializer's default
        /// element name for that type.
        /// </summary>
        [XmlArray("computerids")]
        public List<Guid> ComputerIds { get; set; }

        /// <summary>
        /// Product code and version are kept as raw strings; this class enforces no format on them.
        /// </summary>
        [XmlElement("productcode")]
        public string ProductCode { get; set; }

        [XmlElement("productversion")]
        public string ProductVersion { get; set; }
     
        /// <summary>
        /// Type names the class used for the remoteoption element; the element is omitted when this
        /// is null.
        /// </summary>
        [XmlElement("remoteoption", Type = typeof(RemoteInstallSettingsOptionEntity))]
        public RemoteInstallSettingsOptionEntity RemoteOption { get; set; }

        [XmlElement("isremotemachine64bit")]
        public bool IsRemoteMachine64Bit { get; set; }

        /// <summary>
        /// Nested as a networkcredentials element, with each of its fields as a child element.
        /// </summary>
        [XmlElement("networkcredentials", Type = typeof(RemoteInstallSettingsNetworkCredentialsEntity))]
        public RemoteInstallSettingsNetworkCredentialsEntity NetworkCredentials { get; set; }

        /// <summary>
        /// Nested as executecmd; it holds the remote command and the copy and extract flags.
        /// </summary>
        [XmlElement("executecmd", Type = typeof(RemoteInstallSettingsExecuteCmdEntity))]
        public RemoteInstallSettingsExecuteCmdEntity ExecuteCmd { get; set; }
    }


    /// <summary>
    /// Represents the top level options for remote installation
    /// </summary>
    [XmlRoot("remoteinstallsettingsoption")]
    [Serializable]
    public class RemoteInstallSettingsOptionEntity
    {
        /// <summary>
        /// When nested in RemoteInstallSettingsEntity this class is written as remoteoption; its
        /// XmlRoot name applies only when it is serialized on its own.
        /// </summary>
        [XmlElement("waitforremoteinstaller")]
        public bool WaitForRemoteInstaller { get; set; }

        [XmlElement("maxwaitduration")]
        public int MaxWaitDuration { get; set; }

        [XmlElement("simultaneouslyexecution")]
        public bool SimultaneouslyExecution { get; set; }

        /// <summary>
        /// An int with no range check here, so zero or negative values are kept as given.
        /// </summary>
        [XmlElement("maxthreads")]
        public int MaxThreads { get; set; }

        [XmlElement("usewmi")]
        public bool UseWMI { get; set; }

        [XmlElement("checkforlatestconfig")]
        public bool CheckForLatestConfig { get; set; }

        [XmlElement("usecustomshare")]
        public bool UseCustomShare { get; set; }

        /// <summary>
        /// ShareName and LocalPath are plain strings; this class does not require them to be set
        /// when UseCustomShare is true.
        /// </summary>
        [XmlElement("sharename")]
        public string ShareName { get; set; }

        [XmlElement("localpath")]
        public string LocalPath { get; set; }

        [XmlElement("usestdpipes")]
        public bool UseStdPipes { get; set; }

        [XmlElement("donotcopy")]
        public bool DoNotCopy { get; set; }

        [XmlElement("useinteractiveremoteservice")]
        public bool UseInteractiveRemoteService { get; set; }

        [XmlElement("disablewow")]
        public bool DisableWOW { get; set; }         
    }

    /// <summary>
    /// Represents the remote install settings for network credentials
    /// </summary>
    [XmlRoot("remoteinstallsettingsnetworkcredentials")]
    [Serializable]
    public class RemoteInstallSettingsNetworkCredentialsEntity
    {
        [XmlElement("username")]
        public string Username { get; set; }

        [XmlElement("password")]
        public string Password { get; set; }

        /// <summary>
        /// UseDefaultCredentials and UseCurrentUserCredentials are independent flags; this class
        /// keeps no rule between them and Username.
        /// </summary>
        [XmlElement("usedefaultcredentials")]
        public bool UseDefaultCredentials { get; set; }

        [XmlElement("usecurrentusercredentials")]
        public bool UseCurrentUserCredentials { get; set; }
    }

    /// <summary>
    /// Represents the remote install settings for execute command
    /// </summary>
    [XmlRoot("RemoteInstallSettingsRemoteCmd")]
    [Serializable]
    public class RemoteInstallSettingsExecuteCmdEntity
    {
        /// <summary>
        /// As with the other nested classes, the XmlRoot name is ignored under
        /// RemoteInstallSettingsEntity, where this class appears as executecmd.
        /// </summary>
        [XmlElement("remotecommand")]
        public string RemoteCommand { get; set; }

        [XmlElement("copyfile")]
        public bool CopyFile { get; set; }

        /// <summary>
        /// Stored whatever CopyFile holds; nothing in this class ties the path to that flag.
        /// </summary>
        [XmlElement("filetocopy")]
        public string FileToCopy { get; set; }            
        
        [XmlElement("extractfile")]
        public bool ExtractFile { get; set; }
    }
}
