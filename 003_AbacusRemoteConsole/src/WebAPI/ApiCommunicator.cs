using Abacus.Remote.Data;
using DalvoZa.LogManagement;
using System;
using System.IO;
using System.Net;
using System.Security.Cryptography;

namespace Abacus.Remote.Console.WebAPI
{
    /// <summary>
    /// Downloads the files of a printer package: the driver from the repository server (its path:
    /// an http(s), ftp, file or UNC location holding the files under their reference), the profile
    /// and the device certificate from the Abacus web services of serverInfo. A driver with a
    /// checksum must match it (MD5 of the file, hex); the file reaches its destination only
    /// complete and checked.
    /// </summary>
    public class ApiCommunicator
    {
        private const string _RemotePrintApi = "AbacusWebServices/api/RemotePrint/";
        private readonly ServerInfo _serverInfo;

        public ApiCommunicator(ServerInfo serverInfo)
        {
            _serverInfo = serverInfo;
        }

        public bool DownloadDriver(string repositoryPath, string referenceId, string checkSum, string destPath)
        {
            if (string.IsNullOrEmpty(repositoryPath) || string.IsNullOrEmpty(referenceId))
            {
                LogHelper.LogError("ApiCommunicator.DownloadDriver : No repository path or reference.");
                return false;
            }
            Uri source = new Uri(repositoryPath.TrimEnd('/', '\\') + "/" + Uri.EscapeDataString(referenceId));
            return Download(source, destPath, checkSum);
        }

        public bool DownloadDeviceCert(string referenceId, string destPath)
        {
            return Download(ApiUri("DownloadDeviceCertificate?certificateref=" + Uri.EscapeDataString(referenceId ?? "")), destPath, null);
        }

        public bool DownloadProfile(Guid profileId, string destPath)
        {
            return Download(ApiUri("DownloadProfile?profileid=" + profileId), destPath, null);
        }

        private Uri ApiUri(string pathAndQuery)
        {
            return new Uri(string.Format("{0}://{1}:{2}/{3}{4}", _serverInfo.UseSSL ? "https" : "http", _serverInfo.ServerAddress,
                _serverInfo.Port, _RemotePrintApi, pathAndQuery));
        }

        private bool Download(Uri source, string destPath, string checkSum)
        {
            string partPath = destPath + ".part";
            try
            {
                LogHelper.LogInformation("ApiCommunicator.Download : Downloading {0} to {1}", source, destPath);
                string folder = Path.GetDirectoryName(destPath);
                if (!string.IsNullOrEmpty(folder))
                    Directory.CreateDirectory(folder);
                using (WebClient client = new WebClient())
                {
                    client.DownloadFile(source, partPath);
                }
                if (!string.IsNullOrEmpty(checkSum))
                {
                    string fileCheckSum = GetFileCheckSum(partPath);
                    if (!string.Equals(fileCheckSum, checkSum.Trim(), StringComparison.OrdinalIgnoreCase))
                    {
                        LogHelper.LogError("ApiCommunicator.Download : Checksum mismatch for {0}. Expected {1}, got {2}", source, checkSum, fileCheckSum);
                        File.Delete(partPath);
                        return false;
                    }
                }
                if (File.Exists(destPath))
                    File.Delete(destPath);
                File.Move(partPath, destPath);
                return true;
            }
            catch (Exception ex)
            {
                LogHelper.LogException(ex, "ApiCommunicator.Download : Failed to download {0}", source);
                try
                {
                    if (File.Exists(partPath))
                        File.Delete(partPath);
                }
                catch (Exception)
                {
                    //Do nothing
                }
                return false;
            }
        }

        private static string GetFileCheckSum(string filePath)
        {
            using (MD5 md5 = MD5.Create())
            using (FileStream stream = File.OpenRead(filePath))
            {
                return BitConverter.ToString(md5.ComputeHash(stream)).Replace("-", "");
            }
        }
    }
}
