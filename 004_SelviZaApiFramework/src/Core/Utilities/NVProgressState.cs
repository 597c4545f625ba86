using System;
using System.Collections;
using System.Reflection;
using System.Security;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core.Utilities
{
    // ......................... begin generated code .....................  

    /// <summary>
    /// Reports progress measured in state and fraction done.
    /// </summary>
    /// <remarks>
    /// Use transition reports to report newly entered states with zero fraction done. 
    /// Use process reports to report unchanged states with fraction done. 
    /// Use completion(done) reports to report a final state with fraction done (&gt;=1).
    /// The task state is user-defined and the interpretation of it is part of the task 
    /// type semantics. Use a scope label to report a scoped state, (e.g., a nested transaction). 
    /// </remarks>
    [Serializable]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Utilities.ProgressState", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class NVProgressState : NVElementaryNamedValues
    {

        /// <summary>
        /// This is read once in the static constructor. The parameterless constructor gives each
        /// instance its own Clone() of it rather than the shared object.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
        /// <summary>
        /// Maps each field name to its position in the type information's field list. If a name
        /// appears twice, the later position overwrites the earlier one.
        /// </summary>
        private static readonly Hashtable _Indexes;


        /// <summary>
        /// Any int is accepted. Its meaning is defined by the task type, not here.
        /// </summary>
        private int _State;

        /// <summary>
        /// The documented range is 0 to 1, but neither the setter nor the typed setters check or
        /// clamp it.
        /// </summary>
        private float _FractionDone;

        static NVProgressState()
        {
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVProgressState));
            _Indexes = new Hashtable();
            // Positions follow the order of Fields. The switch cases below hold only while State
            // is listed first and FractionDone second, matching the ordinals in the Field
            // attributes.
            for (int i=0; i<_DefaultTypeInfo.Fields.Count; ++i)
            {
                _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
            }
        }

        /// <inheritdoc />
        protected override Hashtable Indexes { get { return _Indexes; } }


        /// <summary>
        /// Initializes a new API struct instance of type ProgressState
        /// </summary>
        /// <remarks>
        /// Uses the shared instance of the type information for this class 
        /// by default, but can be extended by new interfaces/implementations if the subclass
        /// type information is available at run-time. The methods defined in this specialized class can only access attributes 
        /// from this layer, not any derived subclass attributes.
        /// </remarks>
        public NVProgressState()
            : this((TypeInfo)_DefaultTypeInfo.Clone(), false)
        {
            
        }

        /// <summary>
        /// Initializes a new API struct instance of type ProgressState from 
        /// some special type information, usually an instance of a derived type information class. The 
        /// methods defined in this specialized class can only access attributes 
        /// from this layer, not any derived subclass attributes.
        /// </summary>
        /// <param name="typeInfo">Dynamic type information as defined for the API interface. </param>
        public NVProgressState(TypeInfo typeInfo)
            :this(typeInfo, false)
        {
        }

        /// <summary>
        /// The data behavior of this method is subclass dependent. 
        /// The <paramref name="fromSubclass"/> flag is a command code to 
        /// choose one constructor behavior over another. This behavior is not 
        /// public in any way. 
        /// </summary>
        /// <param name="typeInfo">Dynamic type information instance. </param>
        /// <param name="fromSubclass">This subclass data behavior code. </param>
        protected NVProgressState(TypeInfo typeInfo, Boolean fromSubclass)
            : base (typeInfo, true)
        {
            // Nothing else; placeholder for auto-generated derived types only
        }


        #region Fields

        /// <summary>
        /// The progress state identifier. A process reports unchanged states with fraction done. 
        /// </summary>
        [Field("State", 0, ":int", false)]
        public int State
        {
            get
            {
                return _State;
            }
            set
            {
                _State = value;
            }
        }

        /// <summary>
        /// The fraction of work done for the task in the current state (0&lt;=FractionDone&lt;=1). 
        /// </summary>
        [Field("FractionDone", 1, ":float", false)]
        public float FractionDone
        {
            get
            {
                return _FractionDone;
            }
            set
            {
                _FractionDone = value;
            }
        }

        /// <inheritdoc />
        public override object GetValueByIndex(int index)
        {
            // Values come back boxed, an int for State and a float for FractionDone. Any other
            // index is handled by the base layers.
            switch(index)
            {
                case 0:
                    return State;
                case 1:
                    return FractionDone;
                default:
                    return base.GetValueByIndex(index);
            }
        }

        /// <inheritdoc />
        public override void SetValueByIndex(int index, object value)
        {
            switch (index)
            {
                // Both fields go through SetPrimitiveByIndex with their own index. Only indexes
                // beyond this layer reach the base.
                case 0:
                     // State
                    SetPrimitiveByIndex(index, value);
                    break;
                case 1:
                     // FractionDone
                    SetPrimitiveByIndex(index, value);
                    break;
                default:
                    base.SetValueByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override Boolean GetBooleanByIndex(int index)
        {
            // Typed getters allow only conversions that cannot lose data. State reads as int, long
            // or double, and FractionDone reads as float or double. Every other pairing throws
            // NoSuchValue.
            switch (index)
            {
                case 0:
                     // State
                    throw NoSuchValue();
                case 1:
                     // FractionDone
                    throw NoSuchValue();
                default:
                    return base.GetBooleanByIndex(index);
            }
        }

        /// <inheritdoc />
        public override void SetBooleanByIndex(int index, bool value)
        {
            // Typed setters accept only values that fit the stored type exactly. Everything else
            // throws InvalidCast.
            switch (index)
            {
                case 0:
                     // State
                    throw InvalidCast();
                case 1:
                     // FractionDone
                    throw InvalidCast();
                default:
                    base.SetBooleanByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override Char GetCharByIndex(int index)
        {
            switch (index)
            {
                case 0:
                     // State
                    throw NoSuchValue();
                case 1:
                     // FractionDone
                    throw NoSuchValue();
                default:
                    return base.GetCharByIndex(index);
            }
        }

        /// <inheritdoc />
        public override void SetCharByIndex(int index, char value)
        {
            switch (index)
            {
                case 0:
                     // State
                    throw InvalidCast();
                case 1:
                     // FractionDone
                    throw InvalidCast();
                default:
                    base.SetCharByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override Byte GetByteByIndex(int index)
        {
            switch (index)
            {
                case 0:
                     // State
                    throw NoSuchValue();
                case 1:
                     // FractionDone
                    throw NoSuchValue();
                default:
                    return base.GetByteByIndex(index);
            }
        }

        /// <inheritdoc />
        public override void SetByteByIndex(int index, byte value)
        {
            switch (index)
            {
                // A byte widens without loss into both fields. For example, 200 becomes State 200
                // or FractionDone 200.0.
                case 0:
                     // State
                    State = value;
                    break;
                case 1:
                     // FractionDone
                    FractionDone = value;
                    break;
                default:
                    base.SetByteByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override Int16 GetShortByIndex(int index)
        {
            switch (index)
            {
                case 0:
                     // State
                    throw NoSuchValue();
                case 1:
                     // FractionDone
                    throw NoSuchValue();
                default:
                    return base.GetShortByIndex(index);
            }
        }

        /// <inheritdoc />
        public override void SetShortByIndex(int index, short value)
        {
            switch (index)
            {
                case 0:
                     // State
                    State = value;
                    break;
                case 1:
                     // FractionDone
                    FractionDone = value;
                    break;
                default:
                    base.SetShortByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override Int32 GetIntByIndex(int index)
        {
            switch (index)
            {
                case 0:
                     // State
                    return State;
                case 1:
                     // FractionDone
                    throw NoSuchValue();
                default:
                    return base.GetIntByIndex(index);
            }
        }

        /// <inheritdoc />
        public override void SetIntByIndex(int index, int value)
        {
            switch (index)
            {
                case 0:
                     // State
                    State = value;
                    break;
                // An int is refused for FractionDone because float keeps only 24 bits of mantissa,
                // so 16777217 would be stored as 16777216. Byte and short values always fit
                // exactly.
                case 1:
                     // FractionDone
                    throw InvalidCast();
                default:
                    base.SetIntByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override Int64 GetLongByIndex(int index)
        {
            switch (index)
            {
                case 0:
                     // State
                    return State;
                case 1:
                     // FractionDone
                    throw NoSuchValue();
                default:
                    return base.GetLongByIndex(index);
            }
        }

        /// <inheritdoc />
        public override void SetLongByIndex(int index, long value)
        {
            switch (index)
            {
                // A long such as 5000000000 does not fit the int State, so it is refused rather
                // than truncated.
                case 0:
                     // State
                    throw InvalidCast();
                case 1:
                     // FractionDone
                    throw InvalidCast();
                default:
                    base.SetLongByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override Single GetFloatByIndex(int index)
        {
            switch (index)
            {
                case 0:
                     // State
                    throw NoSuchValue();
                case 1:
                     // FractionDone
                    return FractionDone;
                default:
                    return base.GetFloatByIndex(index);
            }
        }

        /// <inheritdoc />
        public override void SetFloatByIndex(int index, float value)
        {
            switch (index)
            {
                case 0:
                     // State
                    throw InvalidCast();
                case 1:
                     // FractionDone
                    FractionDone = value;
                    break;
                default:
                    base.SetFloatByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override Double GetDoubleByIndex(int index)
        {
            switch (index)
            {
                // Every int converts exactly to double, so State can be read this way. Writing a
                // double back is refused in SetDoubleByIndex.
                case 0:
                     // State
                    return State;
                case 1:
                     // FractionDone
                    return FractionDone;
                default:
                    return base.GetDoubleByIndex(index);
            }
        }

        /// <inheritdoc />
        public override void SetDoubleByIndex(int index, double value)
        {
            switch (index)
            {
                // A double is refused for both fields. For State it may carry a fraction, and for
                // FractionDone it would have to be narrowed to float.
                case 0:
                     // State
                    throw InvalidCast();
                case 1:
                     // FractionDone
                    throw InvalidCast();
                default:
                    base.SetDoubleByIndex(index, value);
                    break;
            }
        }

        /// <inheritdoc />
        protected override void SetApiEnumByIndex(int index, ApiEnum value)
        {
            switch (index)
            {
                // Neither field of this layer is an enumeration, so both indexes refuse an
                // ApiEnum.
                case 0:
                     // State
                    throw InvalidCast();
                case 1:
                     // FractionDone
                    throw InvalidCast();
                default:
                    base.SetApiEnumByIndex(index, value);
                    break;
            }
        }

        #endregion

        /// <inheritdoc />
        public override object Clone()
        {
            // Nothing field-specific happens here. The cast throws InvalidCastException if
            // base.Clone returns an object that is not an NVProgressState.
            NVProgressState result = (NVProgressState)base.Clone();
            return result;
        }

        #region GetObjectData / Deserialization and Serialization

        /// <inheritdoc />
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Base fields are written first, and DeserializeFields also reads the base first. Keep
            // the keys in both methods identical.
            base.SerializeFields (info, context); 

            info.AddValue("State", _State);
            info.AddValue("FractionDone", _FractionDone);
        }

        /// <inheritdoc />
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            base.DeserializeFields (info, context); 

            // The keys must match those written in SerializeFields. A missing key makes GetInt32
            // or GetSingle throw a SerializationException.
            _State = info.GetInt32("State");
            _FractionDone = info.GetSingle("FractionDone");        
        }

        #endregion

    // ......................... end generated code .....................  
    }
}
