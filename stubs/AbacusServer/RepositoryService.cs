// Stand-in for the Abacus server, which can't be had: the driver repository share and the RemotePrint
// downloads of profiles and device certificates that the remote console makes, answered from
// <data>/repository (drivers under their reference, profiles/<profile id>, certificates/<reference>).
using System.IO;
using System.Net;

namespace AbacusServer
{
    public class RepositoryService
    {
        private readonly string _folder;

        public RepositoryService(string dataFolder)
        {
            _folder = Path.Combine(dataFolder, "repository");
        }

        /// <summary>
        /// GET /repository/{reference} (the repository path the clients are given is
        /// {base}repository), GET /AbacusWebServices/api/RemotePrint/DownloadProfile?profileid={id},
        /// GET /AbacusWebServices/api/RemotePrint/DownloadDeviceCertificate?certificateref={ref}.
        /// </summary>
        public void Register(StandInServer server)
        {
            if (Directory.Exists(_folder))
            {
                foreach (string file in Directory.GetFiles(_folder))
                {
                    server.AddRoute("/repository/" + System.Uri.EscapeDataString(Path.GetFileName(file)), null, (request, response) => SendFile(response, file));
                }
            }
            server.AddRoute("/AbacusWebServices/api/RemotePrint/DownloadProfile", null,
                (request, response) => SendFile(response, Path.Combine(_folder, "profiles", Path.GetFileName(request.Param("profileid")))));
            server.AddRoute("/AbacusWebServices/api/RemotePrint/DownloadDeviceCertificate", null,
                (request, response) => SendFile(response, Path.Combine(_folder, "certificates", Path.GetFileName(request.Param("certificateref")))));
        }

        private static void SendFile(HttpListenerResponse response, string path)
        {
            if (File.Exists(path))
                StandInServer.Reply(response, 200, File.ReadAllBytes(path));
            else
                StandInServer.Reply(response, 404, "not in the repository", System.Text.Encoding.ASCII);
        }
    }
}
