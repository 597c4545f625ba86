using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
	/// <summary>
	/// Represents filtering of circular fences.
	/// </summary>
	public class FilterCircularFence : IFilterBuilder
	{
		private readonly NVCircularFence _Fence;

		/// <summary>
		/// Initializes a new instance of the <see cref="FilterCircularFence"/> class.
		/// </summary>
		/// <param name="fence">The fence.</param>
		public FilterCircularFence(NVCircularFence fence)
		{
			// The fence is stored by reference, so later changes to the caller's fence affect this
			// filter and its hash code.
			_Fence = fence;
		}

		/// <summary>
		/// Creates a new instance of the <see cref="NVFilter"/> class by combining the current filters.
		/// </summary>
		/// <returns>A <see cref="NVFilter"/>.</returns>
		public NVFilter ToNVFilter()
		{
			// A new filter is built on every call, so callers never share a filter instance.
			NVFilterEx filterEx = new NVFilterEx();
			// fill up the filter
			filterEx.AddField(WellKnownFields.CircularFenceFilter, _Fence);

			return filterEx;
		}


		#region equals, gethashcode


		/// <summary>
		/// Determines whether the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>.
		/// </summary>
		/// <param name="obj">The <see cref="T:System.Object"/> to compare with the current <see cref="T:System.Object"/>.</param>
		/// <returns>
		/// true if the specified <see cref="T:System.Object"/> is equal to the current <see cref="T:System.Object"/>; otherwise, false.
		/// </returns>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;
			if (ReferenceEquals(this, obj)) return true;

			FilterCircularFence other = obj as FilterCircularFence;
			if (other == null) return false;

			// A null fence passed to the constructor makes this throw instead of returning false.
			return _Fence.Equals(other._Fence);
		}

		/// <summary>
		/// Serves as a hash function for a particular type.
		/// </summary>
		/// <returns>
		/// A hash code for the current <see cref="T:System.Object"/>.
		/// </returns>
		public override int GetHashCode()
		{
			// Hashes only the fence, matching Equals, so two filters over equal fences land in the
			// same bucket.
			return _Fence.GetHashCode();
		}


		#endregion


	}
}
