using System;
using System.Collections.Generic;
using System.Threading;
using SelviZa.ThreadingUtilities;
using Xunit;

namespace Rendering.Tests
{
    public class NewestItemRunnerTests
    {
        [Fact]
        public void RunsOnlyTheNewestWaitingItemOnABackgroundThread()
        {
            var ran = new List<int>();
            var started = new ManualResetEvent(false);
            var gate = new ManualResetEvent(false);
            var done = new ManualResetEvent(false);
            bool background = false;
            using (var runner = new NewestItemRunner("test runner"))
            {
                // The first item blocks on the gate, so items 2 and 3 are queued while it runs.
                runner.QueueItem(delegate { started.Set(); gate.WaitOne(); ran.Add(1); });
                Assert.True(started.WaitOne(5000));
                runner.QueueItem(delegate { ran.Add(2); });
                // Item 3 replaces item 2 while both wait, so only 3 may run after 1. The item also
                // records whether the runner's thread is a background thread.
                runner.QueueItem(delegate { ran.Add(3); background = Thread.CurrentThread.IsBackground; done.Set(); });
                gate.Set();
                Assert.True(done.WaitOne(5000));
            }

            Assert.Equal(new[] { 1, 3 }, ran);
            Assert.True(background);
        }

        [Fact]
        public void CancelDropsTheWaitingItemAndDisposeRefusesNewOnes()
        {
            var gate = new ManualResetEvent(false);
            var started = new ManualResetEvent(false);
            bool cancelledRan = false;
            var runner = new NewestItemRunner("test runner");
            runner.QueueItem(delegate { started.Set(); gate.WaitOne(); });
            Assert.True(started.WaitOne(5000));
            runner.QueueItem(delegate { cancelledRan = true; });
            // Cancel drops the waiting item. The running one ends when the gate opens.
            runner.Cancel();
            gate.Set();
            runner.Dispose();

            Assert.False(cancelledRan);
            // The loaders take this exception as the sign that their renderer is closing.
            Assert.Throws<ObjectDisposedException>(() => runner.QueueItem(delegate { }));
        }
    }
}
