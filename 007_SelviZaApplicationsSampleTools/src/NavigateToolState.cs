using System.Diagnostics;
using SelviZa.LinearAlgebra;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// The state of the navigate tool, kept by the view model between mouse events.
    /// </summary>
    public class NavigateToolState : INavigateToolState
    {
        /// <summary>
        /// Starts neutral, with no manipulation, the last point at the origin and zero
        /// milliseconds.
        /// </summary>
        private NavigationFunctionalitySubset _ActivatedToolSubset = NavigationFunctionalitySubset.Neutral;
        private Vector2D _LastPoint = new Vector2D(0.0, 0.0);
        private ViewManipulationMode _ManipulationMode = ViewManipulationMode.None;
        private double _NavigationMilliseconds;
        /// <summary>
        /// Read-only, and the property returns this same instance. Callers start and reset it in
        /// place; it is never replaced.
        /// </summary>
        private readonly Stopwatch _ThrottleNavigationTimer = new Stopwatch();

        public NavigationFunctionalitySubset ActivatedToolSubset
        {
            get { return _ActivatedToolSubset; }
            set { _ActivatedToolSubset = value; }
        }

        public Vector2D LastPoint
        {
            get { return _LastPoint; }
            set { _LastPoint = value; }
        }

        public ViewManipulationMode ManipulationMode
        {
            get { return _ManipulationMode; }
            set { _ManipulationMode = value; }
        }

        public double NavigationMilliseconds
        {
            get { return _NavigationMilliseconds; }
            set { _NavigationMilliseconds = value; }
        }

        public Stopwatch ThrottleNavigationTimer
        {
            get { return _ThrottleNavigationTimer; }
        }
    }
}
