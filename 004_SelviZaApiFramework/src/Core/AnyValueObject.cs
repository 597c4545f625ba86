using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Core
{
  /// <summary>
  /// This is one "plausible" implementation of the AnyValue.
  /// 
  /// Why not use objects? This one allows easy addition of new data types.
  /// Specific data types can improve frequent read accesses drastically
  /// ignoring boxing and unboxing of primitive types.  This can probably
  /// lead to a performance improvement of double access speed.
  /// 
  /// However, this is only valid for user defined types for other types
  /// of objects like API enumerations, a new AnyValue implementation must
  /// be created which stores the value in an API enum instance.
  /// </summary>
  class AnyValueObject : NVNamedValues.AnyValue {

    /// <summary>
    /// One boxed object holds every kind of value; a setter replaces whatever type was stored
    /// before.
    /// </summary>
    private Object mValue = null;

    public AnyValueObject() {
    }


    public AnyValueObject(Object value) {
      mValue = value;
    }

    public override Object GetValue() {
      return mValue;
    }

    public override void SetValue(Object value) {
      mValue = value;
    }

    public override void SetBoolean(bool value) {
      mValue = value;
    }

    public override void SetChar(char value) {
      mValue = value;
    }

    public override void SetShort(short value) {
      mValue = value;
    }

    public override void SetInt(int value) {
      mValue = value;
    }

    public override void SetLong(long value) {
      mValue = value;
    }

    public override void SetByte(byte value) {
      mValue = value;
    }

    public override void SetFloat(float value) {
      mValue = value;
    }

    public override void SetDouble(double value) {
      mValue = value;
    }

    public override Object Clone() {
      AnyValueObject clone = (AnyValueObject) MemberwiseClone();
      // The copy takes a cloned value, so the clone and the source never share one mutable value.
      clone.mValue = ObjectUtilities.Clone(mValue);
      return clone;
    }

    public override int GetHashCode() {
      return ObjectUtilities.GetHashCode(mValue);
    }

    /// <summary>
    /// Two holders are equal when both values are null or when the stored value's Equals accepts
    /// the other's; any other kind of object is never equal.
    /// </summary>
    public override bool Equals(Object obj) {
      if (Object.ReferenceEquals(obj, this)) {
        return true;
      }
      AnyValueObject value = obj as AnyValueObject;
      if (value != null) {
        if (mValue != null) {
          return mValue.Equals(value.mValue);
        } else if (value.mValue != null) {
          // mValue == null and value.mValue != null
          return false;
        }
        return true;
      }
      return false;
    }

    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void Serialize(SerializationInfo info, StreamingContext context, Identifier name) {
      // The value is stored under the field's name, so names must be unique within one record.
      info.AddValue(name.ToString(), mValue);
    }

    [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void Deserialize(SerializationInfo info, StreamingContext context, Identifier name) {
      // The value is read back as a plain object, so its runtime type is whatever the serializer
      // restored.
      mValue = info.GetValue(name.ToString(), typeof(Object));
    }
  }
}
