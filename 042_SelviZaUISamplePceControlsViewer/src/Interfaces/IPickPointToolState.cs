using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// The state of the pick point tool of a view.
  /// </summary>
  public interface IPickPointToolState
  {
    /// <summary>
    /// Gets the ids of the renderables that mark the picked points.
    /// </summary>
    IList<int> PickPointRenderableIds { get; }

    /// <summary>
    /// Gets the point picked last.
    /// </summary>
    Point3D LastPickPoint { get; }

    /// <summary>
    /// Gets the picked points.
    /// </summary>
    IList<Point3D> PickPoints { get; }

    /// <summary>
    /// Adds a picked point and the id of the renderable that marks it.
    /// </summary>
    void AddPoint(Point3D point, int renderableId);

    /// <summary>
    /// Removes all picked points.
    /// </summary>
    void Clear();
  }
}
