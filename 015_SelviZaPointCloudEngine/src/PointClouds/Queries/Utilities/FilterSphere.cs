/*
 * Wraps a required sphere as a query filter builder. ToNVFilter turns it into a filter that holds
 * the sphere under the well-known sphere-filter field, and Equals and GetHashCode defer to the
 * sphere, so two builders over equal spheres compare equal.
 */
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    public class FilterSphere : IFilterBuilder
    {
        private NVSphere _Sphere;

        public FilterSphere(NVSphere sphere)
        {
            // Rejecting null here lets Equals and GetHashCode call the sphere without their own
            // null checks.
            if (null == sphere)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("sphere");
            }
            _Sphere = sphere;
        }

        public NVFilter ToNVFilter()
        {
            NVFilterEx result = new NVFilterEx();
            result.AddField(WellKnownFields.SphereFilter, _Sphere);
            return result;
        }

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

            // A null obj already returned above, so null at this point means obj is not a
            // FilterSphere.
            FilterSphere pointToCheckAgainst = obj as FilterSphere;
            if (null == pointToCheckAgainst)
            {
                return false;
            }

            return _Sphere.Equals(pointToCheckAgainst._Sphere);
        }

        public override int GetHashCode()
        {
            return _Sphere.GetHashCode();
        }
    }
}
