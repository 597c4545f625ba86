using System.Collections.Generic;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;

namespace PceSampleApp
{
    /// <summary>
    /// A utility class that computes the centroid and scatter matrix for the plane fitting algorithm.
    /// </summary>
    public static class FitUtilities
    {
        /// <summary>
        /// Initializes the <see cref="FitUtilities"/> class.
        /// </summary>
        static FitUtilities()
        {
        }

        /// <summary>
        /// Compute the centroid of a point cloud.
        /// </summary>
        /// <param name="pointIterator">An iterable object returning points.</param>
        public static Point3D ComputeCentroid(IEnumerable<Point3D> pointIterator)
        {
            // The points are enumerated once, so a sequence that can only be read once still
            // works.
            if (pointIterator == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("pointIterator");
            }

            // Cannot add doubles, but can add directions.
            Point3D centroid = new Point3D(0.0);

            int pointCount = 0;
            foreach (Point3D point in pointIterator)
            {
                centroid += point;
                ++pointCount;
            }

            // If there are no points, throw here rather than divide by zero and return NaN
            // coordinates.
            if (pointCount == 0)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("pointIterator");
            }

            // For example, points (0,0,0) and (2,4,6) add to (2,4,6), and dividing by 2 gives
            // (1,2,3).
            centroid /= (double)pointCount;
            return centroid;
        }

        /// <summary>
        /// Compute the scatter matrix from a point cloud.
        /// </summary>
        /// <param name="pointIterator">An iterable object returning points.</param>
        /// <param name="centroid">Centroid of the point cloud.</param>
        public static Matrix3x3 ComputeScatterMatrix(IEnumerable<Point3D> pointIterator, Point3D centroid)
        {
            if (pointIterator == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("pointIterator");
            }

            Vector3D column0 = new Vector3D(0.0);
            Vector3D column1 = new Vector3D(0.0);
            Vector3D column2 = new Vector3D(0.0);

            foreach (Point3D point in pointIterator)
            {
                // Offsets are taken from the given centroid. If it is not the true mean, the
                // result is a second-moment matrix about that point instead of the covariance.
                double dx = point.X - centroid.X;
                double dy = point.Y - centroid.Y;
                double dz = point.Z - centroid.Z;

                // Only the upper triangle is added up inside the loop; the matrix is symmetric, so
                // the lower half is copied afterwards.
                column0[0] += dx * dx; // xx
                column0[1] += dx * dy; // xy
                column0[2] += dx * dz; // xz
                column1[1] += dy * dy; // yy
                column1[2] += dy * dz; // yz
                column2[2] += dz * dz; // zz
            }

            // Mirror the off-diagonal sums so that element (i,j) equals (j,i).
            column1[0] = column0[1];
            column2[0] = column0[2];
            column2[1] = column1[2];

            // The matrix is built from its columns; with a single point at the centroid, or with
            // no points at all, every entry is zero.
            Matrix3x3 result = new Matrix3x3(column0, column1, column2);

            return result;
        }
    }
}
