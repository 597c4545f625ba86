/*
 * Turns a field and two bounds into an NVFilter for a range query. The constructor keeps only the
 * field's Name.Id and the two bounds. Each ToNVFilter call builds a fresh NVFilterEx holding the
 * name and both bounds. Equals and GetHashCode use those same three values.
 */
using System;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;

namespace SelviZa.PointCloudEngine.PointClouds.Queries.Utilities
{
    /// <summary>
    /// Happy utility for creating range based filters.
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class FilterByRange<T> : IFilterBuilder
        where T : IComparable<T>, IEquatable<T>
    {
        private readonly string _FieldName;
        private readonly T _Low;
        private readonly T _High;


        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="field"></param>
        /// <param name="low"></param>
        /// <param name="high"></param>
        public FilterByRange(FieldDescription field, T low, T high)
        {
            this._FieldName = field.Name.Id;
            this._Low = low;
            this._High = high;
        }


        /// <summary>
        /// IFilterBuilder impl.
        /// </summary>
        /// <returns></returns>
        public NVFilter ToNVFilter()
        {
            NVFilterEx nvf = new NVFilterEx();

            nvf.AddField(ApiFramework.Properties.WellKnownFields.FieldNameGeneral, new Identifier(_FieldName));
            // Both bounds carry the type info of T, not the type info of the field.
            nvf.AddField(ApiFramework.Properties.WellKnownFields.RangeLowFilter, ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(T)), this._Low);
            nvf.AddField(ApiFramework.Properties.WellKnownFields.RangeHighFilter, ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(T)), this._High);

            return nvf;
        }

        /// <summary>
        /// Equality by field name and range bounds.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;
            if (object.ReferenceEquals(this, obj) == true)
                return true;

            // The cast is to the same closed generic type, so a FilterByRange<long> never equals a
            // FilterByRange<int> that has the same name and the same numbers.
            FilterByRange<T> filter = obj as FilterByRange<T>;
            if (filter == null)
                return false;

            return _FieldName.Equals(filter._FieldName) && _High.Equals(filter._High) && _Low.Equals(filter._Low);
        }

        /// <summary>
        /// Hash consistent with Equals(obj).
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Builders that are equal share their name and bounds, so they get equal hashes.
            // Example with T = int, whose hash is its own value, and a name hash of h: bounds 3
            // and 10 give h + 10 - 3 = h + 7.
            return _FieldName.GetHashCode() + _High.GetHashCode() - _Low.GetHashCode();
        }
    }
}
