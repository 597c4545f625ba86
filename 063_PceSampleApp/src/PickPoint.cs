using System;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

/******************************************************************************
This code sample demonstrates how to pick a point in the point cloud engine. In
order to pick a point, the point cloud engine needs an input point and a camera
that defines how the scene is to be viewed. Because the point cloud engine
supports many points, it makes sense to apply the same filtering options that
are applied to the visualization. This requires a visualization manager.
Finally, the user supplies a "pick tolerance" (i.e. how far away from the
geometric position a user might click).
******************************************************************************/
namespace PceSampleApp
{
    /// <summary>
    ///   Helper functions to demonstrate how to pick a point from the viewport.
    /// </summary>
    public static class PickPoint
    {
        /// <summary>
        ///   Performs eye-dome picking of the closest point relative to a camera and
        ///   a pick point.
        /// </summary>
        /// <param name="visualizationManager">The visualization manager.</param>
        /// <param name="pointCloud">The pointcloud.</param>
        /// <param name="camera">The camera.</param>
        /// <param name="viewportPickPoint">The viewport point.</param>
        /// <param name="pixelTolerance">The pixel tolerance.</param>
        /// <returns>A <see cref="Point3D"/> containing the picked point.</returns>
        /// <exception cref="NullArgumentException"><paramref name="camera"/> is <c>null</c></exception>
        public static Point3D? PickQuery(IVisualizationManager visualizationManager, IRProperties3D pointCloud,
                                         Camera camera, Point2D viewportPickPoint, double pixelTolerance)
        {
            // The camera is required. A null point cloud is not an error and simply yields no
            // pick.
            if (camera == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.Camera);
            }

            Point3D? retval = null;
            if (pointCloud == null)
            {
                return retval;
            }

            // The cone through the screen point, widened by the pixel tolerance, limits the query
            // to points near the clicked ray.
            var arg = new PointCloudQueryConstraint();

            // use these to construct the actual filter
            Cone cone = camera.ConeThroughScreenPoint(viewportPickPoint, pixelTolerance);
            var filter = new FilterCone(NamedValuesConverter.ConeToNVCone(cone));
            arg.AddFilter(filter);

            //add filters from the visualization manager if needed
            if (visualizationManager.HidePointsOutsideFilter)
            {
                // Applying the viewer's filter means points hidden in the view cannot be picked.
                arg.AddFilter(visualizationManager.Filter);
            }

            // use the cache (for this one-off query, we ask that the cache be used, but limited to the working set required)
            arg.IsCacheLimited = true;

            // The query and its data source are disposed after the single pass below.
            using (IRQuery queryProvider = PointCloudUtility.CreateQuery(pointCloud, arg))
            {
                Point3D rayStart = cone.Origin;
                Vector3D rayNormal = camera.ViewDir;
                // Squared lengths are compared, which avoids a square root per point. Starting at
                // MaxValue means the first point in front of the camera is always accepted.
                double distance = Double.MaxValue;

                // just ask for 10000 points (the maximum limited normally)
                // note: you would want to tile this query (perform it over several tiles) if you really wanted to make sure you got the exact closest point
                const int valuesPerGetMore = 10000;
                // Points are read in batches of 10000.
                using (
                    var dataSource = new BasicValueTypePropertyDataSource<Point3D>(queryProvider, valuesPerGetMore)
                    )
                {
                    foreach (Point3D point in dataSource)
                    {
                        // for the version of the PCE we are supporting with this build, we're guaranteed that the point structure consists of three floats
                        Vector3D rayDirection = point - rayStart;

                        // A negative projection onto the view direction puts the point behind the
                        // cone origin, so it is skipped.
                        if (rayDirection.Dot(rayNormal) < 0)
                        {
                            // occludes camera, so don't select it
                            continue;
                        }

                        double currentDistance = rayDirection.LengthSquared;
                        // With >=, the earliest point wins when two points are the same distance
                        // away.
                        if (currentDistance >= distance)
                        {
                            continue;
                        }

                        retval = point;
                        distance = currentDistance;
                    }
                }
            }

            // The result is null when no point in front of the camera falls inside the cone and
            // filters.
            return retval;
        }

        /// <summary>
        ///   String constants.
        /// </summary>
        public static class StringConstants
        {
            /// <summary>
            ///   Key for the camera string.
            /// </summary>
            public static string Camera
            {
                get { return "camera"; }
            }
        }
    }
}
