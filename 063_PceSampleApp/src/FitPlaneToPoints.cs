/*
 * Fits a plane to point-cloud points and turns the algorithm's named-value output into a
 * PlaneWithBasis and a 2D bounding box. FitAll and FitFenced both build a
 * PointCloudQueryConstraint. FitFenced first adds a half-space filter made from the fence planes.
 * Both may then add the visualization manager's display filter and a point limit, and both create
 * a query. FitQuery passes that query to FitPlaneAlgorithm with a fixed point standard deviation
 * and runs it synchronously. ConvertNamedValuesResult then extracts the origin, normal, major axis
 * and bounding box, and throws if any of them is missing.
 */
using System.Windows.Forms;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Analyses;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;

namespace PceSampleApp
{
	public static class FitPlaneToPoints
	{
		/// <summary>
		/// Argument names that are reported by the null-argument exceptions thrown below.
		/// </summary>
		public static class StringConstants
		{
			public static string FitPlaneResult { get { return "fitPlaneResult"; } }
			public static string NvPlane { get { return "NvPlane"; } }
			public static string NvFitStatistics { get { return "NvFitStatistics"; } }
			public static string NvBox3D { get { return "NvBox3D"; } }
			public static string PointCloud {get { return "pointCloud"; }}
			public static string FencePlanes {get { return "fencePlanes"; }}
		}

		/// <summary>
		/// Holds the fitted plane together with the XY extent of the bounding box from the fit
		/// statistics.
		/// </summary>
		public class TutorialFitPlaneResult
		{
			private PlaneWithBasis _Plane;
			private Box2D _BoundingBox;

			public PlaneWithBasis Plane
			{
				set { _Plane = value; }
				get { return _Plane; }
			}

			public Box2D BoundingBox
			{
				set { _BoundingBox = value; }
				get { return _BoundingBox; }
			}
		}

		// Use this when you don't specify a fence.
		public static TutorialFitPlaneResult FitAll(IVisualizationManager visualizationManager, IRProperties3D pointCloud, int maxPointLimit)
		{
			if (pointCloud == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);

			var constraint = new PointCloudQueryConstraint();

			// A limit of zero or less leaves PointLimit at the constraint's default. For example,
			// passing 0 adds no cap from this method.
			if (maxPointLimit > 0)
				constraint.PointLimit = maxPointLimit;

			// The display filter is added only when the manager hides points outside it, so the
			// fit draws on the same subset the display shows.
			if (visualizationManager.HidePointsOutsideFilter)
				constraint.AddFilter(visualizationManager.Filter);
			
			var query = PointCloudUtility.CreateQuery(pointCloud, constraint);

			return (FitQuery(query));
		}

		// Use this when you DO specify a fence.
		static public TutorialFitPlaneResult FitFenced(IVisualizationManager visualizationManager, IRProperties3D pointCloud, Plane[] fencePlanes, int maxPointLimit)
		{
			if (pointCloud == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);

			if (fencePlanes == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.FencePlanes);

			// Halfspace filter. Will always be used.
			FilterHalfspaces spaces = new FilterHalfspaces();
			// Each fence plane becomes one half-space in a single filter. An empty array still
			// adds that filter, with no half-spaces in it.
			foreach (Plane plane in fencePlanes)
			{
				spaces.Add(NamedValuesConverter.PlaneToNVPlane(plane));
			}

			var constraint = new PointCloudQueryConstraint();

			constraint.AddFilter(spaces);

			//Possibly use a display filter.
			if (visualizationManager.HidePointsOutsideFilter)
				constraint.AddFilter(visualizationManager.Filter);

			//Possibly add a point count limit.
			if (maxPointLimit > 0)
				constraint.PointLimit = (long)maxPointLimit;

			IRQuery query = PointCloudUtility.CreateQuery(pointCloud, constraint);

			return (FitQuery(query));
		}

		/// <summary>
		/// Serves as the progress callback for the asynchronous branch in FitQuery. It reads the
		/// monitor's fraction done into a local.
		/// </summary>
		public static  void FitProgressCallback(IVProgressMonitor monitor)
		{
			double percentDone = monitor.GetFractionDone();
		}

