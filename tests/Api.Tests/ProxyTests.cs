using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using Abacus.Cache.Entity;
using Abacus.ServiceApi.Helpers;
using Abacus.ServiceApi.Web.Proxy;
using Belnetor.ServiceApi.Web.Proxy;
using DalvoZa.Business.Entity;
using DalvoZa.Business.Entity.AB;
using DalvoZa.Business.Entity.AM;
using DalvoZa.Business.Entity.DO;
using DalvoZa.Business.Entity.SM;
using DalvoZa.Business.Entity.TR;
using DalvoZa.Common;
using Microsoft.Win32;
using Tests.Shared;
using Xunit;

namespace Api.Tests
{
    [Collection("StandIn")]
    public class ProxyTests
    {
        /// <summary>The account of the stand-in's data files.</summary>
        private static readonly Guid Account = new Guid("3f2a6c1e-5b7d-4e8f-9a01-2c3d4e5f6a7b");
        private readonly StandInFixture _standIn;

        public ProxyTests(StandInFixture standIn)
        {
            _standIn = standIn;
        }

        private static ApiFilter Filter(string baseUrl)
        {
            return new ApiFilter { BaseUrl = baseUrl, AccountID = Account };
        }

        [Fact]
        public void ProxiesReturnWhatTheServerSentForTheAccount()
        {
            ApiFilter filter = Filter(_standIn.WebServicesUrl);

            List<GlobalSettingsEntity> settings = new CommonWebProxy(filter).GetAllGlobalSettings();
            Assert.Equal(new[] { "10", "20" }, settings.Select(s => s.Value));
            Assert.Null(settings[0].AccountID);
            Assert.Equal(Account, settings[1].AccountID);
            Assert.Equal(GlobalSettingsType.AccountSettings, settings[1].Type);

            List<TasksEntity> scheduled = new DSWebProxy(filter).GetTasks(true);
            Assert.Equal("Nightly user import", Assert.Single(scheduled).Name);
            Assert.Equal(new Guid("1c7a2f3e-4d5b-4c6d-9e7f-8091a2b3c4d5"), Assert.Single(new DSWebProxy(filter).GetTasks(false)).TaskID);
        }

        [Fact]
        public void AnUnreachableServerIsUnavailable()
        {
            ApiFilter filter = Filter("http://127.0.0.1:" + Loopback.FreePort() + "/AbacusWebServices/");

            Assert.Throws<AbacusServiceUnavailableException>(() => new CommonWebProxy(filter).GetAllGlobalSettings());
            bool mainServerNotAvailable;
            Assert.False(new CommonWebProxy(filter).ProcessScanToDeskRequestInMainServer(new ScanToDeskFilter(), out mainServerNotAvailable));
            Assert.True(mainServerNotAvailable);
        }

        [Fact]
        public void AServerThatRefusesIsNoUnavailableServer()
        {
            // No account token: the server answers 401.
            Exception refused = Assert.ThrowsAny<Exception>(() => new CommonWebProxy(new ApiFilter { BaseUrl = _standIn.WebServicesUrl }).GetAllGlobalSettings());
            Assert.IsNotType<AbacusServiceUnavailableException>(refused);
            Assert.Equal("Unauthorized", refused.Message);

            // A route the server lacks answers 404.
            bool mainServerNotAvailable;
            Assert.False(new CommonWebProxy(Filter(_standIn.WebServicesUrl)).ProcessScanToDeskRequestInMainServer(new ScanToDeskFilter(), out mainServerNotAvailable));
            Assert.False(mainServerNotAvailable);
        }

