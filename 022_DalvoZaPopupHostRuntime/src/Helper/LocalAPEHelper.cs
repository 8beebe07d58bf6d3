/*
 * Installs plugin packages shipped in the install folder's LocalAPE directory into the user's
 * AddIns folder. VerifyLocalPlugin lists the .ape files through LoadPlugins and ReadMetaData,
 * which unzip each package with a fixed password and read its metadata element. It then skips any
 * plugin whose installed assembly is already at least as new. The remaining packages go to
 * ProcessLocalAPEFile, which unzips again and has DeSerilize walk the FileList XML, while
 * ProcessFile decodes each file's base64 data and writes it under AddIns/<plugin name>.
 * IsPathWithin rejects a plugin folder that resolves outside AddIns and a file path that resolves
 * outside its plugin folder.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;

using DalvoZa.Business.Entity.AB;
using DalvoZa.Common;
using ICSharpCode.SharpZipLib.Zip;

namespace DalvoZa.Popup.Host.Runtime.Helper
{
    public class LocalAPEHelper
    {
        public void VerifyLocalPlugin()
        {
            try
            {
                // Nothing happens unless the install folder has a LocalAPE directory. The user
                // data and AddIns folders are created on demand because both the installed-version
                // check and the extraction target them.
                string localAPEPath = Path.Combine(Program.Instance.GetInstallPath, "LocalAPE");
                if(Directory.Exists(localAPEPath) == true)
                {
                    DalvoZa.LogManagement.LogHelper.LogDebug($"Local APE file found..");
                    if (!Directory.Exists(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath)))
                    {
                        Directory.CreateDirectory(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath));
                    }

                    if (!Directory.Exists(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns")))
                    {
                        Directory.CreateDirectory(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns"));
                    }

                    var plugins = LoadPlugins(localAPEPath);
                    // LoadPlugins returns null rather than an empty list when no package has
                    // readable metadata, so both cases are checked.
                    if (plugins != null && plugins.IsEmptyCollection() == false)
                    {
                        foreach (var ape in plugins)
                        {
                            // The installed assembly is looked for at
                            // AddIns/<Name>/<AssemblyName>.dll, with both parts taken from the
                            // package metadata. When that file is missing, the package is always
                            // installed.
                            var source = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns", ape.Name, $"{ape.AssemblyName}.dll");
                            byte[] fileData;
                            if (File.Exists(source))
                            {
                                var currentExistingVersion = FileVersionInfo.GetVersionInfo(source);
                                if(Version.Parse(ape.Version).CompareTo(Version.Parse(currentExistingVersion.FileVersion)) <= 0)
                                {
                                    DalvoZa.LogManagement.LogHelper.LogDebug("Processing local APE file, plugin already there in Addin folder, so skipping local APE. " +
                                        $"Name : {ape.Name}, AddinFolderVersion : {currentExistingVersion.FileVersion}, LocalApeVersion: {ape.Version} ");
                                    continue;
                                }
                            }

                            DalvoZa.LogManagement.LogHelper.LogDebug($"Reading local APE file content. plugin name : {ape.Name}");
                            // The package is reopened by its metadata name, not by the path
                            // LoadPlugins found, so it installs only when its file is named
                            // <Name>.ape.
                            using (var fs = File.OpenRead(Path.Combine(localAPEPath, $"{ape.Name}.ape")))
                            {
                                fileData = fs.ToByteArray();
                            }

                            DalvoZa.LogManagement.LogHelper.LogDebug($"Processing local APE file, Extracting file content. plugin name : {ape.Name}");
                            ProcessLocalAPEFile(ape.Name, fileData);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                DalvoZa.LogManagement.LogHelper.LogException(ex, "Exception in LocalAPEHelper.VerifyLocalPlugin");
            }
        }

        /// <summary>
        /// Extracts one package into AddIns/&lt;pluginName&gt;. Every exception is logged here, so
        /// a failed package does not stop VerifyLocalPlugin from moving to the next one.
        /// </summary>
        private void ProcessLocalAPEFile(string pluginName, byte[] apeFileData)
        {
            try
            {
                DalvoZa.LogManagement.LogHelper.LogInformation($"Processing local APE file {pluginName}");
                var InstallPath = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns", pluginName);
                // A plugin name such as "..\x" resolves beside AddIns rather than inside it, so
                // the package is refused before anything is written.
                if (!IsPathWithin(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns"), InstallPath))
                {
                    DalvoZa.LogManagement.LogHelper.LogError($"Processing local APE file -> plugin name resolves outside the AddIns folder. plugin={pluginName}");
                    return;
                }

                IList<ExternalPluginFile> plugins = null;
                string version = string.Empty;

                byte[] pluginRawData = null;

                // If the data cannot be read as a password-protected archive, it is assumed to
                // already be the plain XML and is passed on unchanged.
                if (!UnzipAndGetPluginRawData(apeFileData, out pluginRawData) || pluginRawData == null)
                {
                    DalvoZa.LogManagement.LogHelper.LogError($"Processing local APE file -> Failed to unzipAndGetPluginRawData for plugin={pluginName}");
                    pluginRawData = apeFileData;
                }

                DalvoZa.LogManagement.LogHelper.LogInformation($"Processing local APE file -> Deserializing plugin data plugin={pluginName}");
                // The file list, version and success flag from DeSerilize are not used here; the
                // outcome shows only in the written files and the logs.
                DeSerilize(InstallPath, pluginRawData, out plugins, out version);
            }
            catch (Exception ex)
            {
                DalvoZa.LogManagement.LogHelper.LogException(ex, "Processing local APE file -> failed to process.");
            }
        }

        /// <summary>
        /// Opens the archive with a fixed package password and returns the bytes of its first file
        /// entry, skipping directory entries and ignoring later files. Any exception leaves rawdata
        /// null, and the result computed in finally is then false.
        /// </summary>
        private bool UnzipAndGetPluginRawData(byte[] compressedData, out byte[] rawdata)
        {
            rawdata = null;
            string password = "PLUGIN_PACKAGE_PASSWORD";
            bool bIsSecured = true;
            MemoryStream memoryStreamOut = null;
            MemoryStream zipMs = null;
            var result = false;
            try
            {
                zipMs = new MemoryStream(compressedData);

                ZipFile zf = new ZipFile(zipMs);
                zf.IsStreamOwner = false;
                if (bIsSecured && !string.IsNullOrEmpty(password))
                {
                    zf.Password = password;
                }

                LogManagement.LogHelper.LogDebug("Processing local APE file -> UnzipAndGetPluginRawData -> unzip files..");
                foreach (ZipEntry zipEntry in zf)
                {
                    if (!zipEntry.IsFile)
                    {
                        continue; // Ignore directories
                    }

                    String entryFileName = zipEntry.Name;
                    var zipStream = zf.GetInputStream(zipEntry);
                    if (zipStream != null)
                    {
                        memoryStreamOut = new MemoryStream();
                        zipStream.CopyTo(memoryStreamOut);
                        rawdata = memoryStreamOut.ToArray();
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex, "Exception in LocalAPEHelper.UnzipAndGetPluginRawData");
            }
            finally
            {
                memoryStreamOut?.Close();
                zipMs?.Close();
                result = (rawdata != null);
            }
            return result;
        }

        /// <summary>
        /// Decodes the bytes as ASCII and reads the first FileList element, taking its version
        /// attribute. It then reads each file child in order, recording its name and target and
        /// letting ProcessFile write the content. Returns true when at least one file element was
        /// seen, even if its write failed. Null data or malformed XML is logged and gives false.
        /// </summary>
        private bool DeSerilize(string path, byte[] rawdata, out IList<ExternalPluginFile> files, out string version)
        {
            files = null;
            version = null;
            try
            {
                if (rawdata == null)
                {
                    throw (new Exception("invalid data exception"));
                }

                var data = Encoding.ASCII.GetString(rawdata);
                StringReader sr = new StringReader(data);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                XmlReader reader = XmlReader.Create(sr, settings);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element)
                    {
                        if (reader.Name == "FileList")
                        {
                            version = reader.GetAttribute("version");
                            if (reader.ReadToDescendant("file"))
                            {
                                files = new List<ExternalPluginFile>();
                                do
                                {
                                    ExternalPluginFile epf = new ExternalPluginFile();
                                    epf.FileName = reader.GetAttribute("name");
                                    epf.Target = reader.GetAttribute("target");
                                    // ReadSubtree confines ProcessFile to the current file
                                    // element, and the Read call places the subtree reader on that
                                    // element. Disposing the subtree leaves the outer reader at
                                    // the element's end, which ReadToNextSibling needs in order to
                                    // step to the next file.
                                    using (XmlReader fileReader = reader.ReadSubtree())
                                    {
                                        fileReader.Read();
                                        ProcessFile(path, epf, fileReader);
                                    }
                                    files.Add(epf);
                                } while (reader.ReadToNextSibling("file"));
                                // Only the first FileList in the document is processed.
                                break;
                            }
                        }
                    }
                }
                return (files != null && files.Count > 0);
            }
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex, "Exception in LocalAPEHelper.DeSerilize");
            }
            return (false);
        }

        /// <summary>
        /// Finds the data child of a file element, decodes its base64 text, and writes the bytes to
        /// InstallPath/FileName, creating folders as needed and overwriting any existing file.
        /// Returns false when there is no data element, when the text is empty, or when the path
        /// resolves outside InstallPath. Invalid base64 throws and is logged, also giving false.
        /// </summary>
        private bool ProcessFile(string InstallPath, ExternalPluginFile file, XmlReader xReader)
        {
            try
            {
                //move to data element
                //<data></data> 
                if (xReader.ReadToDescendant("data"))
                {
                    string filedata = xReader.ReadElementContentAsString();

                    if (!string.IsNullOrEmpty(filedata))
                    {
                        //convert from base64string to byte array
                        var rawdata = Convert.FromBase64String(filedata);

                        if (rawdata != null)
                        {
                            //use this data in below process
                            var targetPath = Path.Combine(InstallPath, file.FileName);
                            if (!IsPathWithin(InstallPath, targetPath))
                            {
                                DalvoZa.LogManagement.LogHelper.LogError($"Plugin file name resolves outside the install folder. file={file.FileName}");
                                return false;
                            }
                            file.DownlaodedFilePath = targetPath;

                            MakeSurePathExists(file.DownlaodedFilePath);

                            //Save file
                            FileStream outStream = new FileStream(file.DownlaodedFilePath, FileMode.Create);

                            outStream.Write(rawdata, 0, rawdata.Length);

                            outStream.Close();
                            return true;
                        }
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex, "Exception in LocalAPEHelper.ProcessFile");
                return false;
            }
        }

        /// <summary>
        /// Compares full paths, with a separator appended to the base. With base C:\Data\AddIns,
        /// C:\Data\AddIns\p\a.dll passes, while C:\Data\AddInsX\a.dll and C:\Data\AddIns\..\a.dll
        /// fail. The base itself also fails, because C:\Data\AddIns lacks the trailing separator.
        /// The comparison ignores case.
        /// </summary>
        private static bool IsPathWithin(string basePath, string candidatePath)
        {
            var baseFull = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            var candidateFull = Path.GetFullPath(candidatePath);
            return candidateFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Creates the parent folder of the given file path. Errors are only logged, so a folder
        /// that could not be made shows up later when the file is opened for writing.
        /// </summary>
        private void MakeSurePathExists(String strFilePath)
        {
            try
            {
                FileInfo f = new FileInfo(strFilePath);
                if (!f.Directory.Exists)
                {
                    Directory.CreateDirectory(f.Directory.FullName);
                }
            }
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex);
            }
        }

        /// <summary>
        /// Collects metadata for every .ape file directly inside SourcePath, leaving out packages
        /// whose metadata cannot be read. Returns null when none qualify.
        /// </summary>
        private IList<PluginsEntity> LoadPlugins(string SourcePath)
        {
            IList<PluginsEntity> plugins = null;
            try
            {
                if (Directory.Exists(SourcePath))
                {
                    var pluginFiles = Directory.GetFiles(SourcePath, "*.ape");
                    if (pluginFiles != null && pluginFiles.Length > 0)
                    {
                        foreach (var file in pluginFiles)
                        {
                            var plugin = ReadMetaData(file);
                            if (plugin != null)
                            {
                                if (plugins == null)
                                {
                                    plugins = new List<PluginsEntity>();
                                }
                                plugins.Add(plugin);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex, "Failed to load plugins path={0}", SourcePath);
            }
            return (plugins);
        }

        /// <summary>
        /// Unzips the whole package and scans it for the first metadata element, reading the name,
        /// assembly name, flags, primary marker and version from its attributes. Returns null when
        /// the file is missing, cannot be unzipped, or has no metadata element.
        /// </summary>
        private PluginsEntity ReadMetaData(string PluginFile)
        {
            PluginsEntity plugin = null;
            try
            {
                //read the plugin contents to byte array and virify the metadata
                if (File.Exists(PluginFile))
                {
                    var rawData = File.ReadAllBytes(PluginFile);
                    if (rawData != null)
                    {
                        byte[] pluginRawData = null;
                        if (UnzipAndGetPluginRawData(rawData, out pluginRawData) && pluginRawData != null)
                        {
                            var data = Encoding.ASCII.GetString(pluginRawData);
                            StringReader sr = new StringReader(data);
                            XmlReaderSettings settings = new XmlReaderSettings();
                            settings.IgnoreComments = true;
                            settings.IgnoreWhitespace = true;
                            XmlReader reader = XmlReader.Create(sr);
                            while (reader.Read())
                            {
                                if (reader.NodeType == XmlNodeType.Element)
                                {
                                    if (reader.Name == "metadata")
                                    {
                                        plugin = new PluginsEntity();
                                        plugin.Name = reader.GetAttribute("name");
                                        plugin.AssemblyName = reader.GetAttribute("assemblyname");
                                        plugin.Flags = 0;
                                        int flags = -1;
                                        // Flags stays 0 when the attribute is missing or is not an
                                        // integer, and an explicit -1 also leaves 0.
                                        if (Int32.TryParse(reader.GetAttribute("flags"), out flags) && flags != -1)
                                        {
                                            plugin.Flags = flags;
                                        }
                                        // Only the exact text "1" marks a plugin as primary; any
                                        // other value, or a missing attribute, gives false.
                                        plugin.IsPrimary = (reader.GetAttribute("isprimary") == "1" ? true : false);
                                        plugin.Version = reader.GetAttribute("version");

                                        break;
                                    }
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
            catch (Exception ex)
            {
                LogManagement.LogHelper.LogException(ex);
            }
            return (plugin);
        }
    }
}
