/*
 * Wraps one non-null cylinder as a query filter. ToNVFilter builds a new filter carrying it under
 * the cylinder field, while equality and hashing defer to the cylinder, so builders over equal
 * cylinders compare equal.
 */
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    public class FilterCylinder : IFilterBuilder
    {
        private NVCylinder _Cylinder;

        public FilterCylinder(NVCylinder cylinder)
	{
            // Casting to object makes this a plain reference null test, skipping any == operator
            // NVCylinder may overload.
            if ((object)cylinder == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("cylinder");
            }

            _Cylinder = cylinder;
	}

        public NVFilter ToNVFilter()
	{
            NVFilterEx filter = new NVFilterEx();
            filter.AddField(WellKnownFields.CylinderFilter, _Cylinder);
	    return filter;
	}

        /// <summary>
        /// Equality overload.
        /// </summary>
        /// <param name="obj">Other object the instance is being compared with.</param>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (object.ReferenceEquals(this, obj)) { return true; }

            FilterCylinder other = obj as FilterCylinder;
            if (other == null)
            {
                return false;
            }

            // The constructor rejects null, so _Cylinder can be dereferenced here without a check.
            return _Cylinder.Equals(other._Cylinder);
        }

        /// <summary>
        /// Hash function.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same value Equals compares, keeping both consistent.
            return _Cylinder.GetHashCode();
        }
    }
}
