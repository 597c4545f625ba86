using System;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;

using TypeCode = System.TypeCode;
using IFormatProvider = System.IFormatProvider;
using Convert = System.Convert;
using DateTime = System.DateTime;
using Type = System.Type;

namespace SelviZa.ApiFramework.Core
{
    // ......................... begin generated code .....................  

    /// <summary>
    /// The API kernel type for enumerations. 
    /// </summary>
    [Serializable]
    [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ApiEnum", TypeCategory.Enumeration, null)]
    public struct ApiEnum : System.IEquatable<ApiEnum>, System.IComparable<ApiEnum>, IConvertible
    {
        /// <summary>The 32-bit signed ordinal</summary>
        private readonly int _Value;

        /// <summary>
        /// Read-only access to the 32-bit signed ordinal value
        /// </summary>
        public int Value { get { return _Value; } }

        /// <summary>
        /// Ad-hoc constructs an unnamed valid enumeration instance. 
        /// </summary>
        /// <seealso cref="ApiEnum(Int32,TypeInfo)"/>
        public ApiEnum(Int32 value)
        {
            // There is no range or type check here, so any int is accepted, including negatives.
            // default(ApiEnum) also holds ordinal 0.
            _Value = value;
        }

        /// <summary>
        /// Constructs an enumeration from a 32-bit value and corresponding 
        /// type information. 
        /// </summary>
        /// <param name="value">Value of the enumeration (32 bits, unsigned)</param>
        /// <param name="type">The enumeration type information</param>
        /// <exception cref="IllegalArgumentException">The value part is outside the valid range for the enumeration. 
        /// The range is {x:0&lt;=x&lt;=maxValue}. </exception>
        /// <exception cref="IllegalArgumentException">The type information argument is not valid </exception>
        /// <seealso cref="ApiEnum(Int32)"/>
        public ApiEnum(Int32 value, TypeInfo type)
        {
            // This check comes first because the next test reads members of type.
            if (type == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("type");
            }

            // MaxValue must be present. A lifted comparison against null is always false, so
            // without this test the upper bound below would never reject a value.
            if ((type.TypeCategory != TypeCategory.Enumeration) || (type.MaxValue == null))
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("type");
            }

            // The accepted range is 0 to MaxValue inclusive. With MaxValue 3, the values 0 to 3
            // pass, while -1 and 4 throw.
            if (value < 0 || type.MaxValue < value)
            {
                throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("value");
            }
            _Value = value;
        }

        /// <inheritdoc />
        public override Int32 GetHashCode()
        {
            // Only the ordinal is hashed, which keeps the hash consistent with Equals.
            return _Value.GetHashCode();
        }

        /// <inheritdoc />
        public bool Equals(ApiEnum other)
        {
            // Only the ordinal is compared. No type information is stored, so equal ordinals from
            // different enumeration types compare as equal.
            return other._Value == _Value;
        }

        /// <inheritdoc />
        public override bool Equals(Object obj)
        {
            // A boxed int with the same ordinal gives false, and so does null. Only a boxed
            // ApiEnum can match.
            return (obj is ApiEnum) && Equals((ApiEnum)obj);
        }

        /// <inheritdoc />
        public static bool operator ==(ApiEnum lhs, ApiEnum rhs)
        {
            return lhs._Value == rhs._Value;
        }

        /// <inheritdoc />
        public static bool operator !=(ApiEnum lhs, ApiEnum rhs)
        {
            return lhs._Value != rhs._Value;
        }

        /// <inheritdoc />
        public Int32 CompareTo(ApiEnum other)
        {
            // Ordinals from the validating constructor are all non-negative, so their difference
            // stays within int. For example, 2 against 5 gives -3.
            return Value - other.Value;
        }

        /// <inheritdoc />
        public TypeCode GetTypeCode() { return TypeCode.Int32; }
        /// <inheritdoc />
        public Boolean ToBoolean(IFormatProvider provider) { return Convert.ToBoolean(_Value, provider); }
        /// <inheritdoc />
        public Byte ToByte(IFormatProvider provider) { return Convert.ToByte(_Value, provider); }
        /// <inheritdoc />
        public Char ToChar(IFormatProvider provider) { return Convert.ToChar(_Value, provider); }
        /// <inheritdoc />
        public DateTime ToDateTime(IFormatProvider provider) { return Convert.ToDateTime(_Value, provider); }
        /// <inheritdoc />
        public Decimal ToDecimal(IFormatProvider provider) { return Convert.ToDecimal(_Value, provider); }
        /// <inheritdoc />
        public Double ToDouble(IFormatProvider provider) { return Convert.ToDouble(_Value, provider); }
        /// <inheritdoc />
        public Int16 ToInt16(IFormatProvider provider) { return Convert.ToInt16(_Value, provider); }
        /// <inheritdoc />
        public Int32 ToInt32(IFormatProvider provider) { return Convert.ToInt32(_Value, provider); }
        /// <inheritdoc />
        public Int64 ToInt64(IFormatProvider provider) { return Convert.ToInt64(_Value, provider); }
        /// <inheritdoc />
        public SByte ToSByte(IFormatProvider provider) { return Convert.ToSByte(_Value, provider); }
        /// <inheritdoc />
        public Single ToSingle(IFormatProvider provider) { return Convert.ToSingle(_Value, provider); }
        /// <inheritdoc />
        public string ToString(IFormatProvider provider) { return Convert.ToString(_Value, provider); }
        /// <inheritdoc />
        public Object ToType(Type conversionType, IFormatProvider provider) { return Convert.ChangeType(_Value, conversionType, provider); }
        /// <inheritdoc />
        public UInt16 ToUInt16(IFormatProvider provider) { return Convert.ToUInt16(_Value, provider); }
        /// <inheritdoc />
        public UInt32 ToUInt32(IFormatProvider provider) { return Convert.ToUInt32(_Value, provider); }
        /// <inheritdoc />
        public UInt64 ToUInt64(IFormatProvider provider) { return Convert.ToUInt64(_Value, provider); }
    // ......................... end generated code .....................  
    }
}
