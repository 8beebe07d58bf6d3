using System;
using System.Linq;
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

        [Fact]
        public void PollerThatFailedCanBeStartedAgain()
        {
            PollCounter callback = new PollCounter { Fail = true };
            ActivityPolling polling = new ActivityPolling();
            Assert.True(polling.Start(3, "127.0.0.1", _standIn.Port, (int)EnumServerConnectionType.IISAPI, callback));
            Assert.True(callback.Polled.WaitOne(TimeSpan.FromSeconds(20)));

            // Program starts the poller again with the next data cache when it is not running.
            SpinWait.SpinUntil(() => !polling.IsRunning, TimeSpan.FromSeconds(5));
            Assert.False(polling.IsRunning);
            callback.Fail = false;
            Assert.True(polling.Start(3, "127.0.0.1", _standIn.Port, (int)EnumServerConnectionType.IISAPI, callback));
            try
            {
                Assert.True(callback.Polled.WaitOne(TimeSpan.FromSeconds(20)));
            }
            finally
            {
                polling.Stop();
            }
        }

        [Fact]
        public void RestartDuringAPollLeavesOnePoller()
        {
            PollCounter callback = new PollCounter { Hold = new ManualResetEvent(false) };
            ActivityPolling polling = new ActivityPolling();
            Assert.True(polling.Start(3, "127.0.0.1", _standIn.Port, (int)EnumServerConnectionType.IISAPI, callback));
            Assert.True(callback.Polled.WaitOne(TimeSpan.FromSeconds(20)));
            int oldPoller = callback.LastThread;

            Assert.True(polling.Stop());
            Assert.True(polling.Start(3, "127.0.0.1", _standIn.Port, (int)EnumServerConnectionType.IISAPI, callback));
            callback.Hold.Set();
            try
            {
                Thread.Sleep(TimeSpan.FromSeconds(8));
                Assert.True(callback.Polled.WaitOne(0));
                Assert.DoesNotContain(oldPoller, callback.ThreadsAfter(oldPoller));
            }
            finally
            {
                polling.Stop();
            }
        }

        /// <summary>Counts the polls that reach the popup (UIController in the product).</summary>
        private class PollCounter : IActivityDownloadCallback
        {
            public readonly AutoResetEvent Polled = new AutoResetEvent(false);
            /// <summary>Makes each poll throw, as a failing download does.</summary>
            public volatile bool Fail;
            /// <summary>When set, the first poll waits on it, as a slow download does.</summary>
            public ManualResetEvent Hold;
            public int LastThread;
            private readonly System.Collections.Generic.List<int> _threads = new System.Collections.Generic.List<int>();

            public void OnDownloadedActivity(DataCacheDownloadStatus status, ActivityDispatchRequest request, bool bIsManualRequest)
            {
                lock (_threads)
                {
                    LastThread = Thread.CurrentThread.ManagedThreadId;
                    _threads.Add(LastThread);
                }
                Polled.Set();
                if (Hold != null && _threads.Count == 1)
                    Hold.WaitOne();
                if (Fail)
                    throw new InvalidOperationException("download failed");
            }

            /// <summary>The threads of the polls after the first one made on the given thread.</summary>
            public int[] ThreadsAfter(int thread)
            {
                lock (_threads)
                {
                    return _threads.Skip(_threads.IndexOf(thread) + 1).ToArray();
                }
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
