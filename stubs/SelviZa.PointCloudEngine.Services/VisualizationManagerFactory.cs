// Stand-in for the native point-cloud engine's visualization manager service
// (IVisualizationManagerFactory, a local service) and its visualization managers: a manager
// serves a renderer the points of its cloud inside the camera's frustum, with the fields the
// renderer asks for, through the filter it holds (when points outside it are hidden) and up to the
// display point count of the constraints, by a query over the cloud.
using System;
using System.Collections.Generic;
using System.Configuration;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Services.Utilities;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.PointCloudEngine.Services
{
	/// <summary>
	/// Creates visualization managers for point clouds of any kind.
	/// </summary>
	public class VisualizationManagerFactory : IVisualizationManagerFactory
	{
		private readonly ILocalServiceDescription _Description;

		public VisualizationManagerFactory(Identifier uniqueId, ConfigurationElement configuration)
		{
			_Description = new LocalServiceDescription(uniqueId, "In-memory visualization manager",
				new Identifier("SelviZa.PointCloudEngine.Services.VisualizationManager"), new Identifier("1.0.0.0"));
		}

		public ILocalServiceDescription LocalServiceDescription
		{
			get { return _Description; }
		}

		public IVisualizationManager CreateVisualizationManager(IRProperties3D pointCloud)
		{
			return new VisualizationManager(pointCloud);
		}
	}

	/// <summary>
	/// Serves the points of one cloud for drawing.
	/// </summary>
	public class VisualizationManager : IVisualizationManager
	{
		private readonly IRProperties3D _PointCloud;
		private TypeInfo _RequestedPropertyTypes = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
		private IFilterBuilder _Filter;
		private bool _HidePointsOutsideFilter;
		private EventHandler _RedrawCallback;

		public VisualizationManager(IRProperties3D pointCloud)
		{
			_PointCloud = pointCloud;
		}

		public EventHandler RedrawCallback
		{
			get { return _RedrawCallback; }
			set { _RedrawCallback = value; }
		}

		/// <summary>
		/// Points are read when asked for, so there is no loading to cancel.
		/// </summary>
		public void Cancel()
		{
		}

		/// <summary>
		/// Nothing is pinned in memory, so pinning is always done.
		/// </summary>
		public IVProgressMonitor PinningProgressMonitor
		{
			get { return Records.Done(null); }
		}

		/// <summary>
		/// The fields served besides the 3D location. Callers add fields to the returned type
		/// itself.
		/// </summary>
		public TypeInfo RequestedPropertyTypes
		{
			get { return _RequestedPropertyTypes; }
			set { _RequestedPropertyTypes = value; }
		}

		public ValueTypePropertyDataSource<T> GetTypedPropertyDataSource<T>(ICamera camera,
			IVisualizationConstraints visualizationConstraints, int bufferSize) where T : struct
		{
			return new BasicValueTypePropertyDataSource<T>(RenderQuery(camera, visualizationConstraints), bufferSize);
		}

		public PropertyDataSource GetPropertyDataSource(ICamera camera,
			IVisualizationConstraints visualizationConstraints, int bufferSize)
		{
			return new BasicNamedValuesPropertyDataSource(RenderQuery(camera, visualizationConstraints), bufferSize);
		}

		/// <summary>
		/// A query for the points to draw: 3D location first, then the requested fields.
		/// </summary>
		private IRQuery RenderQuery(ICamera camera, IVisualizationConstraints visualizationConstraints)
		{
			List<FieldDescription> fields = new List<FieldDescription>();
			fields.Add(WellKnownFields.Location3DProperty);
			fields.AddRange(_RequestedPropertyTypes.Fields);

			FilterBooleanIntersection filter = new FilterBooleanIntersection();
			// The frustum planes face inwards, as the planes of the geometry library's frustum.
			if (camera != null && camera.FrustumBoundaryPlanes != null && camera.FrustumBoundaryPlanes.Count > 0)
			{
				filter.Add(new FilterHalfspaces(new List<NVPlane>(camera.FrustumBoundaryPlanes).ToArray()));
			}
			if (_HidePointsOutsideFilter)
			{
				filter.Add(_Filter);
			}

			NVElementaryNamedValuesEx constraints = new NVElementaryNamedValuesEx();
			if (visualizationConstraints != null && visualizationConstraints.MaxDisplayPointCount > 0)
			{
				constraints.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.RecordLimitQueryConstraint,
					(long)visualizationConstraints.MaxDisplayPointCount);
			}

			Query query = new Query(_PointCloud);
			query.SetFilter(filter.ToNVFilter());
			query.SetConstraints(constraints);
			query.SetResultPropertyFields(fields);
			return query;
		}

		/// <summary>
		/// Each request reads the cloud afresh, so a camera change needs no work here.
		/// </summary>
		public void OnChangeCamera(ICamera camera, IVisualizationConstraints visualizationConstraints)
		{
		}

		public IFilterBuilder Filter
		{
			get { return _Filter; }
		}

		/// <summary>
		/// Points must pass every filter added since the last clear.
		/// </summary>
		public void AddFilter(IFilterBuilder filter)
		{
			if (filter == null)
			{
				return;
			}
			_Filter = _Filter == null ? filter : new FilterBooleanIntersection(_Filter, filter);
		}

		public void ClearFilter()
		{
			_Filter = null;
		}

		public bool HasFilter
		{
			get { return _Filter != null; }
		}

		public bool HidePointsOutsideFilter
		{
			get { return _HidePointsOutsideFilter; }
			set { _HidePointsOutsideFilter = value; }
		}

		/// <summary>
		/// The cloud belongs to the caller and stays open.
		/// </summary>
		public void Dispose()
		{
		}
	}
}
