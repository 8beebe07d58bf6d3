using System;
using System.Threading;
using DalvoZa.Data;
using DalvoZa.DataCache;
using DalvoZa.Popup.Application;
using Xunit;

namespace PopupApplication.Tests
{
    /// <summary>Polling mode (the data cache's dispatch mode "pooling"): the activity poller against the stand-in.</summary>
    public class PollingTests : IClassFixture<StandInFixture>
    {
        private readonly StandInFixture _standIn;

        public PollingTests(StandInFixture standIn)
        {
            _standIn = standIn;
        }

        [Fact]
        public void NewIntervalReachesTheRunningPoller()
        {
            PollCounter callback = new PollCounter();
            ActivityPolling polling = new ActivityPolling();
            Assert.True(polling.Start(300, "127.0.0.1", _standIn.Port, (int)EnumServerConnectionType.IISAPI, callback));
            try
            {
                Assert.False(callback.Polled.WaitOne(TimeSpan.FromSeconds(2)));

                // Program sets the interval of a new data cache on the running poller.
                polling.CurrentPollingInterval = 1;

                Assert.True(callback.Polled.WaitOne(TimeSpan.FromSeconds(20)));
                Assert.True(callback.Polled.WaitOne(TimeSpan.FromSeconds(20)));
            }
            finally
            {
                Assert.True(polling.Stop());
            }
            Assert.False(polling.IsRunning);
        }

        /// <summary>Counts the polls that reach the popup (UIController in the product).</summary>
        private class PollCounter : IActivityDownloadCallback
        {
            public readonly AutoResetEvent Polled = new AutoResetEvent(false);

            public void OnDownloadedActivity(DataCacheDownloadStatus status, ActivityDispatchRequest request, bool bIsManualRequest)
            {
                Polled.Set();
            }

            public void OnError(string Error, int ErrorMessage)
            {
            }

            public void LastActivityChecTime(DateTime time)
            {
            }
        }
    }
}
