/*
 * Describes one setup by its name, its targets with their ids, and a levelled flag. It also keeps
 * every pair of targets sorted by 3D distance. Targets must be assigned before CreateTargetPairs
 * runs, because the constructor leaves the list null.
 */
using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

namespace SelviZa.SDK.Registration
{
    /// <summary>
    /// Class representing info about a specific setup
    /// </summary>
    public class ScanWorld
    {
        private string _Name;
        private List<RegObj> _Targets;
        private List<string> _TargetIds;
        private TargetPair[] _SortedTargetPairs;
        private bool _IsLevelled;

        public string Name
        {
            get
            {
                return _Name;
            }
            set
            {
                _Name = value;
            }
        }
        public List<RegObj> Targets
        {
            get
            {
                return _Targets;
            }
            set
            {
                _Targets = value;
            }
        }
        public List<string> TargetIds
        {
            get
            {
                return _TargetIds;
            }
            set
            {
                _TargetIds = value;
            }
        }
        public TargetPair[] SortedTargetPairs
        {
            get
            {
                return _SortedTargetPairs;
            }
            set
            {
                _SortedTargetPairs = value;
            }
        }

        public bool IsLevelled
        {
            get
            {
                return _IsLevelled;
            }
            set
            {
                _IsLevelled = value;
            }
        }

        public ScanWorld()
        {
            _SortedTargetPairs = null;
            _IsLevelled = false;
        }


        public void CreateTargetPairs()
        {
            int nTargets = _Targets.Count;
            // With zero or one target no pair exists, and SortedTargetPairs keeps its previous
            // value (null on a fresh object) rather than being emptied.
            if (nTargets < 2)
            {
                return;
            }
            // One entry per unordered pair, with i < j; for example, 4 targets give 4*3/2 = 6
            // pairs.
            _SortedTargetPairs = new TargetPair[(nTargets * (nTargets - 1)) / 2];

            int n = 0;
            for (int i = 0; i < (nTargets - 1); i++)
            {
                for (int j = i + 1; j < nTargets; j++)
                {
                    // Every target must be a RegPoint; any other RegObj makes the cast throw.
                    Point3D p0 = ((RegPoint)_Targets[i]).Point;
                    Point3D p1 = ((RegPoint)_Targets[j]).Point;
                    double dx = p1.X - p0.X;
                    double dy = p1.Y - p0.Y;
                    double dz = p1.Z - p0.Z;
                    double dxxdyy = dx * dx + dy * dy;
                    double dist3d = Math.Sqrt(dxxdyy + dz * dz);
                    double dist2d = Math.Sqrt(dxxdyy);
                    // Unsigned elevation of the pair's segment above the horizontal, in radians
                    // from 0 to pi/2; for example dx=3, dy=4, dz=0 gives dist3d 5 and angle 0.
                    double tia = Math.Abs(Math.Atan2(dz, dist2d));
                    _SortedTargetPairs[n] = new TargetPair(dist3d, tia, i, j);
                    n += 1;
                }
            }
            // The sort uses TargetPair.CompareTo, which orders by ascending distance only, so
            // pairs with equal distances end up in no set order.
            Array.Sort(_SortedTargetPairs);
        }
    }
}
