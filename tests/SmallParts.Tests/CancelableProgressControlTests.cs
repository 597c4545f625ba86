using System.Linq;
using System.Windows.Forms;
using SelviZa.UISample.Controls.Progress;
using Xunit;

namespace SmallParts.Tests
{
    public class CancelableProgressControlTests
    {
        [Fact]
        public void WithoutAMonitorTheBarFollowsThePercentSet()
        {
            using (var progress = new CancelableProgressControl())
            {
                progress.CreateControl();
                ProgressBar bar = progress.Controls.OfType<ProgressBar>().Single();

                progress.PercentComplete = 40;
                progress.UpdateProgress();
                Assert.Equal(40, bar.Value);

                progress.PercentComplete = 25;
                progress.UpdateProgress();
                Assert.Equal(25, bar.Value);
            }
        }
    }
}
