/*
 * Collects public column algorithms and builds a column stream processor for a grid of rows by
 * columns. The constructor checks the license for this type and derives the stream layout from the
 * type info. Build wraps each algorithm in the internal adapter and passes it to a column
 * processor builder. It sizes that builder from the widest algorithm and the thread count. The
 * file also has a converter that copies strided Point3D values out of a raw column buffer.
 */
using System.Collections.Generic;
using System.ComponentModel;
using SelviZa.ApiFramework.Core;
using SelviZa.LinearAlgebra;
using SelviZa.Licensing;
using SelviZa.PrivateUtilities;
using SelviZa.PrivateUtilities.Collections;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  [LicenseProvider(typeof (AuthorizationComponent))]
  public class ColumnStreamProcessorBuilder
  {
    /// <summary>
    /// Uses one thread.
    /// </summary>
    public ColumnStreamProcessorBuilder(int rowCount, int columnCount, SelviZa.ApiFramework.Core.TypeInfo typeInfo) : this(rowCount, columnCount, typeInfo,1) { }

    public ColumnStreamProcessorBuilder(int rowCount, int columnCount, SelviZa.ApiFramework.Core.TypeInfo typeInfo, int threadCount)
    {
      LicenseManager.CurrentContext = LicenseUtilities.License;
      // The returned license is disposed at once; the call only serves to throw if validation
      // fails.
      using (LicenseManager.Validate(GetType(), this))
      {
      }
      StreamInfo streamInfo = new StreamInfoFactory().Build(typeInfo);
      _RowCount = rowCount;
      _ColumnCount = columnCount;
      _StreamInfo = streamInfo;
      _ThreadCount = threadCount;
      _Algorithms = new List<IColumnBasedAlgorithm>();
    }

    public void AddAlgorithm(IColumnBasedAlgorithm algorithm)
    {
      _Algorithms.Add(algorithm);
    }

    public IColumnStreamProcessor Build()
    {
      var columnProcessorBuilder = new ColumnProcessorBuilder(_RowCount, _ColumnCount, _StreamInfo, _ThreadCount);
      foreach (IColumnBasedAlgorithm algorithm in _Algorithms)
      {
        columnProcessorBuilder.AddAlgorithm(new ColumnBasedAlgorithmInternal(algorithm));
      }
      // With no algorithms, maxWidth stays int.MinValue.
      int maxWidth = int.MinValue;
      foreach (IColumnBasedAlgorithm columnBasedAlgorithm in _Algorithms)
      {
        if (columnBasedAlgorithm.MaxWidth > maxWidth)
          maxWidth = columnBasedAlgorithm.MaxWidth;
      }
      int columnCount;
      // With one thread, the builder gets 2*maxWidth (maxWidth 5 gives 10); with more threads, it
      // gets the full column count.
      if (_ThreadCount == 1)
        columnCount = 2*maxWidth;
      else
        columnCount = _ColumnCount;
      IColumnProcessor columnProcessor = columnProcessorBuilder.Build(columnCount);
      ColumnStreamProcessor answer = new ColumnStreamProcessor(_ColumnCount, columnProcessor);
      return answer;
    }

    private readonly IList<IColumnBasedAlgorithm> _Algorithms;
    private readonly StreamInfo _StreamInfo;
    private readonly int _RowCount;
    private readonly int _ColumnCount;
    private readonly int _ThreadCount;
  }

  internal class ConverterPoint3D : IDataConverter<Point3D[]>, IDataConverter
  {
    public ConverterPoint3D(int rowCount)
    {
      _RowCount = rowCount;
    }

    public Point3D[] ConstructItem()
    {
      return new Point3D[_RowCount];
    }

    /// <summary>
    /// Reads one Point3D per row, beginning at start and stepping by stride bytes; for example,
    /// start 0 and stride 24 read at bytes 0, 24 and 48 for rows 0 to 2.
    /// </summary>
    public void Convert(byte[] src, int start, int stride, Point3D[] dst)
    {
      int index = start;
      for (int i = 0; i < _RowCount; i++)
      {
        CopyUtilities<Point3D>.CopyTo(src, index, dst, i, 1);
        index += stride;
      }
    }

    private readonly int _RowCount;
  }
}
