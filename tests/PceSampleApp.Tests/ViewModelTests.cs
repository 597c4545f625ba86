using System;
using System.Xml.XPath;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.UISample.Framework;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.UISample.PceControls.Viewer;
using Xunit;

namespace PceSampleApp.Tests
{
	/// <summary>A tool state interface with an abstract base met before its implementation.</summary>
	public interface IMeasureState
	{
	}

	public abstract class MeasureStateBase : IMeasureState
	{
	}

	public sealed class MeasureState : MeasureStateBase
	{
	}

	/// <summary>
	/// The view models of the viewer: the scene's, the framework's base and the views holding them.
	/// </summary>
	[Collection("Screen")]
	public class ViewModelTests
	{
		/// <summary>A view model of its own, not made from the framework's base class.</summary>
		private sealed class PlainViewModel : IViewModel
		{
			public void Initialize(IController controller) { }
			public IDataModel DataModel { get; set; }
			public IController Controller { get { return null; } }
			public void Configure(IXPathNavigable configDoc) { }
			public object GetInterface(Type interfaceNeeded) { return null; }
			public void AddInterface(object interfaceToAdd) { }
			public bool RemoveInterface(object toRemove) { return false; }
		}

		[Fact]
		public void GetInterfaceCreatesTheConcreteImplementationOfAToolStateInterface()
		{
			Scene3DViewModel viewModel = new Scene3DViewModel();
			viewModel.Initialize(null);

			Assert.IsType<MeasureState>(viewModel.GetInterface(typeof(IMeasureState)));
		}

		[Fact]
		public void ViewsKeepAViewModelOfTheirOwnKind()
		{
			PlainViewModel viewModel = new PlainViewModel();
			using (Scene3DView view = Viewer.NewScene3DView())
			using (Scene3DMainFrame frame = Viewer.NewScene3DMainFrame())
			{
				view.ViewModel = viewModel;
				frame.ViewModel = viewModel;

				Assert.Same(viewModel, view.ViewModel);
				Assert.Same(viewModel, frame.ViewModel);
			}
		}

		[Fact]
		public void AddDataSourceShowsThePointCloudOfTheDataModelItIsGiven()
		{
			using (TestCloud data = new TestCloud())
			using (Viewer viewer = new Viewer())
			{
				IRProperties3D shown = data.Open();
				IRProperties3D added = data.Open();
				((IScene3DDataModel)viewer.SceneController.DataModel).PointCloudStore = shown;
				IScene3DDataModel other = new Scene3DDataModel();
				other.PointCloudStore = added;

				// The renderable for it is made behind the visualization manager's licence check.
				Assert.Throws<LicensingException>(() => viewer.ViewModel.AddDataSource(other));

				Assert.Same(added, viewer.ViewModel.PointCloud);
			}
		}
	}
}
