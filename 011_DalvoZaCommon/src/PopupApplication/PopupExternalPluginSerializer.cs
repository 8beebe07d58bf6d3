using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using DalvoZa.LogManagement;

namespace DalvoZa.Common.PopupApplication
{
    /// <summary>
    /// Unpacks a package the server sends as ASCII XML,
    /// &lt;FileList version=".."&gt;&lt;file name=".." target=".."&gt;&lt;data&gt;base64&lt;/data&gt;&lt;/file&gt;...&lt;/FileList&gt;,
    /// writing each file under the install path (the same format the popup host reads).
    /// </summary>
    public class PopupExternalPluginSerializer
    {
        /// <summary>
        /// True when at least one file is listed. A file whose name resolves outside the install
        /// path is listed but not written.
        /// </summary>
        public bool DeSerilize(string installPath, byte[] rawdata, out IList<ExternalPluginFile> files, out string version)
        {
            files = null;
            version = null;
            try
            {
                if (rawdata == null)
                    throw new Exception("invalid data exception");

                StringReader sr = new StringReader(Encoding.ASCII.GetString(rawdata));
                XmlReader reader = XmlReader.Create(sr);
                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "FileList")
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
                                using (XmlReader fileReader = reader.ReadSubtree())
                                {
                                    fileReader.Read();
                                    ProcessFile(installPath, epf, fileReader);
                                }
                                files.Add(epf);
                            } while (reader.ReadToNextSibling("file"));
                            break;
                        }
                    }
                }
                return files != null && files.Count > 0;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception in PopupExternalPluginSerializer.DeSerilize");
            }
            return false;
        }

        private bool ProcessFile(string installPath, ExternalPluginFile file, XmlReader xReader)
        {
            try
            {
                if (xReader.ReadToDescendant("data"))
                {
                    string filedata = xReader.ReadElementContentAsString();
                    if (!string.IsNullOrEmpty(filedata))
                    {
                        byte[] rawdata = Convert.FromBase64String(filedata);
                        string targetPath = Path.Combine(installPath, file.FileName);
                        if (!IsPathWithin(installPath, targetPath))
                        {
                            LogHelper.LogError("Package file name resolves outside the install folder. file={0}", file.FileName);
                            return false;
                        }
                        file.DownlaodedFilePath = targetPath;
                        Directory.CreateDirectory(Path.GetDirectoryName(targetPath));
                        File.WriteAllBytes(targetPath, rawdata);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "Exception in PopupExternalPluginSerializer.ProcessFile");
            }
            return false;
        }

        private static bool IsPathWithin(string basePath, string candidatePath)
        {
            string baseFull = Path.GetFullPath(basePath).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return Path.GetFullPath(candidatePath).StartsWith(baseFull, StringComparison.OrdinalIgnoreCase);
        }
    }
}
