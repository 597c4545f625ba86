using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using System;
using System.Collections.Generic;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
	/** @class SelviZa.Pointcloudengine::FilterHalfspaces
	 
	 * @brief Use @c Selviza::Pointcloudengine::FilterHalfspaces as a helper class to create a valid @c Selviza::Properties::Queries::NVFilter class.
	
	 * Halfspaces are convex sets limited by planes. The interior of a halfspace is defined through a normal vector of a plane that separates space into two halfspaces. The normal vector of a plane defines the area to be considered *inside* the plane's halfspace.
	 * Similar to clipping bounds, clipping halfspaces are not visual, but instead are used to run spatial queries on point clouds by clipping a point cloud by specified planes and discarding data that does not intersect or is not laying on the side given by the plane's normal vector.

	 @see  SelviZa::Pointcloudengine::NVPlane, SelviZa::Properties::Queries::NVFilter, SelviZa::Properties::Queries::CNPointCloudDataSource.AddFilter(NVFilter filter).
	
	 @ingroup SelviZa_PointCloudEngine_PointClouds_Queries_Utilities
	*/
	public class FilterHalfspaces
		: IFilterBuilder
	{
		private List<NVPlane> _Planes;

		public FilterHalfspaces()
		{
			_Planes = new List<NVPlane>(1);
		}

		public FilterHalfspaces(NVPlane[] planes)
		{
			// The planes are copied into a new list, so later changes to the caller's array do not
			// affect this builder. A null array throws here.
			_Planes = new List<NVPlane>(planes.Length);

			foreach (NVPlane plane in planes)
			{
				_Planes.Add(plane);
			}
		}

		/** @see @link NVPlane#NVPlane() @endlink
		*/
		public void Add(NVPlane plane)
		{
			_Planes.Add(plane);
		}

		public NVFilter ToNVFilter()
		{
			// The collection is created for the halfspace field's value type and sized to the
			// current plane count, so the field stores planes only.
			ICollection<NVPlane> halfspaces = (ICollection<NVPlane>) ValueTypeCollectionBuilder.CreateCollection(WellKnownFields.HalfspacesFilter.Type, _Planes.Count);

			foreach (NVPlane plane in _Planes)
			{
				halfspaces.Add(plane);
			}

			NVFilterEx filter = new NVFilterEx();
			filter.AddField(WellKnownFields.HalfspacesFilter, halfspaces);
			
			return filter;
		}

		public override bool Equals(System.Object obj)
		{
			if (obj == null)
			{
				return false;
			}

			if (object.ReferenceEquals(this, obj))
			{
				return true;
			}

			FilterHalfspaces other = obj as FilterHalfspaces;

			if (other == null)
			{
				return false;
			}

			// Equality is decided on the built filters, so two builders holding the same planes in
			// the same order compare equal. Both filters are rebuilt on every call.
			return ToNVFilter().Equals(other.ToNVFilter());
		}

		public override int GetHashCode()
		{
			// The hash comes from the same built filter that Equals compares, which keeps equal
			// builders on equal hash codes. Adding a plane later changes the hash.
			return ToNVFilter().GetHashCode();
		}
	}
}
