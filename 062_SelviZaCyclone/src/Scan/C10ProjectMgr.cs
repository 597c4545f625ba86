namespace SelviZa.Cyclone.Scan
{
  using System;
  using System.Collections.Generic;
  using System.IO;
  using SelviZa.Cyclone.Utils;

  /// <summary>
  /// Reads the projects of a C10 project database into ObjNode trees through the HxiCom library.
  /// </summary>
  public class C10ProjectMgr : IDisposable
  {
    /// <summary>
    /// Opened by the first LoadProjects, so creating the manager never touches the native library.
    /// </summary>
    private HxiCom _HxiCom;

    private readonly List<ProjectNode> _Projects = new List<ProjectNode>();

    /// <summary>
    /// Loads the projects of the database at the given path, replacing those loaded before.
    /// </summary>
    /// <param name="path">Folder of the project database.</param>
    public void LoadProjects(string path)
    {
      _Projects.Clear();
      if (_HxiCom == null)
      {
        var hxiCom = new HxiCom();
        if (hxiCom.OpenCommunications(HxiCom.SourceId.CYCLONE) != 0)
          throw new InvalidOperationException("HxiCom communications could not be opened.");
        _HxiCom = hxiCom;
      }

      if (_HxiCom.SetProjectPath(path) != 0)
        throw new DirectoryNotFoundException(path);

      foreach (var projectName in Enumerate(HxiCom.EnumType.PROJECTS, null, null, null))
        _Projects.Add(LoadProject(projectName));
    }

    /// <summary>
    /// Finds a loaded project by name, ignoring case.
    /// </summary>
    /// <param name="name">Project name.</param>
    /// <returns>The project, or null if none has the name.</returns>
    public ProjectNode FindProject(string name)
    {
      foreach (var project in _Projects)
        if (String.Compare(project.Name, name, StringComparison.OrdinalIgnoreCase) == 0)
          return project;

      return null;
    }

    /// <summary>
    /// Gets the file that holds the data of a scan, target scan or image node.
    /// </summary>
    /// <param name="node">Node of a loaded project.</param>
    /// <returns>The file path, or null if the database names none.</returns>
    public string GetFilepath(ObjNode node)
    {
      uint scanMode = HxiCom.ScanMode.SCAN;
      if (node is ImageNode || node is ExImageNode)
        scanMode = HxiCom.ScanMode.IMAGE;
      else if (node is TargetScanNode)
        scanMode = HxiCom.ScanMode.TARGET;

      string filepath = null;
      _HxiCom.NormalizeFilePath(scanMode, ObjectPath(node), ref filepath);
      return filepath;
    }

    public void Dispose()
    {
      if (_HxiCom != null)
      {
        _HxiCom.CloseCommunications();
        _HxiCom = null;
      }
    }

    private List<string> Enumerate(uint enumType, string project, string station, string scanworld)
    {
      var list = new List<string>();
      _HxiCom.Enumerate(enumType, project, station, scanworld, ref list);
      return list;
    }

    /// <summary>
    /// The object path of a node: the names from its project down to the node, joined by
    /// backslashes.
    /// </summary>
    private static string ObjectPath(ObjNode node)
    {
      var path = node.Name;
      for (var parent = node.Parent; parent != null; parent = parent.Parent)
        path = parent.Name + "\\" + path;
      return path;
    }

    private ProjectNode LoadProject(string projectName)
    {
      var projectNode = new ProjectNode(projectName, 0);
      foreach (var stationName in Enumerate(HxiCom.EnumType.STATIONS, projectName, null, null))
      {
        var stationNode = new StationNode(stationName, 0);
        foreach (var scanworldName in Enumerate(HxiCom.EnumType.SCANWORLDS, projectName, stationName, null))
          stationNode.Add(LoadScanWorld(projectName, stationName, scanworldName));
        projectNode.Add(stationNode);
      }

      foreach (var controlId in Enumerate(HxiCom.EnumType.CONTROL_POINT_IDS, projectName, null, null))
      {
        var controlInfo = new HxiCom.ControlInfo();
        if (_HxiCom.GetControlInfo(projectName, controlId, ref controlInfo) != 0)
          continue;
        projectNode.Add(new ControlPointNode(new ControlPointInfo
        {
          Id = controlInfo.Id,
          TargetType = controlInfo.TargetType,
          Height = controlInfo.Height,
          FixedX = controlInfo.FixedX,
          FixedY = controlInfo.FixedY,
          FixedZ = controlInfo.FixedZ
        }, 0));
      }

      return projectNode;
    }

    private ScanWorldNode LoadScanWorld(string projectName, string stationName, string scanworldName)
    {
      var scanworldNode = new ScanWorldNode(scanworldName, 0);
      var abstractPath = projectName + "\\" + stationName + "\\" + scanworldName;

      var stationTransform = new HxiCom.StationTransform();
      if (_HxiCom.GetStationTransform(abstractPath, ref stationTransform) == 0)
        scanworldNode.SetTransform(stationTransform);
      scanworldNode.IsTransformGlobal = _HxiCom.IsTransformGlobal(abstractPath);

      var setupInfo = new HxiCom.SetupInfo();
      IList<HxiCom.RegInfo> regList;
      if (_HxiCom.GetSetupInfo(projectName, stationName, scanworldName, ref setupInfo, out regList) == 0)
      {
        scanworldNode.SwInfo = setupInfo;
        scanworldNode.RegList = regList;
      }

      string report;
      if (_HxiCom.GetSetupReport(projectName, stationName, scanworldName, out report) == 0)
        scanworldNode.SetupReport = report;

      foreach (var imageName in Enumerate(HxiCom.EnumType.IMAGES, projectName, stationName, scanworldName))
      {
        // Cube faces (.jpx) are the extended images.
        if (String.Compare(Path.GetExtension(imageName), ".jpx", StringComparison.OrdinalIgnoreCase) == 0)
          scanworldNode.Add(new ExImageNode(imageName, 0));
        else
          scanworldNode.Add(new ImageNode(imageName, 0));
      }

      foreach (var scanName in Enumerate(HxiCom.EnumType.AREA_SCANS, projectName, stationName, scanworldName))
        scanworldNode.Add(new ScanNode(scanName, 0));

      foreach (var targetName in Enumerate(HxiCom.EnumType.TARGET_SCANS, projectName, stationName, scanworldName))
      {
        var targetInfo = new HxiCom.TargetInfo();
        if (_HxiCom.GetTargetInfo(projectName, stationName, scanworldName, targetName, ref targetInfo) != 0)
          continue;
        scanworldNode.Add(new TargetScanNode(new TargetScanInfo
        {
          Id = targetInfo.Id,
          TargetPath = targetInfo.TargetPath,
          TargetType = targetInfo.TargetType,
          Azimuth = targetInfo.Azimuth,
          Elevation = targetInfo.Elevation,
          Distance = targetInfo.Distance,
          Height = targetInfo.Height,
          IdealX = targetInfo.IdealX,
          IdealY = targetInfo.IdealY,
          IdealZ = targetInfo.IdealZ,
          RealX = targetInfo.RealX,
          RealY = targetInfo.RealY,
          RealZ = targetInfo.RealZ,
          HeightOffset = targetInfo.HeightOffset,
          Parameter = targetInfo.Parameter
        }, 0));
      }

      return scanworldNode;
    }
  }
}
