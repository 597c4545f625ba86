using SelviZa.LinearAlgebra;
using SelviZa.RenderingSample;

namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// The state of the navigation pane tool of a view.
  /// </summary>
  public interface INavigationPaneToolState
  {
    /// <summary>
    /// Gets or sets the mouse position where the last button press was.
    /// </summary>
    Point2D LastPoint { get; set; }

    /// <summary>
    /// Gets or sets the rectangle the tool shows.
    /// </summary>
    IRenderable NavigationRect { get; set; }
  }
}
