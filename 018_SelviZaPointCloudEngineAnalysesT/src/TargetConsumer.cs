/*
 * Collects saddle points and the scan-wide intensity range, then in SetDone screens each saddle
 * point with a single reused TargetAnalyzer. It publishes the accepted targets, dropping any
 * within 0.0762 of one already accepted. All saddle points and ranges must be added before
 * SetDone, which reads them to normalise and screen. GetTargets blocks on the same lock until
 * SetDone has finished, then returns the published list.
 */
using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    internal class TargetConsumer
    {
        private const double _BWTargetActualRadius = 0.0762;
        IList<TargetCenterInfo>         _ListTargetCenters;
        private readonly IList<SaddlePoint> _ListSaddlePoints;
        private readonly object             _Lock;
        private bool                        _IsDone;
        private       short _MinIntensity;
        private       short _MaxIntensity;
        private readonly int _ScanHorizontalResolution;
        private readonly int _ScanVerticalResolution;

        public TargetConsumer(int horizontalResolution, int verticalResolution)
        {
            _Lock                   = new object();
            _ListTargetCenters      = new List<TargetCenterInfo>();
            _ListSaddlePoints       = new List<SaddlePoint>();
            // Both start inverted so the first AddIntensityRange call sets them; ranges (100, 900)
            // then (50, 800) leave 50..900.
            _MinIntensity           = short.MaxValue;
            _MaxIntensity           = short.MinValue;
            _ScanHorizontalResolution = horizontalResolution;
            _ScanVerticalResolution   = verticalResolution;
        }

        public int ScanHorizontalResolution => _ScanHorizontalResolution;

        public void AddSaddlePoints(IList<SaddlePoint> result)
        {
            if (result == null)
                return;

            foreach(var sp in result)
                _ListSaddlePoints.Add(sp);
        }

        public void SetDone()
        {
            lock (_Lock)
            {
                var targetAnalyzer = new TargetAnalyzer(_ScanHorizontalResolution, _ScanVerticalResolution, _MinIntensity, _MaxIntensity);
                var realTargets = new List<TargetCenterInfo>();
                foreach (var saddlePoint in _ListSaddlePoints)
                {
                    targetAnalyzer.SetSaddlePoint(saddlePoint);
                    if (!targetAnalyzer.IsTarget()) 
                        continue;

                    var realTarget = targetAnalyzer.GetTarget();
                    // Candidates are kept first come: of two within the radius, the one earlier in
                    // _ListSaddlePoints survives.
                    if (!IsTooCloseToTargets(realTarget, realTargets))
                        realTargets.Add(realTarget);

                }
                _ListTargetCenters = realTargets;
                _IsDone = true;
                // Wakes every thread blocked in GetTargets.
                System.Threading.Monitor.PulseAll(_Lock);
            }
        }
        public IEnumerable<TargetCenterInfo> GetTargets()
        {
            IEnumerable<TargetCenterInfo> retList;
            lock(_Lock)
            {
                // Wait releases the lock while blocked, and the loop rechecks _IsDone after each
                // wake.
                while (!_IsDone)
                    System.Threading.Monitor.Wait(_Lock);

                retList = _ListTargetCenters;
            }

            return retList;
        }

        public void AddIntensityRange(short minIntensity, short maxIntensity)
        {
            _MinIntensity = Math.Min(_MinIntensity, minIntensity);
            _MaxIntensity = Math.Max(_MaxIntensity, maxIntensity);
        }

        private static bool IsTooCloseToTargets(TargetCenterInfo targetCandidate, IList<TargetCenterInfo> realTargets)
        {
            var center = targetCandidate.Center;
            // An invalid center counts as too close, so such candidates are never kept.
            if(center.Invalid)
                return true;

            for(var i = 0; i < realTargets.Count; ++i)
            {
                var distance = realTargets[i].Center.DistanceTo(targetCandidate.Center);
                if (distance < _BWTargetActualRadius) return true;
            }
            return false;
        }

    }
}
