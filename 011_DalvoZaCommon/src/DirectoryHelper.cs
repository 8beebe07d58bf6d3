using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DalvoZa.Common;
using DalvoZa.LogManagement;

namespace DalvoZa.Common
{
    /// <summary>
    /// Folder compare and recursive copy helpers that log errors instead of throwing.
    /// </summary>
    public static class DirectoryHelper
    {
        /// <summary>
        /// Get the file identities between two directories using LINQ query
        /// </summary>
        /// <param name="Path1">Source directory</param>
        /// <param name="Path2">Destination directory</param>
        /// <returns>File identities in bool</returns>
        public static bool AreIdentical(string Path1, string Path2)
        {
            try
            {
                var dir1 = new DirectoryInfo(Path1);
                var dir2 = new DirectoryInfo(Path2);

                // Take a snapshot of the file system.
                IEnumerable<FileInfo> list1 = dir1.GetFiles("*.*", SearchOption.AllDirectories);
                IEnumerable<FileInfo> list2 = dir2.GetFiles("*.*", SearchOption.AllDirectories);

                //A custom file comparer
                FileCompare myFileCompare = new FileCompare();

                // FileCompare decides what counts as equal files; two empty folders compare equal.
                bool areIdentical = list1.SequenceEqual(list2, myFileCompare);

                return areIdentical;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "DirectoryHelper:AreIdentical() failed");
            }
            return false;
        }

        /// <summary>
        /// Directory copy with sub directories
        /// </summary>
        /// <param name="sourceDirName">Source Directory</param>
        /// <param name="destDirName">Destination Directory</param>
        /// <param name="copySubDirs">Need to copy sub directories or not</param>
        public static void DirectoryCopy(string sourceDirName, string destDirName, bool copySubDirs)
        {
            try
            {
                DirectoryInfo dir = new DirectoryInfo(sourceDirName);
                // GetDirectories runs before the Exists check, so a missing source throws here and
                // the explicit DirectoryNotFoundException is never reached.
                DirectoryInfo[] dirs = dir.GetDirectories();

                if (!dir.Exists)
                {
                    throw new DirectoryNotFoundException("Source directory does not exist or could not be found: " + sourceDirName);
                }

                if (!Directory.Exists(destDirName))
                {
                    Directory.CreateDirectory(destDirName);
                }

                // Get the files in the directory and copy them to the new location.
                FileInfo[] files = dir.GetFiles();
                foreach (FileInfo file in files)
                {
                    string temppath = Path.Combine(destDirName, file.Name);
                    file.CopyTo(temppath, true);
                }

                // If copying subdirectories, copy them and their contents to new location.
                if (copySubDirs)
                {
                    foreach (DirectoryInfo subdir in dirs)
                    {
                        string temppath = Path.Combine(destDirName, subdir.Name);
                        // Each level logs its own failure, so a failed subfolder does not stop its
                        // sibling folders.
                        DirectoryCopy(subdir.FullName, temppath, copySubDirs);
                    }
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "DirectoryCopy failed : source-> " + sourceDirName + "  Destination-> " + destDirName);
            }
        }
    }
}
