using System;
using System.Reflection;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using Xunit;

namespace PceSampleApp.Tools.Tests
{
	/// <summary>
	/// The fit statistics of the plane fit and the plane find on the 21 x 21 grid at z = 0 and one
	/// far point (0, 0, 1). The fitted plane is z = 1 / 442, so the 441 grid points lie 1 / 442
	/// from it and the far point nearly 1, beyond an outlier tolerance of 0.5. The statistics are
	/// taken over the 441 inliers: mean absolute error and RMS error 1 / 442.
	/// </summary>
	public sealed class PlaneFitStatisticsTests : IDisposable
	{
		private const int Inliers = ScodCloud.Side * ScodCloud.Side;
		private const double InlierError = 1.0 / (Inliers + 1);
		private readonly ScodCloud _Data = new ScodCloud(new Point3D(0, 0, 1));
		private readonly IRProperties3D _Cloud;

		public PlaneFitStatisticsTests()
		{
			_Cloud = _Data.Open();
		}

		public void Dispose()
		{
			_Data.Dispose();
		}

		private IRQuery Query()
		{
			PointCloudQueryConstraint constraint = new PointCloudQueryConstraint();
			constraint.PointLimit = 10000;
			return Behind.Query(_Cloud, constraint);
		}

		[Fact]
		public void FitPlaneLeavesTheOutlierOutOfItsErrorStatistics()
		{
			NVNamedValuesEx inputs = new NVNamedValuesEx();
			inputs.AddField(PceSampleApp.SampleCode.WellKnownFields.QueryParameter, Query());
			NVNamedValuesEx options = new NVNamedValuesEx();
			options.AddField(FitPlaneAlgorithm.StringConstants.PointStandardDeviation, 0.002);
			options.AddField(FitPlaneAlgorithm.StringConstants.OutlierTolerance, 0.5);

			NVNamedValues result = new FitPlaneAlgorithm(typeof(FitPlaneAlgorithm).FullName).Execute(inputs, options);

			NVNamedValues statistics = (NVNamedValues)result.GetValueByName(FitPlaneAlgorithm.StringConstants.FitStatistics);
			Assert.Equal(Inliers, statistics.GetIntByName(FitPlaneAlgorithm.StringConstants.FitPointCount));
			Assert.Equal(InlierError, statistics.GetDoubleByName(FitPlaneAlgorithm.StringConstants.MeanAbsoluteError), 9);
			Assert.Equal(InlierError, statistics.GetDoubleByName(FitPlaneAlgorithm.StringConstants.StandardDeviation), 9);
		}

		[Fact]
		public void FindPlaneLeavesTheOutlierOutOfItsErrorStatistics()
		{
			// FindPlaneAlgorithm's own queries stop at PointCloudUtility's licence check; behind it,
			// each pass fits the plane to the queried points and takes the statistics against it.
			Type algorithm = typeof(FindPlaneAlgorithm);
			NVNamedValues statistics;
			using (IRQuery query = Query())
			using (BasicValueTypePropertyDataSource<Point3D> points = new BasicValueTypePropertyDataSource<Point3D>(query, 10000))
			{
				Plane fitPlane = (Plane)algorithm.GetMethod("ComputePlane", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, new object[] { points });
				PlaneWithBasis plane = new PlaneWithBasis(fitPlane.Normal, fitPlane.ClosestPointTo(new Point3D(-1, -1, 0)), fitPlane.Normal.PerpendicularVectorAligned());
				object[] arguments = new object[] { points, plane, 0.5, new Box2D() };
				statistics = (NVNamedValues)algorithm.GetMethod("ComputeFitStatistics", BindingFlags.Static | BindingFlags.NonPublic).Invoke(null, arguments);
			}

			Assert.Equal(Inliers, statistics.GetIntByName(FitPlaneAlgorithm.StringConstants.FitPointCount));
			Assert.Equal(InlierError, statistics.GetDoubleByName(FitPlaneAlgorithm.StringConstants.MeanAbsoluteError), 9);
			Assert.Equal(InlierError, statistics.GetDoubleByName(FitPlaneAlgorithm.StringConstants.StandardDeviation), 9);
		}
	}
}
