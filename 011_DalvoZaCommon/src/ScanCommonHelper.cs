/*
 * Prepares scanned files for upload. Files are found in a per-session folder under the temp
 * folder, which GetScanFileRepositoryLocation creates on demand, and ReadyFileForUpload pairs each
 * file with the name it will be uploaded under. The two file lookups and ReadyFileForUpload log
 * failures and return null instead of throwing, so callers must check for null.
 */
using DalvoZa.LogManagement;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace DalvoZa.Common
{
    public static class ScanCommonHelper
    {
        /// <summary>
        /// Files are ordered by creation time, oldest first. When there is more than one they are
        /// numbered from 1 in that order, e.g. the name MyScan gives MyScan_001.pdf and
        /// MyScan_002.pdf, while a single file gets MyScan.pdf. The special name _ScanToDesk_ keeps
        /// each file's own name. A null array or any other failure returns null.
        /// </summary>
        public static List<ScanReadyUploadInfo> ReadyFileForUpload(FileInfo[] scanFiles, string filename)
        {

            List<ScanReadyUploadInfo> scanFileList = new List<ScanReadyUploadInfo>();
            FileEncryptionUtility fileEncryption = new FileEncryptionUtility();

            try
            {
                int i = 1;
                int count = scanFiles.Count();

                if (string.IsNullOrEmpty(filename))
                {
                    // A null or empty name becomes Scan_ followed by the ticks value, passed
                    // through SanitizeFileName with an underscore.
                    filename = string.Format("Scan_{0}", Extensions.AbacusTicks().AsString("")).SanitizeFileName('_');
                }
                var orderDt = scanFiles.OrderBy(p => p.CreationTimeUtc).ToList();
                foreach (FileInfo file in orderDt)
                {
                    ScanReadyUploadInfo readyInfo = new ScanReadyUploadInfo();
                    readyInfo.ScanFileinfo = file;

                    if (filename == "_ScanToDesk_")
                        readyInfo.ScanNewFileName = file.Name;
                    else
                    {
                        // D3 pads the number to three digits; from the thousandth file on, the
                        // number grows to four digits.
                        string uploadFileName = count > 1 ? filename + "_" + i.ToString("D3") + file.Extension : filename + file.Extension;
                        readyInfo.ScanNewFileName = uploadFileName;
                    }
                    i++;
                    scanFileList.Add(readyInfo);
                }
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, string.Format("ScanCommonHelper -> ReadyFileForUpload -- Failed "));
                return null;

            }

            return scanFileList;
        }

        public static FileInfo[] GetScanedFiles(string sessionId)
        {
            FileInfo[] scanFiles = null;
            try
            {
                string scanFileLocation = GetScanFileRepositoryLocation(sessionId);
                DirectoryInfo pdfscanDir = new DirectoryInfo(scanFileLocation);
                // Searches all subfolders for pdf, jpeg, jpg and tif files and joins the results.
                // On failure the error is logged and null is returned.
                scanFiles = pdfscanDir.GetFiles("*.pdf", SearchOption.AllDirectories).Union(
                    pdfscanDir.GetFiles("*.jpeg", SearchOption.AllDirectories)).Union(
                        pdfscanDir.GetFiles("*.jpg", SearchOption.AllDirectories)).Union(
                            pdfscanDir.GetFiles("*.tif", SearchOption.AllDirectories)).ToArray();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, string.Format("ScanCommonHelper -> Unable to get scan files"));
            }

            return scanFiles;
        }

        public static FileInfo[] GetScanedPDFFiles(string sessionId)
        {
            FileInfo[] scanFiles = null;
            try
            {
                string scanFileLocation = GetScanFileRepositoryLocation(sessionId);
                DirectoryInfo pdfscanDir = new DirectoryInfo(scanFileLocation);
                // Same lookup limited to pdf files, also returning null on failure.
                scanFiles = pdfscanDir.GetFiles("*.pdf", SearchOption.AllDirectories).ToArray();
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, string.Format("ScanCommonHelper -> Unable to get scan files"));
            }

            return scanFiles;
        }

        /// <summary>
        /// Creates the folder when missing and returns its path with each backslash doubled. Errors
        /// are logged and rethrown, and GetScanedFiles and GetScanedPDFFiles turn them into null.
        /// </summary>
        public static string GetScanFileRepositoryLocation(string sessionId)
        {
            try
            {
                var rootPath=RegistrySettingsReader.GetTempFolderPath();
                // The temp folder path is joined by plain concatenation, so it has to end with a
                // separator for ScannedFiles to be a subfolder of it.
                string scanFileLocation = string.Concat(rootPath+ @"ScannedFiles\",
                                                        sessionId);
                if (!Directory.Exists(scanFileLocation))
                    Directory.CreateDirectory(scanFileLocation);
                return scanFileLocation.Replace(@"\", @"\\");
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, string.Format("ScanCommonHelper -> GetScanFileRepositoryLocation failed"));
                throw;
            }
        }
    }

    public class ScanReadyUploadInfo
    {
        public FileInfo ScanFileinfo { get; set; }
        public string ScanNewFileName { get; set; }
    }
}
