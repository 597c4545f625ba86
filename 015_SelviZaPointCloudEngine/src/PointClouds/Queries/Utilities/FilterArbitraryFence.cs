/*
 * Wraps one arbitrary fence and turns it into a query filter holding that fence under the
 * well-known arbitrary-fence field. Equality and hashing both defer to the wrapped fence, so two
 * builders match when their fences do.
 */
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using System;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
	 /** @class SelviZa.Pointcloudengine::FilterArbitraryFence
	 
	 * @brief Use @c SelviZa::Pointcloudengine::FilterArbitraryFence as a helper class to create a valid @c SelviZa::Properties::Queries::NVFilter class.
	
	 @see  SelviZa::Pointcloudengine::NVArbitraryFence, SelviZa::Properties::Queries::NVFilter, SelviZa::Properties::Queries::CNPointCloudDataSource.AddFilter(NVFilter filter).

	 @ingroup SelviZa_PointCloudEngine_PointClouds_Queries_Utilities
	*/
	public class FilterArbitraryFence
		: IFilterBuilder
	{
		/// <summary>
		/// The only state, kept as passed in; ToNVFilter, Equals and GetHashCode all read it.
		/// </summary>
		private readonly NVArbitraryFence _Fence;

		public FilterArbitraryFence(NVArbitraryFence fence)
		{
			_Fence = fence;
		}

		public NVFilter ToNVFilter()
		{
			// Each call builds a new filter, so repeated calls return distinct objects carrying
			// the same fence.
			NVFilterEx filter = new NVFilterEx();
			filter.AddField(WellKnownFields.ArbitraryFenceFilter, _Fence);
			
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

			// Any other type, including other filter builders, becomes null here and compares
			// unequal.
			FilterArbitraryFence other = obj as FilterArbitraryFence;

			if (other == null)
			{
				return false;
			}

			return _Fence.Equals(other._Fence);
		}

		public override int GetHashCode()
		{
		    return _Fence.GetHashCode();
		}
	}
}
