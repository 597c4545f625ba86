using System;
using System.Configuration;
using System.Collections.Generic;
using System.Linq;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Analyses;
using SelviZa.ApiFramework.Services;


namespace PceSampleApp
{
    public class FindPlaneAlgorithm : AlgorithmBase
    {
        public static class StringConstants
        {
            public static string SearchRadius { get { return "SearchRadius"; } }
        }

        /// <summary>
        /// Constructor used in remoting.
        /// </summary>
        /// <param name="uniqueId">The unique ID.</param>
        /// <param name="configuration">The configuration.</param>
        public FindPlaneAlgorithm(Identifier uniqueId, ConfigurationElement configuration)
            : base(uniqueId, configuration)
        {
        }

        /// <summary>
        /// Constructor called by factory/locator machinery when creating a local instance.
        /// </summary>
        public FindPlaneAlgorithm()
            : base(typeof(FindPlaneAlgorithm).FullName, null)
        {
        }

        /// <summary>
        /// This method is called when the service is executed.
        /// </summary>
        /// <param name="options">The options.</param>
        /// <param name="inputs">The inputs.</param>
        /// <param name="progressUpdater">An object that can be used to update the client with progress and any results.</param>
        protected override void Execute(NVNamedValues options, NVNamedValues inputs, SelviZa.ApiFramework.Core.Utilities.IProgressUpdater progressUpdater)
        {
            try
            {
                float progressValue = 0;
                if (progressUpdater != null)
                    progressUpdater.SetFractionDone(progressValue);

                IRProperties3D pointCloud = (IRProperties3D)inputs.GetValueByName("PointCloudEngine.Analyses.Parameter.PointCloud", null);
                if (pointCloud == null)
                    throw NullArgumentExceptionFactory.ConstructFromArgumentName("PointCloudEngine.Analyses.Parameter.PointCloud");

                // Get the list of points that were chosen by the user
                ICollection<NVDouble3D> pointList = (ICollection<NVDouble3D>)inputs.GetValueByName("SampleCode.Parameter.PointList", null);
                if (pointList == null)
                    throw NullArgumentExceptionFactory.ConstructFromArgumentName("SampleCode.Parameter.PointList");

                if (pointList.Count < 3)
                    throw SyroNo<ArgumentException>.ConstructFromResource(SampleCode.ResourceUtility.ResourceInfoTuple("InsufficientPoints"));

                // local helper arrays
                Point3D[] points = new Point3D[pointList.Count];
                int index = 0;
                foreach (NVDouble3D point in pointList)
                    points[index++] = NamedValuesConverter.NVDouble3DToPoint3D(point);

                // Get the optional filter from the inputs; it is combined with the slice planes used by each query.
                NVFilter filter = (NVFilter)inputs.GetValueByName("SampleCode.Parameter.Filter", null);
                IFilterBuilder filterBuilder = null;
                if (filter != null)
                    filterBuilder = new EchoFilterBuilder(filter);

                double pointStandardDeviation = options.GetDoubleByName(FitPlaneAlgorithm.StringConstants.PointStandardDeviation);
                // The outlier tolerance defaults to three times the point standard deviation, so a
                // deviation of 0.01 gives a tolerance of 0.03 when the option is absent.
                double outlierTolerance = options.GetDoubleByName(FitPlaneAlgorithm.StringConstants.OutlierTolerance, 3*pointStandardDeviation);
                double searchRadius = options.GetDoubleByName(FindPlaneAlgorithm.StringConstants.SearchRadius, 1.0);
                // Each query returns at most this many points, which bounds the work done in every
                // pass.
                const int pointLimit = 10000;

                // 5% of the process is to copy the points read-in from the client side into this server.
                progressValue = 0.05f;
                if (progressUpdater != null)
                    progressUpdater.SetFractionDone(progressValue);

                // Starting location of the plane is the plane described by the three points.
                Point3D startLocation = points[0];
                // The points define two (unnormalized) vectors. First basis vector is vector between first pair of points, normalized.
                Vector3D majorAxis = (points[1] - points[0]).UnitVector();
                // Third point defines a plane since we now know normalized major axis. The normal of that plane combined with the current major
                // axis forms an orthogonal basis defining an orientation. We compute a minor axis using those two vectors: perpendicular to
                // the major axis and the normal.
                Vector3D normal = majorAxis.Cross(points[2] - points[0]).UnitVector(); 
                // The major axis from the first two points is replaced here. Only the normal from
                // the three points is kept, and the in-plane axes are rebuilt from it.
                majorAxis = normal.PerpendicularVectorAligned(); // make an effort to rotate our orientation to be closer to world axes;
                Vector3D minorAxis = majorAxis.UnitVector().Cross(normal).UnitVector();
                PlaneWithBasis planeWithBasis = new PlaneWithBasis(normal, startLocation, majorAxis.UnitVector());
                // Ideally, the third point will be reasonably close to the plane we just found. But we'll flaunt our robustness and search a little
                // more anyway, starting from a reasonable basis.
                Box2D searchBounds = new Box2D();
                // The search starts from the bounding box of the picked points in plane
                // coordinates, so the first query covers all three of them.
                foreach (Point3D point in points)
                    searchBounds.Add(planeWithBasis.FromWorldCoordinates(point));

                Vector2D searchMargin = new Vector2D(searchRadius);
                // Both boxes start equal to the search box. This makes the first growth
                // measurement compare the inlier extent with the picked points' extent.
                Box2D previousFitBounds = new Box2D(searchBounds.Min, searchBounds.Max);
                Box2D fitBounds = new Box2D(searchBounds.Min, searchBounds.Max);

                // Each pass fits a plane to the points in the current search box, measures how far
                // the inlier region reaches, and widens the box by the search radius until the
                // region stops growing by at least the outlier tolerance.
                while (true)
                {
                    using (ValueTypePropertyDataSource<Point3D> query = QueryForPoints(pointCloud, filterBuilder, planeWithBasis, searchBounds,
                        outlierTolerance, pointLimit))
                    {
                        // Compute the plane
                        Plane fitPlane = ComputePlane(query);

                        // Each pass adds 0.08 to the progress until it reaches 0.88, so the
                        // reported progress stays below 1 however many passes run.
                        float maxProgressIncrement = 0.88f;
                        if (progressValue < maxProgressIncrement)
                        {
                            progressValue += 0.08f;
                            if (progressUpdater != null)
                                progressUpdater.SetFractionDone(progressValue);
                        }

                        // Force the normal to point to the same side of the plane as the user's third point
                        Vector3D fitNormal = fitPlane.Normal;
                        // The least-squares normal has an arbitrary sign. Flipping it to agree
                        // with the normal from the picked points keeps results on the same side
                        // from run to run.
                        if (fitNormal.Dot(normal) < 0.0)
                            fitNormal = -fitNormal;

                        // Crossing the fixed minor axis with the fit normal gives a major axis
                        // that lies in the new plane while keeping roughly the orientation set up
                        // from the picked points.
                        PlaneWithBasis fitPlaneWithBasis = new PlaneWithBasis(fitNormal, fitPlane.ClosestPointTo(startLocation), minorAxis.Cross(fitNormal));

                        // Fit the points to this new plane
                        NVNamedValues fitStatistics = ComputeFitStatistics(query, fitPlaneWithBasis, outlierTolerance, ref fitBounds);

                        // Should we alter our database query?
                        Vector2D theirMin = previousFitBounds.Min - fitBounds.Min;
                        Vector2D theirMax = fitBounds.Max - previousFitBounds.Max;

                        // Positive components mean the fit region grew outward on that side. The
                        // largest growth on any of the four sides decides whether to stop.
                        double maxDifference = Math.Max(theirMax.X, Math.Max(theirMax.Y, Math.Max(theirMin.X, theirMin.Y)));
                        // The loop ends only here, on cancellation, or on an exception. If the
                        // inlier region keeps growing, the search box keeps widening with it.
                        if (maxDifference < outlierTolerance) // The fit region grew by less than the outlier tolerance. Done!
                        {
                            NVNamedValuesEx results = new NVNamedValuesEx();
                            NVDouble3D fitOrigin = NamedValuesConverter.Point3DToNVDouble3D(fitPlaneWithBasis.Origin);
                            NVDouble3D fitNormalNV = NamedValuesConverter.Vector3DToNVDouble3D(fitPlaneWithBasis.Normal);
                            NVDouble3D fitMajorAxis = NamedValuesConverter.Vector3DToNVDouble3D(fitPlaneWithBasis.MajorAxis);
                            results.AddField(FitPlaneAlgorithm.StringConstants.Origin, fitOrigin.TypeInfo, fitOrigin);
                            results.AddField(FitPlaneAlgorithm.StringConstants.Normal, fitNormalNV.TypeInfo, fitNormalNV);
                            results.AddField(FitPlaneAlgorithm.StringConstants.MajorAxis, fitMajorAxis.TypeInfo, fitMajorAxis);
                            results.AddField(FitPlaneAlgorithm.StringConstants.FitStatistics, fitStatistics.TypeInfo, fitStatistics);

                            if (progressUpdater != null)
                                progressUpdater.SetDone(results);
                            return;
                        }
                        // Else, update our region and try again.
                        previousFitBounds = new Box2D(fitBounds.Min, fitBounds.Max);
                        planeWithBasis = fitPlaneWithBasis;
                        // The search box is widened by the search radius beyond the inlier extent.
                        // Because Add only grows a box, the search region never shrinks between
                        // passes.
                        searchBounds.Add(fitBounds.Min - searchMargin);
                        searchBounds.Add(fitBounds.Max + searchMargin);
                    }
                }
            }
            catch (SelviZa.ApiFramework.Core.Utilities.ServerSide.CanceledException)
            {
                // Do nothing; a cancel request is not a failure.
            }
            catch (Exception e)
            { // We don't know how to handle any exceptions, so just let them be reported to the client and exit.
                if (progressUpdater != null)
                    progressUpdater.SetFailed(e);
                // The failure is reported to the client and then rethrown, so the caller also sees
                // it.
                throw;
            }
        }

