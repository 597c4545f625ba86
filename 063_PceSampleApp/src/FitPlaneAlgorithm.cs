using System;
using System.Configuration;

using SelviZa.ApiFramework.Analyses;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Core.Utilities.ServerSide;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Services;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;

/******************************************************************************
This code sample demonstrates how to create an algorithm (fit plane) that is
added to the DataProvider and therefore executed by the Geosystems Framework.
It shows how to register an algorithm and how to add it to the DataProvider.
The input to the algorithm is a point cloud and the output is the computed
plane.
******************************************************************************/
namespace PceSampleApp
{
    /// <summary>
    ///   Sample algorithm for fitting a plane to a point cloud (using total least
    ///   squares).
    /// </summary>
    /// <remarks>For reference, see http://en.wikipedia.org/wiki/Total_least_squares.</remarks>
    public class FitPlaneAlgorithm : AlgorithmBase
    {
        /// <summary>
        ///   Initializes a new instance of the <see cref="FitPlaneAlgorithm"/> class.
        /// </summary>
        /// <param name="uniqueId">The algorithm's unique id.</param>
        /// <param name="configuration">The configuration element.</param>
        public FitPlaneAlgorithm(Identifier uniqueId, ConfigurationElement configuration) : base(uniqueId, configuration)
        {
        }

        /// <summary>
        ///   Initializes a new instance of the <see cref="FitPlaneAlgorithm"/> class for in-process use,
        ///   without a configuration element.
        /// </summary>
        /// <param name="uniqueId">The algorithm's unique id.</param>
        public FitPlaneAlgorithm(Identifier uniqueId) : this(uniqueId, null)
        {
        }

