using System;
using System.Collections.Generic;
using System.Linq;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Tuples;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.Services;
using Xunit;

namespace EngineServices.Tests
{
	/// <summary>
	/// Queries as PropertyPolicy builds them once it has chosen the query factory (the stretch after
	/// the licence checks of PointCloudUtility.CreateQuery and of the service managers): the
	/// factory's CreateQuery, then the filter, the result fields and the constraints of a
	/// PointCloudQueryConstraint; the results read through the data sources the tools use.
	/// </summary>
	public class QueryTests : IDisposable
	{
		private readonly SmallCloud _Data = new SmallCloud();
		private readonly QueryFactory _Factory = new QueryFactory((Identifier)"SelviZa.PointCloudEngine.Services.QueryFactory", null);

		public void Dispose()
		{
			_Data.Dispose();
		}

		private IRQuery CreateQuery(PointCloudQueryConstraint constraint, params FieldDescription[] fields)
		{
			IRQuery query = _Factory.CreateQuery(_Data.Cloud);
			NVFilter filter = constraint.ToNVFilter();
			if (filter != null)
				query.SetFilter(filter);
			query.SetResultPropertyFields(fields.Length == 0 ? new[] { WellKnownFields.Location3DProperty } : fields);
			query.SetConstraints(constraint.ToNVConstraint());
			return query;
		}

		private List<string> Points(IRQuery query)
		{
			using (BasicValueTypePropertyDataSource<Point3D> source = new BasicValueTypePropertyDataSource<Point3D>(query, 10))
				return source.Select(p => p.X + "," + p.Y + "," + p.Z).OrderBy(s => s).ToList();
		}

		private static List<string> Expected(Func<int[], bool> inside)
		{
			return SmallCloud.Grid().Where(inside).Select(p => p[0] + "," + p[1] + "," + p[2]).OrderBy(s => s).ToList();
		}

		private static NVDouble3D Tuple(double x, double y, double z)
		{
			NVDouble3D result = new NVDouble3D();
			result.X = x;
			result.Y = y;
			result.Z = z;
			return result;
		}

		[Fact]
		public void BoxQueryReturnsExactlyThePointsInside()
		{
			NVBox3D box = new NVBox3D();
			box.Min = Tuple(0.5, 0.5, 0.5);
			box.Max = Tuple(2.5, 2.5, 3.5);
			PointCloudQueryConstraint constraint = new PointCloudQueryConstraint();
			constraint.AddFilter(new FilterBox(box));

			Assert.Equal(Expected(p => p[0] >= 1 && p[0] <= 2 && p[1] >= 1 && p[1] <= 2 && p[2] >= 1), Points(CreateQuery(constraint)));
		}

		[Fact]
		public void SlicePlaneQueryReturnsExactlyThePointsWithinItsThickness()
		{
			// The plane x + y = 3; points within 0.8 of it on either side.
			NVPlane plane = new NVPlane();
			plane.Normal = Tuple(Math.Sqrt(0.5), Math.Sqrt(0.5), 0.0);
			plane.Offset = -3.0 * Math.Sqrt(0.5);
			NVSlicePlane slice = new NVSlicePlane();
			slice.Plane = plane;
			slice.Thickness = 0.8;
			PointCloudQueryConstraint constraint = new PointCloudQueryConstraint();
			constraint.AddFilter(new FilterSlicePlane(slice));

			Assert.Equal(Expected(p => Math.Abs(p[0] + p[1] - 3) * Math.Sqrt(0.5) < 0.8), Points(CreateQuery(constraint)));
		}

		[Fact]
		public void SlicePlanesAndNegatedFiltersSelectTheCommonSlabAndTheComplement()
		{
			// As the plane fit and the category hiding build them: the slabs |x - 1| < 0.6 and
			// |y - 2| < 0.6 together keep the column x = 1, y = 2; the negated box keeps the rest.
			FilterSlicePlanes slabs = new FilterSlicePlanes();
			foreach (NVDouble3D normal in new[] { Tuple(1.0, 0.0, 0.0), Tuple(0.0, 1.0, 0.0) })
			{
				NVPlane plane = new NVPlane();
				plane.Normal = normal;
				plane.Offset = -(normal.X * 1.0 + normal.Y * 2.0);
				NVSlicePlane slice = new NVSlicePlane();
				slice.Plane = plane;
				slice.Thickness = 0.6;
				slabs.Add(slice);
			}
			PointCloudQueryConstraint slabConstraint = new PointCloudQueryConstraint();
			slabConstraint.AddFilter(slabs);
			Assert.Equal(Expected(p => p[0] == 1 && p[1] == 2), Points(CreateQuery(slabConstraint)));

			NVBox3D box = new NVBox3D();
			box.Min = Tuple(0.5, 0.5, 0.5);
			box.Max = Tuple(3.5, 3.5, 3.5);
			PointCloudQueryConstraint outside = new PointCloudQueryConstraint();
			outside.AddFilter(new FilterBooleanNegation(new FilterBox(box)));
			Assert.Equal(Expected(p => p[0] == 0 || p[1] == 0 || p[2] == 0), Points(CreateQuery(outside)));
		}

		[Fact]
		public void IntersectedFiltersAndRecordLimitKeepTheFirstMatchingRecords()
		{
			// Intensities run in record order; the range 10..40 with a limit of 5 keeps 10..14,
			// and the half-space x <= 2.5 drops none of them.
			NVPlane below = new NVPlane();
			below.Normal = Tuple(-1.0, 0.0, 0.0);
			below.Offset = 2.5;
			PointCloudQueryConstraint constraint = new PointCloudQueryConstraint();
			constraint.AddFilter(new FilterByRange<short>(WellKnownFields.IntensityProperty, 10, 40));
			constraint.AddFilter(new FilterHalfspace(below));
			constraint.PointLimit = 5;

			List<short> intensities = new List<short>();
			using (BasicNamedValuesPropertyDataSource source = new BasicNamedValuesPropertyDataSource(
				CreateQuery(constraint, WellKnownFields.Location3DProperty, WellKnownFields.IntensityProperty), 3))
			{
				foreach (NVPrimitiveNamedValues record in source)
					intensities.Add(record.GetShortByName(WellKnownFields.IntensityProperty.Name));
			}

			Assert.Equal(new short[] { 10, 11, 12, 13, 14 }, intensities);
		}
	}
}