        /// <summary>
        /// Computes the signed distance of every queried point to the plane. The mean, mean
        /// absolute and RMS errors are taken over the inliers only.
        /// The box is reset and then holds only the inliers, in plane coordinates.
        /// </summary>
        static private NVNamedValues ComputeFitStatistics(ValueTypePropertyDataSource<Point3D> dataSource, PlaneWithBasis plane,
            double outlierTolerance, ref Box2D box2D)
        {
            double sum = 0.0;
            double sumAbsolute = 0.0;
            double sumSquare = 0.0;
            int pointsUsed = 0;
            box2D = new Box2D();

            outlierTolerance = Math.Abs(outlierTolerance);
            Vector3D normal = plane.Normal;
            double offset = plane.Offset;
            foreach (Point3D point in dataSource)
            {
                double error = normal.Dot((Vector3D)point) + offset;
                // A distance exactly equal to the tolerance counts as an inlier. Written as a
                // negated comparison, a NaN error also counts as an inlier.
                if (!(Math.Abs(error) > outlierTolerance))
                {
                    sum += error;
                    sumAbsolute += Math.Abs(error);
                    sumSquare += error * error;
                    ++pointsUsed;
                    Point2D point2D = plane.FromWorldCoordinates(point);
                    box2D.Add(point2D);
                }
            }
            // If no point is within the tolerance, pointsUsed is zero and these divisions produce
            // NaN or infinity rather than an exception.
            sumAbsolute /= pointsUsed;
            sum /= pointsUsed;
            sumSquare = Math.Sqrt(sumSquare / pointsUsed);

            NVBox3D nvBox = new NVBox3D();
            nvBox.Min = NamedValuesConverter.Point3DToNVDouble3D(new Point3D(box2D.Min.X, box2D.Min.Y, 0.0));
            nvBox.Max = NamedValuesConverter.Point3DToNVDouble3D(new Point3D(box2D.Max.X, box2D.Max.Y, 0.0));

            NVNamedValuesEx statistics = new NVNamedValuesEx();
            statistics.AddField(FitPlaneAlgorithm.StringConstants.MeanError, sum);
            statistics.AddField(FitPlaneAlgorithm.StringConstants.MeanAbsoluteError, sumAbsolute);
            statistics.AddField(FitPlaneAlgorithm.StringConstants.StandardDeviation, sumSquare);
            statistics.AddField(FitPlaneAlgorithm.StringConstants.FitPointCount, pointsUsed);
            statistics.AddField(FitPlaneAlgorithm.StringConstants.BoundingBox, nvBox.TypeInfo, nvBox);
            return statistics;
        }

