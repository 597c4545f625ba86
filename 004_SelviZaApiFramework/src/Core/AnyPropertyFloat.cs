/*
 * Wraps a single-precision float behind the general property interface, so callers can read and
 * write it through typed accessors. Reads succeed only as object, float or double; the other
 * getters throw NoSuchValue. Writes succeed only from byte, short or float; the other setters
 * throw InvalidCast. Equality, hashing and cloning all work on the one stored value. Serialization
 * goes either through the primitive named-values serializer pair or, for ISerializable formatters,
 * through AnyPropertySerializer.
 */
using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.Exceptions;


namespace SelviZa.ApiFramework.Core {


  #pragma warning disable 612, 618
  [Serializable]
  #pragma warning restore 612, 618
  internal sealed class AnyPropertyFloat : IAnyProperty, ICloneable, IEquatable<IAnyProperty>, ITruncatable, ISerializable, IPrimitiveNamedValuesSerializable {
    #region Class Variables

    /// <summary>
    /// Static, so the type lookup for System.Single runs once and every instance shares it.
    /// </summary>
    private static readonly TypeInfo mTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(System.Single));

    /// <summary>
    /// Holds 0 when the parameterless constructor is used.
    /// </summary>
    private System.Single mValue;

    #endregion

    #region Constructors and Destructor

    public AnyPropertyFloat() {
      // do nothing...
    }

    public AnyPropertyFloat(System.Single value) {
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
      return GetFloat();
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
      // Byte to float widening is exact; for example, 200 is stored as 200.0f.
      mValue = ((System.Single) value);
    }

    public Int16 GetShort() {
      throw AnyPropertyUtilities.NoSuchValue();
    }

    public void SetShort(Int16 value) {
      // Every Int16 value fits exactly in a float, because a float holds all integers up to 2^24
      // without rounding.
      mValue = ((System.Single) value);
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
      return mValue;
    }

    public void SetFloat(Single value) {
      mValue = value;
    }

    public Double GetDouble() {
      // Widening is exact but shows the float's binary value; for example, 0.1f reads back as
      // about 0.10000000149.
      return ((System.Double) mValue);
    }

    public void SetDouble(Double value) {
      throw AnyPropertyUtilities.InvalidCast();
    }

    public Object Clone() {
      // The only instance field is the value, so the clone is fully independent of the original.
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
        AnyPropertyFloat anyProperty = other as AnyPropertyFloat;

        if (anyProperty != null) {
          // Uses float ==, so NaN never equals NaN, and 0.0 equals -0.0.
          return (mValue == anyProperty.mValue);
        }
        // Other implementations are compared through AnyPropertyUtilities.Equals.
        return AnyPropertyUtilities.Equals(this, other);
      }
      return false;
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void Serialize(PrimitiveNamedValuesSerializer serializer) {
      if (serializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer"); }

      // Deserialize must read this back with ReadSingle, keeping the same order.
      serializer.Write(mValue);
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
      if (deserializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer"); }

      mValue = deserializer.ReadSingle();
    }

    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public void GetObjectData(SerializationInfo info, StreamingContext context) {
      // Makes the formatter build an AnyPropertySerializer, not this class, when the data is read
      // back.
      info.SetType(typeof(AnyPropertySerializer));
      AnyPropertySerializer serializer = new AnyPropertySerializer(this);
      serializer.GetObjectData(info, context);
    }

    #endregion

  }


}
