/*
 * Packs a folder tree into a zip archive and unpacks one back to disk with SharpZipLib.
 * CreateDriverZipFolder walks the tree itself through ZipFolder and AddFileToZip, naming entries
 * relative to the root, while CreateDriverZipFolderFastZip hands the same job to FastZip.
 * UnZippDriverFile streams each entry to disk through GetEntryPath, which rejects any entry that
 * resolves outside the destination. The zip methods log errors and return false, while the unzip
 * method lets errors other than thread aborts propagate.
 */
using DalvoZa.LogManagement;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Threading;

namespace Abacus.RemoteAgent.Lib.Common
{
    public class FileZipHelper
    {
        #region Public methods

        public bool CreateDriverZipFolder(string infFilePath, string destFilePath)
        {
            try
            {
                // The trailing backslash makes the root prefix end with a separator, so
                // ZipFolder's Substring leaves names without a leading slash: for root C:\drv\ the
                // subfolder C:\drv\x yields x/.
                string sourceDirPath = !infFilePath.EndsWith("\\") ? (infFilePath + "\\") : infFilePath;
                ZipOutputStream outputStream = new ZipOutputStream(File.Create(destFilePath));
                outputStream.SetLevel(9);	// 0 - store only to 9 - means best compression 
                ZipFolder(sourceDirPath, sourceDirPath, outputStream);
                outputStream.Finish();
                outputStream.Close();
                return true;
            }
            catch (Exception exc)
            {
                LogHelper.LogException(exc, "Error in FileZipHelper.CreateDriverZipFolder()");
                return false;
            }
        }

        public bool CreateDriverZipFolderFastZip(string infFilePath, string destFilePath)
        {
            try
            {
                string sourceDirPath = !infFilePath.EndsWith("\\") ? (infFilePath + "\\") : infFilePath;
                var fz = new FastZip();
                fz.CreateEmptyDirectories = true;
                fz.CreateZip(destFilePath, sourceDirPath, true, "");
                // Success is judged only by the archive file existing afterwards.
                if (File.Exists(destFilePath)) return true;
                return false;
            }
            catch (Exception exc)
            {
                LogHelper.LogException(exc, "Error in FileZipHelper.CreateDriverZipFolder()");
                return false;
            }
        }

        public void UnZippDriverFile(string srcDirPath, string destDirPath)
        {
            // Declared outside the try so the finally block can close whichever streams are still
            // open if extraction stops part way.
            ZipInputStream zipInput = null;
            FileStream fileStream = null;
            try
            {
                // SET DESTINATION FILE PATH
                Directory.CreateDirectory(Path.GetDirectoryName(destDirPath));

                // EXTRACT FILES
                zipInput = new ZipInputStream(File.OpenRead(srcDirPath));
                ZipEntry currEntry = default(ZipEntry);
                while ((currEntry = zipInput.GetNextEntry()) != null)
                {
                    // Throws IOException for an entry that would land outside destDirPath, which
                    // ends the whole extraction.
                    string entryPath = GetEntryPath(destDirPath, currEntry.Name);
                    var directoryName = Path.GetDirectoryName(entryPath);
                    // An archive need not list a directory entry before its files, so each entry's
                    // parent folder is created on demand.
                    if (!(Directory.Exists(directoryName)))
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    if (!currEntry.IsDirectory)
                    {
                        fileStream = File.Create(entryPath);

                        // bufferSize is reused below as the count of bytes read, while the buffer
                        // itself stays 2048 bytes long.
                        int bufferSize = 2048;
                        byte[] buffer = new byte[bufferSize];
                        while ((bufferSize = zipInput.Read(buffer, 0, buffer.Length)) > 0)
                        {
                            fileStream.Write(buffer, 0, bufferSize);
                        }
                        fileStream.Close();
                    }
                }
            }
            catch (ThreadAbortException)
            {
                // A thread abort ends extraction without reaching the general handler below, and
                // the finally block still closes the streams.
                ;
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                if (zipInput != null)
                {
                    zipInput.Close();
                }
                if (fileStream != null)
                {
                    fileStream.Close();
                }
            }
        }

        #endregion Public methods

        #region Private methods

        /// <summary>
        /// Resolves entryName against destDirPath and checks that the result stays under the base
        /// folder. With a trailing separator the base is destDirPath itself, and without one it is
        /// its parent, because the name is appended directly: C:\out plus a.txt gives C:\outa.txt,
        /// which is checked against C:\. For C:\drv\ the entry ..\..\x.dll resolves to C:\x.dll,
        /// fails the case-insensitive prefix test and raises IOException.
        /// </summary>
        private static string GetEntryPath(string destDirPath, string entryName)
        {
            string fullDest = Path.GetFullPath(destDirPath);
            bool endsWithSeparator = destDirPath.EndsWith(Path.DirectorySeparatorChar.ToString()) || destDirPath.EndsWith(Path.AltDirectorySeparatorChar.ToString());
            string baseDir = endsWithSeparator ? fullDest : (Path.GetDirectoryName(fullDest) ?? fullDest);
            if (!baseDir.EndsWith(Path.DirectorySeparatorChar.ToString()))
                baseDir += Path.DirectorySeparatorChar;

            string entryPath = Path.GetFullPath(destDirPath + entryName);
            if (!entryPath.StartsWith(baseDir, StringComparison.OrdinalIgnoreCase))
                throw new IOException(string.Format("Zip entry '{0}' is outside of the destination folder.", entryName));
            return entryPath;
        }

        /// <summary>
        /// Recurses into subfolders before adding the current folder's files, so deeper files come
        /// first in the archive. Entry names are CurrentFolder minus the RootFolder prefix, plus a
        /// slash. The root itself gives just /, and its files are stored by bare name.
        /// </summary>
        private static void ZipFolder(string RootFolder, string CurrentFolder, ZipOutputStream zStream)
        {
            string[] SubFolders = Directory.GetDirectories(CurrentFolder);

            //For recursion 
            foreach (string Folder in SubFolders)
                ZipFolder(RootFolder, Folder, zStream);

            string relativePath = CurrentFolder.Substring(RootFolder.Length) + "/";

            if (relativePath.Length > 1)
            {
                ZipEntry dirEntry = new ZipEntry(relativePath);

                dirEntry.DateTime = DateTime.Now;
            }

            //compressing the files 
            foreach (string file in Directory.GetFiles(CurrentFolder))
            {
                AddFileToZip(zStream, relativePath, file);
            }
        }

        private static void AddFileToZip(ZipOutputStream zStream, string relativePath, string file)
        {
            byte[] buffer = new byte[4096];
            // A relativePath of length 1 is the root's /, which is dropped so root files are
            // stored as plain file names.
            string fileRelativePath = (relativePath.Length > 1 ? relativePath : string.Empty) + Path.GetFileName(file);

            ZipEntry entry = new ZipEntry(fileRelativePath);
            entry.DateTime = DateTime.Now;

            // The entry must be opened before its bytes are written, and the next PutNextEntry or
            // Finish closes it.
            zStream.PutNextEntry(entry);

            using (FileStream fs = File.OpenRead(file))
            {
                int sourceBytes;
                do
                {
                    sourceBytes = fs.Read(buffer, 0, buffer.Length);
                    zStream.Write(buffer, 0, sourceBytes);
                } while (sourceBytes > 0);
            }
        }

        #endregion Private methods
    }
}