		private static TutorialFitPlaneResult FitQuery(IRQuery query)
		{
			// A new algorithm instance is created on each call and is named by its type's full
			// name.
			IRAlgorithm fitAlgorithm = new FitPlaneAlgorithm(typeof(FitPlaneAlgorithm).FullName);

			// 0.002 is passed as the point standard deviation. Passing null leaves the outlier
			// tolerance out of the parameters entirely.
			NVNamedValues fitPlaneParams = FitPlaneOptions(0.002, null);
			NVNamedValuesEx nvInputs = new NVNamedValuesEx();
			// The query is the only input, stored under the well-known query-parameter field.
			nvInputs.AddField(PceSampleApp.SampleCode.WellKnownFields.QueryParameter, query);
			NVNamedValues resultNvOutputs;
			// With this flag false, the call blocks inside Execute. The else branch is the
			// asynchronous form: it waits on the monitor's handle, then casts the monitor's
			// result.
			bool fitAsynchronously = false;
			if (!fitAsynchronously)
				resultNvOutputs = fitAlgorithm.Execute(nvInputs, fitPlaneParams);
			else
			{
				//This is the code you could use if you wanted to run the fit asynchronously and monitor its progress.
				using (IVProgressMonitor monitor = fitAlgorithm.ExecuteAsync(
					nvInputs, fitPlaneParams))
				{
					//Register a call back to monitor the algorithm progress.
					monitor.RegisterCallback(new ProgressMonitorCallback(FitProgressCallback));

					//Wait for the find to complete.
					monitor.AsyncWaitHandle.WaitOne();

					//retrieve the results.
					resultNvOutputs = (NVNamedValues)monitor.GetResult();
				}
			}
			TutorialFitPlaneResult ret = ConvertNamedValuesResult(resultNvOutputs);
			return (ret);
		}

		/// <summary>
		/// Each required value is fetched by name, cast and null-checked in turn. The first missing
		/// value raises a null-argument exception that names its field. A value of the wrong type
		/// fails at the cast with an InvalidCastException.
		/// </summary>
		public static TutorialFitPlaneResult ConvertNamedValuesResult(NVNamedValues nvFitPlaneResult)
		{
			if (nvFitPlaneResult == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.FitPlaneResult);

			NVDouble3D origin = (NVDouble3D)nvFitPlaneResult.GetValueByName(FitPlaneAlgorithm.StringConstants.Origin);

			if (origin == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(FitPlaneAlgorithm.StringConstants.Origin);

			NVDouble3D normal = (NVDouble3D)nvFitPlaneResult.GetValueByName(FitPlaneAlgorithm.StringConstants.Normal);

			if (normal == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(FitPlaneAlgorithm.StringConstants.Normal);

			NVDouble3D majorAxis = (NVDouble3D)nvFitPlaneResult.GetValueByName(FitPlaneAlgorithm.StringConstants.MajorAxis);

			if (majorAxis == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(FitPlaneAlgorithm.StringConstants.MajorAxis);

			NVNamedValues fitStatistics = (NVNamedValues)nvFitPlaneResult.GetValueByName(FitPlaneAlgorithm.StringConstants.FitStatistics);

			if (fitStatistics == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(FitPlaneAlgorithm.StringConstants.FitStatistics);

			// The bounding box sits inside the nested fit statistics, not at the top level of the
			// result.
			NVBox3D box = (NVBox3D)fitStatistics.GetValueByName(FitPlaneAlgorithm.StringConstants.BoundingBox);

			if (box == null)
				throw NullArgumentExceptionFactory.ConstructFromArgumentName(FitPlaneAlgorithm.StringConstants.BoundingBox);

			//create the structure to return.
			TutorialFitPlaneResult ret = new TutorialFitPlaneResult();

			Vector3D normalVector = NamedValuesConverter.NVDouble3DToVector3D(normal);
			Point3D originPoint = NamedValuesConverter.NVDouble3DToPoint3D(origin);
			Vector3D majorAxisVector = NamedValuesConverter.NVDouble3DToVector3D(majorAxis);
			// Only X and Y of the 3D box are kept. For example, a Min of (1,2,3) and a Max of
			// (4,5,6) give a Box2D from (1,2) to (4,5).
			Point2D lowCorner2D = new Point2D(box.Min.X, box.Min.Y);
			Point2D highCorner2D = new Point2D(box.Max.X, box.Max.Y);

			ret.BoundingBox = new Box2D(lowCorner2D, highCorner2D);
			// The constructor takes its arguments in the order normal, origin, major axis, which
			// differs from the order the values were read.
			ret.Plane = new PlaneWithBasis(normalVector, originPoint, majorAxisVector);

			return (ret);
		}

		/// <summary>
		/// Always adds the standard deviation, and adds the outlier tolerance only when one is
		/// supplied. For example, (0.002, null) produces a single field.
		/// </summary>
		static NVNamedValues FitPlaneOptions(double standardDeviation, double? outlierTolerance)
		{
			NVNamedValuesEx namedValues = new NVNamedValuesEx();

			namedValues.AddField(FitPlaneAlgorithm.StringConstants.PointStandardDeviation, standardDeviation);
			if (outlierTolerance.HasValue)
				namedValues.AddField(FitPlaneAlgorithm.StringConstants.OutlierTolerance, outlierTolerance.Value);

			return (namedValues);
		}
	}
}
