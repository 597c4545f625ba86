#region Using Directives

using System;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.Serialization;
using System.Security.Permissions;

#endregion


namespace SelviZa.ApiFramework.Core
{
/// <summary>
/// a class that can hold a boxed Nullable&lt;Boolean&gt; with full serialization and deserialization support
/// </summary>
internal class AnyValueBoxedBoolean : NVNamedValues.AnyValue
{
    private Boolean? mValue;

    public AnyValueBoxedBoolean()
    { }

    public AnyValueBoxedBoolean(Boolean? value)
    {
        mValue = value;
    }

    #region Public methods

    public override object GetValue()
    {
        return mValue;
    }

    /// <summary>
    /// Null clears the value; anything else goes through SetPrimitive, which calls only the typed
    /// setters this class overrides, boolean.
    /// </summary>
    public override void SetValue(object value)
    {
        if (value == null)
        {
            mValue = null;
            return;
        }
        SetPrimitive(value);
    }

    public override void SetBoolean(bool value)
    {
        mValue = value;
    }

    public override int GetHashCode()
    {
        // Null gets hash 0 to match Equals, where two nulls are equal.
        return mValue == null ? 0 : mValue.Value.GetHashCode();
    }

    public override bool Equals(object obj)
    {
        AnyValueBoxedBoolean anyValue = obj as AnyValueBoxedBoolean;

        if (anyValue != null)
        {
            // The == covers both-null and equal values; two null instances compare equal.
            return mValue == anyValue.mValue || (mValue != null && mValue.Equals(anyValue.mValue));
        }
        return false;
    }
    #endregion


    #region Serializable Members
    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name)
    {
        // The nullable is written as is, so null is stored as a null entry under the name.
        info.AddValue(name.ToString(), mValue);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
    public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name)
    {
        // The key must be the same name Serialize used; a missing name throws
        // SerializationException.
        mValue = (Boolean?)info.GetValue(name.ToString(), typeof(Boolean?));
    }
    #endregion
}
}
