using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using AbacusServer;
using Cyvaro.FrameWork;
using DalvoZa.Common.PopupApplication;
using DalvoZa.Data;
using DalvoZa.DataCache;
using Tests.Shared;
using Xunit;
using Cache = DalvoZa.DataCache.DataCache;

namespace DataCache.Tests
{
    /// <summary>The calls 018 makes through 014 besides the data-cache sync.</summary>
    public class ServerCallTests : IClassFixture<StandInFixture>
    {
        private static readonly TimeSpan Wait = TimeSpan.FromSeconds(20);
        private readonly StandInFixture _standIn;

        public ServerCallTests(StandInFixture standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public void AuthenticationAcceptsAKnownUserAndRefusesAWrongPin()
        {
            AuthenticateUser authenticate = new AuthenticateUser(EnumServerConnectionType.ServerGateway, "127.0.0.1", _standIn.Port);

            AuthenticateUserResponse user = authenticate.AuthenticateEmail("jsmith@example.com", "1234");
            Assert.NotNull(user);
            Assert.Equal("jsmith", user.UserName);
            Assert.Equal("Jane", user.Firstname);
            Assert.Equal("C-1001", user.CardID);

            Assert.Null(authenticate.AuthenticateEmail("jsmith@example.com", "9999"));
        }

        [Fact]
        public void PreferencesSetThenGotComeBack()
        {
            string user = "prefs-" + Guid.NewGuid().ToString("N");
            UserPreferences set = new UserPreferences();
            set.UserDetails.UserName = user;
            set.Flags.PopupPreferencesFlag = true;
            set.DisplayPreferences.Position = EnumPopupPosition.BottomLeft;
            set.DisplayPreferences.DonotShowBallonTips = true;
            set.DisplayPreferences.BillingItemsDisplayPreference.Add("project", 2);
            set.Flags.FavoriteProjectsFlag = true;
            UserFavouritesItem favourite = new UserFavouritesItem { FavID = "F1", OrdinalNumber = 5, IsChanged = true, IsFavourite = true };
            favourite.BillingFields.Add("project", "P100");
            set.Favourites.FavouritesList.Add(favourite.OrdinalNumber, favourite);
            Assert.True(new UserPrefUploader(EnumServerConnectionType.ServerGateway, "127.0.0.1", _standIn.Port, user, "3.0.0.0", 9090).Upload(ref set));

            PreferencesStatusFlags flags = new PreferencesStatusFlags { PopupPreferencesFlag = true, FavoriteProjectsFlag = true };
            UserPreferences got;
            DataCacheDownloadStatus status = new UserPrefDownloader(EnumServerConnectionType.ServerGateway, "127.0.0.1", _standIn.Port, user, "3.0.0.0", 9090).Download(flags, out got);

            Assert.Equal(DataCacheDownloadStatus.NewCacheDownloaded, status);
            Assert.Equal(EnumPopupPosition.BottomLeft, got.DisplayPreferences.Position);
            Assert.True(got.DisplayPreferences.DonotShowBallonTips);
            Assert.Equal((short)2, got.DisplayPreferences.BillingItemsDisplayPreference["project"]);
            UserFavouritesItem gotFavourite = got.Favourites.FavouritesList[5];
            Assert.Equal("F1", gotFavourite.FavID);
            Assert.Equal("P100", gotFavourite.BillingFields["project"]);
        }

        [Fact]
        public void PendingActivitiesAreDownloadedAfterOneIsUploaded()
        {
            TestApplication app = new TestApplication(_standIn.Port);
            string id = "act-" + Guid.NewGuid().ToString("N");
            ActivityDispatchRequest request = new ActivityDispatchRequest
            {
                Sender = new SenderInfo { Name = "tracker", IPAddress = "127.0.0.1", Port = 9090 },
                List = new ActivityDispatchList { Activities = new List<ActivityDispatch>() }
            };
            ActivityDispatch activity = new ActivityDispatch { Id = id, JobUUID = id, UserName = MPUtility.GetCurrentLoggedOnUserName(), StatusEnum = eActivityStatus.Pending, NotifyType = EnumMessageType.Billing };
            activity.documnet = new Documnet { Name = "plan.pdf", Copies = 2 };
            request.List.Activities.Add(activity);

            ActivityUploader.UploadActivity(app, request, app);
            Assert.True(app.Uploaded.WaitOne(Wait));
            Assert.True(app.UploadStatus);
            Assert.Equal(true, app.UploadResults[id]);

            DataCacheDownloadStatus status = new ActivityDownloader().DownloadEx(app.GetServerType(), app.GetServerAddress(), app.GetServerPort(), app.GetActivityCallbackNotifier(), true);
            Assert.Equal(DataCacheDownloadStatus.NewCacheDownloaded, status);
            ActivityDispatch pending = app.Activities.List.GetActivity(id);
            Assert.Equal("plan.pdf", pending.documnet.Name);
            Assert.Equal(EnumMessageType.Billing, pending.NotifyType);

            // Once it comes back completed, it is no longer pending.
            activity.StatusEnum = eActivityStatus.Complete;
            ActivityUploader.UploadActivity(app, request, app);
            Assert.True(app.Uploaded.WaitOne(Wait));
            ActivityDispatchRequest left;
            new ActivityDownloader().Download(app.GetServerType(), app.GetServerAddress(), app.GetServerPort(), out left);
            Assert.Null(left.List.GetActivity(id));
        }

        [Fact]
        public void AnEmptyPendingJobsReplyMeansNothingPending()
        {
            int port = Loopback.FreePort();
            using (StandInServer server = new StandInServer(port, _standIn.DataFolder))
            {
                server.AddRoute(IsapiService.Path, "GetPendingJobs", (request, response) =>
                    StandInServer.Reply(response, 200, "<reply status=\"success\" count=\"0\"/>", Encoding.ASCII));
                server.Start();
                ActivityDispatchRequest pending;
                Assert.Equal(DataCacheDownloadStatus.NoUpdateAvailable, new ActivityDownloader().Download((int)EnumServerConnectionType.ServerGateway, "127.0.0.1", port, out pending));
            }
        }

        [Fact]
        public void AccessPolicyHidesBlockedEntries()
        {
            TestApplication app = new TestApplication(_standIn.Port);
            Cache cache;
            Assert.Equal(DataCacheDownloadStatus.NewCacheDownloaded, new DataCacheDownloader(app, null).Download(out cache));
            UserPreferences prefs;
            PreferencesStatusFlags flags = new PreferencesStatusFlags { AccessPoliciesFlag = true };
            new UserPrefDownloader(EnumServerConnectionType.ServerGateway, "127.0.0.1", _standIn.Port, "jsmith", "3.0.0.0", 9090).Download(flags, out prefs);
            Assert.Equal("apl-1", prefs.APL.APLKey);

            DataCacheParser.ApplyAPL(cache, prefs.APL);

            Assert.Null(cache.Enumerator.GetFieldValue(Cache._DefaultProjectFieldID, "P200"));
            Assert.NotNull(cache.Enumerator.GetFieldValue(Cache._DefaultProjectFieldID, "P100"));
        }
    }
}
