namespace SelviZa.UISample.PceControls.Viewer
{
  /// <summary>
  /// Names the image resources of the viewer ("SelviZa.UISample.PceControls.Viewer.Images"), read
  /// through a ComponentResourceManager of this type.
  /// </summary>
  internal class Images
  {
  }
}
