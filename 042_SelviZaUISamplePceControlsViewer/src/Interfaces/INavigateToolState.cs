using System.Diagnostics;
using SelviZa.LinearAlgebra;
using SelviZa.UISample.Framework;

namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// The state of the navigate tool of a view.
  /// </summary>
  public interface INavigateToolState
  {
    /// <summary>
    /// Gets or sets the navigation subset the tool was started with.
    /// </summary>
    NavigationFunctionalitySubset ActivatedToolSubset { get; set; }

    /// <summary>
    /// Gets or sets the mouse position the current drag step starts from.
    /// </summary>
    Vector2D LastPoint { get; set; }

    /// <summary>
    /// Gets or sets the manipulation of the current drag.
    /// </summary>
    ViewManipulationMode ManipulationMode { get; set; }

    /// <summary>
    /// Gets or sets the least time between two navigation steps, in milliseconds.
    /// </summary>
    double NavigationMilliseconds { get; set; }

    /// <summary>
    /// Gets the timer that measures the time since the last navigation step.
    /// </summary>
    Stopwatch ThrottleNavigationTimer { get; }
  }
}
