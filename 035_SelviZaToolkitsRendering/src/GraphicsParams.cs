/*
 * Carries the per-block drawing settings: the processed header, splatting parameters, centroid and
 * display mode flags. Every field is set once in the constructor and only read through getters, so
 * an instance does not change after it is built. Whether a GL transform is pushed is derived once,
 * from the header.
 */
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.Toolkits.Rendering {

public class GraphicsParams {
  private readonly ProcessedBlockHeaderInfo _HeaderInfo;
  private readonly bool _DoMatrixPush;

  private Splatting.SplattingParameters _SplattingParams;
  private Point3D _Centroid;
  private bool _XRayMode;
  private bool _SilhouetteMode;
  private bool _ColorAsRgba;
  private bool _UsePointShading;
  private bool _HasNormals;

  public GraphicsParams(ProcessedBlockHeaderInfo headerInfo, Splatting.SplattingParameters splattingParameters, Point3D centroid, bool xRayMode, bool silhouetteMode, bool hasAlpha, bool usePointShading, bool hasNormals) {
    _HeaderInfo = headerInfo;
              
    // A matrix push is needed only when the header is both a graphics block and has transforms; if
    // either is false, HasGlTransforms is false.
    _DoMatrixPush = HeaderInfo.IsGraphics && HeaderInfo.HasTransforms;
    _SplattingParams = splattingParameters;
    _Centroid = centroid;
    _XRayMode = xRayMode;
    _SilhouetteMode = silhouetteMode;
    _UsePointShading = usePointShading;
    _ColorAsRgba = hasAlpha;
    _HasNormals = hasNormals;
  }

  public double[] Transform {
    get {
      // Returns null unless a push is needed, so callers can treat null as "no matrix to apply".
      if (!HasGlTransforms) {
        return null;
      }
      return _HeaderInfo.GlMatrix;
    }
  }

public Splatting.SplattingParameters SplattingParams {
    get { return _SplattingParams; }
  }

  public Point3D Centroid {
    get { return _Centroid; }
  }

  public bool XRayMode {
    get { return _XRayMode; }
  }

  public bool SilhouetteMode {
    get { return _SilhouetteMode; }
  }

  public bool ColorAsRgba {
    get { return _ColorAsRgba; }
  }
  
  public bool UseCentroid {
    // True when the centroid differs from the default Point3D value, so a centroid equal to the
    // default is treated as unset.
    get { return !_Centroid.Equals(default(Point3D)); }
  }

  public ProcessedBlockHeaderInfo HeaderInfo {
    get { return _HeaderInfo; }
  }

  public bool HasGlTransforms {
    get { return _DoMatrixPush; }
  }

  /// <summary>
  /// Unlike Transform, this returns the header matrix even when HasGlTransforms is false.
  /// </summary>
  public double[] GlTransform {
    get { return HeaderInfo.GlMatrix; }
  }

  public bool HasNormals {
    get { return _HasNormals; }
  }

  public bool UsePointShading {
    get { return _UsePointShading; }
  }
}

}