        /// <summary>
        ///   Executes the algorithm on behalf of the server.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="inputs">The inputs.</param>
        /// <param name="progressUpdater">The progress updater.</param>
        /// <exception cref="IllegalInputException"><c>Query</c> must be specified</exception>
        /// <exception cref="IllegalInputException">Degenerate point cloud</exception>
        protected override void Execute(NVNamedValues options, NVNamedValues inputs, IProgressUpdater progressUpdater)
        {
            // The whole run sits in one try so that any failure is passed to SetFailed before it
            // is rethrown. A CanceledException is swallowed and never reported as a failure.
            try
            {
                // for this quick task, we just ignore percent done
                float percentDone = 0.0F;
                // The progress updater is optional. Every progress call in this class is guarded
                // against null for that reason.
                if (progressUpdater != null)
                {
                    progressUpdater.SetFractionDone(percentDone);
                }

                // get input query
                var queryContext = (IRQuery)inputs.GetValueByName(SampleCode.WellKnownFields.QueryParameterName);
                // A missing input gives null here and raises the MissingQuery error. An input of
                // another type makes the cast throw instead, and that exception reaches the
                // general catch below.
                if (queryContext == null)
                {
                    throw SyroNo<IllegalInputException>.ConstructFromResource(PceSampleApp.SampleCode.
                                                                                              ResourceUtility.
                                                                                              ResourceInfoTuple(
                                                                                                  "MissingQuery"));
                }

                // start by copying the data out of the query (this enables us to assume things about the memory layout, making it much easier)
                var valuesPerGetMore = 100000;
                // for this algorithm, we ignore outliers beyond some series of defaults. Developers can add other filters as needed.
                var outlierTolerance = options.GetDoubleByName(StringConstants.OutlierTolerance, Double.MaxValue);
                // Points are read in batches of 100000. The same data source is enumerated twice,
                // once inside ComputePlane and again for the statistics, so it must stay open
                // until both passes finish.
                using (var dataSource = new BasicValueTypePropertyDataSource<Point3D>(queryContext, valuesPerGetMore))
                {
                    // compute the plane
                    var fittedPlane = FitPlaneAlgorithm.ComputePlane(dataSource, progressUpdater);
                    // The progress fractions rise from 0 through 0.6, 0.7 and 0.8 inside
                    // ComputePlane, then 0.85 and 0.95 here, and end with SetDone. Keep them
                    // increasing if steps are added or moved.
                    percentDone = 0.85f;
                    if (progressUpdater != null)
                    {
                        progressUpdater.SetFractionDone(percentDone);
                    }

                    // perform standard least-squares analysis

                    // first, create a "PlaneWithBasis" from the unit-length plane.
                    // Note that the axes aren't perfectly aligned, but for this sample we don't care
                    var basePlane = new PlaneWithBasis(fittedPlane, fittedPlane.Point,
                                                       fittedPlane.Normal.PerpendicularVectorAligned());

                    // now, compute the errors and assemble the statistics structure
                    // we use a 2-pass algorithm here to more accurately compute the mean (while still using memory-efficient single pass algorithms) 
                    // the extra pass is computationally expensive, but ignore that for this sample code.
                    var fitStatistics = FitPlaneAlgorithm.ComputeFitStatistics(dataSource, basePlane, outlierTolerance);

                    // now, report back to the user
                    percentDone = 0.95f;
                    if (progressUpdater != null)
                    {
                        progressUpdater.SetFractionDone(percentDone);
                    }

                    // The result holds the plane as origin, normal and major axis. The minor axis
                    // is left out because it follows from the normal and the major axis.
                    var retval = new NVNamedValuesEx();

                    var nvOrigin = NamedValuesConverter.Point3DToNVDouble3D(basePlane.Origin);
                    var nvNormal = NamedValuesConverter.Vector3DToNVDouble3D(basePlane.Normal);
                    var nvMajorAxis = NamedValuesConverter.Vector3DToNVDouble3D(basePlane.MajorAxis);

                    retval.AddField(StringConstants.Origin, nvOrigin.TypeInfo, nvOrigin);
                    retval.AddField(StringConstants.Normal, nvNormal.TypeInfo, nvNormal);
                    retval.AddField(StringConstants.MajorAxis, nvMajorAxis.TypeInfo, nvMajorAxis);
                    retval.AddField(StringConstants.FitStatistics, fitStatistics.TypeInfo, fitStatistics);

                    // SetDone is the only way the result leaves this method, so without an updater
                    // the computed values are discarded.
                    if (progressUpdater != null)
                    {
                        progressUpdater.SetDone(retval);
                    }
                }
            }
            catch (CanceledException)
            {
                // eat exceptions from task manager
            }
            catch (Exception ex)
            {
                // report other exceptions back as failures and rethrow
                if (progressUpdater != null)
                {
                    progressUpdater.SetFailed(ex);
                }
                // A bare throw keeps the original stack trace after the failure has been reported.
                throw;
            }
        }

        /// <summary>
        ///   Computes the plane of a point cloud.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="progressUpdater">The progress updater.</param>
        /// <returns>A plane containing the points in <paramref name="dataSource"/>.</returns>
        /// <exception cref="IllegalInputException">Degenerate point cloud.</exception>
        private static Plane ComputePlane(ValueTypePropertyDataSource<Point3D> dataSource,
                                          IProgressUpdater progressUpdater)
        {
            // first, compute the "centroid" (average) to center the point cloud around the origin
            Point3D centroid = FitUtilities.ComputeCentroid(dataSource);
            // Progress is reported as a fraction from 0 to 1, not as a percentage, despite the
            // variable name.
            float percentDone = 0.6F;
            if (progressUpdater != null)
            {
                progressUpdater.SetFractionDone(percentDone);
            }

            // compute the scatter matrix
            Matrix3x3 scatterMatrix = FitUtilities.ComputeScatterMatrix(dataSource, centroid);
            percentDone = 0.7F;
            if (progressUpdater != null)
            {
                progressUpdater.SetFractionDone(percentDone);
            }

            // now compute the eigen-values
            Vector3D[] eigenData = scatterMatrix.EigenvaluesAndEigenvectors();
            percentDone = 0.8F;
            if (progressUpdater != null)
            {
                progressUpdater.SetFractionDone(percentDone);
            }

            // use the eigen-values to determine the normal of the plane
            Vector3D eigenValues = eigenData[0];
            // check to see that the plane is well defined. If the smallest eigen-value occurs more than once, there thin direction is not well defined. A generalized normal can be deduced, but we don't bother to do this in this sample
            if (MathUtilities.EqualsWithinRelativeTolerance(eigenValues[0], eigenValues[1]))
            {
                // The fit needs one distinct thinnest direction. When the first two eigenvalues
                // are equal within relative tolerance, the normal is ambiguous and the input is
                // rejected as degenerate.
                throw SyroNo<IllegalInputException>.ConstructFromResource(PceSampleApp.SampleCode.
                                                                                          ResourceUtility.
                                                                                          ResourceInfoTuple(
                                                                                              "DegeneratePointCloud"));
            }

            // set the normal and compute the offset
            Vector3D normal = eigenData[1];
            // The fitted plane always passes through the centroid, so its offset follows from the
            // centroid and the normal.
            var retval = new Plane(centroid, normal);

            return retval;
        }

