/*
 * Turns one block of point data into drawable runs and draws them. The constructor reads a
 * two-byte tag per point from shadingBuffers[1]. It cuts the points into stretches of equal
 * consecutive tags and groups those stretches by tag. A RunBuilder then makes one IRun per
 * distinct tag. The centroid passed to the builder is the mean of the raw points, unless the block
 * is graphics-encoded. Draw walks the runs and skips hidden ones, updating each with the block
 * matrix, viewport and draw arguments before drawing it, and Dispose releases the runs.
 */
using System;
using System.Collections.Generic;
using SelviZa.PointCloudEngine.Codecs.Pcs.Client;
using SelviZa.PointCloudEngine.Codecs.Categorization.Client;
using SelviZa.ApiFramework.Servers;
using SelviZa.PointCloudEngine.Analyses.NormalGenerator.Client;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.Splatting;
using SelviZa.ApiFramework.Core;
using SelviZa.LinearAlgebra;
using SelviZa.Grids;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.ComponentParts;
using SelviZa.ApiFramework.ComponentParts.Iterators;
using System.IO.Pipes;
using SelviZa.Geometry;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using IO = System.IO;
using SelviZa.PrivateUtilities;
using System.Reflection;
using SelviZa.PointCloudEngine.PrivateConverters;

namespace CsUtility {
  public class CyclonePointShader : IShader, IDisposable {

    public CyclonePointShader(float normalLength, bool forceGl11, byte[] pointData, IList<FieldBuffer> shadingBuffers, ProcessedBlockHeaderInfo blockEncoding, int pointCount) {

      _Centroid = default(Point3D);
      // Graphics-encoded blocks keep the default centroid; every other block is read as three
      // doubles per point so the points can be averaged.
      if (!blockEncoding.IsGraphics) {
        _Centroid = GetCentroidFromDoubles(pointData, pointCount);
      }
      _PointCount = pointCount;
      _BlockEncodingInfo = blockEncoding;
      

      // Each point owns two bytes here, size then attributes, so point i sits at indices 2i and
      // 2i+1.
      byte[] tags = shadingBuffers[1].Buffer;
      int i = 1;
      int start = 0;
      Dictionary<Tag, List<RunBuilder.RunSegment>> dict = new Dictionary<Tag, List<RunBuilder.RunSegment>>();
      Tag currTag = new Tag(tags[0], tags[1]);
      OpacityLut lut = new OpacityLut();
      RunBuilder builder = new RunBuilder(pointData, shadingBuffers[0].Buffer, shadingBuffers[2].Buffer, _Centroid, normalLength, lut, forceGl11);

      // _PointCount must already be set, because PointCount bounds this loop. Example with tags A
      // A B A A: at i=2 the segment A(0,2) is closed, at i=3 B(2,1) is closed, and the tail after
      // the loop adds A(3,2). The result is A with two segments and B with one.
      for (; i < this.PointCount; i++) {
        Tag newTag = new Tag(tags[2 * i], tags[2 * i + 1]);
        if (!newTag.Equals(currTag)) {
          if (!dict.ContainsKey(currTag)) {
            dict.Add(currTag, new List<RunBuilder.RunSegment>());
          }
          dict[currTag].Add(new RunBuilder.RunSegment(start, i - start));
          currTag = newTag;
          start = i;
        }
      }
      // The last open stretch is never closed inside the loop, so it is added here, where i equals
      // PointCount.
      if (this.PointCount > 0) {
        if (!dict.ContainsKey(currTag)) {
          dict.Add(currTag, new List<RunBuilder.RunSegment>());
        }
        dict[currTag].Add(new RunBuilder.RunSegment(start, i - start));
      }
      IRun run;

      // Tag compares by size and attributes, so each distinct tag gets exactly one run holding all
      // its segments, whatever order they appeared in.
      foreach (KeyValuePair<Tag, List<RunBuilder.RunSegment>> kv in dict) {
        run = builder.Build(kv.Key, kv.Value);
        this._Runs.Add(run);
      }


      // Normals count as defined as soon as any single run reports them.
      foreach (IRun run2 in _Runs) {
        if (run2.HasNormals) {
          _NormalsAreDefined = true;
          break;
        }
      }

      _GlPointType = (int)OpenTK.Graphics.OpenGL.VertexPointerType.Float;
    }

    protected IRenderGraphicsBuffers _GraphicsHelper;
    private readonly ProcessedBlockHeaderInfo _BlockEncodingInfo;
    private readonly int _PointCount;
    private readonly int _GlPointType;
    private readonly bool _NormalsAreDefined;
    private readonly Point3D _Centroid;
    private bool _IsDisposed;

