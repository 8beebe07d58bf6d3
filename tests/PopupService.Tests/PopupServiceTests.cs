using Abacus.Remote.Data;
using DalvoZa.Common;
using DalvoZa.Popup.Service;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Xunit;

namespace PopupService.Tests
{
    /// <summary>
    /// The service's routes, called over HTTP on the running service (one for the whole class).
    /// </summary>
    public class PopupServiceTests : IClassFixture<ServiceHost>
    {
        private readonly ServiceHost _host;

        public PopupServiceTests(ServiceHost host)
        {
            _host = host;
        }

        private HttpResponseMessage Get(string route)
        {
            return _host.Client.GetAsync(_host.Url(route)).Result;
        }

        private HttpResponseMessage Post(string route, HttpContent content)
        {
            return _host.Client.PostAsync(_host.Url(route), content).Result;
        }

        private static string Text(HttpResponseMessage response)
        {
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void DeviceList_ShowsTheDevicesOfTheKeysUser_AndRefusesABadKey()
        {
            List<RQMDeviceStatus> devices = new List<RQMDeviceStatus>
            {
                new RQMDeviceStatus { QueueName = "Office-East", Installed = true, Tracking = true, MonitorType = "RDS-2" },
                new RQMDeviceStatus { QueueName = "Office-West", HavePermission = true },
            };
            File.WriteAllText(Path.Combine(_host.TrackingPath, "diag.user_RQMDeviceStatus.xml"), devices.ToXml());
            File.WriteAllText(Path.Combine(_host.TrackingPath, "PrinterStats.ini"), "[Office-West]\nJobCount=42\nLastJobName=report<1>.pdf\n");

            HttpResponseMessage page = Get("rqmgetdevicelist?key=" + ExtensionClass.Encript("00_diag.user"));
            string html = Text(page);
            Assert.Equal(HttpStatusCode.OK, page.StatusCode);
            Assert.Contains("<td>Office-East</td><td>Yes</td><td>No</td><td>Yes</td>", html);
            Assert.Contains("<td>RDS-2</td>", html);
            Assert.Contains("<td>Office-West</td><td>No</td><td>Yes</td>", html);
            Assert.Contains("<td>42</td><td>report&lt;1&gt;.pdf</td>", html);

            foreach (string badKey in new[] { "not-a-key", ExtensionClass.Encript("01_diag.user"), ExtensionClass.Encript("00_../diag.user") })
            {
                HttpResponseMessage refused = Get("rqmgetdevicelist?key=" + badKey);
                Assert.Equal(HttpStatusCode.Unauthorized, refused.StatusCode);
                Assert.DoesNotContain("Office-East", Text(refused));
            }
        }

        [Fact]
        public void RemoteAgent_StartsTheConsoleWithTheActionAndData()
        {
            string folder = Path.Combine(_host.Root, "ConsoleWork");
            Directory.CreateDirectory(Path.Combine(folder, "x64"));
            File.WriteAllText(Path.Combine(folder, "x64", "old.dll"), "old");

            using (NamedPipeServerStream pipe = new NamedPipeServerStream(_host.RemoteClientPipeName, PipeDirection.In, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            {
                HttpResponseMessage response = Post("remoteagent", new FormUrlEncodedContent(new Dictionary<string, string>
                {
                    { "action", "ClearDirectory" },
                    { "data", ExtensionClass.Encript(folder) },
                }));
                Assert.Equal(HttpStatusCode.OK, response.StatusCode);

                Assert.True(pipe.WaitForConnectionAsync().Wait(TimeSpan.FromSeconds(90)), "the console did not answer on the pipe; service log:\n" + _host.Log);
                Task<string> reply = new StreamReader(pipe).ReadToEndAsync();
                Assert.True(reply.Wait(TimeSpan.FromSeconds(30)));
                Assert.NotNull(reply.Result.FromXMLToObject<PipeResult>());
            }
            Assert.Empty(Directory.GetFileSystemEntries(folder));

            Assert.Equal(HttpStatusCode.BadRequest, Post("remoteagent", new FormUrlEncodedContent(new Dictionary<string, string> { { "action", "ClearDirectory" } })).StatusCode);
        }

        [Fact]
        public void PrintNotification_UploadsAKeptFileOnce_AndHoldsBackAFailedUpload()
        {
            string spoolFile = Path.Combine(_host.SpoolPath, "job-1.spl");
            File.WriteAllText(spoolFile, "refused spool data");
            string keptFile = Path.Combine(_host.SpoolPath, "job-2.spl");
            File.WriteAllText(keptFile, "kept spool data");
            const string request = "<request><devicename>Office-East</devicename><username>diag.user</username></request>";

            HttpResponseMessage first = Post(Constants.HTTPREQUEST_ABACUS_NOTIFYPOPUPAFTEREACHPRINT, new StringContent(request, Encoding.UTF8, "text/xml"));
            Assert.Equal(HttpStatusCode.OK, first.StatusCode);
            Assert.Equal(1, _host.Uploads("refused spool data"));
            Assert.Equal(1, _host.Uploads("kept spool data"));

            HttpResponseMessage second = Post(Constants.HTTPREQUEST_ABACUS_NOTIFYPOPUPAFTEREACHPRINT, new StringContent(request, Encoding.UTF8, "text/xml"));
            Assert.Equal(HttpStatusCode.OK, second.StatusCode);
            Assert.Equal(1, _host.Uploads("refused spool data"));
            Assert.Equal(1, _host.Uploads("kept spool data"));
            Assert.True(File.Exists(spoolFile));
            Assert.True(File.Exists(keptFile));

            Assert.Equal(HttpStatusCode.BadRequest, Post(Constants.HTTPREQUEST_ABACUS_NOTIFYPOPUPRQMJOBSTORESAVED, new StringContent("<job/>")).StatusCode);
        }

        [Fact]
        public void UnknownRoute_GetsTheListenersDefaultAnswer()
        {
            HttpResponseMessage response = Get("launch_popup");

            Assert.Equal("Failed  internal server error", Text(response));
        }
    }

    public class HttpListenerTests
    {
        private class Hello : DalvoZa.Popup.Service.HTTPServer.IDalvoZaHttpListenerHandler
        {
            public void OnNewRequest(HttpListenerContext context)
            {
                byte[] body = Encoding.ASCII.GetBytes("hello");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static void WaitUntilRunning(DalvoZa.Popup.Service.HTTPServer.DalvoZaHttpListener listener)
        {
            DateTime until = DateTime.Now.AddSeconds(10);
            while (!listener.IsRunning && DateTime.Now < until)
                System.Threading.Thread.Sleep(50);
            System.Threading.Thread.Sleep(200);
        }

        [Fact]
        public void StartAfterStop_ServesEveryRequest()
        {
            int port = global::Tests.Shared.Loopback.FreePort();
            string url = "http://127.0.0.1:" + port + "/hello";
            var listener = new DalvoZa.Popup.Service.HTTPServer.DalvoZaHttpListener((uint)port, 100, false, new Hello());
            using (HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) })
            {
                Assert.True(listener.Start());
                WaitUntilRunning(listener);
                Assert.Equal("hello", client.GetStringAsync(url).Result);
                Assert.True(listener.Stop());

                Assert.True(listener.Start());
                WaitUntilRunning(listener);
                try
                {
                    Assert.Equal("hello", client.GetStringAsync(url).Result);
                    Assert.Equal("hello", client.GetStringAsync(url).Result);
                }
                finally
                {
                    listener.Stop();
                }
            }
        }
    }

    public class PrinterStatsHelperTests
    {
        [Fact]
        public void ReadFile_TwoQueues_KeepsTheDateAsText()
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + "_PrinterStats.ini");
            File.WriteAllText(path, "JobCount=9\n[Queue A]\nJobCount=3\nLastJobName=a=b.txt\nLastJobDate=31/02/2024 99:00\n\n[Queue B]\nJobCount=many\nLastError=Paper jam\n");
            try
            {
                List<PrinterStats> stats = new PrinterStatsHelper().ReadFile(path);

                Assert.Equal(2, stats.Count);
                Assert.Equal("Queue A", stats[0].QueueName);
                Assert.Equal(3, stats[0].JobCount);
                Assert.Equal("a=b.txt", stats[0].LastJobName);
                Assert.Equal("31/02/2024 99:00", stats[0].LastJobDate);
                Assert.Equal("Queue B", stats[1].QueueName);
                Assert.Equal(0, stats[1].JobCount);
                Assert.Equal("Paper jam", stats[1].LastError);
            }
            finally
            {
                File.Delete(path);
            }
        }
    }
}
