using System;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    /// <summary>
    /// Represents a filter that matches a field against a value
    /// </summary>
    /// <typeparam name="T">The type of the value</typeparam>
    public class FilterByValue<T> : IFilterBuilder
      where T : IComparable<T>, IEquatable<T>
    {
        /// <summary>
        /// Initializes a new instance of the FilterByValue class
        /// </summary>
        /// <param name="field">The name of the field to check.</param>
        /// <param name="value">The value to compare the field(s) against.</param>
        public FilterByValue(FieldDescription field, T value)
        {
            // Only the field's identifier text is kept, so two descriptions with the same name but
            // different types give equal filters.
            _FieldName = field.Name.Id;
            _Value = value;
        }

        /// <summary>Converts the internal representation of the filter into an NVFilter.</summary>
        /// <returns>The NVFilter representation of the filter.</returns>
        public NVFilter ToNVFilter()
        {
            var filter = new NVFilterEx();
            filter.AddField(WellKnownFields.FieldNameGeneral, new Identifier(_FieldName));
            // The value's type info is taken from T, not from the runtime type of _Value, so a
            // value held as a base type is tagged with that type.
            filter.AddField(WellKnownFields.EqualsValueFilter, TypeInfoFactory.GetTypeInfo(typeof(T)), _Value);
            return filter;
        }

        /// <summary>Determines whether the current object equals the given object.</summary>
        /// <param name="obj">The object to compare with.</param>
        /// <returns>true if the objects are equal; false otherwise.</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (ReferenceEquals(this, obj))
                return true;

            var other = obj as FilterByValue<T>;
            // The exact type FilterByValue<T> is required; a filter of the same field and value
            // but a different T never compares equal.
            return (other != null
                    && _FieldName.Equals(other._FieldName)
                    && _Value.Equals(other._Value));
        }

        /// <summary>Returns a hash code for the current object.</summary>
        /// <returns>A hash code</returns>
        public override int GetHashCode()
        {
            // The sum agrees with Equals, since equal name and value give equal parts; swapping
            // which part is which can collide, which only costs hash spread.
            return _FieldName.GetHashCode() + _Value.GetHashCode();
        }

        readonly string _FieldName;
        readonly T _Value;
    }
}
