using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.DataManagement
{
/// <summary>
/// Field positions 0 (Resolution) and 1 (NoImpliedExactMatch) are hard-coded in every ...ByIndex
/// switch below. Changing the field list means updating each switch in step.
/// </summary>
[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.LocationRemapPath", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
[Serializable]
[Obfuscation (Exclude = true, ApplyToMembers = true)]
public class NVLocationRemapPath : NVElementaryNamedValues
{
/// <summary>
/// Shared by all instances. The default constructor gives each new instance a clone of it.
/// </summary>
private readonly static TypeInfo _DefaultTypeInfo;
/// <summary>
/// Filled once in the static constructor and only read afterwards through Indexes.
/// </summary>
private readonly static Hashtable _Indexes;
/// <summary>
/// The order of the list is the order the remappings are tried, per the remarks on Resolution.
/// Reordering entries changes which remap wins.
/// </summary>
private IList<NVLocationRemap> _Resolution; 
/// <summary>
/// Defaults to false, the state the remarks on NoImpliedExactMatch describe as keeping the implied
/// match with the original path.
/// </summary>
private bool _NoImpliedExactMatch;
static NVLocationRemapPath()
	{
	_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLocationRemapPath));
	_Indexes = new Hashtable();
	// Maps each field name to its position in _DefaultTypeInfo.Fields, so name lookups give the
	// same numbers the switches use. A duplicate name would keep only the later index.
	for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
		_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
	}
/// <summary>Returns a Hashtable with field name as key and the field's index position as value</summary>
protected override Hashtable Indexes { get { return _Indexes; } }

/// <summary>Creates new instance with default type info</summary>
public NVLocationRemapPath() 
	 : this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }
/// <summary>Creates new instance with specific type info</summary>
public NVLocationRemapPath(TypeInfo typeInfo) : this(typeInfo, false) { }

/// <summary>Base constructor for subclass constructors</summary>
protected NVLocationRemapPath(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) { }

/// <summary>
/// List of location remappings to apply in the given order. The^
/// iteration is stopped in any of the remappings, if its search location^
/// matches the beginning of the original path.
/// </summary>
[Field("Resolution", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.LocationRemap >", false)]
public IList<NVLocationRemap> Resolution
	{
	get { return _Resolution; }
	set { _Resolution = value; }
	}

/// <summary>Remapping control indicator.</summary><remarks>If it is true^
///   then no implied match with the original path itself (as the^
///   last entry of the search list) will be taken.</remarks>
[Field("NoImpliedExactMatch", 1, ":boolean", false)]
public bool NoImpliedExactMatch
	{
	get { return _NoImpliedExactMatch; }
	set { _NoImpliedExactMatch = value; }
	}
/// <summary>Gets value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override object GetValueByIndex(int index)
	{
	switch (index)
	{
	case 0: return Resolution; 
	// The bool comes back boxed. Callers must unbox it as bool, not as another numeric type.
	case 1: return NoImpliedExactMatch; 
	default: return base.GetValueByIndex(index);
	}
	}
/// <summary>Sets value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override void SetValueByIndex(int index, object value)
	{
	switch (index)
	{
	// A wrong list type throws InvalidCastException from the cast. Null passes and clears the
	// list.
	case 0: Resolution = (IList<NVLocationRemap>)value; break; 
	// A direct (bool) cast of the boxed value would throw on null or on a box of another type.
	// Index 1 is handed to SetPrimitiveByIndex instead, which keeps the boxed path consistent with
	// the typed setters.
	case 1: SetPrimitiveByIndex(index, value); break; 
	default: base.SetValueByIndex(index, value); break;
	}
	}
/// <summary>Gets bool value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override bool GetBooleanByIndex(int index)
	{
	// NoImpliedExactMatch is the only primitive here, so only index 1 answers the bool accessors.
	// Every other typed accessor rejects both indexes: getters report no such value, setters
	// report an invalid type.
	switch (index)
	{
	case 0: throw NVNamedValues.NoSuchValue();
	case 1: return NoImpliedExactMatch;
	default: return base.GetBooleanByIndex(index);
	}
	}
/// <summary>Sets bool value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_INVALID_TYPE_EX)">Invalid type of value.</exception>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override void SetBooleanByIndex(int index, bool value)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.InvalidCast();
	case 1: NoImpliedExactMatch = value; break;
	default: base.SetBooleanByIndex(index, value); break;
	}
	}
/// <summary>Gets char value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override char GetCharByIndex(int index)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.NoSuchValue();
	case 1: throw NVNamedValues.NoSuchValue();
	default: return base.GetCharByIndex(index);
	}
	}
/// <summary>Sets char value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_INVALID_TYPE_EX)">Invalid type of value.</exception>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override void SetCharByIndex(int index, char value)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.InvalidCast();
	case 1: throw NVNamedValues.InvalidCast();
	default: base.SetCharByIndex(index, value); break;
	}
	}
/// <summary>Gets byte value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override byte GetByteByIndex(int index)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.NoSuchValue();
	case 1: throw NVNamedValues.NoSuchValue();
	default: return base.GetByteByIndex(index);
	}
	}