        /// <summary>
        ///   Computes the fit statistics for an arbitrary plane and errors greater than a specified
        ///   tolerance.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        /// <param name="plane">The plane with basis.</param>
        /// <param name="outlierTolerance">The outlier tolerance.</param>
        /// <returns>An <see cref="NVNamedValues"/> object containing the fit statistics for an 
        ///   arbitrary plane and errors greater than a specified.</returns>
        private static NVNamedValues ComputeFitStatistics(ValueTypePropertyDataSource<Point3D> dataSource,
                                                          PlaneWithBasis plane, double outlierTolerance)
        {
            double meanError = 0.0;
            double meanAbsoluteError = 0.0;
            double standardDeviation = 0.0;
            int pointCount = 0;
            int outlierCount = 0;

            // box goes around all points used for the fit, but should reject outliers
            Box2D boundingBox = new Box2D();

            // The absolute value is taken so that a negative tolerance acts like its positive
            // counterpart. The default of Double.MaxValue keeps every point in the fit.
            outlierTolerance = Math.Abs(outlierTolerance);

            var planeNormal = plane.Normal;
            double planeOffset = plane.Offset;
            // now, compute the errors and assemble the statistics structure
            // we use a 2-pass algorithm here to more accurately compute the mean (while still using memory-efficient single pass algorithms) 
            // the extra pass is computationally expensive, but ignore that for this sample code.
            foreach (var point in dataSource)
            {
                // This is the signed distance from the plane, where normal · p + offset = 0 on the
                // plane. For example, with normal (0,0,1) and offset -2, the point (1,1,5) gives a
                // distance of 3.
                double dist = planeNormal.Dot((Vector3D)point) + planeOffset;
                // only include points that aren't outliers
                if (Math.Abs(dist) > outlierTolerance)
                {
                    ++outlierCount;
                    continue;
                }
                meanError += dist;
                meanAbsoluteError += Math.Abs(dist);
                standardDeviation += dist * dist;
                // Only points within the tolerance are summed and counted. pointCount is the
                // divisor for all three statistics below.
                ++pointCount;
                // The box is built in the plane's own 2D coordinates, not world coordinates, and
                // covers only the points that were counted.
                boundingBox.Add(plane.FromWorldCoordinates(point));
            }

            // complete calculations
            meanAbsoluteError /= pointCount;
            meanError /= pointCount;
            // note: This calculation of standard deviation is not strictly correct. The proper calculation has the square subtracted off under the radical, but because of our 2-pass algorithm, we just don't bother. In practice, the means are so close to zero that the standard deviation is the same to ten decimal places
            standardDeviation = Math.Sqrt(standardDeviation / pointCount);

            // compute fit statistics structure
            NVBox3D boundingBoxNamedValues = new NVBox3D();
            // The 2D in-plane box is stored as a 3D box with z set to 0, because the box lies in
            // the plane.
            boundingBoxNamedValues.Max =
                NamedValuesConverter.Point3DToNVDouble3D(new Point3D(boundingBox.Max.X, boundingBox.Max.Y, 0));
            boundingBoxNamedValues.Min =
                NamedValuesConverter.Point3DToNVDouble3D(new Point3D(boundingBox.Min.X, boundingBox.Min.Y, 0));

            var retVal = new NVNamedValuesEx();
            retVal.AddField(StringConstants.MeanError, meanError);
            retVal.AddField(StringConstants.MeanAbsoluteError, meanAbsoluteError);
            retVal.AddField(StringConstants.StandardDeviation, standardDeviation);
            retVal.AddField(StringConstants.FitPointCount, pointCount);
            retVal.AddField(StringConstants.BoundingBox, boundingBoxNamedValues.TypeInfo, boundingBoxNamedValues);

            return retVal;
        }

