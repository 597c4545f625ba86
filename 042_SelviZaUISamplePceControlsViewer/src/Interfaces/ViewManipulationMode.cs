namespace SelviZa.UISample.PceControls.Interfaces
{
  /// <summary>
  /// The manipulation of the view that a mouse drag performs.
  /// </summary>
  public enum ViewManipulationMode
  {
    None,
    RotateTarget,
    RotateEye,
    ZoomTarget,
    ZoomEye,
    PanTarget,
    Viewpoint,
    EditFence
  }
}
