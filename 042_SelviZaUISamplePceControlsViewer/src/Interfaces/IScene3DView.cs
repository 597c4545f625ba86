using SelviZa.RenderingSample;
using SelviZa.UISample.Framework;

namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// A view that renders the 3D scene; its user input target is the rendering control, whose
  /// parent is the view itself.
  /// </summary>
  public interface IScene3DView : IView
  {
    /// <summary>
    /// The renderer that draws the scene of this view.
    /// </summary>
    IRenderer Renderer { get; }

    /// <summary>
    /// Cancels the rendering in progress.
    /// </summary>
    void CancelRender();

    /// <summary>
    /// Shows the cursor that belongs to a view manipulation.
    /// </summary>
    /// <param name="mode">The manipulation in progress.</param>
    void SetCursorOnAction(ViewManipulationMode mode);
  }
}
