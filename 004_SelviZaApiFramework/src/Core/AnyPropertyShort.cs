using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.Exceptions;


namespace SelviZa.ApiFramework.Core {


  #pragma warning disable 612, 618
  [Serializable]
  #pragma warning restore 612, 618
  /// <summary>
  /// Holds a short property value; it reads widened to the larger number types and takes bytes.
  /// </summary>
  internal sealed class AnyPropertyShort : IAnyProperty, ICloneable, IEquatable<IAnyProperty>, ITruncatable, ISerializable, IPrimitiveNamedValuesSerializable {
    #region Class Variables

    /// <summary>
    /// One type descriptor is shared by all instances.
    /// </summary>
    private static readonly TypeInfo mTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(System.Int16));

    private System.Int16 mValue;

    #endregion

    #region Constructors and Destructor

    public AnyPropertyShort() {
      // do nothing...
    }

    public AnyPropertyShort(System.Int16 value) {
      mValue = value;
    }

    #endregion

    #region Methods

    public TypeInfo TypeInfo {
      get {
        return mTypeInfo;
      }
    }

    public object GetObject() {
      return GetShort();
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
      mValue = value;
    }

    public Int16 GetShort() {
      return mValue;
    }

    public void SetShort(Int16 value) {
      mValue = value;
    }

    public Int32 GetInt() {
      return ((Int32) mValue);
    }

    public void SetInt(Int32 value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Int64 GetLong() {
      return ((Int64) mValue);
    }

    public void SetLong(Int64 value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Single GetFloat() {
      return ((Single) mValue);
    }

    public void SetFloat(Single value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Double GetDouble() {
      return ((Double) mValue);
    }

    public void SetDouble(Double value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Object Clone() {
      // A shallow copy is a full copy because the only field is a value type.
      return MemberwiseClone();
    }

    public override Int32 GetHashCode() {
      return mValue.GetHashCode();
    }

    public override Boolean Equals(Object obj) {
      return Equals(obj as IAnyProperty);
    }

    public Boolean Equals(IAnyProperty other) {
      if (other != null) {
        AnyPropertyShort anyProperty = other as AnyPropertyShort;

        if (anyProperty != null) {
          return (mValue == anyProperty.mValue);
        }
        // Other property kinds are compared by the shared rule instead.
        return AnyPropertyUtilities.Equals(this, other);
      }
      return false;
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void Serialize(PrimitiveNamedValuesSerializer serializer) {
      if (serializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer"); }

      // This writes an Int16, which must match the ReadInt16 in Deserialize to keep the stream in
      // step.
      serializer.Write(mValue);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
      if (deserializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer"); }

      mValue = deserializer.ReadInt16();
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      // The formatter records AnyPropertySerializer as the stored type, so deserialization
      // rebuilds through that class rather than through a constructor here.
      info.SetType(typeof(AnyPropertySerializer));
      AnyPropertySerializer serializer = new AnyPropertySerializer(this);
      serializer.GetObjectData(info, context);
    }

    #endregion

  }


}