        [Fact]
        public void TheMainServersScanToDeskReplyIsReturned()
        {
            // Its own server, so the shared one keeps no route for this request.
            using (AbacusServer.StandInServer server = new AbacusServer.StandInServer(Loopback.FreePort(), _standIn.DataFolder))
            {
                server.Start();
                server.AddRoute("/AbacusWebServices/api/Common/ProcessScanToDeskRequestInMainServer", null, (request, response) => StandInFixture.ReplyDeflated(response,
                    Encoding.UTF8.GetString(request.Body).FromXMLToObject<ScanToDeskFilter>().ScanToDeskRequests.Count > 0));
                CommonWebProxy proxy = new CommonWebProxy(Filter(server.BaseAddress + "AbacusWebServices/"));
                bool mainServerNotAvailable;

                Assert.False(proxy.ProcessScanToDeskRequestInMainServer(new ScanToDeskFilter { ScanToDeskRequests = new List<ScanToDeskRequestEntity>() }, out mainServerNotAvailable));
                Assert.False(mainServerNotAvailable);
                Assert.True(proxy.ProcessScanToDeskRequestInMainServer(new ScanToDeskFilter { ScanToDeskRequests = new List<ScanToDeskRequestEntity> { new ScanToDeskRequestEntity() } }, out mainServerNotAvailable));
            }
        }

        [Fact]
        public void UsersAreLookedUpByTheGivenEmails()
        {
            _standIn.Server.AddRoute("/AbacusWebServices/api/DS/GetUsersByEmail", null, (request, response) => StandInFixture.ReplyDeflated(response,
                Encoding.UTF8.GetString(request.Body).FromXMLToObject<GetUsersRequest>().userEmails.Select(email => new UsersEntity { Email = email }).ToList()));

            List<UsersEntity> users = new DSWebProxy(Filter(_standIn.WebServicesUrl)).GetUsersByEmail(new[] { "ann@example.org", "bob@example.org" });

            Assert.Equal(new[] { "ann@example.org", "bob@example.org" }, users.Select(u => u.Email));
        }

        [Fact]
        public void PairRepliesBecomeDictionariesAndPairs()
        {
            // Replies the stand-in has no route for, sent the way the handler reads pairs.
            string api = "/AbacusWebServices/api/";
            _standIn.Server.AddRoute(api + "Common/GetAllApplicationServiceSettings", null, (request, response) => StandInFixture.ReplyDeflated(response,
                new List<NKeyValuePair<string, string>> { new NKeyValuePair<string, string> { Key = "LogLevel", Value = "Debug" }, new NKeyValuePair<string, string> { Key = "Port", Value = "9090" } }));
            _standIn.Server.AddRoute(api + "DSAgent/ManageWTSTasks", null, (request, response) => StandInFixture.ReplyDeflated(response,
                new List<NKeyValuePair<int, string>> { new NKeyValuePair<int, string> { Key = 1, Value = "created" }, new NKeyValuePair<int, string> { Key = 2, Value = "failed" } }));
            _standIn.Server.AddRoute(api + "DSAgent/CreateWTSTask", null, (request, response) => StandInFixture.ReplyDeflated(response,
                new NKeyValuePair<int, string> { Key = 7, Value = "created" }));
            ApiFilter filter = Filter(_standIn.WebServicesUrl);

            Dictionary<string, string> settings = new CommonWebProxy(filter).GetAllApplicationServiceSettings();
            Assert.Equal("Debug", settings["LogLevel"]);
            Assert.Equal("9090", settings["Port"]);
            Assert.Equal(2, settings.Count);

            DSAgentWebProxy agent = new DSAgentWebProxy(filter);
            Assert.Equal(new[] { new KeyValuePair<int, string>(1, "created"), new KeyValuePair<int, string>(2, "failed") }, agent.ManageWTSTasks(new List<WTSDSTask>()));
            Assert.Equal(new KeyValuePair<int, string>(7, "created"), agent.CreateWTSTask(Guid.NewGuid()));
        }

