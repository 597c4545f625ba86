using SelviZa.LinearAlgebra;
using SelviZa.RenderingSample;
using SelviZa.UISample.PceControls.Interfaces;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// The state of the navigation pane tool, kept by the view model between mouse events.
    /// </summary>
    public class NavigationPaneToolState : INavigationPaneToolState
    {
        private Point2D _LastPoint = new Point2D(0.0, 0.0);
        private IRenderable _NavigationRect;

        public Point2D LastPoint
        {
            get { return _LastPoint; }
            set { _LastPoint = value; }
        }

        public IRenderable NavigationRect
        {
            get { return _NavigationRect; }
            set { _NavigationRect = value; }
        }
    }
}
