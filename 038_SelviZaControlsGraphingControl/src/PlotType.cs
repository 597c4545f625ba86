namespace SelviZa.Controls.GraphingControl
{
    //Determines which type of 2D graphing will be displayed
    //based on a 2D Cartesian Graph

    public enum PlotType
    {
        /// <summary>
        /// Declared order gives LineGraph 0, ScatterPlot 1, Histogram 2.
        /// </summary>
        LineGraph,
        ScatterPlot,
        Histogram
    }
}
