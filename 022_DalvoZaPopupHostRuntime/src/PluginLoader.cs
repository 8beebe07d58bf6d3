/*
 * Brings one plugin into the plugin runtime, reusing an installed copy that is at least as new and
 * otherwise downloading it. Load runs RunTask on a separate task and waits for it. A download asks
 * the web API for the plugin by id and unloads the plugin if it is loaded. It then unzips the
 * response's first file with a fixed password, or takes the raw bytes instead. It reads the result
 * as an XML file list and writes each base64 data entry into the plugin's folder under AddIns.
 * After the constructor, errors are logged and end as false or a skipped load; they are not
 * thrown.
 */
#nullable disable
using Abacus.ServiceApi.Helpers.Popup;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Common;
using DalvoZa.LogManagement;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Xml;

namespace DalvoZa.Popup.Host.Runtime
{
    public class PluginLoader
    {
        /// <summary>
        /// Plugin description from the server; its Name, Version and PluginId drive the runtime
        /// checks, the download request and the install folder.
        /// </summary>
        private PluginsEntity _plugin;
        private PluginRuntimeManager _Runtime;
        /// <summary>
        /// Rejects a null plugin or runtime with ArgumentNullException before any field is set.
        /// </summary>
        public PluginLoader(PluginsEntity plugin, PluginRuntimeManager runtime)
        {
            if(plugin ==null || runtime == null)
            {
                throw new ArgumentNullException("PluginLoader-> PluginLoader(). Null value passed for PluginsEntity plugin or PluginRuntimeManager runtime");
            }
            _plugin = plugin;
            _Runtime = runtime;
            LogHelper.LogDebug(string.Format("Plugin loader for plugin={0} instance created", plugin.Path));
        }

        /// <summary>
        /// Blocks the caller until RunTask completes; anything the task throws arrives through Wait
        /// and is logged here, not rethrown.
        /// </summary>
        public void Load()
        {
            LogHelper.LogDebug(string.Format("Plugin loader->Load() called for plugin={0} instance created", _plugin.Name));
            try
            {
                var loadingTask = Task.Factory.StartNew(() =>
                {
                    RunTask();
                });

                loadingTask.Wait();
            }
            catch(Exception ex)
            {
                LogHelper.LogException(ex);
            }
            
        }

        /// <summary>
        /// Chooses between the installed copy and a download. An installed copy is reused only when
        /// it is not loaded yet and its version is not below the server's. A copy that is already
        /// loaded is downloaded again, and ParseResponseAndSavePlugin unloads it before its files
        /// are replaced.
        /// </summary>
        void RunTask()
        {
            try
            {
                bool willDownloadPlugin = true;
                var isAlreadyPluginExists = Program.Instance.PluginRuntime.IsPluginExists(_plugin);
                var isPluginLoaded = Program.Instance.PluginRuntime.IsPluginLoaded(_plugin.Name);
                if (isAlreadyPluginExists && !isPluginLoaded)
                {
                    LogHelper.LogInformation($"Try to load plugin if plugin already exists plugin={_plugin.Name}");
                    var existingVersion = Program.Instance.PluginRuntime.GetPluginVersion(_plugin);                    
                    // CompareTo <= 0 means the server version is equal or older. For example,
                    // server "1.2.0" against installed "1.3.0" compares negative, so the installed
                    // copy loads with no download. "1.2" ranks below "1.2.0" because a missing
                    // build number counts as -1. A malformed string makes Version.Parse throw; the
                    // catch below logs it, and no load happens.
                    if(Version.Parse(_plugin.Version).CompareTo(Version.Parse(existingVersion)) <= 0)
                    {
                        LogHelper.LogInformation($"Existing plugin version is higher version, APE download from server not require. plugin={_plugin.Name} ,Exsisting plugin ={existingVersion},Server plugin={_plugin.Version}");
                        Program.Instance.PluginRuntime.LoadPlugin(_plugin);
                        isPluginLoaded = Program.Instance.PluginRuntime.IsPluginLoaded(_plugin.Name);
                        willDownloadPlugin = false;
                    }                     
                }
                
                if(willDownloadPlugin)
                {
                    LogHelper.LogInformation($"Plugin needs to download from server plugin name={_plugin.Name} v={_plugin.Version}");
                    LogHelper.LogInformation($"downloading plugin name={_plugin.Name} v={_plugin.Version}");
                    // If the download or save fails, an installed copy is loaded as a fallback,
                    // even an older one; with no installed copy the plugin stays unloaded.
                    if (DownloadPlugin())
                    {
                        isPluginLoaded = Program.Instance.PluginRuntime.LoadPlugin(_plugin);
                    }
                    else if (isAlreadyPluginExists)
                    {
                        LogHelper.LogInformation($"Plugin download failed, so loading existing plugin plugin name={_plugin.Name} v={_plugin.Version}");
                        isPluginLoaded = Program.Instance.PluginRuntime.LoadPlugin(_plugin);
                    }                    
                }
                             
            }
            catch(Exception ex)
            {                
                LogHelper.LogException(ex);
            }
            
        }

