/*
 * Holds a nullable double for the named-values value model, widening short, int, byte and float
 * inputs to double. It writes or reads that one value in a SerializationInfo under the string form
 * of a caller-given Identifier. Equality and hashing look only at the stored value, and null
 * hashes to zero.
 */
#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;

#endregion



namespace SelviZa.ApiFramework.Core
{
/// <summary>
/// a class that can hold a boxed Nullable&lt;double&gt; with full serialization and deserialization support
/// </summary>
internal class AnyValueBoxedDouble : NVNamedValues.AnyValue
{
    private double? mValue;

    public AnyValueBoxedDouble()
    { }

    public AnyValueBoxedDouble(double? value)
    {
        mValue = value;
    }

    #region Public methods

    public override object GetValue()
    {
        return mValue;
    }

    public override void SetValue(object value)
    {
        // A null clears the stored value, so GetValue then returns null; any other value goes to
        // the inherited SetPrimitive.
        if (value == null)
        {
            mValue = null;
            return;
        }
        SetPrimitive(value);
    }

    public override void SetShort(Int16 value)
    {
        mValue = (double)value;
    }

    public override void SetInt(Int32 value)
    {
        mValue = (double)value;
    }

    public override void SetByte(byte value)
    {
        mValue = (double)value;
    }

    /// <summary>
    /// Widening from float is exact, but the stored double keeps the float's rounding, so 0.1f
    /// becomes 0.100000001490116... rather than 0.1.
    /// </summary>
    public override void SetFloat(float value)
    {
        mValue = (double)value;
    }

    public override void SetDouble(double value)
    {
        mValue = value;
    }

    public override int GetHashCode()
    {
        // Null hashes to 0, the same as a stored value whose hash is 0, so the two share a bucket
        // while Equals still tells them apart.
        return mValue == null ? 0 : mValue.Value.GetHashCode();
    }

    public override bool Equals(object obj)
    {
        AnyValueBoxedDouble anyValue = obj as AnyValueBoxedDouble;

        if (anyValue != null)
        {
            // Nullable == is true when both are null or both hold equal values; the Equals call
            // adds NaN, which == never matches but double.Equals treats as equal to NaN.
            return (mValue == anyValue.mValue || (mValue != null && mValue.Equals(anyValue.mValue)));
        }
        return false;
    }
    #endregion


    #region Serializable Members
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
    {
        // The nullable is written as it is, so a null survives the round trip through Deserialize,
        // which reads the same key and type.
        info.AddValue(name.ToString(), mValue);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
    {
        mValue = (double?)info.GetValue(name.ToString(), typeof(double?));
    }
    #endregion
}
}
