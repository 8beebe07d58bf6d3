/*
 * Decides whether the offline-dependency DLL next to the executing assembly is older than a local
 * package, and can launch a separate updater process. VerifyOffilineDependency compares the DLL's
 * file version with the version attribute of the metadata element inside
 * LocalAPE\Abacus.OfflineDependencies.ape. It returns false when the DLL is missing or the package
 * is newer. StartDependencyUpdater starts the AutoUpdater executable from the same folder with the
 * log path and package path, unless a process of that name is already running. The package is read
 * through this class's own zip helper, which logs via LogHelper.
 */
using DalvoZa.Business.Entity.AB;
using DalvoZa.LogManagement;
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace DalvoZa.Popup.Service
{
    /// <summary>
    /// Verify and invoke the dependency updater
    /// </summary>
    public class OffilneDependencyHelper
    {
        /// <summary>
        /// True means no update is needed and false means an update is needed. The cases are:
        /// debugger attached gives true; DLL missing gives false; package missing gives true
        /// because nothing can be verified; package version at or below the DLL file version gives
        /// true; a newer package gives false. Any exception, such as a null or unparsable version,
        /// is logged and returns true, because isOK is still true at every point that can throw.
        /// </summary>
        public static bool VerifyOffilineDependency()
        {
            bool isOK = true;
            try
            {
                // Under a debugger the check is skipped and the dependency is treated as current.
                if (Debugger.IsAttached)
                {
                    return isOK;
                }

                string existingDependencyFile = Path.Combine(GetAssemblyPath(), "DalvoZa.OfflineDependencies.dll");
                LogHelper.LogInformation("OffilneDependencyHelper: VerifyDependency. Path:{0}", existingDependencyFile);
                if (!File.Exists(existingDependencyFile))
                {
                    isOK = false;
                    return isOK;
                }
                string apeFilePath = Path.Combine(GetAssemblyPath(), "LocalAPE", string.Format("{0}.ape", "Abacus.OfflineDependencies"));
                // local ape deps file is not there. Unable to verify. Just return.
                if (!File.Exists(apeFilePath))
                {
                    LogHelper.LogError("OffilneDependencyHelper.VerifyDependency: Local dependency file not found. Please contact system admin. Path: {0}", apeFilePath);
                    return isOK;
                }

                // This is null on a read failure or when the package has no metadata element. The
                // version access below then throws, and the catch returns true.
                PluginsEntity apeConfig = LoadLocalAPEDetails(apeFilePath);
                FileVersionInfo existingDLLInfo = FileVersionInfo.GetVersionInfo(existingDependencyFile);

                if (Version.Parse(apeConfig.Version).CompareTo(Version.Parse(existingDLLInfo.FileVersion)) <= 0)
                {
                    LogHelper.LogDebug("Skipping local APE file processing as updated verion already there. APE Name : {0}, ExistingDLLVersion : {1}, LocalApeVersion: {2} "
                        , apeConfig.Name
                        , existingDLLInfo.FileVersion
                        , apeConfig.Version);
                    return isOK;
                }

                LogHelper.LogDebug("Local APE file Needs to update. APE Name : {0}, ExistingDLLVersion : {1}, LocalApeVersion: {2} "
                    , apeConfig.Name
                    , existingDLLInfo.FileVersion
                    , apeConfig.Version);
                isOK = false;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "OffilneDependencyHelper:VerifyDependency : Failed.");
            }

            return isOK;
        }


        /// <summary>
        /// Returns true only when the updater process was started. A missing package or an updater
        /// that is already running returns false without launching anything, and exceptions are
        /// logged and also return false. The method does not wait for the updater to finish.
        /// </summary>
        public static bool StartDependencyUpdater()
        {
            bool isOK = false;
            try
            {
                LogHelper.LogDebug("Preparing data for dependency updater.");
                string apeFilePath = Path.Combine(GetAssemblyPath(), "LocalAPE", string.Format("{0}.ape", "Abacus.OfflineDependencies"));                
                // local ape deps file is not there. 
                if (!File.Exists(apeFilePath))
                {
                    LogHelper.LogError("OffilneDependencyHelper.StartDependencyUpdater: Local dependency file not found. Please contact system admin. Path: {0}", apeFilePath);
                    return isOK;
                }

                if (CheckOtherUpdaterProcessIsRunning())
                {
                    LogHelper.LogError("OffilneDependencyHelper.StartDependencyUpdater: Skipping update process as other updater already running.");
                    return isOK;
                }

                string updaterPath = Path.Combine(GetAssemblyPath(), "DalvoZa.Popup.Service.AutoUpdater");

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = updaterPath;
                // Each value is wrapped in double quotes so that paths with spaces arrive as two
                // whole arguments: the value from Program.LogFilePath() first, then the package
                // path.
                startInfo.Arguments = string.Format("\"{0}\" \"{1}\"", Program.LogFilePath(), apeFilePath);
                startInfo.RedirectStandardOutput = false;
                startInfo.UseShellExecute = false;
                startInfo.CreateNoWindow = true;
                startInfo.Verb = "runas";

                LogHelper.LogInformation("Starting dependency updater in seperate process. Arg:{0}", startInfo.Arguments);

                // Disposing the Process object releases only this handle; the started updater
                // keeps running.
                using (Process exeProcess = new Process())
                {
                    exeProcess.EnableRaisingEvents = true;
                    exeProcess.StartInfo = startInfo;
                    isOK = exeProcess.Start();
                }

                return isOK;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "OffilneDependencyHelper:StartDependencyUpdater : Failed.");
                return isOK;
            }
        }

        /// <summary>
        /// Matches by process name alone; any count above zero counts as running, whatever instance
        /// that is.
        /// </summary>
        private static bool CheckOtherUpdaterProcessIsRunning()
        {
            Process[] updaterProcessObj = Process.GetProcessesByName("DalvoZa.Popup.Service.AutoUpdater");
            // Not started.
            if (updaterProcessObj.Length == 0)
            {
                return false;
            }

            return true;
        }


        private static string GetAssemblyPath()
        {
            // Resolves paths against the folder holding the executing assembly's file, not the
            // working directory.
            return Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location);
        }
        /// <summary>
        /// Load local ape meta data details.
        /// So that we can check and update the Offline dependency file.
        /// </summary>
        private static PluginsEntity LoadLocalAPEDetails(string SourcePath)
        {
            PluginsEntity pluginEntry = null;

            try
            {
                pluginEntry = ReadMetaData(SourcePath);
            }
            catch (Exception e)
            {
                LogHelper.LogException(e, "Failed to load plugins path={0}", SourcePath);
            }

            return pluginEntry;
        }


        /// <summary>
        /// Returns the attributes of the first metadata element as a PluginsEntity. It returns null
        /// when the file is missing, unzipping fails, or no metadata element exists; exceptions are
        /// logged and also give null.
        /// </summary>
        private static PluginsEntity ReadMetaData(string PluginFile)
        {
            PluginsEntity plugin = null;
            try
            {
                if (File.Exists(PluginFile))
                {
                    // we are going to read the Zip form the source ape file
                    Byte[] apeBuffer = File.ReadAllBytes(PluginFile);
                    if (apeBuffer != null)
                    {
                        // Unpack the ape file from the zip
                        Byte[] pluginBuffer = null;
                        if (UnzipAndGetPluginRawData(apeBuffer, out pluginBuffer) && pluginBuffer != null)
                        {
                            // the ape file will be of XML format
                            StringReader apeStrReader = new StringReader(Encoding.ASCII.GetString(pluginBuffer));
                            XmlReaderSettings settings = new XmlReaderSettings();
                            settings.IgnoreComments = true;
                            settings.IgnoreWhitespace = true;
                            XmlReader reader = XmlReader.Create(apeStrReader);

                            while (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element && reader.Name == "metadata")
                                {
                                    plugin = new PluginsEntity();
                                    plugin.Name = reader.GetAttribute("name");
                                    plugin.AssemblyName = reader.GetAttribute("assemblyname");
                                    // Flags defaults to 0, and a parsed value replaces it unless
                                    // that value is -1. For example, '5' gives 5, while '-1',
                                    // 'abc' or a missing attribute give 0.
                                    plugin.Flags = 0;
                                    int temp = -1;
                                    if (Int32.TryParse(reader.GetAttribute("flags"), out temp))
                                    {
                                        if(temp != -1)
                                        {
                                            plugin.Flags = temp;
                                        }
                                    }
                                    // Only the exact string '1' marks the plugin as primary;
                                    // 'true' or a missing attribute gives false.
                                    plugin.IsPrimary = reader.GetAttribute("isprimary") == "1";
                                    // A missing version attribute leaves Version null, which makes
                                    // Version.Parse throw in VerifyOffilineDependency.
                                    plugin.Version = reader.GetAttribute("version");
                                    break;
                                }
                            }
                        }
                    }
                }
                else
                {
                    Trace.TraceError("plugin file not exists path={0}", PluginFile);
                }
            }
            catch (Exception e)
            {

                LogHelper.LogException(e);
            }
            return plugin;
        }


        /// <summary>
        /// Same logic as APEProcessor.UnzipAndGetPluginRawData, but errors go to LogHelper.
        /// </summary>
        private static bool UnzipAndGetPluginRawData(byte[] compressedData, out byte[] rawdata)
        {
            // Returns true exactly when the first file entry's bytes were copied into rawdata;
            // otherwise rawdata stays null.
            rawdata = null;
            string DecryptPassword = "<zip-password>";
            bool IsExtractEncrypted = true;
            MemoryStream rawbuffer = null;
            MemoryStream compressedBuffer = null;
            bool isSuccess = false;
            try
            {
                compressedBuffer = new MemoryStream(compressedData);

                // Extracting data
                ZipFile zip = new ZipFile(compressedBuffer);
                // ZipFile must not close compressedBuffer, because the finally block closes it.
                zip.IsStreamOwner = false;
                if (IsExtractEncrypted && !string.IsNullOrEmpty(DecryptPassword))
                {
                    zip.Password = DecryptPassword;
                }
                foreach (ZipEntry entry in zip)
                {
                    if (entry.IsFile)
                    {
                        string entryFileName = entry.Name;
                        Stream data = zip.GetInputStream(entry);
                        if (data != null)
                        {
                            rawbuffer = new MemoryStream();
                            data.CopyTo(rawbuffer);

                            rawdata = rawbuffer.ToArray();
                            // Only the first readable file entry is returned; any later entries
                            // are never opened.
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                LogHelper.LogException(e, "Exception in OfflineDependencyHelper.UnzipAndGetPluginRawData");
            }
            finally
            {
                if (rawbuffer != null)
                    rawbuffer.Close();

                if (compressedBuffer != null)
                    compressedBuffer.Close();

                isSuccess = rawdata != null;
            }
            return isSuccess;
        }
    }
}
