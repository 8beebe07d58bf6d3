/*
 * Builds a per-user copy of the MAF pipeline folders by copying them from an install path into a
 * target folder, either of which falls back to a default when not given. Validate runs the whole
 * sequence: BuildDirList picks the folder names, and ProcessForForceClean first deletes existing
 * target copies when forced or under a debugger. ProcessFolder then copies each folder whose
 * target copy is missing or differs, recording a status and error per folder. VerifyResults fails
 * the run only when one of the four standard folders failed. Apart from that, Validate returns
 * false only when one of its steps throws, and it logs the exception rather than letting it
 * escape.
 */
using DalvoZa.Common;
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;

namespace DalvoZa.Popup.Host.Runtime
{
    public class PluginRuntimeValidator
    {
        public string PluginRunTimeFolder { get { return _TargetFolder; } }

        private string _InstallPath = string.Empty;

        private string _TargetFolder = string.Empty;

        private string _RootFolderName = string.Empty;

        /// <summary>
        /// Null or empty arguments are replaced with defaults in Init, and no directory is touched
        /// until Validate runs.
        /// </summary>
        public PluginRuntimeValidator(string TargetFolder = null, string InstallPath = null, string RootFolderName = null)
        {
            _InstallPath = InstallPath;
            _TargetFolder = TargetFolder;
            _RootFolderName = RootFolderName;
            Init();
        }

        private void Init()
        {
            if (string.IsNullOrEmpty(_InstallPath))
            {
                _InstallPath = AppDomain.CurrentDomain.BaseDirectory;
            }
            if (string.IsNullOrEmpty(_TargetFolder))
            {
                // Path.Combine with a single argument returns it unchanged, so the target defaults
                // to the user app data path from the current settings.
                string userAppData = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath);
                _TargetFolder = userAppData;
            }
        }

        /// <summary>
        /// Runs after the copy loop, so under a debugger the AddIns folder copied from the install
        /// path is already there; any exception here reaches Validate's catch and makes it return
        /// false.
        /// </summary>
        private void ValidateForAddinFolder()
        {
            var addins = Path.Combine(_TargetFolder, "AddIns");
            if (!Directory.Exists(addins))
            {
                Directory.CreateDirectory(addins);
            }
        }

        private void ValidateTargetDirectory()
        {
            try
            {
                if (!Directory.Exists(_TargetFolder))
                {
                    Directory.CreateDirectory(_TargetFolder);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PluginRuntimeValidator: ValidateTargetDirectory() Failed");

            }
        }

        /// <summary>
        /// Deletion stops at the first folder that throws, and the rest stay in place, but that is
        /// only logged; the finally block then recreates the target root in case it was removed.
        /// The method returns true in every case.
        /// </summary>
        private bool ProcessForForceClean(List<string> listOfSourceFolders)
        {
            try
            {
                foreach (var folder in listOfSourceFolders)
                {
                    var target = Path.Combine(_TargetFolder, folder);
                    if (Directory.Exists(target))
                    {
                        Directory.Delete(target, true);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "FAILED : PluginRuntimeValidator: ProcessForForceClean()");
            }
            finally
            {
                ValidateTargetDirectory();
            }
            return true;
        }

        public bool Validate(bool bForceClean = false)
        {
            try
            {
                var listOfSourceFolders = BuildDirList();
                LogHelper.LogDebug("Sourcefolders : " + listOfSourceFolders.ToXml());

                // An attached debugger forces the clean, so development runs always start from
                // fresh copies.
                if (bForceClean || System.Diagnostics.Debugger.IsAttached)
                {
                    ProcessForForceClean(listOfSourceFolders);
                }

                Dictionary<string, bool> listFolderCompleteStatus = new Dictionary<string, bool>();
                Dictionary<string, string> listFolderCompleteErrors = new Dictionary<string, string>();

                foreach (var source in listOfSourceFolders)
                {
                    string error = string.Empty;
                    var status = ProcessFolder(source, out error);
                    // Dictionary.Add throws on a repeated key, so the folder names from
                    // BuildDirList must be unique.
                    listFolderCompleteStatus.Add(source, status);
                    listFolderCompleteErrors.Add(source, error);
                }

                ValidateForAddinFolder();

                return VerifyResults(listFolderCompleteStatus, listFolderCompleteErrors);
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "PluginRuntimeValidator: Validate failed");
            }

            return false;
        }

        /// <summary>
        /// Only the status dictionary decides the result, and errors are not consulted. For
        /// example, AddIns false with the four standard folders true still returns true.
        /// </summary>
        private bool VerifyResults(Dictionary<string, bool> FolderStatus, Dictionary<string, string> FolderErros)
        {
            bool allOk = true;

            //check to see if any of the standnard MAF folders failed.
            foreach (string key in FolderStatus.Keys)
            {
                if (!FolderStatus[key] && _StandardMafFolders.Contains(key))
                    return false;
            }

            return allOk;
        }

        private bool ProcessFolder(string FolderName, out string Error)
        {
            Error = string.Empty;

            try
            {
                string sourcePath = Path.Combine(_InstallPath, FolderName);

                string targetPath = Path.Combine(_TargetFolder, FolderName);

                // A missing source folder counts as a failed folder and leaves the target
                // untouched.
                if (!Directory.Exists(sourcePath))
                {
                    LogHelper.LogError("source folder not exists {0}", sourcePath);
                    return false;
                }

                bool bCopyFolders = false;

                //Check if Source and target Folders Exists or not.. if not Create the folders
                bool bFolderExists = Directory.Exists(targetPath);
                if (!bFolderExists)
                {
                    bCopyFolders = true;
                }

                if (bFolderExists)
                {
                    // An existing target is copied over only when AreIdentical reports a
                    // difference, so unchanged folders cost a comparison but no copy.
                    bCopyFolders = !DirectoryHelper.AreIdentical(sourcePath, targetPath);
                }

                if (bCopyFolders)
                {
                    try
                    {
                        DirectoryHelper.DirectoryCopy(sourcePath, targetPath, true);

                    }
                    catch (Exception ex)
                    {
                        LogHelper.LogException(ex);
                        return false;
                    }
                }
                // True means the target needed no copy or the copy finished without throwing.
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
            return false;
        }

        private List<string> BuildDirList()
        {
            List<string> list = new List<string>();
            list.Add("AddInSideAdapters");
            list.Add("AddInViews");
            list.Add("Contracts");
            list.Add("HostSideAdapters");

            // AddIns is copied only under a debugger, so development add-ins replace whatever sits
            // in the target.
            if (Debugger.IsAttached)
            {
                LogHelper.LogDebug("Running in Debug mode.. replace addins with developement addin code");
                list.Add("AddIns");
            }

            return list;
        }

        /// <summary>
        /// These names decide which failures fail Validate; they match the first four entries of
        /// BuildDirList.
        /// </summary>
        private static string[] _StandardMafFolders = new string[] { "AddInSideAdapters", "AddInViews", "Contracts", "HostSideAdapters" };

    }
}
