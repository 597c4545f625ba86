using System;
using System.Linq;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

namespace PceSampleApp
{
    // Computes basic statistics of a point cloud.
    public static class ComputePointCloudStatistics
    {
        public static class StringConstants
        {
            public static string PointCloud { get { return "pointCloud"; } }
            public static string Query      { get { return "query"; } }
        }

        /// <summary>
        /// Simple class to store some basic statistics.
        /// </summary>
        public class TutorialPointCloudStatistics
        {
            private long _TotalPointCount;
            private long _PointCount;
            private Point3D _Centroid;
            private Vector3D _StandardDeviation;
            private double _PointsPerSecond;

            public long TotalPointCount
            {
                get { return _TotalPointCount; }
                set { _TotalPointCount = value; }
            }

            public long PointCount
            {
                get { return _PointCount; }
                set { _PointCount = value; }
            }

            public Point3D Centroid
            {
                get { return _Centroid; }
                set { _Centroid = value; }
            }

            public Vector3D StandardDeviation
            {
                get { return _StandardDeviation; }
                set { _StandardDeviation = value; }
            }

            public double PointsPerSecond
            {
                get { return _PointsPerSecond; }
                set { _PointsPerSecond = value; }
            }
        }

        /// <summary>
        /// Computes the statistics. Requires one pass through the point cloud.
        /// </summary>
        /// <param name="visualizationManager">The visualization manager.</param>
        /// <param name="pointCloud">The point cloud.</param>
        /// <param name="maxPointCount">The maximum number of points to use in statistic computation; If maxPointCount&lt;1, then there is no limit.</param>
        /// <returns></returns>
        public static TutorialPointCloudStatistics ComputeStatistics(IVisualizationManager visualizationManager, IRProperties3D pointCloud, long maxPointCount)
        {
            if (pointCloud == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);

            // Build our query constraints
            PointCloudQueryConstraint constraints = new PointCloudQueryConstraint();
            if (maxPointCount > 0)
                constraints.PointLimit = maxPointCount;

            // Apply the visualization filter if points outside it are hidden.
            if (visualizationManager.HidePointsOutsideFilter)
                constraints.AddFilter(visualizationManager.Filter);

            // Limit the query to cached points.
            constraints.IsCacheLimited = true;

            // Use the constraints to create the query, execute it, and then iterate through the results while computing the statistics.
            TutorialPointCloudStatistics stats;
            using (IRQuery query = PointCloudUtility.CreateQuery(pointCloud, constraints))
                stats = ComputeStatisticsFromQuery(query, maxPointCount);
            return stats;
        }

        /// <summary>
        /// Computes the statistics given a query. Requires one pass through the point cloud represented by the query.
        /// </summary>
        /// <param name="query">The query.</param>
        /// <param name="maxPointCount">The maximum number of points to use in statistic computation; If maxPointCount&lt;1, then there is no limit.</param>
        /// <returns></returns>
        private static TutorialPointCloudStatistics ComputeStatisticsFromQuery(IRQuery query, long maxPointCount)
        {
            if (query == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.Query);

            Point3D totalPoint = new Point3D(0.0);
            long pointCount = 0;

            // The buffer holds at most 10000 points. A maxPointCount of 500 gives 500, while 0 or
            // 50000 gives 10000.
            int cacheSize = (int)Math.Min(maxPointCount > 0 ? maxPointCount : 10000, 10000);
            TutorialPointCloudStatistics stats = new TutorialPointCloudStatistics();

            IRPropertyContainer target = query.QueryTarget;
            // The total comes from the cloud's record-count metadata and falls back to 0. It can
            // differ from PointCount, which counts only the points the query returned.
            stats.TotalPointCount = target.IntrinsicMetadata.GetLongByName("Standard.Metadata.RecordCount", 0L);

            System.Diagnostics.Stopwatch cronometer = System.Diagnostics.Stopwatch.StartNew();
            using (ValueTypePropertyDataSource<Point3D> bufferedSource = new BasicValueTypePropertyDataSource<Point3D>(query, cacheSize))
            {
                // This loop is where all of the actual work happens.
                foreach (Point3D nextPoint in bufferedSource)
                {
                    pointCount += 1;
                    totalPoint += nextPoint;
                }

                // The rate covers only the first pass. With zero points and near-zero elapsed
                // time, this double division yields 0 or NaN rather than throwing.
                stats.PointsPerSecond = pointCount / (cronometer.ElapsedTicks * (1.0 / System.Diagnostics.Stopwatch.Frequency));

                // If there are no points ...
                if (pointCount == 0)
                    return stats;

                // The centroid is the plain mean of the summed coordinates. For example, points
                // (0,0,0) and (2,4,6) give (1,2,3).
                Point3D centroid = totalPoint / (double)pointCount;
                stats.PointCount = pointCount;
                stats.Centroid = centroid;

                // If there is just one point ...
                if (pointCount == 1)
                    return stats;

                // Compute the standard deviation from the centroid
                Vector3D varianceSum = new Vector3D(0.0);
                // The source is enumerated a second time for the deviations. This relies on the
                // query yielding the same points again.
                foreach (Point3D nextPoint in bufferedSource)
                {
                    Vector3D deviation = nextPoint - centroid;
                    for (int ix = 0; ix < 3; ++ix)
                        varianceSum[ix] += deviation[ix] * deviation[ix];
                }
                // Since the number of points >= 2, we'll never have a divide by zero that would require special handling
                Vector3D standardDeviation = new Vector3D(0.0);
                for (int ix = 0; ix < 3; ++ix)
                    standardDeviation[ix] = Math.Sqrt(varianceSum[ix] / (pointCount - 1));
                stats.StandardDeviation = standardDeviation;
            }
            return stats;
        }
   }
}
