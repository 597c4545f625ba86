/*
 * Pairs a 3D point with its squared distance to a guess; candidates compare by that distance
 * alone, so sorting puts the nearest first.
 */
using System;
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    internal class CrossTargetCandidate : IComparable<CrossTargetCandidate>
    {

        #region Members
        public Point3D _Point;

        public double _SqrDistanceToGuess;
        #endregion

        #region Methods
        public int CompareTo(CrossTargetCandidate other)
        {
            return _SqrDistanceToGuess.CompareTo(other._SqrDistanceToGuess);
        }
        #endregion
    }
}
