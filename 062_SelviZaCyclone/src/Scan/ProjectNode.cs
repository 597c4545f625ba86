namespace SelviZa.Cyclone.Scan
{
  using System;
  using System.Collections.Generic;

  /// <summary>
  /// Base scan object node.
  /// </summary>
  public class ObjNode
  {
    /// <summary>
    /// Initializes a new instance of the ObjNode class.
    /// </summary>
    /// <param name="name">Name of node.</param>
    /// <param name="flags">Node flags.</param>
    public ObjNode(string name, int flags)
    {
      Name = name;
      Flags = flags;
      Children = new List<ObjNode>();
    }

    /// <summary>
    /// Gets the object's name.
    /// </summary>
    public string Name { get; private set; }

    /// <summary>
    /// Gets the object's flags.
    /// </summary>
    public int Flags { get; set; }

    /// <summary>
    /// Gets the parent node.
    /// </summary>
    public ObjNode Parent { get; protected set; }

    /// <summary>
    /// Gets any children nodes.
    /// </summary>
    public List<ObjNode> Children { get; protected set; }

    #region Overrides.

    /// <summary>
    /// Adds a child note.
    /// </summary>
    /// <param name="child">Node to add.</param>
    protected virtual void Add(ObjNode child)
    {
      // The child is re-parented without being removed from any earlier parent's Children.
      child.Parent = this;
      if (Children == null)
      {
        Children = new List<ObjNode>();
      }

      Children.Add(child);
    }

    /// <summary>
    /// Checks if an object has descendants of a specific node type.
    /// </summary>
    /// <param name="type">Node type to check for.</param>
    /// <returns>Does this union have the specific node type somewhere in it's 
    /// hierarchy.</returns>
    protected virtual bool HasChildType(Type type)
    {
      if (Children == null)
        return false;

      // Types are compared exactly, so subclasses are not counted. A TargetScanNode does not
      // satisfy a check for ScanNode.
      foreach (var c in Children)
        if (c.GetType() == type)
          return true;

      return false;
    }

    /// <summary>
    /// Returns a list of an object's children of a given type.
    /// </summary>
    /// <typeparam name="T">Child type.</typeparam>
    /// <returns>A list of the children.</returns>
    protected virtual List<T> GetChildren<T>() where T : ObjNode
    {
      if (Children == null)
        return null;

      var ret = new List<T>();
      foreach (var c in Children)
        if (c.GetType() == typeof(T))
          ret.Add(c as T);

      // An empty result comes back as null, not as an empty list, so callers must check for null.
      return ret.Count == 0 ? null : ret;
    }

    /// <summary>
    /// Returns a list of an object's children of a given type and recursively
    /// searches any lower hierarchy.
    /// </summary>
    /// <typeparam name="T">Child type.</typeparam>
    /// <returns>List of ObjNode children.</returns>
    protected virtual List<T> GetDescendants<T>() where T : ObjNode
    {
      if (Children == null)
        return null;

      var ret = new List<T>();
      foreach (var c in Children)
        if (c.GetType() == typeof(T))
          ret.Add(c as T);
        else
        {
          // Recursion follows the child's runtime type. A derived override therefore controls the
          // search below that child.
          var moreChildren = c.GetDescendants<T>();
          if (moreChildren != null)
            ret.AddRange(moreChildren);
        }

      return ret.Count == 0 ? null : ret;
    }

    #endregion
  }

  /// <summary>
  /// Project node flags.
  /// </summary>
  public class ObjFlags
  {
    /// <summary>
    /// Mask for clearing selection flags.
    /// </summary>
    public const int SelectedMask = 0x00000003;

    /// <summary>
    /// Some selected.
    /// </summary>
    public const int SelectedSome = 0x00000001;

    /// <summary>
    /// All selected.
    /// </summary>
    public const int SelectedAll = 0x00000002;
  }

  /// <summary>
  /// Project container class.
  /// </summary>
  public class ProjectNode : ObjNode
  {
    /// <summary>
    /// Initializes a new instance of the ProjectNode class.
    /// </summary>
    /// <param name="name">Project name.</param>
    /// <param name="flags">Project flags.</param>
    public ProjectNode(string name, int flags) : base(name, flags)
    {
    }

    /// <summary>
    /// Add station node.
    /// </summary>
    /// <param name="stationNode">node to add.</param>
    public virtual void Add(StationNode stationNode)
    {
      // The cast to ObjNode picks the protected base Add. Without it this overload would call
      // itself forever.
      Add(stationNode as ObjNode);
    }

    public virtual void Add(ControlPointNode stationNode)
    {
      Add(stationNode as ObjNode);
    }

    /// <summary>
    /// Check for stations in project.
    /// </summary>
    /// <returns>True if has stations.</returns>
    public virtual bool ContainsStation()
    {
      return HasChildType(typeof(StationNode));
    }

    /// <summary>
    /// Get list of stations.
    /// </summary>
    /// <returns>List of stations.</returns>
    public virtual List<StationNode> GetStations()
    {
      return GetChildren<StationNode>();
    }

    public List<ControlPointNode> GetControlPoints()
    {
      return GetChildren<ControlPointNode>();
    }
    
    
    /// <summary>
    /// Get list of sub-projects using this project as a child.
    /// </summary>
    /// <returns>List of sub-projects.</returns>
    public List<ProjectNode> GetSubProjects()
    {
      // Searches the whole subtree for nested ProjectNode instances, stopping at each match, and
      // returns null if none are found.
      return GetDescendants<ProjectNode>();
    }
  }

  /// <summary>
  /// Scan project station node.
  /// </summary>
  public class StationNode : ObjNode
  {
    /// <summary>
    /// Initializes a new instance of the StationNode class.
    /// </summary>
    /// <param name="name">Station name.</param>
    /// <param name="flags">Station flags.</param>
    public StationNode(string name, int flags) : base(name, flags)
    {
    }

    /// <summary>
    /// Add scanning location node.
    /// </summary>
    /// <param name="scanworldNode">Scanworld to add.</param>
    public virtual void Add(ScanWorldNode scanworldNode)
    {
      Add(scanworldNode as ObjNode);
    }

    /// <summary>
    /// Check of any scanworlds are in this node.
    /// </summary>
    /// <returns>True if scanworlds found.</returns>
    public virtual bool ContainsScanWorld()
    {
      return HasChildType(typeof(ScanWorldNode));
    }

    /// <summary>
    /// Get list of scanworlds.
    /// </summary>
    /// <returns>List of said scanworlds.</returns>
    public virtual List<ScanWorldNode> GetScanWorlds()
    {
      return GetChildren<ScanWorldNode>();
    }
  }

  /// <summary>
  /// Scanworld node.
  /// </summary>
  public class ScanWorldNode : ObjNode
  {
    /// <summary>
    /// Station transform retrieved from COM via HXI.
    /// </summary>
    private Utils.HxiCom.StationTransform _StationTransform;

    public Utils.HxiCom.SetupInfo SwInfo;

    public IList<Utils.HxiCom.RegInfo> RegList;

    public string SetupReport;

    /// <summary>
    /// Holds the raw value from HxiCom.IsTransformGlobal, which is 0 when the query fails.
    /// </summary>
    public int IsTransformGlobal;


    /// <summary>
    /// Initializes a new instance of the ScanWorldNode class.
    /// </summary>
    /// <param name="name">Node name.</param>
    /// <param name="flags">Node flags.</param>
    public ScanWorldNode(string name, int flags) : base(name, flags)
    {
    }

    /// <summary>
    /// Add image node.
    /// </summary>
    /// <param name="imageNode">Image to add.</param>
    public virtual void Add(ImageNode imageNode)
    {
      Add(imageNode as ObjNode);
    }

    /// <summary>
    /// Add extended image node.
    /// </summary>
    /// <param name="imageNode">Image to add.</param>
    public virtual void Add(ExImageNode imageNode)
    {
      Add(imageNode as ObjNode);
    }

    /// <summary>
    /// Add scan to node.
    /// </summary>
    /// <param name="scanNode">Scan node to add.</param>
    public virtual void Add(ScanNode scanNode)
    {
      Add(scanNode as ObjNode);
    }

    /// <summary>
    /// Add a target scan.
    /// </summary>
    /// <param name="targetScanNode">Target scan node.</param>
    public virtual void Add(TargetScanNode targetScanNode)
    {
      Add(targetScanNode as ObjNode);
    }

    /// <summary>
    /// Check node for images.
    /// </summary>
    /// <returns>True if images found.</returns>
    public virtual bool ContainsImage()
    {
      return HasChildType(typeof(ImageNode));
    }

    /// <summary>
    /// Check for scans in node.
    /// </summary>
    /// <returns>True if found.</returns>
    public virtual bool ContainsScan()
    {
      // Because types are compared exactly, target scans do not make this return true.
      return HasChildType(typeof(ScanNode));
    }

    /// <summary>
    /// Check for target scans.
    /// </summary>
    /// <returns>True if found.</returns>
    public virtual bool ContainsTargetScan()
    {
      return HasChildType(typeof(TargetScanNode));
    }

    /// <summary>
    /// Get list of images.
    /// </summary>
    /// <returns>List of images.</returns>
    public virtual List<ImageNode> GetImages()
    {
      return GetChildren<ImageNode>();
    }

    /// <summary>
    /// Get list of extended images.
    /// </summary>
    /// <returns>List of extended images.</returns>
    public virtual List<ExImageNode> GetExImages()
    {
      return GetChildren<ExImageNode>();
    }

    /// <summary>
    /// Get list of scans.
    /// </summary>
    /// <returns>List of scans.</returns>
    public virtual List<ScanNode> GetScans()
    {
      return GetChildren<ScanNode>();
    }

    /// <summary>
    /// Get list of target scans.
    /// </summary>
    /// <returns>List of target scans.</returns>
    public virtual List<TargetScanNode> GetTargetScans()
    {
      return GetChildren<TargetScanNode>();
    }

    /// <summary>
    /// Set scanworld node's station transform value.
    /// </summary>
    /// <param name="stationTransform">Values to set.</param>
    public void SetTransform(Utils.HxiCom.StationTransform
                                 stationTransform)
    {
      // The azimuth sign is flipped and then folded into [0, 360). For example, 90 becomes -90 and
      // then 270. Input of 0 stays 0, but input below -360 or above 0 beyond 360 is not fully
      // wrapped.
      stationTransform.Azimuth = -stationTransform.Azimuth;
      if (stationTransform.Azimuth < 0.0)
        stationTransform.Azimuth = stationTransform.Azimuth + 360.0;
      // The struct is stored by value, so later changes to the argument do not affect the node.
      _StationTransform = stationTransform;
    }

    /// <summary>
    /// Get scanworld node's station transform values.
    /// </summary>
    /// <returns>Station transform values.</returns>
    public Utils.HxiCom.StationTransform GetStationTransform()
    {
      return _StationTransform;
    }
  }

  /// <summary>
  /// Image node.
  /// </summary>
  public class ImageNode : ObjNode
  {
    /// <summary>
    /// Initializes a new instance of the ImageNode class.
    /// </summary>
    /// <param name="name">Image name.</param>
    /// <param name="flags">Image flags.</param>
    public ImageNode(string name, int flags) : base(name, flags)
    {
    }
  }

  /// <summary>
  /// Extended image node.
  /// </summary>
  public class ExImageNode : ObjNode
  {
    /// <summary>
    /// Initializes a new instance of the ExImageNode class.
    /// </summary>
    /// <param name="name">Image name.</param>
    /// <param name="flags">Image flags.</param>
    public ExImageNode(string name, int flags) : base(name, flags)
    {
    }
  }

  /// <summary>
  /// Scan node.
  /// </summary>
  public class ScanNode : ObjNode
  {
    /// <summary>
    /// Initializes a new instance of the ScanNode class.
    /// </summary>
    /// <param name="name">Node name.</param>
    /// <param name="flags">Node flags.</param>
    public ScanNode(string name, int flags) : base(name, flags)
    {
    }
  }

  /// <summary>
  /// Target scan node.
  /// </summary>
  public class TargetScanNode : ScanNode
  {
    /// <summary>
    /// Gets target information.
    /// </summary>
    public TargetScanInfo TargetInfo { get; private set; }

    /// <summary>
    /// Initializes a new instance of the TargetScanNode class.
    /// </summary>
    /// <param name="targetInfo">File name.</param>
    /// <param name="flags">Node flags.</param>
    public TargetScanNode(TargetScanInfo targetInfo, int flags) : base(targetInfo.Id, flags)
    {
      // The node name is taken from targetInfo.Id, so targetInfo must be non-null or the base call
      // throws first.
      TargetInfo = targetInfo;
    }
  }
}
