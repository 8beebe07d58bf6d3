using System.Net;
using System.Text;
using System.Threading.Tasks;
using DalvoZa.Net;
using Xunit;

namespace PopupApplication.Tests
{
    /// <summary>016's tracking-server client against a server of the test's own on 127.0.0.1.</summary>
    public class TrackServerTests
    {
        [Fact]
        public void TestConnection_ReplyThatIsNoXml_IsNotConnected()
        {
            int port = global::Tests.Shared.Loopback.FreePort();
            using (HttpListener server = new HttpListener())
            {
                server.Prefixes.Add("http://127.0.0.1:" + port + "/");
                server.Start();
                Task.Run(() =>
                {
                    HttpListenerContext context = server.GetContext();
                    byte[] body = Encoding.ASCII.GetBytes("Server busy");
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                });
                string error;
                Assert.Equal(1, new TrackServerConnector().TestConnection("127.0.0.1", port, out error));
            }
        }
    }
}
