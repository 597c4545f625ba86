using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core {

  /// <summary>
  /// Holds an enumeration property value; its number reads and writes as an int, checked against
  /// the enumeration's range.
  /// </summary>
  [Serializable]
  internal sealed class AnyPropertyEnum : IAnyProperty, ICloneable, IEquatable<IAnyProperty>, ITruncatable, ISerializable, IPrimitiveNamedValuesSerializable {

    /// <summary>
    /// This is set per instance from the constructor, unlike the primitive kinds, which share one
    /// static descriptor.
    /// </summary>
    private readonly TypeInfo mTypeInfo;

    /// <summary>
    /// The one-argument constructor leaves this at the default ApiEnum, which has not gone through
    /// the range check.
    /// </summary>
    private ApiEnum mValue;

    public AnyPropertyEnum(TypeInfo typeInfo) {
      mTypeInfo = typeInfo;
    }

    public AnyPropertyEnum(TypeInfo typeInfo, ApiEnum value) {
      mTypeInfo = typeInfo;
      // The value is checked against the range of the enumeration.
      mValue = new ApiEnum(value.Value, typeInfo);
    }

    public TypeInfo TypeInfo {
      get {
        return mTypeInfo;
      }
    }

    /// <summary>
    /// This returns the ApiEnum itself, not its number; AnyPropertySerializer casts it back to
    /// ApiEnum.
    /// </summary>
    public object GetObject() {
      return mValue;
    }

    public NVPrimitiveNamedValues GetNamedValues() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetNamedValues(NVPrimitiveNamedValues value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public IEnumerable GetValues() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetValues(IEnumerable value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Boolean GetBoolean() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetBoolean(Boolean value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Char GetChar() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetChar(Char value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Byte GetByte() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetByte(Byte value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Int16 GetShort() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetShort(Int16 value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Int32 GetInt() {
      // This is the only typed read that works, and it returns the enumeration's number.
      return mValue.Value;
    }

    public void SetInt(Int32 value) {
      // The value is rebuilt with this property's descriptor, so each write is checked against its
      // range.
      mValue = new ApiEnum(value, mTypeInfo);
    }

    public Int64 GetLong() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetLong(Int64 value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Single GetFloat() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetFloat(Single value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Double GetDouble() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetDouble(Double value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Object Clone() {
      // The type description is shared; the value is a value type.
      return MemberwiseClone();
    }

    public override Int32 GetHashCode() {
      return mValue.GetHashCode();
    }

    public override Boolean Equals(Object obj) {
      return Equals(obj as IAnyProperty);
    }

    public Boolean Equals(IAnyProperty other) {
      // This always goes through the shared rule, even between two enumeration properties.
      return AnyPropertyUtilities.Equals(this, other);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void Serialize(PrimitiveNamedValuesSerializer serializer) {
      if (serializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer"); }

      // This writes an ApiEnum, which must match the ReadApiEnum in Deserialize to keep the stream
      // in step.
      serializer.Write(mValue);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
      if (deserializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer"); }

      mValue = deserializer.ReadApiEnum();
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      // Deserialization rebuilds through AnyPropertySerializer, which restores the number with
      // SetInt.
      info.SetType(typeof(AnyPropertySerializer));
      AnyPropertySerializer serializer = new AnyPropertySerializer(this);
      serializer.GetObjectData(info, context);
    }
  }
}
