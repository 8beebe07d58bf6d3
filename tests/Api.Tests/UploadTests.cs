using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using AbacusServer;
using dalsaRix.UploadFiles;
using Xunit;

namespace Api.Tests
{
    [Collection("StandIn")]
    public class UploadTests
    {
        private readonly StandInFixture _standIn;
        private readonly string _folder = Path.Combine(Path.GetTempPath(), "upload-tests-" + Guid.NewGuid().ToString("N"));

        public UploadTests(StandInFixture standIn)
        {
            _standIn = standIn;
            Directory.CreateDirectory(_folder);
        }

        /// <summary>
        /// A file as 018's DalsaRixHandler prepares it, in one segment: the NoOfSegments setter,
        /// which asks kernel32 for the allocation granularity, would set the same range.
        /// </summary>
        private UserFile NewFile(string name, int size, int slNo, string handlerPath, out byte[] content)
        {
            content = new byte[size];
            new Random(size).NextBytes(content);
            string path = Path.Combine(_folder, name);
            File.WriteAllBytes(path, content);
            UserFile file = new UserFile();
            file.OrderItemID = slNo.ToString();
            file.SLNo = slNo;
            file.FileName = name;
            file.FilePath = path;
            file.FileSize = size;
            file.OrderID = "4711";
            file.UploadURL = _standIn.Server.BaseAddress.TrimEnd('/') + handlerPath + "?file=" + name
                + "&offset={0}&last={1}&first={2}&itemid=&vaultid=&orderid=4711&activityid=&filesize=" + size;
            file.StartFileIndex = file.CurrentFileIndex = 0;
            file.EndFileIndex = size;
            return file;
        }

        [Fact]
        public void FilesGoUpInChunksOneAfterTheOtherAndAreRebuiltWhole()
        {
            byte[] first, second;
            FileCollection files = new FileCollection("", 1);
            files.Add(NewFile("report-" + Guid.NewGuid().ToString("N") + ".pdf", 600000, 1, UploadHost.Path, out first));
            files.Add(NewFile("scan-" + Guid.NewGuid().ToString("N") + ".tif", 100000, 2, UploadHost.Path, out second));
            files.TotalSize = 700000;
            ManualResetEvent finished = new ManualResetEvent(false);
            bool failed = false;
            bool overlapped = false;
            files.AllFilesFinished += (s, e) => finished.Set();
            files.ErrorOccurred += (s, e) => { failed = true; finished.Set(); };
            // One upload at a time: the second file has not started while the first runs.
            files.TotalPercentageChanged += (s, e) => overlapped |= files[0].State != Constants.FileStates.Finished && files[1].BytesUploaded > 0;

            files.UploadFiles(null);

            Assert.True(finished.WaitOne(30000));
            Assert.False(failed);
            Assert.False(overlapped);
            string uploads = Path.Combine(_standIn.DataFolder, "uploads");
            Assert.Equal(first, File.ReadAllBytes(Path.Combine(uploads, files[0].FileName)));
            Assert.Equal(second, File.ReadAllBytes(Path.Combine(uploads, files[1].FileName)));
            Assert.Equal(100, files.Percentage);
        }

        [Fact]
        public void AHostThatAnswersWithTheRangeGetsTheWholeFileAndItsLastChunk()
        {
            // An upload host that answers each chunk with its range, "SI:<start>~~EI:<end>".
            List<string> lastFlags = new List<string>();
            _standIn.Server.AddRoute("/ranged/HttpUploadHandler.ashx", null, (request, response) =>
            {
                long offset = long.Parse(request.Param("offset"));
                lock (lastFlags)
                    lastFlags.Add(request.Param("last"));
                StandInServer.Reply(response, 200, "SI:" + offset + "~~EI:" + (offset + request.Body.Length), System.Text.Encoding.ASCII);
            });
            byte[] content;
            UserFile file = NewFile("ranged.bin", 600000, 1, "/ranged/HttpUploadHandler.ashx", out content);
            // The whole stream, with no end index.
            file.EndFileIndex = 0;
            file.FileStream = File.OpenRead(file.FilePath);
            FileCollection files = new FileCollection("", 1) { file };
            ManualResetEvent finished = new ManualResetEvent(false);
            bool failed = false;
            files.AllFilesFinished += (s, e) => finished.Set();
            files.ErrorOccurred += (s, e) => { failed = true; finished.Set(); };

            files.UploadFiles(null);

            Assert.True(finished.WaitOne(30000));
            Assert.False(failed);
            Assert.Equal(new[] { "False", "False", "True" }, lastFlags);
        }

        [Fact]
        public void ACancelledUploadStops()
        {
            // An upload host that holds its answer until the test has cancelled.
            int chunks = 0;
            ManualResetEvent arrived = new ManualResetEvent(false);
            ManualResetEvent release = new ManualResetEvent(false);
            _standIn.Server.AddRoute("/held/HttpUploadHandler.ashx", null, (request, response) =>
            {
                Interlocked.Increment(ref chunks);
                arrived.Set();
                release.WaitOne(10000);
                StandInServer.Reply(response, 200, new byte[0]);
            });
            byte[] content;
            UserFile file = NewFile("held.bin", 1000000, 1, "/held/HttpUploadHandler.ashx", out content);
            FileCollection files = new FileCollection("", 1) { file };
            bool ended = false;
            files.AllFilesFinished += (s, e) => ended = true;
            files.ErrorOccurred += (s, e) => ended = true;

            files.UploadFiles(null);
            Assert.True(arrived.WaitOne(10000));
            Thread.Sleep(300);
            file.CancelUpload();
            release.Set();
            Thread.Sleep(1500);

            Assert.Equal(1, chunks);
            Assert.True(file.IsCancelled);
            Assert.Equal(Constants.FileStates.Pending, file.State);
            Assert.Equal(0, file.BytesUploaded);
            Assert.False(ended);
        }

        [Fact]
        public void TheFeedGivesItsVaultsAndTheFilesTheirUrls()
        {
            FileCollection files = new FileCollection("", 2);
            files.Add(new UserFile { SLNo = 1, FileName = "a.pdf" });
            files.Add(new UserFile { SLNo = 2, FileName = "b.pdf" });
            string feed = "<ARCTurboAcceleratorFeed><Root>"
                + "<Vaults><Vault Sequence=\"1\" DomainName=\"vault-east\" ID=\"11\" VaultName=\"East\" />"
                + "<Vault Sequence=\"2\" DomainName=\"vault-west\" ID=\"12\" VaultName=\"West\" /></Vaults>"
                + "<Files><File ID=\"2\" FileURL=\"http://127.0.0.1/vault/b.pdf?offset={0}\" /><File ID=\"9\" FileURL=\"http://127.0.0.1/vault/x.pdf\" /></Files>"
                + "</Root></ARCTurboAcceleratorFeed>";

            List<VaultCollection> vaults = CotentDecoder.getVaultInformation(feed, 0, files);

            Assert.Equal(new[] { 11, 12 }, vaults.Select(v => v.VaultID));
            Assert.Equal(new[] { "vault-east", "vault-west" }, vaults.Select(v => v.domainName));
            Assert.Equal(new[] { "East", "West" }, vaults.Select(v => v.VaultName));
            Assert.Null(files[0].FileURL);
            Assert.Equal("http://127.0.0.1/vault/b.pdf?offset={0}", files[1].FileURL);
        }
    }
}
