using System;
using System.IO;
using SelviZa.IO;
using Xunit;

namespace Framework.Tests
{
    public class RetryLoopTests
    {
        [Fact]
        public void RetriesUntilTheMethodSucceeds()
        {
            int calls = 0;
            int result = new RetryLoop<IOException>(5, 1).Run<int>(() =>
            {
                // Calls one and two fail, so the third call is the one that returns.
                if (++calls < 3) throw new IOException("busy");
                return 42;
            });

            Assert.Equal(42, result);
            Assert.Equal(3, calls);
        }

        [Fact]
        public void RethrowsAfterTheLastAttempt()
        {
            int calls = 0;
            Assert.Throws<IOException>(() => new RetryLoop<IOException>(3, 1).Run(() => { calls++; throw new IOException("busy"); }));
            // Three attempts mean exactly three calls, and the last failure is rethrown rather
            // than swallowed.
            Assert.Equal(3, calls);
        }

        [Fact]
        public void FileRetryLoopDoesNotRetryAMissingFile()
        {
            var missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".none");
            var started = DateTime.UtcNow;

            Assert.Throws<FileNotFoundException>(() => new FileRetryLoop(5, 2000).OpenRead(missing));
            // Staying under two seconds shows the missing file failed at once instead of being
            // waited on and retried.
            Assert.True(DateTime.UtcNow - started < TimeSpan.FromSeconds(2));
        }
    }
}
