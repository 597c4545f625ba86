/*
 * Public and internal contracts for algorithms run around a centre column. They differ only in
 * that inputs are field descriptions in one and stream types in the other.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  public interface IColumnBasedAlgorithm
  {
    ICollection<FieldDescription> InputFields { get; }
    int StartWidth { get; }
    int MaxWidth { get; }
    int Run(int centerColumn, CenterListProvider centerListProvider);
  }

  internal interface IColumnBasedAlgorithmInternal
  {
    ICollection<StreamType> InputFields { get; }
    int MaxWidth { get; }
    int StartWidth { get; }
    int Run(int centerColumn, CenterListProvider centerListProvider);
  }
}
