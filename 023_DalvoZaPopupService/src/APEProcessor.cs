/*
 * Unpacks a password-protected zip package and writes the files embedded in it as base64 text
 * under a destination folder. ProcessRemoteAgentAPEFile reads the whole file into memory and takes
 * the first file entry of the zip through UnzipAndGetPluginRawData. When that yields nothing, it
 * falls back to the raw bytes, so an unzipped XML file is also accepted. DeSerilize then walks the
 * XML to the first FileList element and hands each file child to ProcessFile. ProcessFile decodes
 * the file's data element and writes it only if the combined path stays inside the destination
 * folder. Each stage catches its own exceptions and reports them through Trace, so the caller sees
 * neither an exception nor a result.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using ICSharpCode.SharpZipLib.Zip;

namespace DalvoZa.Popup.Service
{
    public class APEProcessor
    {
        /// <summary>
        /// Returns nothing and catches every exception, so a caller cannot tell whether any file
        /// was written; per-file failures appear only in the trace output.
        /// </summary>
        public void ProcessRemoteAgentAPEFile(string apeFilePath, string destFolderPath)
        {
            try
            {
                System.Diagnostics.Trace.TraceInformation("Processing remote agent APE file {0}", apeFilePath);
                System.Diagnostics.Trace.Flush();

                byte[] compressedData;
                // The source stream is closed before unzipping starts; all later work runs on the
                // in-memory copy.
                using (FileStream compressedSourceStream = File.OpenRead(apeFilePath))
                {
                    compressedData = ToByteArray(compressedSourceStream);
                }

                string version = string.Empty;
                byte[] xmlDefinition = null;
                // A corrupt or non-zip input, or a zip with no readable file entry, makes the
                // helper return false. The original bytes are then parsed as the XML itself.
                if (!UnzipAndGetPluginRawData(compressedData, out xmlDefinition) || xmlDefinition == null)
                {
                    System.Diagnostics.Trace.TraceError(string.Format("Processing remote agent APE file -> Failed to unzipAndGetPluginRawData for plugin={0}", apeFilePath));
                    System.Diagnostics.Trace.Flush();
                    xmlDefinition = compressedData;
                }

                System.Diagnostics.Trace.TraceInformation(string.Format("Processing remote agent APE file -> Deserializing plugin data plugin={0}", apeFilePath));
                System.Diagnostics.Trace.Flush();

                // The boolean result is ignored here, and the version read from FileList is not
                // used afterwards.
                DeSerilize(destFolderPath, xmlDefinition, out version);
            }
            catch(System.Exception ex)
            {
                System.Diagnostics.Trace.TraceError("Processing remote agent APE file -> failed to process. Msg : {0}", ex.Message);
                System.Diagnostics.Trace.Flush();
            }
        }

        /// <summary>
        /// Opens the bytes as a zip, applies the password, and copies out only the first file
        /// entry, skipping directory entries. The success flag is computed in finally from whether
        /// rawdata was set, so an exception while opening or decrypting yields false with rawdata
        /// null.
        /// </summary>
        private bool UnzipAndGetPluginRawData(byte[] compressedData, out byte[] rawdata)
        {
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
                // With IsStreamOwner false, ZipFile leaves compressedBuffer open, and the finally
                // block closes it.
                zip.IsStreamOwner = false;
                // Both conditions come from the fixed locals above, so the constants alone decide
                // whether the password is set.
                if (IsExtractEncrypted && !string.IsNullOrEmpty(DecryptPassword))
                {
                    zip.Password = DecryptPassword;
                }
                System.Diagnostics.Trace.TraceInformation("Processing remote agent APE file -> UnzipAndGetPluginRawData -> unzip files..");
                System.Diagnostics.Trace.Flush();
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
                            // The scan stops after the first readable file entry. For example, a
                            // zip holding a.xml then b.xml yields only the bytes of a.xml.
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError("Exception in APEProcessor.UnzipAndGetPluginRawData. Msg : {0}", e.Message);
                System.Diagnostics.Trace.Flush();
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

        /// <summary>
        /// Decodes rawdata as ASCII XML, finds the first FileList element, records its version
        /// attribute, and processes its file children in document order. Returns true when at least
        /// one file element was seen, whether or not its bytes were written. Exceptions, including
        /// the one thrown for null data, are logged and give false.
        /// </summary>
        private bool DeSerilize(string path, byte[] rawdata, out string version)
        {
            version = null;
            List<ExternalPluginFile> pluginFiles = null;
            try
            {
                if (rawdata == null)
                {
                    throw new Exception("invalid data exception");
                }

                // ASCII decoding turns every non-ASCII byte into '?', so only plain ASCII content
                // survives unchanged.
                StringReader strReader = new StringReader(Encoding.ASCII.GetString(rawdata));
                XmlReaderSettings settings = new XmlReaderSettings();
                settings.IgnoreComments = true;
                settings.IgnoreWhitespace = true;
                XmlReader reader = XmlReader.Create(strReader, settings);

                while (reader.Read())
                {
                    if (reader.NodeType == XmlNodeType.Element && reader.Name == "FileList")
                    {
                        version = reader.GetAttribute("version");

                        // If FileList has no file descendant, pluginFiles stays null and the outer
                        // loop keeps reading, so a later FileList can still be used.
                        if (reader.ReadToDescendant("file"))
                        {
                            pluginFiles = new List<ExternalPluginFile>();
                            do
                            {
                                ExternalPluginFile file = new ExternalPluginFile();
                                // A missing attribute gives null. A null name makes Path.Combine
                                // throw inside ProcessFile, which logs the error and skips that
                                // file.
                                file.FileName = reader.GetAttribute("name");
                                file.Target = reader.GetAttribute("target");

                                // ProcessFile reads the file element's own subtree, so
                                // ReadToNextSibling continues from the file element's level.
                                // A failed write does not stop the loop.
                                using (XmlReader fileReader = reader.ReadSubtree())
                                {
                                    // A subtree reader starts before its root, so this Read puts
                                    // it on the file element that ProcessFile searches below.
                                    fileReader.Read();
                                    ProcessFile(path, file, fileReader);
                                }
                                pluginFiles.Add(file);
                            } while (reader.ReadToNextSibling("file"));
                            // Only the first FileList that has file children is processed; the
                            // rest of the document is not read.
                            break;
                        }
                    }
                }

                return pluginFiles != null && pluginFiles.Count > 0;
            }
            catch(Exception e)
            {
                System.Diagnostics.Trace.TraceError("Exception in APEProcessor.DeSerilize. Msg : {0}", e.Message);
                System.Diagnostics.Trace.Flush();
            }
            return false;
        }

        /// <summary>
        /// Writes one file. It finds the first data descendant, base64-decodes its text, joins the
        /// name to InstallPath, rejects paths that resolve outside that folder, creates missing
        /// directories and overwrites any existing file. It returns false for a missing or empty
        /// data element, an escaping path, or any exception; invalid base64 throws FormatException
        /// and lands in the catch.
        /// </summary>
        private bool ProcessFile(string InstallPath, ExternalPluginFile file, XmlReader xReader)
        {
            try
            {
                if (xReader.ReadToDescendant("data"))
                {
                    string dataContent = xReader.ReadElementContentAsString();
                    if (!string.IsNullOrEmpty(dataContent))
                    {
                        byte[] data = Convert.FromBase64String(dataContent);
                        if (data != null)
                        {
                            // Path.Combine returns FileName alone when it is rooted, e.g.
                            // 'C:\x.dll', while '..\x.dll' climbs out of the folder. The check
                            // below rejects both.
                            string targetPath = Path.Combine(InstallPath, file.FileName);
                            if (!IsWithinFolder(InstallPath, targetPath))
                            {
                                System.Diagnostics.Trace.TraceError("APEProcessor.ProcessFile: file name {0} resolves outside the install folder.", file.FileName);
                                System.Diagnostics.Trace.Flush();
                                return false;
                            }
                            // The path is recorded only after it passes the check, so a rejected
                            // file keeps the empty default.
                            file.DownlaodedFilePath = targetPath;
                            MakeSurePathExists(file.DownlaodedFilePath);
                            // FileMode.Create truncates an existing file before the new bytes are
                            // written.
                            FileStream fs = new FileStream(file.DownlaodedFilePath, FileMode.Create);
                            fs.Write(data, 0, data.Length);
                            fs.Close();
                            return true;
                        }
                    }
                }
                return false;
            }
            catch(Exception e)
            {
                System.Diagnostics.Trace.TraceError("Exception in APEProcessor.ProcessFile. Msg : {0}", e.Message);
                System.Diagnostics.Trace.Flush();
                return false;
            }
        }
        /// <summary>
        /// Convert stream to Array
        /// </summary>
        public static byte[] ToByteArray(Stream stream)
        {
            // The length is clamped to Int32.MaxValue so that it fits the int-sized buffer.
            int length = stream.Length > Int32.MaxValue ? Int32.MaxValue : Convert.ToInt32(stream.Length);
            byte[] buffer = new Byte[length];
            stream.Read(buffer, 0, length);
            return buffer;
        }

        /// <summary>
        /// GetFullPath resolves '..' segments and relative forms on both paths before comparing,
        /// and an empty base means the current directory. The appended separator stops 'C:\app'
        /// from accepting 'C:\app2\x'. For example, 'C:\app\..\x.dll' becomes 'C:\x.dll' and fails
        /// the case-insensitive prefix test.
        /// </summary>
        private static bool IsWithinFolder(string baseFolder, string filePath)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(filePath);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Creates the parent directory of the target when it is missing. Errors are only logged,
        /// so the following FileStream open fails and ProcessFile reports it.
        /// </summary>
        private void MakeSurePathExists(string strFilePath)
        {
            try
            {
                FileInfo DestinationFile = new FileInfo(strFilePath);
                if (!DestinationFile.Directory.Exists)
                {
                    Directory.CreateDirectory(DestinationFile.Directory.FullName);
                }
            }
            catch(Exception e)
            {
                System.Diagnostics.Trace.TraceError("Exception in APEProcessor.MakeSurePathExists. Msg : {0}", e.Message);
                System.Diagnostics.Trace.Flush();
            }
        }
    }

    /// <summary>
    /// One file element of a FileList: its name and target attributes, plus the path it was written
    /// to, which stays empty when nothing was written.
    /// </summary>
    public class ExternalPluginFile
    {
        public string DownlaodedFilePath = string.Empty;
        public string Target = string.Empty;
        public string FileName = string.Empty;
    }   
}