        /// <summary>
        /// Opens compressedData as a zip archive and returns the bytes of the first file entry
        /// whose stream opens, skipping directory entries. Returns true only when rawdata was
        /// filled; any exception while reading is logged and gives false.
        /// </summary>
        bool UnzipAndGetPluginRawData(byte[] compressedData, out byte[] rawdata)
        {
            rawdata = null;
            string pwd = "<plugin-archive-password>";                  
            bool encryptData = true;
            MemoryStream memoryStream=null;
            MemoryStream compressedStream = null;
            bool isDataextracted = false;
            try
            {
                compressedStream = new MemoryStream(compressedData);
                ZipFile objZip = new ZipFile(compressedStream);
                // Keeps ZipFile from closing compressedStream, which the finally block closes
                // itself.
                objZip.IsStreamOwner = false;
                
                // The password is set only while encryptData is true and pwd is non-empty.
                if (encryptData && !string.IsNullOrEmpty(pwd))
                {
                    objZip.Password = pwd;
                }

                LogHelper.LogDebug($"PluginLoader -> UnzipAndGetPluginRawData -> unzip files..");
                foreach (ZipEntry entry in objZip)
                {
                    if (entry.IsFile)
                    {
                        string name = entry.Name;
                        var outStream = objZip.GetInputStream(entry);
                        if (outStream != null)
                        {
                            memoryStream = new MemoryStream();
                            outStream.CopyTo(memoryStream);

                            rawdata = memoryStream.ToArray();
                            break;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
            finally
            {
                if(memoryStream!=null)
                    memoryStream.Close();

                if(compressedStream!=null)
                    compressedStream.Close();
                compressedStream = null;
                
                isDataextracted = rawdata != null;
            }

            return isDataextracted;
        }
        /// <summary>
        /// Returns false when the response has no ResourceData. Otherwise the plugin is unloaded
        /// first if the runtime has it loaded, before its files are replaced; an unload error is
        /// only logged, and saving goes on.
        /// </summary>
        bool ParseResponseAndSavePlugin(GetPluginsResponse result)
        {
            try
            {
                LogHelper.LogDebug($"PluginLoader -> ParseResponseAndSavePlugin started..");
                if (result.ResourceData != null)
                {
                    try
                    {
                        if (Program.Instance.PluginRuntime.IsPluginLoaded(_plugin.Name))
                        {
                            LogHelper.LogDebug($"PluginLoader -> ParseResponseAndSavePlugin -> Unloading plugin ={_plugin.Name}");
                            Program.Instance.PluginRuntime.UnloadPlugin(_plugin.PluginId, false);
                        }                            
                    }
                    catch(Exception e)
                    {
                        LogHelper.LogException(e);
                    }


                    LogHelper.LogDebug($"PluginLoader -> ParseResponseAndSavePlugin -> extract and copy the files from response for plugin={_plugin.Name}");
                    // Path.Combine with one argument just returns UserAppDataPath; this folder and
                    // AddIns below it are created when missing.
                    if (!Directory.Exists(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath)))
                    {
                        Directory.CreateDirectory(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath));
                    }

                    if (!Directory.Exists(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns")))
                    {
                        Directory.CreateDirectory(Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns"));
                    }

                    // With UserAppDataPath "C:\Data" and plugin Name "Foo", files go under
                    // "C:\Data\AddIns\Foo".
                    string installpath = Path.Combine(Program.Instance.CurrentMellaTiaSettings.UserAppDataPath, "AddIns", _plugin.Name);
                    IList<ExternalPluginFile> files = null;
                    string version = string.Empty;
                    byte[] rawdata = null;
                    // When unzipping fails, the response bytes are taken as plain XML, so an
                    // uncompressed file list still installs.
                    if (!UnzipAndGetPluginRawData(result.ResourceData, out rawdata)|| rawdata == null)
                    {
                        LogHelper.LogError($"PluginLoader -> ParseResponseAndSavePlugin -> Failed to unzipAndGetPluginRawData for plugin={_plugin.Name}");  
                        rawdata = result.ResourceData;
                    }

                    LogHelper.LogInformation($"PluginLoader -> ParseResponseAndSavePlugin -> deserializing plugin data plugin={_plugin.Name}");  
                    // The file list and version that come out of DeSerilize are not used here;
                    // only its success flag is returned.
                    return DeSerilize(installpath, rawdata, out files,out version);
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogException(ex);
            }
            return false;
        }
        /// <summary>
        /// Decodes rawdata as ASCII XML, so bytes above 127 become '?'. The first FileList that has
        /// file children supplies the version attribute. Each file child supplies name and target
        /// attributes plus a base64 data element, which ProcessFile writes under path. Returns true
        /// only when at least one file was read and each one was processed. The first failing file
        /// stops with false and keeps the files already written. Null rawdata or malformed XML is
        /// logged and gives false.
        /// </summary>
        public bool DeSerilize(string path, byte[] rawdata,out IList<ExternalPluginFile> files,out string version)
        {
            files = null;
            version = null;
            try
            {
                if(rawdata == null)
                {
                    throw new Exception("invalid data exception");
                }
                var XML = Encoding.ASCII.GetString(rawdata);

                StringReader theReader = new StringReader(XML);
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;

                XmlReader xReader = XmlReader.Create(theReader, settings);
                while (xReader.Read())
                {
                    if ((xReader.NodeType == XmlNodeType.Element) &&
                        (xReader.Name == "FileList"))
                    {
                        version = xReader.GetAttribute("version");

                        // A FileList without file children is passed over, and the outer loop
                        // keeps reading toward a later FileList.
                        if (xReader.ReadToDescendant("file"))
                        {                            
                            files = new List<ExternalPluginFile>();
                            do
                            {                                
                                ExternalPluginFile file = new ExternalPluginFile();
                                file.FileName = xReader.GetAttribute("name");
                                file.Target = xReader.GetAttribute("target");
                                // The subtree reader confines ProcessFile to this file element.
                                // Its first Read puts it on the element itself. Disposing it
                                // leaves the outer reader at the element's end, so
                                // ReadToNextSibling can find the next file.
                                using (XmlReader fileReader = xReader.ReadSubtree())
                                {
                                    fileReader.Read();
                                    if (!ProcessFile(path, file, fileReader))
                                    {
                                        LogHelper.LogError($"PluginLoader -> DeSerilize -> failed to process file '{file.FileName}' for plugin={_plugin.Name}");
                                        return false;
                                    }
                                }
                                files.Add(file);
                            }

                            while (xReader.ReadToNextSibling("file"));
                            // Stops after the first FileList that had files; later ones are
                            // ignored.
                            break;
                        }
                    }
                }
                return files != null && files.Count > 0;
            }
            catch (Exception ex)
            {

                LogHelper.LogException(ex);
            }
            return false;            
        }
        /// <summary>
        /// Creates the parent folder of strFilePath if missing; errors are only logged, so a folder
        /// that could not be made shows up later as a failed file write.
        /// </summary>
        void MakeSurePathExists(string strFilePath)
        {
            try
            {
                FileInfo fileInfo = new FileInfo(strFilePath);
                if (!fileInfo.Directory.Exists)
                {
                    Directory.CreateDirectory(fileInfo.Directory.FullName);
                }
            }
            catch(Exception ex)
            {
                LogHelper.LogException(ex);  
            }
            
        }
        /// <summary>
        /// Compares full paths case-insensitively, after adding a trailing separator to folder. For
        /// folder "C:\Data\AddIns\Foo", the prefix becomes "C:\Data\AddIns\Foo\", so
        /// "C:\Data\AddIns\FooBar\a.dll" is rejected. "C:\Data\AddIns\Foo\..\a.dll" resolves to
        /// "C:\Data\AddIns\a.dll" and is rejected too.
        /// </summary>
        private static bool IsPathInsideFolder(string folder, string path)
        {
            var baseFull = Path.GetFullPath(folder);
            if (!baseFull.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                baseFull += Path.DirectorySeparatorChar;
            }
            var targetFull = Path.GetFullPath(path);
            return targetFull.StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Base64-decodes the first data element under the file element and writes it to
        /// InstallPath combined with FileName, replacing any existing file. A missing or empty data
        /// element writes nothing and returns true, leaving DownlaodedFilePath empty. A target
        /// outside InstallPath, a null FileName, invalid base64 or an I/O error returns false.
        /// </summary>
        bool ProcessFile(string InstallPath, ExternalPluginFile file, XmlReader xReader)
        {
            try
            {
                if (xReader.ReadToDescendant("data"))
                {
                    var base64data = xReader.ReadElementContentAsString();
                    if (!string.IsNullOrEmpty(base64data))
                    {
                        var data = Convert.FromBase64String(base64data);
                        if (data != null)
                        {
                            // A rooted FileName makes Path.Combine return it unchanged, and ".."
                            // segments can climb upward, so the check below rejects any result
                            // outside InstallPath.
                            var targetPath = System.IO.Path.Combine(InstallPath, file.FileName);
                            if (!IsPathInsideFolder(InstallPath, targetPath))
                            {
                                LogHelper.LogError($"PluginLoader -> ProcessFile -> file name '{file.FileName}' resolves outside the install folder for plugin={_plugin.Name}");
                                return false;
                            }
                            file.DownlaodedFilePath = targetPath;
                            MakeSurePathExists(file.DownlaodedFilePath);

                            FileStream writer = new FileStream(file.DownlaodedFilePath, FileMode.Create);
                            writer.Write(data, 0, data.Length);
                            writer.Close();
                            return true;
                        }
                    }
                }
                // An entry without data has nothing to write, so it is no failure.
                return true;
            }
            catch(Exception ex)
            {
                LogHelper.LogException(ex);
                return false;
            }
            
        }


        /// <summary>
        /// Requests the plugin resource by PluginId and saves it only when the call reports Status
        /// true with HTTP 200. A null result, any other status or an exception gives false, which
        /// lets RunTask fall back to an installed copy.
        /// </summary>
        bool DownloadPlugin()
        {
            try
            {
                LogHelper.LogDebug($"PluginLoader -> DownloadPlugin -> plugin = {_plugin.Name}, URL={Program.Instance.CurrentMellaTiaSettings.ServerAddress}");
                // download plug-ins...
                var result = DalvoZa.Popup.Host.Runtime.WebApiComminicator.GetPlugins(DalvoZa.Common.GetResourceType.Plugins, _plugin.PluginId.ToString());
                if (result != null && result.Status && result.HttpCode == HttpStatusCode.OK)
                {
                    return ParseResponseAndSavePlugin(result);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex);
            }
            return false;
        }
    }
}
