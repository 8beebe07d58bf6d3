/*
 * Works out the agent's local storage paths and creates their folders, and supplies small
 * utilities. Every store-path method starts from GetCommonAppDataPath, which creates
 * FenteMex\PopupData under the machine-wide application data folder, and then creates its own
 * subfolder. Callers therefore get paths whose parent directory exists, while the files themselves
 * are not created. The other members extract a zip inside a target folder, test TCP reachability
 * with retries, read the entry assembly's product version, match built-in printer names and
 * produce MD5 hex digests. An instance holds only constant folder names, so creating a new
 * CommonHelper wherever one is needed is cheap.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading.Tasks;
using System.IO;
using System.Diagnostics;
using ICSharpCode.SharpZipLib.Zip;
using DalvoZa.LogManagement;
using System.Net.Sockets;
using DalvoZa.Common;
using System.Threading;
using System.Security.Cryptography;

namespace Abacus.RemoteAgent.Helper
{
    public class CommonHelper
    {
        /// <summary>
        /// These fixed folder names decide the on-disk layout; TempStore is nested inside both
        /// DriverStore and ProfileStore by the temp-path methods.
        /// </summary>
        string _DriverStoreFolder = "DriverStore";
        string _ProfileStoreFolder = "ProfileStore";
        string _CertStoreFolder = "CertStore";
        string _TempStoreFolder = "TempStore";
        /// <summary>
        /// For referenceID "abc" the result is ...\FenteMex\PopupData\DriverStore\abc.dat; the
        /// folder exists afterwards, but the file is not created.
        /// </summary>
        public string GetDriverStorePath(string referenceID)
        {
            string appDataPath = GetCommonAppDataPath();
            string driverDataPath = Path.Combine(appDataPath, _DriverStoreFolder);
            if (!Directory.Exists(driverDataPath))
                Directory.CreateDirectory(driverDataPath);

            var filePath = Path.Combine(driverDataPath, string.Format("{0}.dat", referenceID));

            return filePath;
        }

        public string GetProfileStorePath(string referenceID)
        {
            string appDataPath = GetCommonAppDataPath();
            string driverDataPath = Path.Combine(appDataPath, _ProfileStoreFolder);
            if (!Directory.Exists(driverDataPath))
                Directory.CreateDirectory(driverDataPath);

            var filePath = Path.Combine(driverDataPath, string.Format("{0}.dat", referenceID));

            return filePath;
        }
        /// <summary>
        /// The name is prefixed with the uppercase MD5 hex of the printer name, so one reference ID
        /// used by different printers maps to different files, and characters in the printer name
        /// never reach the file name. The result looks like ProfileStore\&lt;32 hex
        /// characters&gt;_&lt;referenceID&gt;.dat; a null printerName throws inside GetMd5Hash.
        /// </summary>
        public string GetProfileStorePathWithReference(string referenceID, string printerName)
        {
            string appDataPath = GetCommonAppDataPath();
            string driverDataPath = Path.Combine(appDataPath, _ProfileStoreFolder);
            if (!Directory.Exists(driverDataPath))
                Directory.CreateDirectory(driverDataPath);
            var filePath = Path.Combine(driverDataPath, string.Format("{0}_{1}.dat", GetMd5Hash(printerName), referenceID));
            return filePath;
        }
        public string GetDeviceCertStorePath(string referenceID)
        {
            string appDataPath = GetCommonAppDataPath();
            string driverDataPath = Path.Combine(appDataPath, _CertStoreFolder);
            if (!Directory.Exists(driverDataPath))
                Directory.CreateDirectory(driverDataPath);

            // referenceID is used as the whole file name, with no .dat extension added, unlike the
            // driver and profile stores.
            var filePath = Path.Combine(driverDataPath, referenceID);

            return filePath;
        }

        public string GetDriverTempStorePath()
        {
            string appDataPath = GetCommonAppDataPath();
            string driverDataPath = Path.Combine(appDataPath, _DriverStoreFolder, _TempStoreFolder);
            if (!Directory.Exists(driverDataPath))
                Directory.CreateDirectory(driverDataPath);

            // The trailing backslash is added so that callers can append a file name by plain
            // concatenation, which UnZippDriverFile relies on for its destination prefix.
            return string.Format("{0}\\", driverDataPath);
        }

        public string GetProfileTempStorePath()
        {
            string appDataPath = GetCommonAppDataPath();
            string driverDataPath = Path.Combine(appDataPath, _ProfileStoreFolder, _TempStoreFolder);
            if (!Directory.Exists(driverDataPath))
                Directory.CreateDirectory(driverDataPath);

            return string.Format("{0}\\", driverDataPath);
        }

        /// <summary>
        /// Unlike the other path methods, this one is static and does not create the folder; it
        /// only combines the current user's temp path with FenteMex.
        /// </summary>
        public static string UserTempRootPath()
        {
            var _wdLocalTempBasePath = WinUtility.GetTempPathForCurrentUser();
            var _wdLocalTempRootPath = Path.Combine(_wdLocalTempBasePath, "FenteMex");
            return _wdLocalTempRootPath;
        }

        public string GetCommonAppDataPath()
        {
            // CommonApplicationData is shared by all users of the machine, and CreateDirectory
            // below creates every missing level of FenteMex\PopupData in one call.
            string commonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);
            string dataPath = Path.Combine(commonAppPath, "FenteMex", "PopupData");
            if (!Directory.Exists(dataPath))
                Directory.CreateDirectory(dataPath);
            return dataPath;
        }

        public string GetUserPublicDataPath()
        {
            //Environment.SpecialFolder.CommonDocuments = 0x2e
            string commonAppPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonDocuments);
            string dataPath = Path.Combine(commonAppPath, "FenteMex");
            if (!Directory.Exists(dataPath))
                Directory.CreateDirectory(dataPath);
            return dataPath;
        }

        /// <summary>
        /// srcDirPath is opened as a zip file. destDirPath is a prefix to which each entry name is
        /// appended directly, so it must end with a separator. With "C:\T\" the entry "a\b.inf"
        /// lands in C:\T\a\b.inf. With "C:\T" it would become C:\Ta\b.inf and still pass the check,
        /// because the allowed base would then be C:\.
        /// </summary>
        public void UnZippDriverFile(string srcDirPath, string destDirPath)
        {
            ZipInputStream zipInput = null;
            FileStream fStream = null;

            try
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(destDirPath));
                string baseDirPath = Path.GetFullPath(Path.GetDirectoryName(destDirPath));
                if (!baseDirPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                    baseDirPath += Path.DirectorySeparatorChar;
                zipInput = new ZipInputStream(File.OpenRead(srcDirPath));
                ZipEntry entry;
                while ((entry = zipInput.GetNextEntry()) != null)
                {
                    // GetFullPath resolves ".." segments before the prefix test, so an entry such
                    // as "..\x.dll" resolves outside the base directory and aborts the extraction
                    // with an IOException. The comparison ignores case, as Windows paths do.
                    string entryPath = Path.GetFullPath(destDirPath + entry.Name);
                    if (!entryPath.StartsWith(baseDirPath, StringComparison.OrdinalIgnoreCase))
                        throw new IOException(string.Format("Archive entry '{0}' is outside of the destination directory.", entry.Name));

                    string directoryName = Path.GetDirectoryName(entryPath);
                    //create directory 
                    if (!Directory.Exists(directoryName))
                    {
                        Directory.CreateDirectory(directoryName);
                    }

                    // Directory entries only ensure that their folder exists. File entries are
                    // copied in 2048-byte chunks, and File.Create truncates any existing file of
                    // the same name.
                    if (!entry.IsDirectory)
                    {
                        fStream = File.Create(entryPath);
                        int size = 2048;
                        byte[] data = new byte[size];
                        while ((size = zipInput.Read(data, 0, data.Length)) > 0)
                        {
                            fStream.Write(data, 0, size);
                        }
                    }
                    if (fStream != null)
                        fStream.Close();
                }
            }
            catch (System.Threading.ThreadAbortException)
            {

            }
            catch (Exception exp)
            {
                throw exp;
            }
            finally
            {
                if (zipInput != null)
                {
                    zipInput.Close();
                }
                if (fStream != null)
                {
                    fStream.Close();
                }
            }
        }

        /// <summary>
        /// Makes up to retryTimes TCP connection attempts to host:port, each waited on for up to
        /// timeout milliseconds. It returns true on a connection, or on a refused or access-denied
        /// error. Each failed attempt is followed by a retryDelay sleep, including the last one: 3
        /// tries with a 1000 ms delay against a silent host take about 3 × timeout + 3000 ms before
        /// false. If retryTimes is 0 or less, no attempt is made.
        /// </summary>
        public bool PingHost(string host, int port, int timeout, int retryTimes, int retryDelay)
        {
            int counter = 0;
            while (counter < retryTimes)
            {
                try
                {
                    using (TcpClient tcpClient = new TcpClient())
                    {
                        Task connecting = tcpClient.ConnectAsync(host, port);
                        // A timeout makes Wait return false without throwing, so that attempt
                        // simply counts as failed; a faulted connect makes Wait throw the
                        // AggregateException handled below.
                        if (connecting.Wait(timeout))
                        {
                            if (tcpClient.Connected)
                            {
                                LogHelper.LogInformation("CommonHelper.PingHost: {0} server/service avilable.", host);
                                return true;
                            }
                            else
                                LogHelper.LogInformation("CommonHelper.PingHost: {0} server/service not avilable. Unable to connect adapter not ready.", host);

                        }
                    }
                }
                catch (AggregateException ex)
                {
                    foreach (Exception innerEx in ex.InnerExceptions)
                    {
                        if (innerEx is TaskCanceledException)
                            LogHelper.LogInformation("CommonHelper.PingHost: {0} server/service not avilable. Operation time out.", host);
                        else if (innerEx is SocketException)
                        {
                            SocketException socketException = innerEx as SocketException;
                            // A refused or denied connection means the host itself answered, so it
                            // counts as reachable even though nothing accepts connections on that
                            // port.
                            if (socketException.SocketErrorCode == SocketError.ConnectionRefused || socketException.SocketErrorCode == SocketError.AccessDenied)
                                return true;
                            else
                                LogHelper.LogInformation("CommonHelper.PingHost: {0} server/service not avilable. Socket Error Code : {1}, Msg :{2}", host, socketException.SocketErrorCode, innerEx.Message);
                        }
                        else
                            LogHelper.LogException(innerEx, "CommonHelper.PingHost: {0} server/service not avilable. Msg : {1}", host, innerEx.Message);
                    }
                }
                catch (Exception ex)
                {
                    LogHelper.LogException(ex, "CommonHelper.PingHost failed.");
                }
                finally
                {
                    counter++;
                }
                // The finally block has already incremented counter, so this test always passes
                // and the sleep follows every failed attempt.
                if (counter > 0)
                {
                    Thread.Sleep(retryDelay);
                }

            }
            return false;
        }

        public string GetApplicationVersion
        {
            get
            {
                try
                {
                    // GetEntryAssembly can return null, for example under an unmanaged host; the
                    // resulting exception is swallowed, and the property then returns an empty
                    // string.
                    Assembly assembly = Assembly.GetEntryAssembly();
                    System.Diagnostics.FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);
                    string ProductVersion = fileVersionInfo.ProductVersion;
                    return ProductVersion;
                }
                catch (Exception)
                { }
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns true for the Windows built-in printers: names containing one of the listed
        /// built-in keywords, or "nul".
        /// </summary>
        public bool IsWindowsDefaultPrinter(string printerName)
        {
            // After the double negation this means: true when the name contains any listed keyword
            // or "nul". Matching is by case-insensitive substring, so "Office Fax Server" and
            // "Annular" both return true. A null name throws.
            if (!(!(printerName.Contains("OneNote", StringComparison.OrdinalIgnoreCase)) &&
                !(printerName.Contains("XPS Document Writer", StringComparison.OrdinalIgnoreCase)) &&
                !(printerName.Contains("Microsoft XPS Document Writer", StringComparison.OrdinalIgnoreCase)) &&
                !(printerName.Contains("Microsoft Print to PDF", StringComparison.OrdinalIgnoreCase)) &&
                !(printerName.Contains("Fax", StringComparison.OrdinalIgnoreCase)))
                || (printerName.Contains("nul", StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Hashes the UTF-8 bytes of input into a 16-byte MD5 digest and formats each byte as two
        /// uppercase hex digits, so the result is always 32 characters. The same text always gives
        /// the same string, which keeps the profile file names built from it stable.
        /// </summary>
        public static string GetMd5Hash(string input)
        {

            using (MD5 md5Hash = MD5.Create())
            {
                // Convert the input string to a byte array and compute the hash
                byte[] data = md5Hash.ComputeHash(Encoding.UTF8.GetBytes(input));

                // Create a new Stringbuilder to collect the bytes and create a string
                StringBuilder sBuilder = new StringBuilder();

                // Loop through each byte of the hashed data and format each one as a hexadecimal string
                for (int i = 0; i < data.Length; i++)
                {
                    sBuilder.Append(data[i].ToString("X2"));
                }

                // Return the hexadecimal string
                return sBuilder.ToString();
            }
        }
    }
}
