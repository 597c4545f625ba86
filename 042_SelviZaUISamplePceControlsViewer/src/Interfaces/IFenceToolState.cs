using System.Collections.Generic;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;

namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// The state of the fence of a view.
  /// </summary>
  public interface IFenceToolState
  {
    /// <summary>
    /// Gets whether a fence is set.
    /// </summary>
    bool HasFilter { get; }

    /// <summary>
    /// Gets the corners of the fence, in screen coordinates of the view; the fence tool adds them.
    /// </summary>
    IList<Point2D> FencePoints { get; }

    /// <summary>
    /// Gets the planes that bound the fence as seen through a camera; null when no fence is set.
    /// </summary>
    /// <param name="camera">The camera the fence was drawn in.</param>
    Plane[] GetPlanes(Camera camera);

    /// <summary>
    /// Removes the fence.
    /// </summary>
    void Clear();
  }
}
