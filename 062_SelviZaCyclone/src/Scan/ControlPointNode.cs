namespace SelviZa.Cyclone.Scan
{
  /// <summary>
  /// Control point of a project, as HxiCom reports it in its ControlInfo.
  /// </summary>
  public class ControlPointInfo
  {
    public string Id { get; set; }
    public string TargetType { get; set; }
    public double Height { get; set; }
    public double FixedX { get; set; }
    public double FixedY { get; set; }
    public double FixedZ { get; set; }
  }

  /// <summary>
  /// Target scanned in a scanworld, as HxiCom reports it in its TargetInfo.
  /// </summary>
  public class TargetScanInfo
  {
    public string Id { get; set; }
    public string TargetPath { get; set; }
    public string TargetType { get; set; }
    public float Azimuth { get; set; }
    public float Elevation { get; set; }
    public float Distance { get; set; }
    public float Height { get; set; }
    public float IdealX { get; set; }
    public float IdealY { get; set; }
    public float IdealZ { get; set; }
    public float RealX { get; set; }
    public float RealY { get; set; }
    public float RealZ { get; set; }
    public float HeightOffset { get; set; }
    public float Parameter { get; set; }
  }

  /// <summary>
  /// Control point node of a project.
  /// </summary>
  public class ControlPointNode : ObjNode
  {
    /// <summary>
    /// Gets the control point information.
    /// </summary>
    public ControlPointInfo TargetInfo { get; private set; }

    /// <summary>
    /// Initializes a new instance of the ControlPointNode class.
    /// </summary>
    /// <param name="targetInfo">Control point information; its Id names the node.</param>
    /// <param name="flags">Node flags.</param>
    public ControlPointNode(ControlPointInfo targetInfo, int flags) : base(targetInfo.Id, flags)
    {
      TargetInfo = targetInfo;
    }
  }
}
