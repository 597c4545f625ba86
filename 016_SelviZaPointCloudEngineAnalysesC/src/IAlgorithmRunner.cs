/*
 * Contract for running a column algorithm each time a new column arrives, and for exposing the
 * stream types it reads.
 */
using System.Collections.Generic;

namespace SelviZa.PointCloudEngine.Analyses.ColumnStream
{
  internal interface IAlgorithmRunner
  {
    void Run(int columnArrived);
    ICollection<StreamType> InputFields { get; }
  }
}
