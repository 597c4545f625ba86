/*
 * Holds a named-values record with two reference-typed fields, a progress monitor at index 0 and a
 * builder type info at index 1, and exposes them through the index-based accessors of the
 * NVNamedValues base. A static constructor resolves the class's type info once and maps each field
 * name to its position, and every instance shares that map through Indexes. Object access by index
 * goes to the two properties, and every typed primitive accessor rejects both indices. Other
 * indices fall through to the base. Serialization writes the base state first and then the two
 * fields under their names, and deserialization reads them back in the same order.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{

    [Serializable]
    [TypeInfo(
        "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.RunningTranslation",
        TypeCategory.NamedValues,
        "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx"
        )]
    [System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class NVRunningTranslation : NVNamedValues
    {
        /// <summary>
        /// Type info resolved once for this class; the parameterless constructor hands each
        /// instance a clone of it rather than this shared object.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
        private static readonly Hashtable _Indexes;

        /// <summary>
        /// Runs once before first use and maps each field name to its position in the default field
        /// list. The switch statements below assume Monitor at 0 and BuilderType at 1, so the field
        /// order the factory reports, the Field attribute indices and those cases must all agree.
        /// </summary>
        static NVRunningTranslation()
        {
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRunningTranslation));

            _Indexes = new Hashtable();
            for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
            {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }

        /// <summary>
        /// Returns the static table, so every instance resolves names against the default field
        /// layout, including one built with a caller-supplied TypeInfo.
        /// </summary>
        protected override Hashtable Indexes
        {
            get
            {
                return _Indexes;
            }
        }

#region Fields

        /// <summary>
        /// Neither field is initialized, so both are null until set or deserialized.
        /// </summary>
        private IVProgressMonitor _Monitor;
        private TypeInfo _BuilderType;

#endregion

#region Constructors

        /// <summary>
        /// Passes a clone of the shared default type info, so each instance gets its own TypeInfo
        /// object instead of the static one.
        /// </summary>
        public NVRunningTranslation() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }

#endregion

#region Properties

        /// <summary>
        /// The index argument of the Field attribute must equal the case number used for this
        /// property in the by-index methods.
        /// </summary>
        [Field("Monitor", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ProgressMonitor", false)]
        public IVProgressMonitor Monitor
        {
            get
            {
                return _Monitor;
            }
            set
            {
                // No check is made; null is accepted and stored as given.
                _Monitor = (value);
            }
        }

        [Field("BuilderType", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.TypeInfo", false)]
        public TypeInfo BuilderType
        {
            get
            {
                return _BuilderType;
            }
            set
            {
                _BuilderType = (value);
            }
        }

#endregion

        /// <summary>
        /// For callers that supply their own type info; index lookups by name still use the static
        /// table.
        /// </summary>
        public NVRunningTranslation(TypeInfo typeInfo) : this(typeInfo, false) { }

        /// <summary>
        /// The fromSubclass flag is not forwarded: the base always receives true, and nothing is
        /// set here beyond what the base does.
        /// </summary>
        protected NVRunningTranslation(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) { }

#region Methods

        /// <summary>
        /// Returns the property for indices 0 and 1; any other index, negative or past the last
        /// field, is left to the base to resolve or reject.
        /// </summary>
        public override Object GetValueByIndex(int index)
        {
            switch (index)
            {
                case 0:
                {
                    return Monitor;
                }
                case 1:
                {
                    return BuilderType;
                }
            }
            return base.GetValueByIndex(index);
        }

        /// <summary>
        /// The cast throws InvalidCastException when value has the wrong type for the slot; null
        /// passes the cast for both reference-typed fields.
        /// </summary>
        public override void SetValueByIndex(int index, Object value)
        {
            switch (index)
            {
                case 0:
                {
                    Monitor = (IVProgressMonitor)value;
                    return;
                }
                case 1:
                {
                    BuilderType = (TypeInfo)value;
                    return;
                }
            }
            base.SetValueByIndex(index, value);
        }

        /// <summary>
        /// Neither field holds a primitive, so typed getters throw NoSuchValue for indices 0 and 1
        /// and typed setters throw InvalidCast. The same pattern repeats for every primitive type
        /// below.
        /// </summary>
        public override bool GetBooleanByIndex(int index)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.NoSuchValue();
                }
                case 1:
                {
                    throw NVNamedValues.NoSuchValue();
                }
            }
            return base.GetBooleanByIndex(index);
        }

        /// <summary>
        /// A boolean cannot be stored in either object field, so both indices throw InvalidCast;
        /// only other indices reach the base.
        /// </summary>
        public override void SetBooleanByIndex(int index, bool value)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.InvalidCast();
                }
                case 1:
                {
                    throw NVNamedValues.InvalidCast();
                }
            }
            base.SetBooleanByIndex(index, value);
        }

        public override char GetCharByIndex(int index)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.NoSuchValue();
                }
                case 1:
                {
                    throw NVNamedValues.NoSuchValue();
                }
            }
            return base.GetCharByIndex(index);
        }

        public override void SetCharByIndex(int index, char value)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.InvalidCast();
                }
                case 1:
                {
                    throw NVNamedValues.InvalidCast();
                }
            }
            base.SetCharByIndex(index, value);
        }

        public override byte GetByteByIndex(int index)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.NoSuchValue();
                }
                case 1:
                {
                    throw NVNamedValues.NoSuchValue();
                }
            }
            return base.GetByteByIndex(index);
        }

        public override void SetByteByIndex(int index, byte value)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.InvalidCast();
                }
                case 1:
                {
                    throw NVNamedValues.InvalidCast();
                }
            }
            base.SetByteByIndex(index, value);
        }

        public override short GetShortByIndex(int index)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.NoSuchValue();
                }
                case 1:
                {
                    throw NVNamedValues.NoSuchValue();
                }
            }
            return base.GetShortByIndex(index);
        }

        public override void SetShortByIndex(int index, short value)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.InvalidCast();
                }
                case 1:
                {
                    throw NVNamedValues.InvalidCast();
                }
            }
            base.SetShortByIndex(index, value);
        }

        /// <summary>
        /// Int reads are rejected in the same way; no conversion from the object fields is
        /// attempted.
        /// </summary>
        public override int GetIntByIndex(int index)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.NoSuchValue();
                }
                case 1:
                {
                    throw NVNamedValues.NoSuchValue();
                }
            }
            return base.GetIntByIndex(index);
        }

        public override void SetIntByIndex(int index, int value)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.InvalidCast();
                }
                case 1:
                {
                    throw NVNamedValues.InvalidCast(); 
                }
            }
            base.SetIntByIndex(index, value);
        }

        public override long GetLongByIndex(int index)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.NoSuchValue();
                }
                case 1:
                {
                    throw NVNamedValues.NoSuchValue();
                }
            }
            return base.GetLongByIndex(index);
        }

        public override void SetLongByIndex(int index, long value)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.InvalidCast();
                }
                case 1:
                {
                    throw NVNamedValues.InvalidCast();
                }
            }
            base.SetLongByIndex(index, value);
        }

        public override float GetFloatByIndex(int index)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.NoSuchValue();
                }
                case 1:
                {
                    throw NVNamedValues.NoSuchValue();
                }
            }
            return base.GetFloatByIndex(index);
        }

        public override void SetFloatByIndex(int index, float value)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.InvalidCast();
                }
                case 1:
                {
                    throw NVNamedValues.InvalidCast();
                }
            }
            base.SetFloatByIndex(index, value);
        }

        public override double GetDoubleByIndex(int index)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.NoSuchValue();
                }
                case 1:
                {
                    throw NVNamedValues.NoSuchValue();
                }
            }
            return base.GetDoubleByIndex(index);
        }

        public override void SetDoubleByIndex(int index, double value)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.InvalidCast();
                }
                case 1:
                {
                    throw NVNamedValues.InvalidCast();
                }
            }
            base.SetDoubleByIndex(index, value);
        }

        /// <summary>
        /// Enum writes are rejected for both fields too, since neither is declared with an enum
        /// type.
        /// </summary>
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            switch (index)
            {
                case 0:
                {
                    throw NVNamedValues.InvalidCast();
                }
                case 1:
                {
                    throw NVNamedValues.InvalidCast();
                }
            }
            base.SetApiEnumByIndex(index, value);
        }

        /// <summary>
        /// No field-level copying happens here, so Monitor and BuilderType reach the clone however
        /// the base clone copies them. The cast assumes the base returns an object of this runtime
        /// type.
        /// </summary>
        public override Object Clone()
        {
            NVRunningTranslation clone = (NVRunningTranslation)base.Clone();
            return clone;
        }

        /// <summary>
        /// LinkDemand requires the immediate caller to hold the serialization formatter permission.
        /// Base state is written first, then the two fields under the keys Monitor and BuilderType,
        /// which DeserializeFields must read with the same names.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);
            info.AddValue("Monitor", _Monitor);
            info.AddValue("BuilderType", _BuilderType);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // Reads the base state first to mirror SerializeFields. SerializationInfo.GetValue
            // throws SerializationException if a key is absent, so data written without these
            // entries cannot be read here.
            base.DeserializeFields(info, context);
            _Monitor = (IVProgressMonitor)info.GetValue("Monitor", typeof(IVProgressMonitor));
            _BuilderType = (TypeInfo)info.GetValue("BuilderType", typeof(TypeInfo));
        }

#endregion

    }
}
