/*
 * Wraps a slice plane and turns it into a filter that carries the plane under the slice-plane
 * field key. Equality and hashing both defer to the wrapped plane, so two builders match when
 * their planes match.
 */
using System;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    /// <summary>Builds a filter that restricts point cloud results to a slice plane.</summary>
    public class FilterSlicePlane
        : IFilterBuilder
    {
        #region CTORS
        public FilterSlicePlane()
        {
            _SlicePlane = new NVSlicePlane();
        }

        /// <summary>
        /// The plane should not be null, because Equals and GetHashCode call methods on it.
        /// </summary>
        public FilterSlicePlane(NVSlicePlane slicePlane)
        {
            _SlicePlane = slicePlane;
        }

        NVSlicePlane _SlicePlane
            ;
        #endregion
        #region Interfaces
        // Summary:
        //     Converts the slice plane to an NVFilter.
        public NVFilter ToNVFilter()
        {
            NVFilterEx filter
                = new NVFilterEx()
                ;

            // The result holds this one field, so any reader must look up the plane by the same
            // well-known key.
            filter.AddField(WellKnownFields.SlicePlaneFilter, _SlicePlane
                );

            return filter;
        }
        #endregion
        #region Overrides
        public override bool Equals(object obj)
        {
            if (null == obj)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // An object of any unrelated type casts to null and compares unequal here.
            FilterSlicePlane castTarget = obj as FilterSlicePlane;
            if (null == castTarget)
            {
                return false;
            }

            return this._SlicePlane.Equals(castTarget._SlicePlane
                );
        }

        public override int GetHashCode()
        {
            // This agrees with Equals because both use only the plane.
            return this._SlicePlane.GetHashCode(
                );
        }
        #endregion
    }
}
