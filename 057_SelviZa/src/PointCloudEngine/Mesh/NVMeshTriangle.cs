using System;
using System.Collections;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;

namespace SelviZa.PointCloudEngine.Mesh {
/**
 * <summary>
 * Mesh triangle
 * </summary>
 * <version>1.0.0</version>
 */
[Serializable]
[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
#pragma warning disable 0436
[TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.Mesh.MeshTriangle", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
public class NVMeshTriangle : NVPrimitiveNamedValues {
#pragma warning restore 0436
  private static readonly TypeInfo _DefaultTypeInfo    = TypeInfoFactory.GetTypeInfo(typeof(NVMeshTriangle));
  private static readonly Hashtable       _Indexes;

  private NVPrimitiveNamedValuesEx _Vertex0;
  private NVPrimitiveNamedValuesEx _Vertex1;
  private NVPrimitiveNamedValuesEx _Vertex2;

  /// <summary>
  /// This maps each field name to its position in the type info's field list, so lookups by name
  /// can be turned into the index-based accessors below. It depends on the field order in the type
  /// info matching the index cases used throughout this class.
  /// </summary>
  static NVMeshTriangle() {
    // create indexes
    _Indexes = new Hashtable();
    var count = _DefaultTypeInfo.Fields.Count;
    for(int i = 0; i < count; i++)
      _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
  }

  protected override Hashtable Indexes => _Indexes;

  /**
   * <summary>
   * Constructor.
   * </summary>
   * <version>1.0.0</version>
   **/
  public NVMeshTriangle() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }
  public NVMeshTriangle(TypeInfo typeInfo) : this(typeInfo, false) { }
  /// <summary>
  /// The fromSubclass flag is not passed to the base; the base always receives true. Each vertex
  /// starts as a default record of the vertex type in the type info, so a new triangle can be
  /// read in place.
  /// </summary>
  protected NVMeshTriangle(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
    _Vertex0 = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(typeInfo.Fields[0].Type);
    _Vertex1 = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(typeInfo.Fields[1].Type);
    _Vertex2 = (NVPrimitiveNamedValuesEx)NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(typeInfo.Fields[2].Type);
  }

  /**
   * <summary>
   * Field Vertex0.
   * </summary>
   * <version>v6.5</version>
   **/
#pragma warning disable 0436
  [Field("Vertex0", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx", false)]
  public NVPrimitiveNamedValuesEx Vertex0 {
#pragma warning restore 0436
    get => _Vertex0;
    set { _Vertex0 = value; }
  }

  /**
   * <summary>
   * Field Vertex1.
   * </summary>
   * <version>v6.5</version>
   **/
#pragma warning disable 0436
  [Field("Vertex1", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx", false)]
  public NVPrimitiveNamedValuesEx Vertex1 {
#pragma warning restore 0436
    get => _Vertex1;
    set { _Vertex1 = value; }
  }

  /**
   * <summary>
   * Field Vertex2.
   * </summary>
   * <version>v6.5</version>
   **/
#pragma warning disable 0436
  [Field("Vertex2", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx", false)]
  public NVPrimitiveNamedValuesEx Vertex2 {
#pragma warning restore 0436
    get => _Vertex2;
    set { _Vertex2 = value; }
  }

  /**
   * <summary>
   * Gets a value by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <returns>The value as an Object instance or subclass.</returns>
   * <version>v6.5</version>
   */
  public override object GetValueByIndex(int index) {
    switch(index) {
      // Indexes 0 to 2 are the vertices. Any other index is passed to the base, which handles
      // headers and indexes out of range.
      case 0: return Vertex0;
      case 1: return Vertex1;
      case 2: return Vertex2;
      default: return base.GetValueByIndex(index);
    }
  }

  /**
   * <summary>
   * Sets a value by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value to be set.</param>
   * <version>v6.5</version>
   */
  public override void SetValueByIndex(int index, object value) {
    switch(index) {
      // A value that is not of the vertex type throws InvalidCastException. A null value is
      // accepted and clears the vertex.
      case 0: Vertex0 = (NVPrimitiveNamedValuesEx)value; break;
      case 1: Vertex1 = (NVPrimitiveNamedValuesEx)value; break;
      case 2: Vertex2 = (NVPrimitiveNamedValuesEx)value; break;
      default: base.SetValueByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Gets a boolean by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <returns>The value.</returns>
   * <version>v6.5</version>
   */
  public override bool GetBooleanByIndex(int index) {
    switch(index) {
      // The vertices are records, not primitive values, so reading them as any primitive type
      // throws. The same applies to the other typed getters below.
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetBooleanByIndex(index);
    }
  }

  /**
   * <summary>
   * Sets a boolean by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value to be set.</param>
   * <version>v6.5</version>
   */
  public override void SetBooleanByIndex(int index, bool value) {
    switch(index) {
      // Writing a primitive into a vertex field is rejected as a type mismatch. The other typed
      // setters below follow the same rule.
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetBooleanByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Gets a character by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <returns>The value.</returns>
   * <version>v6.5</version>
   */
  public override char GetCharByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetCharByIndex(index);
    }
  }

  /**
   * <summary>
   * Sets a character by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value to be set.</param>
   * <version>v6.5</version>
   */
  public override void SetCharByIndex(int index, char value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetCharByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Gets a byte by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <returns>The value.</returns>
   * <version>v6.5</version>
   */
  public override byte GetByteByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetByteByIndex(index);
    }
  }

  /**
   * <summary>
   * Sets a byte by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value.</param>
   * <version>v6.5</version>
   */
  public override void SetByteByIndex(int index, byte value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetByteByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Gets a short integer by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <returns>The value.</returns>
   * <version>v6.5</version>
   */
  public override short GetShortByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetShortByIndex(index);
    }
  }

  /**
   * <summary>
   * Sets a short integer by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value to be set.</param>
   * <version>v6.5</version>
   */
  public override void SetShortByIndex(int index, short value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetShortByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Gets an integer by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <returns>The value.</returns>
   * <version>v6.5</version>
   */
  public override int GetIntByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetIntByIndex(index);
    }
  }

  /**
   * <summary>
   * Sets an integer by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value to be set.</param>
   * <version>v6.5</version>
   */
  public override void SetIntByIndex(int index, int value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetIntByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Gets a long integer by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <returns>The value.</returns>
   * <version>v6.5</version>
   */
  public override long GetLongByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetLongByIndex(index);
    }
  }

  /**
   * <summary>
   * Sets a long integer by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value to be set.</param>
   * <version>v6.5</version>
   */
  public override void SetLongByIndex(int index, long value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetLongByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Gets a float by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <returns>The value.</returns>
   * <version>v6.5</version>
   */
  public override float GetFloatByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetFloatByIndex(index);
    }
  }

  /**
   * <summary>
   * Sets a float by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value to be set.</param>
   * <version>v6.5</version>
   */
  public override void SetFloatByIndex(int index, float value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetFloatByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Gets a double by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <returns>The value.</returns>
   * <version>v6.5</version>
   */
  public override double GetDoubleByIndex(int index) {
    switch(index) {
      case 0: throw NoSuchValue();
      case 1: throw NoSuchValue();
      case 2: throw NoSuchValue();
      default: return base.GetDoubleByIndex(index);
    }
  }

  /**
   * <summary>
   * Sets a double by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value to be set.</param>
   * <version>v6.5</version>
   */
  public override void SetDoubleByIndex(int index, double value) {
    switch(index) {
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetDoubleByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Sets a ApiEnum by field index.
   * </summary>
   * <param name="index">The index of the field.</param>
   * <param name="value">The value to be set.</param>
   * <version>v6.5</version>
   */
  protected override void SetApiEnumByIndex(int index, ApiEnum value) {
    switch(index) {
      // An ApiEnum cannot be stored in a vertex field either.
      case 0: throw InvalidCast();
      case 1: throw InvalidCast();
      case 2: throw InvalidCast();
      default: base.SetApiEnumByIndex(index, value); break;
    }
  }

  /**
   * <summary>
   * Clone function, each instance clones itself.
   * </summary>
   * <returns>The cloned instance.</returns>
   * <version>1.0.0</version>
   **/
  public override object Clone() {
    // The base clone copies the references, so each non-null vertex is cloned again here. Without
    // this, the copy and the original would share and change the same vertex records. Null
    // vertices stay null in the copy.
    var result = (NVMeshTriangle)base.Clone();

    if(_Vertex0 != null)
      result._Vertex0 = (NVPrimitiveNamedValuesEx)_Vertex0.Clone();

    if(_Vertex1 != null)
      result._Vertex1 = (NVPrimitiveNamedValuesEx)_Vertex1.Clone();

    if(_Vertex2 != null)
      result._Vertex2 = (NVPrimitiveNamedValuesEx)_Vertex2.Clone();

    return result;
  }

  /**
   * <summary>
   * Implementation of ISerializable/SerializeFields.
   * This function is not intended to be called directly,
   * but it is called from GetObjectData().
   * </summary>
   * <remarks>
   * Not all of your data fields may be located in this class: therefore call SerializeFields of your base class.
   * This class is serializable: while performing a field update, don't forget
   * to update SerializeFields() and DeserializeFields() if you remove or add new fields.
   * </remarks>
   * <version>1.0.0</version>
   * <security>linked permissionset="SerializationFormatter"</security>
   **/
  [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void SerializeFields(SerializationInfo info, StreamingContext context) {
    base.SerializeFields(info, context);
    // The keys "Vertex0" to "Vertex2" must match the ones read in DeserializeFields, or older
    // saved data will not load.
    info.AddValue("Vertex0", _Vertex0);
    info.AddValue("Vertex1", _Vertex1);
    info.AddValue("Vertex2", _Vertex2);
  }

  /**
   * <summary>
   * Restores the fields from SerializationInfo.  While performing a field update, don't forget
   * to update SerializeFields() and DeserializeFields() if you remove or add new fields.
   * </summary>
   * <param name="info">SerializationInfo to retrieve data from.</param>
   * <param name="context">StreamingContext describing the source and destination of the serialized stream.</param>
   * <version>1.0.0</version>
   * <security>linked permissionset="SerializationFormatter"</security>
   **/
  [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
    base.DeserializeFields(info, context);
    // Each key must be present in the info, or GetValue throws. The cast expects the stored value
    // to be of the vertex type, or null.
    _Vertex0 = (NVPrimitiveNamedValuesEx)info.GetValue("Vertex0", typeof(NVPrimitiveNamedValuesEx));
    _Vertex1 = (NVPrimitiveNamedValuesEx)info.GetValue("Vertex1", typeof(NVPrimitiveNamedValuesEx));
    _Vertex2 = (NVPrimitiveNamedValuesEx)info.GetValue("Vertex2", typeof(NVPrimitiveNamedValuesEx));
  }

  /**
   * <summary>
   * Serializes the NamedValues to the PrimitiveNamedValuesSerializer.
   * </summary>
   * <param name="serializer">The serializer.</param>
   * <version>v6.5</version>
   * <security>linked permissionset="SerializationFormatter"</security>
   */
  [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
    base.Serialize(serializer);
    // The write order here must stay the same as the read order in Deserialize.
    serializer.Write(_Vertex0);
    serializer.Write(_Vertex1);
    serializer.Write(_Vertex2);
  }

  /**
   * <summary>
   * Deserializes the NamedValues from the PrimitiveNamedValuesDeserializer.
   * </summary>
   * <param name="deserializer">The deserializer.</param>
   * <version>v6.5</version>
   * <security>linked permissionset="SerializationFormatter"</security>
   */
  [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
    base.Deserialize(deserializer);
    // Read takes the current field instance, not a new one, so each vertex is filled in place. The
    // order must match Serialize: base data first, then Vertex0, Vertex1, Vertex2.
    deserializer.Read(_Vertex0);
    deserializer.Read(_Vertex1);
    deserializer.Read(_Vertex2);
  }

  /**
   * <summary>
   * Serializes the NamedValues by field index.
   * </summary>
   * <param name="serializer">The serializer.</param>
   * <param name="index">The field index.</param>
   * <version>v6.5</version>
   * <security>linked permissionset="SerializationFormatter"</security>
   */
  [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {

    // headers serialized individually
    if(index < 0) {
      base.SerializeByIndex(serializer, index);
      return;
    }

    switch(index) {
      // The index numbers here must match the indexes in the Field attributes and in
      // GetValueByIndex.
      case 0: serializer.Write(_Vertex0); break;
      case 1: serializer.Write(_Vertex1); break;
      case 2: serializer.Write(_Vertex2); break;
      default: throw IndexOutOfBounds(index);
    }
  }

  /**
   * <summary>
   * Deserializes the NamedValues by field index.
   * </summary>
   * <param name="deserializer">The deserializer.</param>
   * <param name="index">The field index.</param>
   * <version>v6.5</version>
   * <security>linked permissionset="SerializationFormatter"</security>
   */
  [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
  public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {

    // headers serialized individually
    if(index < 0) {
      base.DeserializeByIndex(deserializer, index);
      return;
    }

    switch(index) {
      // Like Deserialize, this reads into the existing vertex instance. Only 0 to 2 are field
      // indexes here. Any higher index throws, and negative indexes go to the base headers.
      case 0: deserializer.Read(_Vertex0); break;
      case 1: deserializer.Read(_Vertex1); break;
      case 2: deserializer.Read(_Vertex2); break;
      default: throw IndexOutOfBounds(index);
    }
  }

  /**
   * <summary>
   * Serializes the NamedValues fields within the specified index range.
   * </summary>
   * <param name="serializer">The serializer.</param>
   * <param name="start">The index of the first field to serialize.</param>
   * <param name="end">The index of the last field to serialize.</param>
   * <version>v6.5</version>
   */
  protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
    // Negative indexes belong to the base class headers, so the base handles that part, clamped so
    // it never goes past -1, and then field writing starts at field 0. For example, start -2 and
    // end 1 lets the base write -2 to -1, then Vertex0 and Vertex1 are written here.
    if(start < 0) {
      base.InnerSerializeByIndexRange(serializer, start, end < 0 ? end : -1);
      start = 0;
    }

    // A start above the end writes nothing. A range made only of header indexes also writes
    // nothing here, because start is 0 and end is negative.
    if(end >= start) {
      // Each case falls through to the following vertices until the end index is reached, so
      // fields always go out in index order. Any start of 2 or more writes only Vertex2, and an
      // end past 2 stops at Vertex2.
      switch(start) {
        case 0:
          serializer.Write(_Vertex0);
          if(end == 0) break;
          serializer.Write(_Vertex1);
          if(end == 1) break;
          serializer.Write(_Vertex2); 
          break;
        case 1:
          serializer.Write(_Vertex1);
          if(end == 1) break;
          serializer.Write(_Vertex2); 
          break;
        default:
          serializer.Write(_Vertex2); break;
      }
    }
  }

  /**
   * <summary>
   * Deserializes the NamedValues fields within the specified index range.
   * </summary>
   * <param name="deserializer">The deserializer.</param>
   * <param name="start">The index of the first field to deserialize.</param>
   * <param name="end">The index of the last field to deserialize.</param>
   * <version>v6.5</version>
   */
  protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
    // This mirrors InnerSerializeByIndexRange step for step. The header part and the vertex part
    // must be read in the same order and over the same ranges as they were written, or later
    // fields will be misread.
    if(start < 0) {
      base.InnerDeserializeByIndexRange(deserializer, start, end < 0 ? end : -1);
      start = 0;
    }

    // A start above the end reads nothing. A start of 2 or more reads only Vertex2, and an end
    // past 2 stops at Vertex2.
    if(end >= start) {
      switch(start) {
        case 0:
          deserializer.Read(_Vertex0);
          if(end == 0) break;
          deserializer.Read(_Vertex1);
          if(end == 1) break;
          deserializer.Read(_Vertex2); 
          break;
        case 1:
          deserializer.Read(_Vertex1);
          if(end == 1) break;
          deserializer.Read(_Vertex2); 
          break;
        default:
          deserializer.Read(_Vertex2); break;
      }
    }
  }

}
}