        /// <summary>
        ///   Gets the remotable service description.
        /// </summary>
        /// <value>The remotable service description.</value>
        public override NVRemotableServiceDescription RemotableServiceDescription
        {
            // A new description object is built on every read, so callers never share one
            // instance.
            get
            {
                NVRemotableServiceDescriptionEx retval = new NVRemotableServiceDescriptionEx();
                retval.UniqueId = UniqueId;

                NVImplementationIdentifier nviId = new NVImplementationIdentifier();
                // Together with UniqueId, this type name and version identify the implementation
                // in the service description.
                nviId.ImplementationTypeName = new Identifier("IRAlgorithm.FitPlane"); // type name
                nviId.ImplementationVersion = new Identifier("1.0.0.0"); // version

                retval.Implementation = nviId;
                retval.Description = String.Format(SampleCode.StringTable.Culture,
                                                   SampleCode.StringTable.FitPlaneAlgorithmDescription);

                return retval;
            }
        }

        /// <summary>
        /// String constants.
        /// </summary>
        public static class StringConstants
        {
            /// <summary>
            /// Actual plane point standard deviation.
            /// </summary>
            public static string PointStandardDeviation
            {
                // The property values below are the field names used in the options and the
                // result. Changing a value changes the key that clients read or write.
                get { return "PointStandardDeviation"; }
            }

            /// <summary>
            /// Outlier tolerance for considering points part of the fit.
            /// </summary>
            public static string OutlierTolerance
            {
                get { return "OutlierTolerance"; }
            }

            /// <summary>
            /// Mean error as computed by the least squares fit algorithm.
            /// </summary>
            public static string MeanError
            {
                get { return "MeanError"; }
            }

            /// <summary>
            /// Mean absolute error as computed by the least squares fit algorithm.
            /// </summary>
            public static string MeanAbsoluteError
            {
                get { return "MeanAbsoluteError"; }
            }

            /// <summary>
            /// Standard deviation as computed by the least squares fit algorithm.
            /// </summary>
            public static string StandardDeviation
            {
                get { return "StandardDeviation"; }
            }

            /// <summary>
            /// Number of points in the fit.
            /// </summary>
            public static string FitPointCount
            {
                get { return "FitPointCount"; }
            }

            /// <summary>
            /// Bounding box for the fit.
            /// </summary>
            public static string BoundingBox
            {
                get { return "BoundingBox"; }
            }

            /// <summary>
            /// Origin of input.
            /// </summary>
            public static string Origin
            {
                get { return "Origin"; }
            }

            /// <summary>
            /// Normal of input.
            /// </summary>
            public static string Normal
            {
                get { return "Normal"; }
            }

            /// <summary>
            /// Major axis of input. The minor axis can be computed from the normal and major axis.
            /// </summary>
            public static string MajorAxis
            {
                get { return "MajorAxis"; }
            }

            /// <summary>
            /// The algorithm output.
            /// </summary>
            public static string FitStatistics
            {
                get { return "FitStatistics"; }
            }

            /// <summary>
            /// Point cloud for fitting a plane.
            /// </summary>
            public static string PointCloud
            {
                // This value is lowercase, unlike the other keys.
                get { return "pointCloud"; }
            }
        }
    }
}
