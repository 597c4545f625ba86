using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Core {

  /// <summary>
  /// Holds a list of values as a property value.
  /// </summary>
  [Serializable]
  internal sealed class AnyPropertyValues : IAnyProperty, ICloneable, IEquatable<IAnyProperty>, ITruncatable, ISerializable, IPrimitiveNamedValuesSerializable {

    private readonly TypeInfo mTypeInfo;

    /// <summary>
    /// This is null when the property is built from the descriptor alone; Deserialize then makes a
    /// default list.
    /// </summary>
    private IEnumerable mValue;

    public AnyPropertyValues(TypeInfo typeInfo) {
      mTypeInfo = typeInfo;
    }

    public AnyPropertyValues(TypeInfo typeInfo, IEnumerable value) {
      mTypeInfo = typeInfo;
      // The list is kept by reference, so later changes the caller makes to it show through this
      // property.
      mValue = value;
    }

    public TypeInfo TypeInfo {
      get {
        return mTypeInfo;
      }
    }

    public object GetObject() {
      // This returns the held list itself, not a copy.
      return mValue;
    }

    public NVPrimitiveNamedValues GetNamedValues() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetNamedValues(NVPrimitiveNamedValues value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public IEnumerable GetValues() {
      return mValue;
    }

    public void SetValues(IEnumerable value) {
      mValue = value;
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
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetInt(Int32 value) {
      throw AnyPropertyUtilities.InvalidCast();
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
      // Unlike the primitive kinds, this builds a new property around ObjectUtilities' copy of the
      // list, keeping the same descriptor.
      return new AnyPropertyValues(mTypeInfo, (IEnumerable)ObjectUtilities.Clone(mValue));
    }

    public override Int32 GetHashCode() {
      // This hashes through ObjectUtilities, while Equals goes through AnyPropertyUtilities.
      return ObjectUtilities.GetHashCode(mValue);
    }

    public override Boolean Equals(Object obj) {
      return Equals(obj as IAnyProperty);
    }

    public Boolean Equals(IAnyProperty other) {
      return AnyPropertyUtilities.Equals(this, other);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void Serialize(PrimitiveNamedValuesSerializer serializer) {
      if (serializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer"); }

      serializer.Write(mValue);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
      if (deserializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer"); }

      // The values are read in place, so an empty property first gets a default list of the
      // type's length.
      if (mValue == null) {
        // The descriptor must carry a length here; it sets how many default entries the new list
        // gets.
        mValue = ValueTypeCollectionBuilder.CreateDefaultPrimitiveList(mTypeInfo, mTypeInfo.Length.Value);
      }
      // This reads into the existing list, so a list set earlier is filled rather than replaced.
      deserializer.Read(mValue);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      // Deserialization rebuilds through AnyPropertySerializer, which restores the list with
      // SetValues.
      info.SetType(typeof(AnyPropertySerializer));
      AnyPropertySerializer serializer = new AnyPropertySerializer(this);
      serializer.GetObjectData(info, context);
    }
  }
}