        [Fact]
        public void EachAccountReadsItsOwnGlobalSetting()
        {
            // The shared row and the caller's own one, as the web services answer.
            _standIn.Server.AddRoute("/AbacusWebServices/api/DSAgent/GetAllGlobalSettings", null, (request, response) =>
            {
                Guid account = new Guid(request.Http.Headers["X-AccountVerificationToken"]);
                StandInFixture.ReplyDeflated(response, new List<GlobalSettingsEntity> { new GlobalSettingsEntity { Name = "SessionTimeOut", Value = "10" },
                    new GlobalSettingsEntity { Name = "SessionTimeOut", Value = account == Account ? "20" : "30", AccountID = account } });
            });
            ApiFilter other = Filter(_standIn.WebServicesUrl);
            other.AccountID = new Guid("9d8c7b6a-5f4e-4d3c-8b2a-1f0e9d8c7b6a");

            Assert.Equal("20", new DSAgentWebProxy(Filter(_standIn.WebServicesUrl)).GetGlobalSettingsValue("SessionTimeOut"));
            Assert.Equal("30", new DSAgentWebProxy(other).GetGlobalSettingsValue("SessionTimeOut"));
        }

        /// <summary>The dump database goes to &lt;TempDirectory&gt;\DumpFiles; under Mono the registry is this run's.</summary>
        private static void UseAFreshDumpFolder()
        {
            if (Type.GetType("Mono.Runtime") != null)
            {
                using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Abacus"))
                    key.SetValue("TempDirectory", Path.Combine(Path.GetTempPath(), "api-tests-dump-" + Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar);
            }
        }

        [Fact]
        public void SentDumpRowsAreDeletedAsOneBatch()
        {
            UseAFreshDumpFolder();
            SqlLiteJobStoreDA jobStores = new SqlLiteJobStoreDA();
            SqlLiteUserDA users = new SqlLiteUserDA();
            Guid first = Guid.NewGuid(), second = Guid.NewGuid();
            jobStores.Insert(new DumpJobstoreEntity { JobstoreId = first, JobstoreData = "a" });
            jobStores.Insert(new DumpJobstoreEntity { JobstoreId = second, JobstoreData = "b" });
            users.Insert(new DumpUserEntity { UserId = first, UserData = "a" });
            users.Insert(new DumpUserEntity { UserId = second, UserData = "b" });

            jobStores.DeleteMultiple(first + "," + second);
            users.DeleteMultiple("'" + first + "', '" + second + "'");

            Assert.Equal(0, jobStores.GetCount());
            Assert.Equal(0, users.GetCount());
        }

        [Fact]
        public void FailedUsersAreDumpedWithTheirData()
        {
            UseAFreshDumpFolder();
            List<PrintServerAuthenticatedUser> failed = new List<PrintServerAuthenticatedUser> { new PrintServerAuthenticatedUser { User = "ann", Pin = "1234" }, new PrintServerAuthenticatedUser { User = "bob", Cardid = "77" } };

            AbacusDumpHelper.DumpFailedUser(failed.ToXml(), Filter(_standIn.WebServicesUrl));

            List<DumpUserEntity> rows = new SqlLiteUserDA().GetList(10);
            Assert.Equal(new[] { "ann", "bob" }, rows.Select(r => r.UserData.FromXMLToObject<PrintServerAuthenticatedUser>().User).OrderBy(u => u));
        }

        [Fact]
        public void DeflatedCacheDataComesBackWhole()
        {
            // What CommonWebProxy.UpdatePushedCache compresses into CacheTransferDataResponse.
            CacheTransferData data = new CacheTransferData(new RebuildCacheRequest { AccountID = Account, CommonCache = true });

            byte[] compressed = DeflateHandler.ConvertToCompressedByte(data);
            CacheTransferData back = DeflateHandler.DecompressAndConvertToObject<CacheTransferData>(compressed);

            Assert.Equal(Account, back.RebuildCacheRequest.AccountID);
            Assert.True(back.RebuildCacheRequest.CommonCache);
            Assert.NotNull(back.CacheCommonGroupData);
        }
    }
}
