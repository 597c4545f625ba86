/*
 * A serializable named-values record that holds seven values describing a persistent format
 * version: an implementation identifier, location templates, a version identifier, extensions, a
 * stored type, and two collections of implementation types. Each value can be reached through its
 * typed property, through GetValueByIndex and SetValueByIndex by its position 0 to 6, or by name
 * through the shared Indexes table built from this type's field metadata. Any other index is
 * passed to the base class implementation. Every primitive-typed accessor rejects all seven
 * positions. Clone copies nested values and collections, and SerializeFields and DeserializeFields
 * write and read them under matching keys after the base class's own fields.
 */
using System;
using System.Reflection;
using System.Collections;
using System.Resources;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Properties.MutableTypes;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.DataManagement {

  /// <summary>
  /// The TypeInfo attribute gives this type's qualified name, the NamedValues category and the
  /// qualified name of a second type, in that order.
  /// </summary>
  [Serializable]
  [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.PersistentFormatVersion", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
  [Obfuscation(Exclude = true, ApplyToMembers = true)]
  public class NVPersistentFormatVersion : NVElementaryNamedValues {

    /// <summary>
    /// Built once by the static constructor from this class's metadata. The parameterless
    /// constructor clones it, so a change to one instance's TypeInfo does not reach this shared
    /// default.
    /// </summary>
    private static readonly TypeInfo _DefaultTypeInfo;
    /// <summary>
    /// Maps each field name to its position in _DefaultTypeInfo.Fields and is shared by all
    /// instances. The switch statements below assume Implementation is 0 through Aggregates is 6,
    /// as the Field attributes number them. If Fields came back in another order, a name would
    /// resolve to the wrong case.
    /// </summary>
    private static readonly Hashtable _Indexes;
    /// <summary>
    /// All backing fields start as null. The setters, Clone and both serialization methods accept
    /// null for every one of them.
    /// </summary>
    private NVImplementationIdentifier _Implementation;
    /// <summary>
    /// The setters store the caller's collection reference as given, so later changes the caller
    /// makes to that collection show through this record until Clone or deserialization replaces
    /// it.
    /// </summary>
    private ICollection<Identifier> _LocationTemplates;
    private Identifier _VersionId;
    private ICollection<Identifier> _Extensions;
    private NVStoredType _StoredType;
    private ICollection<NVImplementationType> _Extends;
    private ICollection<NVImplementationType> _Aggregates;

    /// <summary>
    /// Runs once before the type is first used. For example, if Fields[2].Name is "VersionId", the
    /// loop stores 2 under that key. If two fields shared a name, the later index would overwrite
    /// the earlier one.
    /// </summary>
    static NVPersistentFormatVersion() {
      _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPersistentFormatVersion));
      _Indexes = new Hashtable();
      for (int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i) {
        _Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
      }
    }

    /// <summary>
    /// Returns the one static table, so every instance resolves names to the same positions.
    /// </summary>
    protected override Hashtable Indexes {
      get { return _Indexes; }
    }

    /// <summary>
    /// Clones the default TypeInfo so each new record owns its own metadata object.
    /// </summary>
    public NVPersistentFormatVersion()
      : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {
    }

    /// <summary>
    /// Uses the supplied TypeInfo as given, without cloning it, so the caller and this record share
    /// that object.
    /// </summary>
    public NVPersistentFormatVersion(TypeInfo typeInfo)
      : this(typeInfo, false) {
    }

    /// <summary>
    /// Both public constructors end here. The base constructor always receives true as its second
    /// argument.
    /// </summary>
    protected NVPersistentFormatVersion(TypeInfo typeInfo, bool fromSubclass)
      : base(typeInfo, true) {
    }

    /// <summary>
    /// Position 0 here must equal case 0 in every switch below. Implementation is the only field
    /// whose last Field argument is true; the other six pass false.
    /// </summary>
    [Field("Implementation", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ImplementationIdentifier >", true)]
    public NVImplementationIdentifier Implementation {
      get { return _Implementation; }
      // No validation: any value, including null, replaces the current one.
      set { _Implementation = value; }
    }

    [Field("LocationTemplates", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier >", false)]
    public ICollection<Identifier> LocationTemplates {
      get { return _LocationTemplates; }
      set { _LocationTemplates = value; }
    }

    [Field("VersionId", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
    public Identifier VersionId {
      get { return _VersionId; }
      set { _VersionId = value; }
    }

    [Field("Extensions", 3, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier >", false)]
    public ICollection<Identifier> Extensions {
      get { return _Extensions; }
      set { _Extensions = value; }
    }

    [Field("StoredType", 4, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.StoredType", false)]
    public NVStoredType StoredType {
      get { return _StoredType; }
      set { _StoredType = value; }
    }

    [Field("Extends", 5, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.ImplementationType >", false)]
    public ICollection<NVImplementationType> Extends {
      get { return _Extends; }
      set { _Extends = value; }
    }

    [Field("Aggregates", 6, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.ImplementationType >", false)]
    public ICollection<NVImplementationType> Aggregates {
      get { return _Aggregates; }
      set { _Aggregates = value; }
    }

/// <summary>
///     Gets the value by index.
/// </summary>
/// <param name="index">The index.</param>
/// <returns></returns>
    public override object GetValueByIndex(int index) {
      // Returns the field at the given position, for example index 2 gives VersionId. Indexes 7
      // and above, and negative ones, go to the base class, which is how positions beyond this
      // class's seven are reached.
      switch (index) {
        case 0: return (object)Implementation;
        case 1: return (object)LocationTemplates;
        case 2: return (object)VersionId;
        case 3: return (object)Extensions;
        case 4: return (object)StoredType;
        case 5: return (object)Extends;
        case 6: return (object)Aggregates;
        default: return base.GetValueByIndex(index);
      }
    }

/// <summary>
///     Sets the value by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">The value.</param>
    public override void SetValueByIndex(int index, object value) {
      // Each case casts to the field's declared type. A value of the wrong type makes the cast
      // throw InvalidCastException, and the field keeps its old value.
      switch (index) {
        case 0: Implementation = (NVImplementationIdentifier)value; break;
        case 1: LocationTemplates = (ICollection<Identifier>)value; break;
        case 2: VersionId = (Identifier)value; break;
        case 3: Extensions = (ICollection<Identifier>)value; break;
        case 4: StoredType = (NVStoredType)value; break;
        case 5: Extends = (ICollection<NVImplementationType>)value; break;
        case 6: Aggregates = (ICollection<NVImplementationType>)value; break;
        default: base.SetValueByIndex(index, value); break;
      }
    }

/// <summary>
///     Gets the boolean by index.
/// </summary>
/// <param name="index">The index.</param>
/// <returns></returns>
    public override bool GetBooleanByIndex(int index) {
      // None of the seven fields is a boolean, so reading any of them this way throws the
      // exception built by NoSuchValue. Only other indexes reach the base class.
      switch (index) {
        case 0: throw NoSuchValue();
        case 1: throw NoSuchValue();
        case 2: throw NoSuchValue();
        case 3: throw NoSuchValue();
        case 4: throw NoSuchValue();
        case 5: throw NoSuchValue();
        case 6: throw NoSuchValue();
        default: return base.GetBooleanByIndex(index);
      }
    }

/// <summary>
///     Sets the boolean by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">if set to <c>true</c> [value].</param>
    public override void SetBooleanByIndex(int index, bool value) {
      // Writes to the seven fields throw the exception built by InvalidCast rather than
      // NoSuchValue, so getters and setters report this mismatch differently.
      switch (index) {
        case 0: throw InvalidCast();
        case 1: throw InvalidCast();
        case 2: throw InvalidCast();
        case 3: throw InvalidCast();
        case 4: throw InvalidCast();
        case 5: throw InvalidCast();
        case 6: throw InvalidCast();
        default: base.SetBooleanByIndex(index, value); break;
      }
    }

/// <summary>
///     Gets the char by index.
/// </summary>
/// <param name="index">The index.</param>
/// <returns></returns>
    public override char GetCharByIndex(int index) {
      // Same pattern as the boolean getter: positions 0 to 6 hold no char value.
      switch (index) {
        case 0: throw NoSuchValue();
        case 1: throw NoSuchValue();
        case 2: throw NoSuchValue();
        case 3: throw NoSuchValue();
        case 4: throw NoSuchValue();
        case 5: throw NoSuchValue();
        case 6: throw NoSuchValue();
        default: return base.GetCharByIndex(index);
      }
    }

/// <summary>
///     Sets the char by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">The value.</param>
    public override void SetCharByIndex(int index, char value) {
      // A char cannot be stored into any of the seven object-typed fields.
      switch (index) {
        case 0: throw InvalidCast();
        case 1: throw InvalidCast();
        case 2: throw InvalidCast();
        case 3: throw InvalidCast();
        case 4: throw InvalidCast();
        case 5: throw InvalidCast();
        case 6: throw InvalidCast();
        default: base.SetCharByIndex(index, value); break;
      }
    }

/// <summary>
///     Gets the byte by index.
/// </summary>
/// <param name="index">The index.</param>
/// <returns></returns>
    public override byte GetByteByIndex(int index) {
      // Positions 0 to 6 hold no byte value; other indexes fall through to the base class.
      switch (index) {
        case 0: throw NoSuchValue();
        case 1: throw NoSuchValue();
        case 2: throw NoSuchValue();
        case 3: throw NoSuchValue();
        case 4: throw NoSuchValue();
        case 5: throw NoSuchValue();
        case 6: throw NoSuchValue();
        default: return base.GetByteByIndex(index);
      }
    }

/// <summary>
///     Sets the byte by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">The value.</param>
    public override void SetByteByIndex(int index, byte value) {
      // Byte writes to the seven fields are rejected the same way as the other primitive setters.
      switch (index) {
        case 0: throw InvalidCast();
        case 1: throw InvalidCast();
        case 2: throw InvalidCast();
        case 3: throw InvalidCast();
        case 4: throw InvalidCast();
        case 5: throw InvalidCast();
        case 6: throw InvalidCast();
        default: base.SetByteByIndex(index, value); break;
      }
    }

/// <summary>
///     Gets the short by index.
/// </summary>
/// <param name="index">The index.</param>
/// <returns></returns>
    public override short GetShortByIndex(int index) {
      // Positions 0 to 6 hold no short value.
      switch (index) {
        case 0: throw NoSuchValue();
        case 1: throw NoSuchValue();
        case 2: throw NoSuchValue();
        case 3: throw NoSuchValue();
        case 4: throw NoSuchValue();
        case 5: throw NoSuchValue();
        case 6: throw NoSuchValue();
        default: return base.GetShortByIndex(index);
      }
    }

/// <summary>
///     Sets the short by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">The value.</param>
    public override void SetShortByIndex(int index, short value) {
      // Short writes to positions 0 to 6 throw; the base class handles the rest.
      switch (index) {
        case 0: throw InvalidCast();
        case 1: throw InvalidCast();
        case 2: throw InvalidCast();
        case 3: throw InvalidCast();
        case 4: throw InvalidCast();
        case 5: throw InvalidCast();
        case 6: throw InvalidCast();
        default: base.SetShortByIndex(index, value); break;
      }
    }

/// <summary>
///     Gets the int by index.
/// </summary>
/// <param name="index">The index.</param>
/// <returns></returns>
    public override int GetIntByIndex(int index) {
      // Even the collections' element counts are not exposed through this accessor; positions 0 to
      // 6 throw.
      switch (index) {
        case 0: throw NoSuchValue();
        case 1: throw NoSuchValue();
        case 2: throw NoSuchValue();
        case 3: throw NoSuchValue();
        case 4: throw NoSuchValue();
        case 5: throw NoSuchValue();
        case 6: throw NoSuchValue();
        default: return base.GetIntByIndex(index);
      }
    }

/// <summary>
///     Sets the int by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">The value.</param>
    public override void SetIntByIndex(int index, int value) {
      // Int writes to positions 0 to 6 throw the InvalidCast exception.
      switch (index) {
        case 0: throw InvalidCast();
        case 1: throw InvalidCast();
        case 2: throw InvalidCast();
        case 3: throw InvalidCast();
        case 4: throw InvalidCast();
        case 5: throw InvalidCast();
        case 6: throw InvalidCast();
        default: base.SetIntByIndex(index, value); break;
      }
    }

/// <summary>
///     Gets the long by index.
/// </summary>
/// <param name="index">The index.</param>
/// <returns></returns>
    public override long GetLongByIndex(int index) {
      // Positions 0 to 6 hold no long value.
      switch (index) {
        case 0: throw NoSuchValue();
        case 1: throw NoSuchValue();
        case 2: throw NoSuchValue();
        case 3: throw NoSuchValue();
        case 4: throw NoSuchValue();
        case 5: throw NoSuchValue();
        case 6: throw NoSuchValue();
        default: return base.GetLongByIndex(index);
      }
    }

/// <summary>
///     Sets the long by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">The value.</param>
    public override void SetLongByIndex(int index, long value) {
      // Long writes to positions 0 to 6 are rejected.
      switch (index) {
        case 0: throw InvalidCast();
        case 1: throw InvalidCast();
        case 2: throw InvalidCast();
        case 3: throw InvalidCast();
        case 4: throw InvalidCast();
        case 5: throw InvalidCast();
        case 6: throw InvalidCast();
        default: base.SetLongByIndex(index, value); break;
      }
    }

/// <summary>
///     Gets the float by index.
/// </summary>
/// <param name="index">The index.</param>
/// <returns></returns>
    public override float GetFloatByIndex(int index) {
      // Positions 0 to 6 hold no float value.
      switch (index) {
        case 0: throw NoSuchValue();
        case 1: throw NoSuchValue();
        case 2: throw NoSuchValue();
        case 3: throw NoSuchValue();
        case 4: throw NoSuchValue();
        case 5: throw NoSuchValue();
        case 6: throw NoSuchValue();
        default: return base.GetFloatByIndex(index);
      }
    }

/// <summary>
///     Sets the float by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">The value.</param>
    public override void SetFloatByIndex(int index, float value) {
      // Float writes to positions 0 to 6 are rejected.
      switch (index) {
        case 0: throw InvalidCast();
        case 1: throw InvalidCast();
        case 2: throw InvalidCast();
        case 3: throw InvalidCast();
        case 4: throw InvalidCast();
        case 5: throw InvalidCast();
        case 6: throw InvalidCast();
        default: base.SetFloatByIndex(index, value); break;
      }
    }

/// <summary>
///     Gets the double by index.
/// </summary>
/// <param name="index">The index.</param>
/// <returns></returns>
    public override double GetDoubleByIndex(int index) {
      // Positions 0 to 6 hold no double value.
      switch (index) {
        case 0: throw NoSuchValue();
        case 1: throw NoSuchValue();
        case 2: throw NoSuchValue();
        case 3: throw NoSuchValue();
        case 4: throw NoSuchValue();
        case 5: throw NoSuchValue();
        case 6: throw NoSuchValue();
        default: return base.GetDoubleByIndex(index);
      }
    }

/// <summary>
///     Sets the double by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">The value.</param>
    public override void SetDoubleByIndex(int index, double value) {
      // Double writes to positions 0 to 6 are rejected.
      switch (index) {
        case 0: throw InvalidCast();
        case 1: throw InvalidCast();
        case 2: throw InvalidCast();
        case 3: throw InvalidCast();
        case 4: throw InvalidCast();
        case 5: throw InvalidCast();
        case 6: throw InvalidCast();
        default: base.SetDoubleByIndex(index, value); break;
      }
    }

/// <summary>
///     Sets the API enum by index.
/// </summary>
/// <param name="index">The index.</param>
/// <param name="value">The value.</param>
    protected override void SetApiEnumByIndex(int index, ApiEnum value) {
      // An ApiEnum cannot be stored into any of the seven fields. No matching enum getter is
      // overridden in this class.
      switch (index) {
        case 0: throw InvalidCast();
        case 1: throw InvalidCast();
        case 2: throw InvalidCast();
        case 3: throw InvalidCast();
        case 4: throw InvalidCast();
        case 5: throw InvalidCast();
        case 6: throw InvalidCast();
        default: base.SetApiEnumByIndex(index, value); break;
      }
    }

/// <summary>
///     Creates a new object that is a copy of the current instance.
/// </summary>
/// <returns>
///     A new object that is a copy of this instance.
/// </returns>
    public override object Clone() {
      // The base class clones first, so its own fields are copied and the result is cast to this
      // type. The cast requires base.Clone to return an NVPersistentFormatVersion.
      NVPersistentFormatVersion clone = (NVPersistentFormatVersion)base.Clone();
      // Nested named values are cloned through their own Clone; a null field stays null in the
      // copy.
      clone._Implementation = (NVImplementationIdentifier)(_Implementation != null ? _Implementation.Clone() : null);
      // Collections go through ObjectUtilities.Clone and are cast back to their interface type, so
      // the copy does not hold the original collection reference.
      clone._LocationTemplates = _LocationTemplates != null ? (ICollection<Identifier>)ObjectUtilities.Clone(_LocationTemplates) : null;
      clone._Extensions = _Extensions != null ? (ICollection<Identifier>)ObjectUtilities.Clone(_Extensions) : null;
      // StoredType follows the same rule as Implementation: cloned when present, null otherwise.
      clone._StoredType = (NVStoredType)(_StoredType != null ? _StoredType.Clone() : null);
      // Both implementation-type collections are copied the same way as the identifier
      // collections.
      clone._Extends = _Extends != null ? (ICollection<NVImplementationType>)ObjectUtilities.Clone(_Extends) : null;
      clone._Aggregates = _Aggregates != null ? (ICollection<NVImplementationType>)ObjectUtilities.Clone(_Aggregates) : null;
      return clone;
    }

/// <summary>
///     Serializes the fields.
/// </summary>
/// <param name="info">The <see cref="T:SerializationInfo"></see> to populate with data. </param>
/// <param name="context">The destination (see <see cref="T:StreamingContext"></see>) for this serialization. </param>
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void SerializeFields(SerializationInfo info, StreamingContext context) {
      // The base class writes its fields first. DeserializeFields reads in the same order, so the
      // two methods must change together.
      base.SerializeFields(info, context);
      // Each key equals the name in the field's Field attribute. Null values are written too, so
      // every key is always present in the stream.
      info.AddValue("Implementation", (object)_Implementation);
      info.AddValue("LocationTemplates", (object)_LocationTemplates);
      info.AddValue("VersionId", (object)_VersionId);
      info.AddValue("Extensions", (object)_Extensions);
      info.AddValue("StoredType", (object)_StoredType);
      info.AddValue("Extends", (object)_Extends);
      info.AddValue("Aggregates", (object)_Aggregates);
    }

/// <summary>
///     Deserializes the fields.
/// </summary>
/// <param name="info">The <see cref="T:SerializationInfo"></see> to populate with data. </param>
/// <param name="context">The destination (see <see cref="T:StreamingContext"></see>) for this serialization. </param>
    [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
    public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
      // Mirrors SerializeFields: the base class reads first, then each key is read back.
      // SerializationInfo.GetValue throws SerializationException when a key is missing, so
      // renaming a key stops older data from loading.
      base.DeserializeFields(info, context);
      // A stored null comes back as null, and the cast lets it through.
      _Implementation = (NVImplementationIdentifier)info.GetValue("Implementation", typeof(NVImplementationIdentifier));
      _LocationTemplates = (ICollection<Identifier>)info.GetValue("LocationTemplates", typeof(ICollection<Identifier>));
      _VersionId = (Identifier)info.GetValue("VersionId", typeof(Identifier));
      _Extensions = (ICollection<Identifier>)info.GetValue("Extensions", typeof(ICollection<Identifier>));
      _StoredType = (NVStoredType)info.GetValue("StoredType", typeof(NVStoredType));
      _Extends = (ICollection<NVImplementationType>)info.GetValue("Extends", typeof(ICollection<NVImplementationType>));
      // The last key read matches the last key written; a field added to this class needs a line
      // in both methods and in Clone.
      _Aggregates = (ICollection<NVImplementationType>)info.GetValue("Aggregates", typeof(ICollection<NVImplementationType>));
    }
  }
}
