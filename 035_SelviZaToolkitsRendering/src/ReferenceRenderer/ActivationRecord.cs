/*
 * Holds one loaded block until Render consumes it: its id, its version and, after DoColoring, its
 * colored buffers, header and point count. DoColoring reads the block's property stream through
 * the factory's helpers.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.Toolkits.Rendering.Buffers;

namespace SelviZa.Toolkits.Rendering.ReferenceRenderer {

public class ActivationRecord {
  private IList<BufferColoringHelper> _ColoredBuffers;
  private int _PointCount;
  private ProcessedBlockHeaderInfo _HeaderInfo;

  private readonly BufferColoringHelperFactory _BufferColoringHelperFactory;
  private readonly IColorGenerator _Colorer;
  private readonly BlockId _BlockId;
  private readonly NVBlockData _BlockData;
  private readonly int _Version;

  public ActivationRecord(BufferColoringHelperFactory bufferColoringHelperFactory, IColorGenerator colorer, NVBlockData blockData, BlockId blockId, int version) {
    _Colorer = colorer;
    _BufferColoringHelperFactory = bufferColoringHelperFactory;
    _BlockId = blockId;
    _BlockData = blockData;
    _Version = version;
  }
  
  public IList<BufferColoringHelper> ColoredBuffers {
    get { return _ColoredBuffers; }
  }

  public int PointCount {
    get { return _PointCount; }
  }

  public ProcessedBlockHeaderInfo HeaderInfo {
    get { return _HeaderInfo; }
  }

  public BlockId BlockId {
    get { return _BlockId; }
  }

  public int LoadVersion {
    get { return _Version; }
  }

  /// <summary>
  /// ColoredBuffers and HeaderInfo stay null, and PointCount stays 0, until this runs. The iterator
  /// is disposed on exit, even after an exception.
  /// </summary>
  public void DoColoring() {
    using (IVUniformIterator<NVPrimitiveNamedValuesEx> reader = _BlockData.Data) {
      _ColoredBuffers = new List<BufferColoringHelper>();
      _PointCount = 0;
      PropertyStream stream = reader.GetStream();
      TypeInfo type = stream.StreamedType;

      _HeaderInfo = new ProcessedBlockHeaderInfo(type, _BlockData.TransformMatrix);
      // Every helper reads from the same stream until one loads no points. For example, chunks of
      // 1000 and 500 points and then 0 give two helpers and a PointCount of 1500. The empty helper
      // is not kept.
      while (true) {
        BufferColoringHelper buffers = _BufferColoringHelperFactory.BuildHelper();
        buffers.Load(stream, _Colorer, _HeaderInfo.BlockTypes, _HeaderInfo.GlMatrix);
        if(buffers.PointCount == 0) {
          break;
        }
        _ColoredBuffers.Add(buffers);
        _PointCount += buffers.PointCount;
      }
    }
  }
}


}
