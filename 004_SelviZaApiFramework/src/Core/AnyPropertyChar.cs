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
  /// Holds a char property value; it reads and writes as a char only.
  /// </summary>
  internal sealed class AnyPropertyChar : IAnyProperty, ICloneable, IEquatable<IAnyProperty>, ITruncatable, ISerializable, IPrimitiveNamedValuesSerializable {
    #region Class Variables

    /// <summary>
    /// One type descriptor is shared by all instances.
    /// </summary>
    private static readonly TypeInfo mTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(System.Char));

    private System.Char mValue;

    #endregion

    #region Constructors and Destructor

    public AnyPropertyChar() {
      // do nothing...
    }

    public AnyPropertyChar(System.Char value) {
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
      return GetChar();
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
      return mValue;
    }

    public void SetChar(Char value) {
      mValue = value;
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
        AnyPropertyChar anyProperty = other as AnyPropertyChar;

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

      // This writes a Char, which must match the ReadChar in Deserialize to keep the stream in
      // step.
      serializer.Write(mValue);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
      if (deserializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer"); }

      mValue = deserializer.ReadChar();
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