        // Fits a least-squares plane to the points in the data source.
        static private Plane ComputePlane(ValueTypePropertyDataSource<Point3D> dataSource)
        {
            Point3D centroid = FitUtilities.ComputeCentroid(dataSource);
            Matrix3x3 covariance = FitUtilities.ComputeScatterMatrix(dataSource, centroid);
            Vector3D[] eigenvalues_eigenvectors = covariance.EigenvaluesAndEigenvectors();
            Vector3D eigenvalues = eigenvalues_eigenvectors[0];
            // When the two smallest scatter eigenvalues are equal, the plane normal is not unique,
            // for example when the points lie on a line or form a ball.
            if (MathUtilities.EqualsWithinRelativeTolerance(eigenvalues[0], eigenvalues[1]))
                throw SyroNo<SelviZa.ApiFramework.Analyses.IllegalInputException>.ConstructFromResource(SampleCode.ResourceUtility.ResourceInfoTuple("DegeneratePointCloud"));

            // The eigenvector paired with the first eigenvalue is taken as the normal, so the
            // degenerate check above compares that eigenvalue with the next one.
            Vector3D normal = eigenvalues_eigenvectors[1];
            // The offset makes the plane pass through the centroid: normal·p + offset = 0 there.
            double offset = -normal.Dot((Vector3D)centroid);
            Plane plane = new Plane(normal, offset);
            return plane;
        }

