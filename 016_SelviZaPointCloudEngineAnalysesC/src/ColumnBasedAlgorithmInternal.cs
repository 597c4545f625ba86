/*
 * Adapts a public column algorithm to the internal interface. It forwards widths and Run unchanged
 * and converts the algorithm's field descriptions to stream types once.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal class ColumnBasedAlgorithmInternal : IColumnBasedAlgorithmInternal
  {
    public ColumnBasedAlgorithmInternal(IColumnBasedAlgorithm innerAlgorithm)
    {
      _InnerAlgorithm = innerAlgorithm;
      // The stream-type list is built only in the constructor. InputFields returns this list, and
      // later changes to the inner algorithm's fields are not seen.
      _InputFields =
        new List<StreamType>(innerAlgorithm.InputFields.Count);
      foreach (FieldDescription fieldDescription in _InnerAlgorithm.InputFields)
      {
        _InputFields.Add(StreamInfoFactory.StreamTypeFromField(fieldDescription));
      }
    }


    public ICollection<StreamType> InputFields
    {
      get
      {
        return _InputFields;
      }
    }

    public int MaxWidth
    {
      get
      {
        return _InnerAlgorithm.MaxWidth;
      }
    }

    public int StartWidth
    {
      get
      {
        return _InnerAlgorithm.StartWidth;
      }
    }

    public int Run(int centerColumn, CenterListProvider centerListProvider)
    {
      return _InnerAlgorithm.Run(centerColumn, centerListProvider);
    }

    private readonly IColumnBasedAlgorithm _InnerAlgorithm;
    private readonly List<StreamType> _InputFields;
  }
}
