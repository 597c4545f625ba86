/*
 * Wraps a plane as a point-cloud query filter; converting it yields an NVFilterEx that holds the
 * plane under the half-space filter field. Equals and GetHashCode defer to the plane, so two
 * instances match whenever their planes are equal.
 */
using System;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    public class FilterHalfspace : IFilterBuilder
    {
        #region Constructors
        public FilterHalfspace(NVPlane plane)
        {
            // Rejecting null here lets ToNVFilter, Equals and GetHashCode use _Plane without
            // checks.
            if (plane == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("plane"); }

            _Plane = plane;
        }
        #endregion // Constructors

        #region IFilterBuilder Members

        public NVFilter ToNVFilter()
        {
            // Each call builds a new filter object, so returned filters are never shared between
            // callers.
            NVFilterEx nvFilter = new NVFilterEx();
            nvFilter.AddField(WellKnownFields.HalfspaceFilter, _Plane);
            return nvFilter;
        }

        #endregion

        #region Comparison
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }

            if (object.ReferenceEquals(this, obj)) { return true; }

            FilterHalfspace filterPointCloud = obj as FilterHalfspace;
            if (filterPointCloud == null) { return false; }

            return _Plane.Equals(filterPointCloud._Plane);
        }

        public override int GetHashCode()
        {
            return _Plane.GetHashCode();
        }
        #endregion // Comparison

        #region Private Members
        private NVPlane _Plane;
        #endregion
    }
}
