using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using Xunit;

namespace ApiFramework.Tests
{
    public class ProgressMonitorResultHolderTests
    {
        [Fact]
        public void ResultSetAfterAnEarlyReadIsKeptAndReturned()
        {
            using (var holder = new ProgressMonitorResultHolder())
            {
                // An early read gives null, and the value set afterwards still wins.
                Assert.Null(holder.GetResult());

                holder.SetResult("converted");

                Assert.Equal("converted", holder.GetResult());
            }
        }
    }
}
