using System.Collections.Generic;

using SelviZa.ApiFramework.Analyses;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.Analyses;
using SelviZa.PointCloudEngine.PointClouds;

using PceSampleApp.SampleCode;

namespace PceSampleApp
{
    /// <summary>
    /// A class containing methods to compute a best fit plane through selected points
    /// </summary>
    public static class FindPlaneFromPoints
    {
        /// <summary>
        /// Tries to find a plane through the specified set of points in space.
        /// </summary>
        /// <param name="pointCloud">The point cloud used as input for the calculation algorithm.</param>
        /// <param name="filter">Filter the point cloud by its queries.</param>
        /// <param name="points">Points in space used as input for the plane fitting.</param>
        /// <param name="errorTolerance">Width of the standard deviation curve.</param>
        /// <param name="pointCountLimit">Limit of the found points.</param>
        public static FitPlaneToPoints.TutorialFitPlaneResult FindPlane(
            IRProperties3D pointCloud,
            IFilterBuilder filter,
            IList<Point3D> points,
            double errorTolerance,
            int pointCountLimit)
        {
            // The point cloud is the only input besides the picks that the algorithm must have, so
            // reject null here before building the inputs.
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }

            // A plane needs at least three points, so fewer are refused before any work is done. A
            // null list fails on this line before the check.
            if (points.Count < 3)
            {
                throw SyroNo<System.ArgumentException>.ConstructFromResource(
                    ResourceUtility.ResourceInfoTuple("InsufficientPoints"));
            }

            // Configure algorithmic input.
            // Both values are in metres: the error tolerance is the point standard deviation
            // (0.006 is 6 mm of noise per point), and 0.3 is a 30 cm search around the picked points.
            const double SearchRadius = 0.3; // 30cm
            IRAlgorithm findPlane = new FindPlaneAlgorithm();
            // The outlier tolerance is passed as null, so that option is left out and the
            // algorithm uses its own default.
            NVNamedValues findPlaneOptions = FindPlaneOptions(
                errorTolerance,
                SearchRadius,
                null);

            NVNamedValuesEx findPlaneInputs = new NVNamedValuesEx();
            findPlaneInputs.AddField(SelviZa.PointCloudEngine.Analyses.WellKnownFields.PointCloudParameter, pointCloud);

            // With no filter, the field is not added and the whole cloud is searched.
            if (filter != null)
            {
                findPlaneInputs.AddField(SampleCode.WellKnownFields.FilterParameter, filter.ToNVFilter());
            }

            // Convert the points to the algorithm's input format.
            ICollection<NVDouble3D> nvPoints = (ICollection<NVDouble3D>)ValueTypeCollectionBuilder
                .CreateCollection(SampleCode.WellKnownFields.PointListParameter.Type, points.Count);
            // The collection is created with its capacity set to the pick count, so adding one
            // entry per pick fills it exactly.
            foreach (var p in points)
            {
                nvPoints.Add(NamedValuesConverter.Point3DToNVDouble3D(p));
            }

            findPlaneInputs.AddField(SampleCode.WellKnownFields.PointListParameter, nvPoints);

            // Execute FindPlaneAlgorithm.
            NVNamedValues findPlaneResult = findPlane.Execute(findPlaneInputs, findPlaneOptions);

            // Convert algorithmic output.
            FitPlaneToPoints.TutorialFitPlaneResult fpR = FitPlaneToPoints.ConvertNamedValuesResult(findPlaneResult);

            // pointCountLimit is accepted but does not change the inputs or options sent to the
            // algorithm.
            return fpR;
        }

        /// <summary>
        /// Create the options used by the algorithm in the application.
        /// </summary>
        static NVNamedValues FindPlaneOptions(
            double standardDeviation,
            double searchRadius,
            double? outlierTolerance)
        {
            NVNamedValuesEx options = new NVNamedValuesEx();
            options.AddField(FitPlaneAlgorithm.StringConstants.PointStandardDeviation, standardDeviation);
            options.AddField(FindPlaneAlgorithm.StringConstants.SearchRadius, searchRadius);
            // The option is added only when a value is given, so the algorithm never sees a null
            // field.
            if (outlierTolerance != null)
            {
                options.AddField(FitPlaneAlgorithm.StringConstants.OutlierTolerance, (double)outlierTolerance);
            }

            return options;
        }

        /// <summary>
        /// Utility class exposing constants as variables
        /// </summary>
        public static class StringConstants
        {
            /// <summary>
            /// Gets the value of the pointCloud constant.
            /// </summary>
            public static string PointCloud
            {
                get
                {
                    return "pointCloud";
                }
            }
        }
    }
}
