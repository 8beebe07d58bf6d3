using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace Discovery.Tests
{
    /// <summary>
    /// The console's job, run by run-in-netns.sh inside network namespaces of its own (needs root).
    /// </summary>
    public class DiscoveryRunTests
    {
        const string ProgressUri = "http://127.0.0.1:8765/discoveryprogress/";

        [Fact]
        public void PostsOneRecordPerPrinterThenCompleted()
        {
            var run = RunDiscovery("--wsd", "--ipp", "--", "req-7", "4000", ProgressUri);

            Assert.Equal(0, run.ExitCode);
            Assert.Equal(3, run.Posts.Count);
            Assert.All(run.Posts, post => Assert.Equal("req-7", (string)post.Element("RequestID")));
            XElement[] printers = run.Posts.Take(2).Select(post => post.Element("PrinterInfo")).OrderBy(info => (string)info.Element("InterfaceType")).ToArray();
            Assert.All(run.Posts.Take(2), post => Assert.Equal("1", (string)post.Element("Status")));

            Assert.Equal("4", (string)printers[0].Element("InterfaceType"));
            Assert.Equal("10.77.0.2", (string)printers[0].Element("IPAddressOrQueueName"));
            Assert.Equal("Acme", (string)printers[0].Element("VendorOrManufacturer"));
            Assert.Equal("Acme WSD 100", (string)printers[0].Element("NameOrModel"));
            Assert.StartsWith("http://10.77.0.2:5357/", (string)printers[0].Element("PrinterUrl"));

            Assert.Equal("5", (string)printers[1].Element("InterfaceType"));
            Assert.Equal("10.77.0.3", (string)printers[1].Element("IPAddressOrQueueName"));
            Assert.Equal("Zenit", (string)printers[1].Element("VendorOrManufacturer"));
            Assert.Equal("Zenit IPP 200", (string)printers[1].Element("NameOrModel"));
            Assert.Equal("http://10.77.0.3:631/ipp/print", (string)printers[1].Element("PrinterUrl"));

            Assert.Equal("2", (string)run.Posts[2].Element("Status"));
            Assert.Null(run.Posts[2].Element("PrinterInfo"));
        }

        [Fact]
        public void WithoutPrintersPostsOnlyCompleted()
        {
            var run = RunDiscovery("--", "req-8", "1000", ProgressUri);

            Assert.Equal(0, run.ExitCode);
            XElement post = Assert.Single(run.Posts);
            Assert.Equal("2", (string)post.Element("Status"));
        }

        [Theory]
        [InlineData("req-9", "1000")]
        [InlineData("req-9", "soon", ProgressUri)]
        public void MissingOrBadArgumentExitsOneWithoutPosting(params string[] args)
        {
            var run = RunDiscovery(new[] { "--wsd", "--" }.Concat(args).ToArray());

            Assert.Equal(1, run.ExitCode);
            Assert.Empty(run.Posts);
        }

        static (int ExitCode, List<XElement> Posts) RunDiscovery(params string[] args)
        {
            // <test project>/bin/<configuration>/net48/
            DirectoryInfo output = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            string script = Path.Combine(output.Parent.Parent.Parent.FullName, "run-in-netns.sh");
            string arguments = string.Join(" ", new[] { script, "--config", output.Parent.Name }.Concat(args).Select(arg => "\"" + arg + "\""));

            ProcessStartInfo start = new ProcessStartInfo("bash", arguments)
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };
            using (Process process = Process.Start(start))
            {
                var stdout = process.StandardOutput.ReadToEndAsync();
                var stderr = process.StandardError.ReadToEndAsync();
                if (!process.WaitForExit(60000))
                {
                    process.Kill();
                    throw new TimeoutException("run-in-netns.sh took over a minute: " + stderr.Result);
                }
                Assert.True(process.ExitCode < 2, "run-in-netns.sh failed: " + stderr.Result);
                List<XElement> posts = stdout.Result.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries)
                                                    .Select(line => XDocument.Parse(line).Root).ToList();
                return (process.ExitCode, posts);
            }
        }
    }
}
