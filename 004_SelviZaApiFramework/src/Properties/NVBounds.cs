using System;
using System.Collections;
using System.Reflection;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Properties
{
    /// <summary>
    /// Describes the bounds (upper and lower limits) of the values of a value field.
    /// </summary>
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Bounds", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
    public class NVBounds : NVPrimitiveNamedValues
    {

        //---  construction & destruction ---
        #region construction & destruction
        private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBounds));
        /// <summary>
        /// This table belongs to NVBounds alone. It is filled once and shared by every NVBounds
        /// instance.
        /// </summary>
        private static readonly Hashtable _Indexes = new Hashtable();


        static NVBounds() {
            for (int idx = 0; idx < _DefaultTypeInfo.Fields.Count; ++idx) {
                // Each field name maps to its position in the default type info. If a name appears
                // twice, the later position overwrites the earlier one.
                _Indexes[_DefaultTypeInfo.Fields[idx].Name] = idx;
            }
        }

        /// <summary>
        /// Gets the table mapping field names to their indexes.
        /// </summary>
        protected override Hashtable Indexes {
            get {
                // The shared table itself is returned, so changes made through it reach all
                // instances.
                return _Indexes;
            }
        }

        /// <summary>
        /// Initializes a new instance of the NVBounds class
        /// </summary>
        public NVBounds() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }

        /// <summary>
        /// Initializes a new instance of the NVBounds class
        /// </summary>
        /// <param name="typeInfo">TypeInfo object which holds special info about the named values</param>
        public NVBounds(TypeInfo typeInfo) : this(typeInfo, false) { }

        /// <summary>
        /// Initializes a new instance of the NVBounds class
        /// </summary>
        /// <param name="typeInfo">TypeInfo object which holds special info about the named values</param>
        /// <param name="fromSubclass">Indicator, if constructor is called from a subclass constructor or not.
        /// (If you want to create an instance of a subclass call base(typeInfo, true) and add the subclass
        /// fields manually. Otherwise infinite recursion happens.)</param>
        protected NVBounds(TypeInfo typeInfo, bool fromSubclass)
            : base(typeInfo, true) { }
        #endregion
    }
}
