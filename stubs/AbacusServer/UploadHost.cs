// Stand-in for the dalsaRix upload host, which can't be had: takes the chunk POSTs of the file
// uploader (030 HttpFileUploader) and writes each chunk at its offset into <data>/uploads/<file name>.
using System;
using System.IO;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;

namespace AbacusServer
{
    public class UploadHost
    {
        public const string Path = "/dalsaRix/HttpUploadHandler.ashx";

        private readonly object _lock = new object();
        private readonly string _folder;

        public UploadHost(string dataFolder)
        {
            _folder = System.IO.Path.Combine(dataFolder, "uploads");
        }

        public void Register(StandInServer server)
        {
            server.AddRoute(Path, null, Upload);
        }

        /// <summary>
        /// POST ?file=&amp;offset=&amp;last=&amp;first=&amp;itemid=&amp;vaultid=&amp;orderid=&amp;activityid=&amp;filesize=
        /// with the headers FILENAME (the name, UrlEncodeUnicode), TOTALFILESIZE, ORDERITEMID and
        /// TOKEN, and the chunk as body. The file is kept at TOTALFILESIZE bytes, so segments may
        /// arrive in any order. The answer is 200 with an empty body, which the uploader takes as
        /// done; a bad chunk gets 400 "Error ...".
        /// </summary>
        private void Upload(StandInRequest request, HttpListenerResponse response)
        {
            string name = System.IO.Path.GetFileName(DecodeName(request.Http.Headers["FILENAME"]));
            long offset, total;
            if (name.Length == 0 || string.IsNullOrEmpty(request.Http.Headers["TOKEN"]) || string.IsNullOrEmpty(request.Http.Headers["ORDERITEMID"])
                || !long.TryParse(request.Param("offset"), out offset) || !long.TryParse(request.Http.Headers["TOTALFILESIZE"], out total)
                || offset < 0 || offset + request.Body.Length > total)
            {
                StandInServer.Reply(response, 400, "Error: not a chunk of a file", Encoding.ASCII);
                return;
            }
            lock (_lock)
            {
                Directory.CreateDirectory(_folder);
                using (FileStream file = new FileStream(System.IO.Path.Combine(_folder, name), FileMode.OpenOrCreate, FileAccess.Write))
                {
                    file.SetLength(total);
                    file.Seek(offset, SeekOrigin.Begin);
                    file.Write(request.Body, 0, request.Body.Length);
                }
            }
            StandInServer.Reply(response, 200, new byte[0]);
        }

        /// <summary>Reverse of HttpUtility.UrlEncodeUnicode: %uXXXX, %XX and '+'.</summary>
        private static string DecodeName(string encoded)
        {
            if (string.IsNullOrEmpty(encoded))
                return string.Empty;
            string unicode = Regex.Replace(encoded, "%u([0-9a-fA-F]{4})", m => ((char)Convert.ToInt32(m.Groups[1].Value, 16)).ToString());
            return WebUtility.UrlDecode(unicode);
        }
    }
}
