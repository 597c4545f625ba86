using System.IO;
using System.Threading;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using Xunit;

namespace ApiFramework.Tests
{
    public class LocalProgressMonitorDisposeTests
    {
        /// <summary>
        /// A remote end whose poll blocks until the polling thread is interrupted, and then
        /// reports the broken wait as a lost connection.
        /// </summary>
        private sealed class ConnectionLostOnInterruptRemote : IRemoteProgressMonitor
        {
            /// <summary>
            /// Set as soon as a poll begins, so the test disposes only while a poll is blocked.
            /// </summary>
            public readonly ManualResetEvent Polling = new ManualResetEvent(false);

            public NVProgressState State
            {
                get { return new NVProgressState { State = (int)ProgressState.Running, FractionDone = 0.25f }; }
            }

            public NVProgressState GetState(NVProgressState lastState, int waitInMilliseconds)
            {
                Polling.Set();
                try
                {
                    // Only Thread.Interrupt ends this wait.
                    Thread.Sleep(Timeout.Infinite);
                }
                catch (ThreadInterruptedException)
                {
                    // The interrupt comes back as an IOException, not a
                    // ThreadInterruptedException. Dispose must return even when the poll ends this
                    // way.
                    throw new IOException("connection lost");
                }
                return lastState;
            }

            public void Cancel()
            {
            }

            public object GetResult()
            {
                return null;
            }

            public void Close()
            {
            }
        }

        [Fact]
        public void DisposeReturnsWhenThePollEndsWithAnotherErrorAfterTheInterrupt()
        {
            var remote = new ConnectionLostOnInterruptRemote();
            var monitor = new LocalProgressMonitor(remote);
            Assert.Equal(ProgressState.Running, monitor.GetState());
            // Wait until the monitor's poll is blocked in GetState before disposing.
            Assert.True(remote.Polling.WaitOne(5000));

            // Dispose runs on its own background thread, so a hang fails the Join below instead of
            // stalling the test run.
            var disposer = new Thread(monitor.Dispose) { IsBackground = true };
            disposer.Start();

            Assert.True(disposer.Join(10000));
        }
    }
}