        // Queries the points inside a box aligned with the given plane, limited to the given point count.
        static private ValueTypePropertyDataSource<Point3D> QueryForPoints(IRProperties3D pointCloud, IFilterBuilder filter, PlaneWithBasis planeWithBasis, Box2D queryBox,
            double searchThickness, int pointCountLimit)
        {
            Point3D centerPoint = planeWithBasis.ToWorldCoordinates(queryBox.Center);
            Vector3D[] vectors = new Vector3D[] { planeWithBasis.MajorAxis, planeWithBasis.MinorAxis, planeWithBasis.Normal };
            // The slice thickness along each in-plane axis is half the box diagonal, and along the
            // normal it is the outlier tolerance. For a 4 by 2 box these are 2, 1 and the
            // tolerance.
            double[] thicknesses = new double[] { queryBox.Diagonal.X / 2.0, queryBox.Diagonal.Y / 2.0, searchThickness };
            FilterSlicePlanes sliceFilter = new FilterSlicePlanes();
            for (int axis = 0; axis < 3; ++axis)
            {
                Plane nextPlane = new Plane(centerPoint, vectors[axis]);
                NVSlicePlane slicePlane = new NVSlicePlane();
                slicePlane.Plane = NamedValuesConverter.PlaneToNVPlane(nextPlane);
                slicePlane.Thickness = thicknesses[axis];
                sliceFilter.Add(slicePlane);
            }

            int levelOfDetail = -1;
            double maxDistance = -1.0; // <0 indicates automatic distance calculation. You won't generally have to tweak this value.
            // Only points already in the cache are queried, so the result can depend on what has
            // been loaded.
            bool limitedToCache = true;
            PointCloudQueryConstraint constraints = new PointCloudQueryConstraint(filter, pointCountLimit, levelOfDetail, maxDistance, limitedToCache);
            constraints.AddFilter(sliceFilter);

            // Now, build up the query
            IRQuery query = PointCloudUtility.CreateQuery(pointCloud, constraints);

            ValueTypePropertyDataSource<Point3D> answer = new BasicValueTypePropertyDataSource<Point3D>(query, pointCountLimit);
            return answer;
        }

        /// <summary>
        /// Gets the remotable service description, which allows the client to locate this algorithm.
        /// </summary>
        /// <value>The remotable service description.</value>
        override public NVRemotableServiceDescription RemotableServiceDescription
        {
            get
            {
                NVRemotableServiceDescriptionEx description = new NVRemotableServiceDescriptionEx();
                description.UniqueId = UniqueId;
                NVImplementationIdentifier id = new NVImplementationIdentifier();
                id.ImplementationTypeName = new Identifier("IRAlgorithm.FindPlane");
                id.ImplementationVersion = new Identifier("1.0.0.0");
                description.Implementation = id;
                description.Description = String.Format(SampleCode.StringTable.Culture, SampleCode.StringTable.FindPlaneAlgorithmDescription);
                return description;
            }
        }

    }
}
