/*
 * Routes columns to two sub-finders by index: columns below the split go to the first unchanged,
 * and the rest go to the second rebased to start at zero. With split 1000, column 1004 arrives
 * there as column 4. EndAdd reaches every sub-finder. GetTargets concatenates their results
 * lazily, calling each GetTargets only as the sequence is enumerated.
 */
using System.Collections.Generic;
using System.Linq;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    internal class TargetFinderSplitColumn : ITargetFinderInner
    {
        private readonly ITargetFinderInner[] _SubFinders;
        private readonly int _SplitColumn;

        public TargetFinderSplitColumn(ITargetFinderInner[] subFinders, int splitColumn)
        {
            _SubFinders = subFinders;
            _SplitColumn = splitColumn;
        }

        public void AddColumn(int columnIndex, byte[] columnData)
        {
            if (columnIndex < _SplitColumn)
                _SubFinders[0].AddColumn(columnIndex, columnData);
            else
                _SubFinders[1].AddColumn(columnIndex - _SplitColumn, columnData);
        }

        public void EndAdd()
        {
            foreach (var finderInner in _SubFinders)
                finderInner.EndAdd();
        }

        public IEnumerable<TargetCenterInfo> GetTargets()
        {
            return _SubFinders.SelectMany(finder => finder.GetTargets());
        }
    }
}
