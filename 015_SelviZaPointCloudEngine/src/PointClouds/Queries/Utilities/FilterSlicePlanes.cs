using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using System.Collections.Generic;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
	/// <summary>
	/// Builds a filter that restricts point cloud results to the points lying within every one of
	/// a set of slice planes.
	/// </summary>
	public class FilterSlicePlanes
		: IFilterBuilder
	{
		private List<NVSlicePlane> _SlicePlanes;

		public FilterSlicePlanes()
		{
			_SlicePlanes = new List<NVSlicePlane>(1);
		}

		public void Add(NVSlicePlane slicePlane)
		{
			_SlicePlanes.Add(slicePlane);
		}

		public NVFilter ToNVFilter()
		{
			// The collection is created for the slice planes field's value type, so the field
			// stores slice planes only.
			ICollection<NVSlicePlane> slicePlanes = (ICollection<NVSlicePlane>) ValueTypeCollectionBuilder.CreateCollection(WellKnownFields.SlicePlanesFilter.Type, _SlicePlanes.Count);

			foreach (NVSlicePlane slicePlane in _SlicePlanes)
			{
				slicePlanes.Add(slicePlane);
			}

			NVFilterEx filter = new NVFilterEx();
			filter.AddField(WellKnownFields.SlicePlanesFilter, slicePlanes);

			return filter;
		}
	}
}
