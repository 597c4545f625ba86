using System;
using System.IO;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using SelviZa.Exceptions;
using Xunit;

namespace ApiFramework.Tests
{
    public class ProgressMonitorTests
    {
        [Fact]
        public void MonitorReportsDoneFailedAndCanceled()
        {
            var done = new BasicRemoteProgressMonitor();
            using (IVProgressMonitor monitor = new LocalProgressMonitor(done))
            {
                // A fresh remote with no progress yet reports Initialized.
                Assert.Equal(ProgressState.Initialized, monitor.GetState());
                done.SetFractionDone(0.5f);
                done.SetDone("result");
                Assert.Equal("result", monitor.GetResult());
                Assert.Equal(ProgressState.Done, monitor.GetState());
                // Done reports a fraction of 1.0, although 0.5 was the last fraction set.
                Assert.Equal(1.0f, monitor.GetFractionDone());
                // The wait handle is signalled once the work is done.
                Assert.True(monitor.AsyncWaitHandle.WaitOne(5000));
            }

            var failed = new BasicRemoteProgressMonitor();
            using (IVProgressMonitor monitor = new LocalProgressMonitor(failed))
            {
                failed.SetFailed(new IOException("disk full"));
                // The remote's failure comes back wrapped, with the original exception as
                // InnerException.
                var failure = Assert.Throws<OperationFailedException>(() => monitor.GetResult());
                Assert.Equal("disk full", failure.InnerException.Message);
                Assert.Equal(ProgressState.Failed, monitor.GetState());
            }

            var canceled = new BasicRemoteProgressMonitor();
            using (IVProgressMonitor monitor = new LocalProgressMonitor(canceled))
            {
                monitor.Cancel();
                // After Cancel, the working side's next progress report throws, so it sees the
                // cancel there.
                Assert.Throws<CanceledException>(() => canceled.SetFractionDone(0.1f));
                Assert.Throws<CanceledOperationException>(() => monitor.GetResult());
                Assert.Equal(ProgressState.Canceled, monitor.GetState());
            }
        }

        [Fact]
        public void CallbackRegisteredAfterTheStartIsCalledAtOnce()
        {
            var remote = new BasicRemoteProgressMonitor();
            // Reporting progress moves the remote to Running before the monitor exists.
            remote.SetFractionDone(0.25f);
            using (var monitor = new LocalProgressMonitor(remote))
            {
                ProgressState seen = ProgressState.Idle;
                monitor.RegisterCallback(m => seen = m.GetState());
                // The callback has already run inside RegisterCallback, since the work had
                // started.
                Assert.Equal(ProgressState.Running, seen);
            }
        }
    }
}