    public int PointCount {
      get {
        return this._PointCount;
      }
    }

    /// <summary>
    /// Each point is three consecutive doubles, 24 bytes. The sum of all points divided by
    /// pointCount gives their mean.
    /// </summary>
    private static Point3D GetCentroidFromDoubles(byte[] pointData, int pointCount) {
      double[] pt = new double[3];
      Point3D ctrd = new Point3D(0);
      for (int i = 0; i < pointCount; i++) {
        Buffer.BlockCopy(pointData, i * 24, pt, 0, 24);
        ctrd += new Point3D(pt[0], pt[1], pt[2]);
      }
      Point3D outp = ctrd / pointCount;
      return outp;
    }

    protected int GlPointType {
      get {
        return this._GlPointType;
      }
    }

    protected bool NormalsAreDefined {
      get {
        return this._NormalsAreDefined;
      }
    }

    /// <summary>
    /// Used when Draw receives a null argument: normal length 0.1 with every mode off.
    /// </summary>
    private static readonly DrawArgs _DefaultArgs = new DrawArgs(0.1f, false, false, false, false);

    public class DrawArgs {
      public DrawArgs(float normalLen, bool useXRayMode, bool useSilhouetteMode, bool flipNormals, bool usePointShading) {
        this._NormalLength = normalLen;
        this._UsePointShading = usePointShading;
        this._FlipNormals = flipNormals;
        this._UseSilhouetteMode = useSilhouetteMode;
        this._UseXRayMode = useXRayMode;
      }
      private readonly bool _UseXRayMode;
      public bool UseXRayMode {
        get { return this._UseXRayMode; }
      }
      private readonly bool _UseSilhouetteMode;
      public bool UseSilhouetteMode {
        get { return this._UseSilhouetteMode; }
      }

      private readonly float _NormalLength;
      public float NormalLength {
        get { return this._NormalLength; }
      }
      private readonly bool _FlipNormals;
      public bool FlipNormals {
        get { return this._FlipNormals; }
      }
      private readonly bool _UsePointShading;
      public bool UsePointShading {
        get { return this._UsePointShading; }
      }
      /// <summary>
      /// True when either X-ray or silhouette mode is on.
      /// </summary>
      public bool UsesNormalDotProduct {
        get { return this._UseXRayMode || this._UseSilhouetteMode; }
      }
    }

    /// <summary>
    /// Returns at once for an empty block. A non-null shaderArg must be a DrawArgs, or the cast
    /// throws.
    /// </summary>
    public void Draw(Viewport currentViewport, Point3D eyePoint, object shaderArg) {
      if (_PointCount == 0) {
        return;
      }
      DrawArgs args;
      if (shaderArg == null) {
        args = _DefaultArgs;
      } else {
        args = (DrawArgs)shaderArg;
      }
      // Point shading is used only when it is asked for and at least one run has normals.
      bool pscShading = args.UsePointShading && this._NormalsAreDefined;
      bool splattingMode = true;

      GraphicsParams parms = new GraphicsParams(this._BlockEncodingInfo, (SplattingParameters)null,
          this._Centroid, args.UseXRayMode, args.UseSilhouetteMode, splattingMode, pscShading, this._NormalsAreDefined);
      foreach (IRun currentRun in this._Runs) {

        if (currentRun.IsHidden) {
          continue;
        }
        // Each visible run is updated with the block matrix, viewport and arguments before it is
        // drawn with the shared parameters.
        currentRun.Update(this._BlockEncodingInfo.Matrix, currentViewport, args);
        currentRun.Draw(parms, eyePoint);
      }

    }

    protected virtual void RenderAlphaModulatedMode(Viewport currentViewport, IRun currentRun, DrawArgs args) {

    }

    private readonly List<IRun> _Runs = new List<IRun>();

    public static FieldDescription TagField = new FieldDescription(new Identifier("Cyclone.Rendering.TagField"),
      TypeInfoFactory.GetTypeInfo(typeof(Int16)), false

      );

    public void Dispose() {
      this.Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// The flag makes repeat calls do nothing. Runs are disposed and the list is cleared only when
    /// disposing is true.
    /// </summary>
    protected virtual void Dispose(bool disposing) {
      if (!this._IsDisposed) {
        if (disposing) {
          foreach (IRun run in _Runs) {
            run.Dispose();
          }
          _Runs.Clear();
        }
        this._IsDisposed = true;
      }
    }

  }

}
