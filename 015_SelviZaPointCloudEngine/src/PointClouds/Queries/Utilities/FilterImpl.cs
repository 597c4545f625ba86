/*
 * Wraps a torus or a cone as a query filter builder. Each class keeps one shape, and ToNVFilter
 * builds an NVFilterEx holding that shape under the shape's own well-known field key. Two builders
 * compare equal when their types match and their shapes are equal. Each builder hashes by its
 * shape, so equal builders land in the same hash bucket.
 */
using System.Diagnostics.Contracts;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    public class FilterTorus : IFilterBuilder
    {
        private readonly NVTorus _Torus;

        public FilterTorus(NVTorus torus)
        {
            _Torus = torus;
        }

        public NVFilter ToNVFilter()
        {
            // A new filter is built on every call, so changes one caller makes to its result don't
            // reach another caller.
            NVFilterEx result = new NVFilterEx();
            result.AddField(WellKnownFields.TorusFilter, _Torus);
            return result;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            // The as cast yields null for other types such as FilterCone, which makes Equals
            // return false.
            FilterTorus cast = obj as FilterTorus;

            if (cast == null)
            {
                return false;
            }

            return _Torus.Equals(cast._Torus);
        }

        public override int GetHashCode()
        {
            return _Torus.GetHashCode();
        }
    }

    public class FilterCone : IFilterBuilder
    {
        private NVCone _Cone;

        public FilterCone(NVCone cone)
        {
            // Rejecting null here lets Equals and GetHashCode call into _Cone without their own
            // null check.
            if (cone == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("cone");
            }

            _Cone = cone;
        }

        public NVFilter ToNVFilter()
        {
            NVFilterEx result = new NVFilterEx();
            result.AddField(WellKnownFields.ConeFilter, _Cone);
            return result;
        }

        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            if (object.ReferenceEquals(this, obj))
            {
                return true;
            }

            FilterCone cast = obj as FilterCone;

            if (cast == null)
            {
                return false;
            }

            return _Cone.Equals(cast._Cone);
        }

        public override int GetHashCode()
        {
            return _Cone.GetHashCode();
        }
    }
}
