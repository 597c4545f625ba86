using SelviZa.IO;
using Xunit;

namespace Framework.Tests
{
    public class RetryLoopDirectoryTests
    {
        [Fact]
        public void CreatingTheDirectoryForABareFileNameDoesNothing()
        {
            // A name with no directory part has no directory to create and must not throw.
            Assert.Null(Record.Exception(() => new FileRetryLoop(2, 1).CreateDirectoryForFile("plain.txt")));
        }
    }
}