/// <summary>Sets byte value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_INVALID_TYPE_EX)">Invalid type of value.</exception>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override void SetByteByIndex(int index, byte value)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.InvalidCast();
	case 1: throw NVNamedValues.InvalidCast();
	default: base.SetByteByIndex(index, value); break;
	}
	}
/// <summary>Gets short value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override short GetShortByIndex(int index)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.NoSuchValue();
	case 1: throw NVNamedValues.NoSuchValue();
	default: return base.GetShortByIndex(index);
	}
	}
/// <summary>Sets short value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_INVALID_TYPE_EX)">Invalid type of value.</exception>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override void SetShortByIndex(int index, short value)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.InvalidCast();
	case 1: throw NVNamedValues.InvalidCast();
	default: base.SetShortByIndex(index, value); break;
	}
	}
/// <summary>Gets int value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override int GetIntByIndex(int index)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.NoSuchValue();
	case 1: throw NVNamedValues.NoSuchValue();
	default: return base.GetIntByIndex(index);
	}
	}
/// <summary>Sets int value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_INVALID_TYPE_EX)">Invalid type of value.</exception>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override void SetIntByIndex(int index, int value)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.InvalidCast();
	case 1: throw NVNamedValues.InvalidCast();
	default: base.SetIntByIndex(index, value); break;
	}
	}
/// <summary>Gets long value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override long GetLongByIndex(int index)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.NoSuchValue();
	case 1: throw NVNamedValues.NoSuchValue();
	default: return base.GetLongByIndex(index);
	}
	}
/// <summary>Sets long value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_INVALID_TYPE_EX)">Invalid type of value.</exception>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override void SetLongByIndex(int index, long value)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.InvalidCast();
	case 1: throw NVNamedValues.InvalidCast();
	default: base.SetLongByIndex(index, value); break;
	}
	}
/// <summary>Gets float value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override float GetFloatByIndex(int index)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.NoSuchValue();
	case 1: throw NVNamedValues.NoSuchValue();
	default: return base.GetFloatByIndex(index);
	}
	}
/// <summary>Sets float value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_INVALID_TYPE_EX)">Invalid type of value.</exception>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override void SetFloatByIndex(int index, float value)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.InvalidCast();
	case 1: throw NVNamedValues.InvalidCast();
	default: base.SetFloatByIndex(index, value); break;
	}
	}
/// <summary>Gets double value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override double GetDoubleByIndex(int index)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.NoSuchValue();
	case 1: throw NVNamedValues.NoSuchValue();
	default: return base.GetDoubleByIndex(index);
	}
	}
/// <summary>Sets double value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_INVALID_TYPE_EX)">Invalid type of value.</exception>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override void SetDoubleByIndex(int index, double value)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.InvalidCast();
	case 1: throw NVNamedValues.InvalidCast();
	default: base.SetDoubleByIndex(index, value); break;
	}
	}
/// <summary>Sets ApiEnum value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_INVALID_TYPE_EX)">Invalid type of value.</exception>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
protected override void SetApiEnumByIndex(int index, ApiEnum value)
	{
	switch (index)
	{
	case 0: throw NVNamedValues.InvalidCast();
	case 1: throw NVNamedValues.InvalidCast();
	default: base.SetApiEnumByIndex(index, value); break;
	}
	}
/// <summary>Clone this object.</summary>
public override object Clone()
	{
	NVLocationRemapPath clone = (NVLocationRemapPath)base.Clone();
	// Only _Resolution needs its own clone. _NoImpliedExactMatch is a value type and keeps
	// whatever base.Clone gave it. A null list stays null instead of being passed to
	// ObjectUtilities.Clone.
	clone._Resolution = (IList<NVLocationRemap>)(_Resolution != null ? ObjectUtilities.Clone(_Resolution) : null);
	return clone;
	}
#region Serialization
/// <summary>Called by GetObjectData to save derived members.</summary>
[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
public override void SerializeFields(SerializationInfo info, StreamingContext context)
	{
	// Base fields go first, then this type's keys. SerializationInfo rejects a duplicate key, so
	// these names must not clash with base keys. They must also match the keys read in
	// DeserializeFields.
	base.SerializeFields(info, context);
	info.AddValue("Resolution", _Resolution);
	info.AddValue("NoImpliedExactMatch", _NoImpliedExactMatch);
	}
/// <summary>Called by the cloning serialization constructor to restore derived members.</summary>
[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
public override void DeserializeFields(SerializationInfo info, StreamingContext context)
	{
	base.DeserializeFields(info, context);
	// A stored null list comes back as null.
	_Resolution = (IList<NVLocationRemap>)info.GetValue("Resolution", typeof(IList<NVLocationRemap>));
	// GetBoolean throws SerializationException when the key is absent. Data written without
	// NoImpliedExactMatch therefore cannot be restored; it does not fall back to false.
	_NoImpliedExactMatch = info.GetBoolean("NoImpliedExactMatch");
	}


#endregion
} // NVLocationRemapPath
}
