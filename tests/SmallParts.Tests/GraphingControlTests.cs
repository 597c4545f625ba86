using System.Drawing;
using System.Linq;
using System.Reflection;
using SelviZa.Controls.GraphingControl;
using Xunit;

namespace SmallParts.Tests
{
    public class GraphingControlTests
    {
        private static GraphicDataEventArgs Points(string name, int firstX, int count)
        {
            var input = new GraphicDataEventArgs();
            input.PointSetName = name;
            for (int x = firstX; x < firstX + count; x++)
            {
                input.PlotPoints.Add(new PointF(x, 0));
            }
            return input;
        }

        [Fact]
        public void AFullSetKeepsItsNewestPointsAndShiftsTheGraphToTheFirstOfThem()
        {
            using (var graph = new GraphingControl())
            {
                graph.InputDelegate(graph, Points("range", 0, 100));
                graph.InputDelegate(graph, Points("range", 100, 100));

                PlotDataSet set = graph.DataSets.Single();
                Assert.Equal(Enumerable.Range(100, 100).Select(x => (float)x), set.PlotPoints.Select(p => p.X));
                float shift = (float)typeof(GraphingControl).GetField("_TransX", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(graph);
                Assert.Equal(100f, shift);
            }
        }
    }
}
