using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Applications.SampleTools;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using PceSampleApp.Tests;
using Xunit;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

namespace PceSampleApp.Tools.Tests
{
	/// <summary>
	/// The category tools on the .scod grid augmented with a category field, as AddCategoryTool
	/// makes it behind the licence checks (every point in category 0), shown in the viewer.
	/// </summary>
	[Collection("Screen")]
	public class CategoryToolTests : IDisposable
	{
		private readonly ScodCloud _Data = new ScodCloud();
		private readonly Viewer _Viewer = new Viewer();
		private readonly IRProperties3D _Cloud;

		public CategoryToolTests()
		{
			_Cloud = Behind.Categorized(_Data.Open(), _Data.Folder);
			_Viewer.ShowCloud(_Cloud);
		}

		public void Dispose()
		{
			_Viewer.Dispose();
			_Data.Dispose();
		}

		private IScene3DViewModel ViewModel
		{
			get { return _Viewer.ViewModel; }
		}

		private bool Execute(string tool)
		{
			return _Viewer.Tool(tool).Execute(_Viewer.SceneController);
		}

		/// <summary>The category of each point, by intensity (21 i + j for grid point (i, j)).</summary>
		private Dictionary<short, int> Categories()
		{
			Dictionary<short, int> categories = new Dictionary<short, int>();
			using (IVUniformIterator<NVPrimitiveNamedValuesEx> records = _Cloud.GetProperties())
			{
				while (records.HasNext)
				{
					foreach (NVPrimitiveNamedValuesEx record in records.GetMultiNext(100))
					{
						categories.Add(record.GetShortByName(WellKnownFields.IntensityProperty.Name),
							((ApiEnum)record.GetValueByName((Identifier)AddCategoryTool.CategoryId)).Value);
					}
				}
			}
			return categories;
		}

		[Fact]
		public void CategorizeGivesTheFencedPointsItsCategoryWhichReadsBack()
		{
			SampleToolTests.FenceSquare(_Viewer, 0.275);

			Assert.True(Execute("Categorize2Tool"));

			// Grid points (i, j) with 5 <= i, j <= 15 lie inside the fence.
			Dictionary<short, int> categories = Categories();
			Assert.Equal(ScodCloud.Side * ScodCloud.Side, categories.Count);
			Assert.All(categories, c => Assert.Equal(c.Key / 21 >= 5 && c.Key / 21 <= 15 && c.Key % 21 >= 5 && c.Key % 21 <= 15 ? 2 : 0, c.Value));
			Assert.False(((IFenceToolState)((IViewModel)ViewModel).GetInterface(typeof(IFenceToolState))).HasFilter);
		}

		[Fact]
		public void SetCategoryWithoutAFenceGivesTheVisiblePointsCategoryOne()
		{
			HidePointsOutsideFence.HideOutsideBounds(ViewModel.VisualizationManager,
				new FilterByRange<short>(WellKnownFields.IntensityProperty, (short)0, (short)99));

			Assert.True(Execute("SetCategoryTool"));

			Assert.All(Categories(), c => Assert.Equal(c.Key <= 99 ? 1 : 0, c.Value));
		}

		[Fact]
		public void HideByCategoryRunsToTheCategoryQuerysLicenceCheckAndBehindItHidesThePointsOfThatCategory()
		{
			SampleToolTests.FenceSquare(_Viewer, 0.275);
			Assert.True(Execute("Categorize2Tool"));
			// The pick, as PickPointTool records it once its query has found the point.
			IPickPointToolState picks = (IPickPointToolState)((IViewModel)ViewModel).GetInterface(typeof(IPickPointToolState));
			picks.AddPoint(new Point3D(0.0, 0.0, 0.0), -1);

			// SamplePointCloudUtility.GetCategoryAtPoint asks PointCloudUtility.CreateQuery for the
			// point there: refused.
			Assert.Throws<LicensingException>(() => Execute("HideByCategoryTool"));
			Assert.Null(ViewModel.VisualizationManager.Filter);

			// Behind the check: the tool hides the category found there, 2.
			FieldDescription categoryField = _Cloud.PropertyType.Fields.Single(f => f.Name.Id == AddCategoryTool.CategoryId);
			PceSampleApp.Categories.HidePointsByCategory((SelviZa.ApiFramework.Properties.MutableTypes.IRMutablePropertyContainer)_Cloud,
				ViewModel.VisualizationManager, categoryField, new List<ApiEnum> { new ApiEnum(2) });
			Assert.Equal(21 * 21 - 11 * 11, SampleToolTests.VisiblePoints(ViewModel).Count);
		}
	}
}
