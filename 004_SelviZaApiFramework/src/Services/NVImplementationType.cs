/*
 * Holds an implementation type record made of two named values: a type name identifier and a
 * collection of version identifiers. It exposes them to the generic named-values machinery of its
 * base class by position and by name. A static constructor reads this type's metadata once and
 * builds a shared name-to-position table, which the Indexes property returns. Positions 0 and 1
 * belong to this class, and every indexed accessor handles those two and passes any other position
 * to the base. Only object-typed access works for these fields; every primitive-typed accessor
 * rejects them. Clone and the serialization pair run the base version first and then handle the
 * two fields declared here.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
namespace SelviZa.ApiFramework.Services
{
 /**
  * <summary>Provides named access to the elements of the underlying object of class
  * <code>ImplementationType</code>.</summary>
  */
 [Obfuscation(ApplyToMembers=true,Exclude=true)]
 [Serializable]
 [TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.ImplementationType",TypeCategory.NamedValues,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
 public class NVImplementationType : NVElementaryNamedValues
 {
  /// <summary>
  /// Backing value for position 0; it may be null until assigned.
  /// </summary>
  private Identifier _ImplementationTypeName;
  /// <summary>
  /// Backing value for position 1; Clone and serialization both treat a null collection as a valid
  /// state.
  /// </summary>
  private ICollection<Identifier> _ImplementationVersions;

  /// <summary>
  /// Metadata for this class, built once; each parameterless construction starts from its own
  /// clone, so instances never share this object.
  /// </summary>
  private static readonly TypeInfo _DefaultTypeInfo;
  /// <summary>
  /// Shared by all instances and filled only in the static constructor.
  /// </summary>
  private static readonly Hashtable _Indexes;

  /// <summary>
  /// Runs once before first use, so the index table is complete before any instance can look up a
  /// field by name.
  /// </summary>
  static NVImplementationType() {
   _DefaultTypeInfo=TypeInfoFactory.GetTypeInfo(typeof(NVImplementationType));
   _Indexes=new Hashtable();
   // Maps each field name to its position in the metadata's field list, for example
   // "ImplementationTypeName" to 0 if it comes first there.
   for(int i=0;i<_DefaultTypeInfo.Fields.Count;i++)
    _Indexes[(_DefaultTypeInfo.Fields[i].Name)]=i;
  }

  /// <summary>
  /// Returns the static table, so every instance resolves names through the same mapping.
  /// </summary>
  protected override Hashtable Indexes {
   get { return _Indexes; }
  }

  /**
   * <summary>Initializes a new instance of the <code>NVImplementationType</code> class.</summary>
   */
  public NVImplementationType() :  this((TypeInfo)_DefaultTypeInfo.Clone(),false) { }

  /**
   * <summary>Initializes a new instance of the <code>NVImplementationType</code> class with a given 
   * type information.</summary>
   * <param name="typeInfo">Type information object.</param>
   */
  public NVImplementationType(TypeInfo typeInfo) :  this(typeInfo,false) { }

  /// <summary>
  /// Both public constructors end here, and each passes its metadata and true to the base
  /// constructor.
  /// </summary>
  protected NVImplementationType(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo,true) { }

  /**
   * <summary>Name of the type of the implementation.</summary>
   * <remarks>The name includes all namespaces, up to
   * the name of the interfaces for services or the name of the class of non-service objects.
   * However, all class names that end with the name "Impl" are saved by first removing this 
   * extension.</remarks>
   */[Field("ImplementationTypeName",0,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier",false)]
  public Identifier ImplementationTypeName {
   get { return _ImplementationTypeName; }
   set { _ImplementationTypeName=value; }
  }

  /**
   * <summary>Names and versions (including the type name of the interface) of those objects that
   * are used to communicate with the outside world.</summary>
   */[Field("ImplementationVersions",1,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier >",false)]
  public ICollection<Identifier> ImplementationVersions {
   get { return _ImplementationVersions; }
   set { _ImplementationVersions=value; }
  }

  /// <summary>
  /// Position 0 yields the type name and position 1 the version collection, matching the numbers in
  /// the Field attributes above. Any other position is answered by the base class, so inherited
  /// fields keep their own numbering.
  /// </summary>
  public override object GetValueByIndex(int index)
  {
   switch (index) {
    case 0: return ImplementationTypeName ;
    case 1: return ImplementationVersions ;
    default: return base.GetValueByIndex(index);
   }
  }

  public override void  SetValueByIndex(int index, object value)
  {
   switch (index) {
    // The casts throw InvalidCastException for a value of the wrong type; a null value passes
    // either cast and clears the field.
    case 0: ImplementationTypeName = (Identifier)value ;break;
    case 1: ImplementationVersions = (ICollection<Identifier>)value ;break;
    default: base.SetValueByIndex(index, value);break;
   }
  }

  /// <summary>
  /// Neither field is a boolean, so asking for one at position 0 or 1 throws the NoSuchValue
  /// exception instead of converting.
  /// </summary>
  public override bool GetBooleanByIndex(int index)
  {
   switch (index) {
    case 0: throw NoSuchValue();
    case 1: throw NoSuchValue();
    default: return base.GetBooleanByIndex(index);
   }
  }

  /// <summary>
  /// The typed setters refuse a primitive for positions 0 and 1 by throwing InvalidCast; only
  /// SetValueByIndex can assign these fields.
  /// </summary>
  public override void  SetBooleanByIndex(int index, bool value)
  {
   switch (index) {
    case 0: throw InvalidCast();
    case 1: throw InvalidCast();
    default: base.SetBooleanByIndex(index, value);break;
   }
  }

  /// <summary>
  /// Each typed getter from here down follows the same rule: positions 0 and 1 throw NoSuchValue,
  /// and other positions go to the base.
  /// </summary>
  public override char GetCharByIndex(int index)
  {
   switch (index) {
    case 0: throw NoSuchValue();
    case 1: throw NoSuchValue();
    default: return base.GetCharByIndex(index);
   }
  }

  /// <summary>
  /// Each typed setter from here down follows the same rule: positions 0 and 1 throw InvalidCast,
  /// and other positions go to the base.
  /// </summary>
  public override void  SetCharByIndex(int index, char value)
  {
   switch (index) {
    case 0: throw InvalidCast();
    case 1: throw InvalidCast();
    default: base.SetCharByIndex(index, value);break;
   }
  }

  public override byte GetByteByIndex(int index)
  {
   switch (index) {
    case 0: throw NoSuchValue();
    case 1: throw NoSuchValue();
    default: return base.GetByteByIndex(index);
   }
  }

  public override void  SetByteByIndex(int index, byte value)
  {
   switch (index) {
    case 0: throw InvalidCast();
    case 1: throw InvalidCast();
    default: base.SetByteByIndex(index, value);break;
   }
  }

  public override short GetShortByIndex(int index)
  {
   switch (index) {
    case 0: throw NoSuchValue();
    case 1: throw NoSuchValue();
    default: return base.GetShortByIndex(index);
   }
  }

  public override void  SetShortByIndex(int index, short value)
  {
   switch (index) {
    case 0: throw InvalidCast();
    case 1: throw InvalidCast();
    default: base.SetShortByIndex(index, value);break;
   }
  }

  public override int GetIntByIndex(int index)
  {
   switch (index) {
    case 0: throw NoSuchValue();
    case 1: throw NoSuchValue();
    default: return base.GetIntByIndex(index);
   }
  }

  public override void  SetIntByIndex(int index, int value)
  {
   switch (index) {
    case 0: throw InvalidCast();
    case 1: throw InvalidCast();
    default: base.SetIntByIndex(index, value);break;
   }
  }

  public override long GetLongByIndex(int index)
  {
   switch (index) {
    case 0: throw NoSuchValue();
    case 1: throw NoSuchValue();
    default: return base.GetLongByIndex(index);
   }
  }

  public override void  SetLongByIndex(int index, long value)
  {
   switch (index) {
    case 0: throw InvalidCast();
    case 1: throw InvalidCast();
    default: base.SetLongByIndex(index, value);break;
   }
  }

  public override float GetFloatByIndex(int index)
  {
   switch (index) {
    case 0: throw NoSuchValue();
    case 1: throw NoSuchValue();
    default: return base.GetFloatByIndex(index);
   }
  }

  public override void  SetFloatByIndex(int index, float value)
  {
   switch (index) {
    case 0: throw InvalidCast();
    case 1: throw InvalidCast();
    default: base.SetFloatByIndex(index, value);break;
   }
  }

  public override double GetDoubleByIndex(int index)
  {
   switch (index) {
    case 0: throw NoSuchValue();
    case 1: throw NoSuchValue();
    default: return base.GetDoubleByIndex(index);
   }
  }

  public override void  SetDoubleByIndex(int index, double value)
  {
   switch (index) {
    case 0: throw InvalidCast();
    case 1: throw InvalidCast();
    default: base.SetDoubleByIndex(index, value);break;
   }
  }

  /// <summary>
  /// An ApiEnum value cannot be stored in either field, so positions 0 and 1 are rejected here as
  /// well.
  /// </summary>
  protected override void SetApiEnumByIndex(int index, ApiEnum value)
  {
   switch (index) {
    case 0: throw InvalidCast();
    case 1: throw InvalidCast();
    default: base.SetApiEnumByIndex(index, value);break;
   }
  }

  public override object Clone() {
   NVImplementationType result = (NVImplementationType)base.Clone();
   // Replaces the collection reference on the result with the output of ObjectUtilities.Clone,
   // while a null collection stays null. The type name is not touched here, so it keeps whatever
   // base.Clone gave it.
   result._ImplementationVersions = (_ImplementationVersions == null ? null : (ICollection<Identifier>)ObjectUtilities.Clone(_ImplementationVersions));
   return result;
  }

  [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
  public override void SerializeFields(SerializationInfo info, StreamingContext context) {
   // The base fields are written first, and the two keys below match the names that
   // DeserializeFields reads back.
   base.SerializeFields(info,context);
   info.AddValue("ImplementationTypeName",_ImplementationTypeName);
   info.AddValue("ImplementationVersions",_ImplementationVersions);
  }

  [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
  public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
   // Restores the base fields first, mirroring the write order in SerializeFields.
   base.DeserializeFields(info,context);
   // Each read is cast to the declared field type, so a stored value of another type makes the
   // cast throw.
   _ImplementationTypeName=(Identifier)info.GetValue("ImplementationTypeName",typeof(Identifier));
   _ImplementationVersions=(ICollection<Identifier>)info.GetValue("ImplementationVersions",typeof(ICollection<Identifier>));
  }
 } // NVImplementationType
}
