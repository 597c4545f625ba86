/*
 * Bundles a center point with a 2D grid of intensities and a grid of points around it; all three
 * are set once at construction and only read through getters afterwards.
 */
using SelviZa.LinearAlgebra;

namespace SelviZa.PointCloudEngine.Analyses.TargetFinder
{
    internal class SaddlePoint
    {
        #region Constructors

        /// <summary>
        /// Nothing here checks that the two grids have the same dimensions or are non-null.
        /// </summary>
        public SaddlePoint(Point3D center, short[,] intensitiesOfNeighborhood, Point3D[,] pointsOfNeighborhood)
        {
            _Center = center;
            _IntensitiesOfNeighborhood = intensitiesOfNeighborhood;
            _PointsOfNeighborhood = pointsOfNeighborhood;
        }
        #endregion

        #region Public Properties

        public Point3D Center
        {
            get
            {
                return _Center;
            }
        }
        public short[,] IntensitiesOfNeighborhood
        {
            get
            {
                return _IntensitiesOfNeighborhood;
            }
        }
        public Point3D[,] PointsOfNeighborhood
        {
            get
            {
                return _PointsOfNeighborhood;
            }
        }
        #endregion

        #region Member Variables

        /// <summary>
        /// Readonly only stops reassignment; the getters return the stored arrays themselves, so
        /// callers can change their elements.
        /// </summary>
        private readonly Point3D _Center;
        private readonly short[,] _IntensitiesOfNeighborhood;
        private readonly Point3D[,] _PointsOfNeighborhood;
        #endregion
    }
}
