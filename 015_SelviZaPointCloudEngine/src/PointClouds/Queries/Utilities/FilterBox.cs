using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    /// <summary>
    /// Represents a spatial filter for an axis aligned bounding box.
    /// </summary>
    public class FilterBox : IFilterBuilder
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FilterBox"/> class.
        /// </summary>
        /// <param name="box">The axis aligned bounding box.</param>
        public FilterBox(NVBox3D box)
        {
            // A null box is rejected here, so Equals and GetHashCode can dereference _Box without
            // a check.
            if (box == null)
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("box");
            // The box is kept by reference, so changing it afterwards changes both the filter it
            // produces and its equality.
            _Box = box;
        }

        /// <summary>
        /// Converts the internal representation of the filter into an NVFilter.
        /// </summary>
        /// <returns>The NVFilter representation of the filter.</returns>
        public NVFilter ToNVFilter()
        {
            var filter = new NVFilterEx();
            filter.AddField(WellKnownFields.AxisAlignedBoxFilter, _Box);
            return filter;
        }

        /// <summary>
        /// Determines whether the current <see cref="FilterBox" /> equals the given object.
        /// </summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>True if the object is a <see cref="FilterBox" /> with identical box filters, false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            var other = obj as FilterBox;
            // Equality and hashing defer to NVBox3D, so two filters match exactly when their boxes
            // compare equal.
            return (other != null && _Box.Equals(other._Box));
        }

        /// <summary>
        /// Returns a hash code for the current <see cref="FilterBox" />.
        /// </summary>
        /// <returns>A hash code</returns>
        public override int GetHashCode()
        {
            return _Box.GetHashCode();
        }

        readonly NVBox3D _Box;
    }
}
