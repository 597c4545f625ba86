using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    /// <summary>
    /// Allows filtering by the specific values of a field.
    /// </summary>
    /// <typeparam name="T">Field type</typeparam>
    public class FilterByValueSet<T> : IFilterBuilder
        where T : IComparable<T>, IEquatable<T>
    {
        /// <summary>
        /// Name of passed field.
        /// </summary>
        private readonly string _FieldName;

        /// <summary>
        /// Sorted values collection.
        /// </summary>
        private readonly IList<T> _SortedValues;

        /// <summary>
        /// Initializes a new instance of the <see cref="FilterByValueSet&lt;T&gt;"/> class
        /// </summary>
        /// <param name="field">Field that identifies property to be used for comparison</param>
        /// <param name="sortedValues">Set of values to be used in filter</param>
        public FilterByValueSet(FieldDescription field, IList<T> sortedValues)
        {
            // Only the field's name identifier is kept.
            _FieldName = field.Name.Id;
            // The list is kept as given, not copied or sorted here; callers must pass it already
            // sorted, and later changes to it alter this filter's output and hash.
            _SortedValues = sortedValues;
        }

        #region IFilterBuilder Members

        public NVFilter ToNVFilter()
        {
            NVFilterEx filter = new NVFilterEx();

            filter.AddField(WellKnownFields.FieldNameGeneral, new Identifier(_FieldName));
            // The explicit type info for IList<T> tells the filter how to handle the value list.
            filter.AddField(WellKnownFields.SortedValuesFilter, TypeInfoFactory.GetTypeInfo(typeof(IList<T>)), _SortedValues);

            return filter;
        }

        /// <summary>
        /// Equals that takes query content into account.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null) { return false; }
            if (object.ReferenceEquals(this, obj)) { return true; }

            FilterByValueSet<T> other = obj as FilterByValueSet<T>;
            if (other == null)
            {
                return false;
            }

            // Equality is defined by the generated filter content, so two instances with the same
            // field name and equal value lists compare equal.
            return ToNVFilter().Equals(other.ToNVFilter());
        }

        /// <summary>
        /// Hash function that takes query content into account.
        /// </summary>
        public override int GetHashCode()
        {
            // The hash comes from the same generated filter as Equals, keeping equal instances
            // hashing alike; each call builds a new filter.
            return ToNVFilter().GetHashCode();
        }
        #endregion
    }
}
