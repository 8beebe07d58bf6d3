using Abacus.RemoteAgent.Lib.Common;
using DalvoZa.LogManagement;
using System;
using System.IO;
using System.Security.AccessControl;
using System.Security.Principal;

namespace Abacus.RemoteAgent.Lib
{
    /// <summary>
    /// Machine-wide settings the console makes for the agent.
    /// </summary>
    public class CommonLib
    {
        private const string _PopupDataFile = "PopupData.dat";

        /// <summary>
        /// Gives the local Users group full control of the popup data folder (%ProgramData%\FenteMex\PopupData)
        /// and everything below it, then leaves PopupData.dat there, the mark the agent looks for
        /// before asking again.
        /// </summary>
        public bool ApplyPopupFolderACL(out string errorMessage)
        {
            errorMessage = string.Empty;
            try
            {
                string folderPath = new NTPrintHelper().GetCommonAppDataPath();
                DirectoryInfo folder = new DirectoryInfo(folderPath);
                DirectorySecurity security = folder.GetAccessControl();
                security.AddAccessRule(new FileSystemAccessRule(new SecurityIdentifier(WellKnownSidType.BuiltinUsersSid, null),
                    FileSystemRights.FullControl, InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                    PropagationFlags.None, AccessControlType.Allow));
                folder.SetAccessControl(security);
                string dataFile = Path.Combine(folderPath, _PopupDataFile);
                if (!File.Exists(dataFile))
                    File.WriteAllText(dataFile, string.Empty);
                LogHelper.LogInformation("CommonLib.ApplyPopupFolderACL : Permission applied to {0}", folderPath);
                return true;
            }
            catch (Exception ex)
            {
                errorMessage = "Failed to apply popup data folder permission.";
                LogHelper.LogException(ex, "Error in CommonLib.ApplyPopupFolderACL()");
                return false;
            }
        }
    }
}
