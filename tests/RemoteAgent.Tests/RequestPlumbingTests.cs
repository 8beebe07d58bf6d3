using Abacus.Remote.Data;
using Abacus.RemoteAgent;
using Abacus.RemoteAgent.Helper;
using Abacus.RemoteAgent.HttpRequestHandler;
using DalvoZa.Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Threading.Tasks;
using System.Web;
using Tests.Shared;
using Xunit;

namespace RemoteAgent.Tests
{
    /// <summary>
    /// How a request reaches the agent (its command line) and how the agent reaches the popup
    /// service and hears the remote console's answer.
    /// </summary>
    public class RequestPlumbingTests
    {
        private static Dictionary<string, string> Parse(string argument)
        {
            return new CommandlineRequestHandler(new ReadOnlyCollection<string>(new[] { argument })).GetParams();
        }

        [Fact]
        public void CommandLine_ReadsThePopupHostsBase64Request()
        {
            // As 022's InitiateRemoteAgent builds it.
            Dictionary<string, string> request = Parse("op=SyncProfile|p1=|p2=2".ToBase64StringToString());

            Assert.Equal("SyncProfile", request["op"]);
            Assert.Equal("", request["p1"]);
            Assert.Equal("2", request["p2"]);
        }

        [Fact]
        public void CommandLine_ReadsABrowserCallback_UnnamedValuesInOrder()
        {
            Dictionary<string, string> request = Parse("abacusremoteop://onedriveauth/?code=C%2B1&state=S");

            Assert.Equal("onedriveauth", request["op"]);
            Assert.Equal("C+1", request["p1"]);
            Assert.Equal("S", request["p2"]);
        }

        [Theory]
        [InlineData("not a request!")]
        [InlineData("")]
        public void CommandLine_WithoutARequest_GivesNoOperation(string argument)
        {
            Assert.False(Parse(argument).ContainsKey("op"));
        }

        [Fact]
        public void NotifyAgent_PostsTheConsoleActionAndItsEncryptedData()
        {
            string body = null, path = null;
            bool accepted = WithListener(200, (p, b) => { path = p; body = b; },
                settings => new AgentServiceCommunicator(settings).NotifyAgent(UpdateServiceType.InstallPackage, "<request>x &amp; y</request>"));

            Assert.True(accepted);
            Assert.Equal("/remoteagent", path);
            var form = HttpUtility.ParseQueryString(body);
            Assert.Equal("InstallPackage", form["action"]);
            Assert.Equal("<request>x &amp; y</request>", ExtensionClass.Decript(form["data"]));
        }

        [Fact]
        public void NotifyAgent_UserSessionCommand_GoesToItsRoute_AndARefusalIsFalse()
        {
            string body = null, path = null;
            bool accepted = WithListener(404, (p, b) => { path = p; body = b; },
                settings => new AgentServiceCommunicator(settings).NotifyAgent(UpdateServiceType.RJinvokeonusersession, "rundll32 printui.dll,PrintUIEntry /y"));

            Assert.False(accepted);
            Assert.Equal("/RJinvokeonusersession", path);
            var form = HttpUtility.ParseQueryString(body);
            Assert.Null(form["action"]);
            Assert.Equal("rundll32 printui.dll,PrintUIEntry /y", ExtensionClass.Decript(form["data"]));
        }

        [Fact]
        public void PipeServer_ReadsTheConsolesResult_AndTimesOutWithoutOne()
        {
            PipeResult sent = new PipeResult { Status = true, ResponseData = "<x/>".Encript(), ErrorMessage = "" };
            Task<PipeResult> received = Task.Run(() => new NamePipeHelper().StartPipeServer(30));
            // As the console answers: connect, write one line, close.
            using (NamedPipeClientStream client = new NamedPipeClientStream(".", NamePipeHelper.PipeName, PipeDirection.Out))
            {
                for (int attempt = 0; !client.IsConnected; attempt++)
                {
                    try { client.Connect(1000); }
                    catch (Exception) when (attempt < 20) { }
                }
                using (StreamWriter writer = new StreamWriter(client))
                    writer.WriteLine(sent.ToXml());
            }
            Assert.True(received.Wait(TimeSpan.FromSeconds(30)));
            Assert.True(received.Result.Status);
            Assert.Equal("<x/>", ExtensionClass.Decript(received.Result.ResponseData));

            DateTime start = DateTime.Now;
            Assert.Null(new NamePipeHelper().StartPipeServer(1));
            Assert.True(DateTime.Now - start < TimeSpan.FromSeconds(20));
        }

        /// <summary>
        /// Runs call against a listener on 127.0.0.1 that plays the popup service: it keeps the
        /// request's path and body and answers with status.
        /// </summary>
        private static bool WithListener(int status, Action<string, string> keep, Func<RuntimeSettingsConfig, bool> call)
        {
            int port = Loopback.FreePort();
            using (HttpListener listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task serve = Task.Run(() =>
                {
                    HttpListenerContext context = listener.GetContext();
                    using (StreamReader reader = new StreamReader(context.Request.InputStream))
                        keep(context.Request.Url.AbsolutePath, reader.ReadToEnd());
                    context.Response.StatusCode = status;
                    context.Response.Close();
                });
                bool result = call(new RuntimeSettingsConfig { PopupPort = port });
                Assert.True(serve.Wait(TimeSpan.FromSeconds(30)));
                return result;
            }
        }
    }
}
