using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
/// <summary>
/// Field positions 0 (Mutated) and 1 (Selectors) are hard-coded in every ...ByIndex switch below.
/// Adding, removing or reordering a field means updating each switch in step, or an index will
/// reach the wrong member.
/// </summary>
[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.MutationTarget", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
[Serializable]
[Obfuscation (Exclude = true, ApplyToMembers = true)]
public class NVMutationTarget : NVElementaryNamedValues
{
/// <summary>
/// Shared by all instances and never handed out directly. The default constructor gives each new
/// instance a clone of it.
/// </summary>
private readonly static TypeInfo _DefaultTypeInfo;
/// <summary>
/// Filled once in the static constructor and only read afterwards through Indexes.
/// </summary>
private readonly static Hashtable _Indexes;
private FieldDescription _Mutated; 
private ICollection<FieldDescription> _Selectors; 
static NVMutationTarget()
	{
	_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVMutationTarget));
	_Indexes = new Hashtable();
	// Maps each field name to its position in _DefaultTypeInfo.Fields, so name lookups give the
	// same numbers the switches use. If two fields shared a name, the Hashtable would keep only
	// the later index.
	for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
		_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
	}
/// <summary>Returns a Hashtable with field name as key and the field's index position as value</summary>
protected override Hashtable Indexes { get { return _Indexes; } }

/// <summary>Creates new instance with default type info</summary>
public NVMutationTarget() 
	 : this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }
/// <summary>Creates new instance with specific type info</summary>
public NVMutationTarget(TypeInfo typeInfo) : this(typeInfo, false) { }

/// <summary>Base constructor for subclass constructors</summary>
protected NVMutationTarget(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) { }

/// <summary>
///  Target field to be mutated in Properties structure.
/// </summary>
[Field("Mutated", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.FieldDescription", false)]
public FieldDescription Mutated
	{
	get { return _Mutated; }
	set { _Mutated = value; }
	}

/// <summary>
///  Selectors to extract values from custom Properties structure.
/// </summary>
[Field("Selectors", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.FieldDescription >", false)]
public ICollection<FieldDescription> Selectors
	{
	get { return _Selectors; }
	set { _Selectors = value; }
	}
/// <summary>Gets value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override object GetValueByIndex(int index)
	{
	// Any index other than 0 or 1 is left to the base class.
	switch (index)
	{
	case 0: return Mutated; 
	case 1: return Selectors; 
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
	// A value of the wrong type throws InvalidCastException from the cast. Null passes the cast
	// and clears the field.
	case 0: Mutated = (FieldDescription)value; break; 
	case 1: Selectors = (ICollection<FieldDescription>)value; break; 
	default: base.SetValueByIndex(index, value); break;
	}
	}
/// <summary>Gets bool value of named value field by index.</summary>
/// <remarks>For internal use.</remarks>
/// <exception cref="ApiException(ST_NO_SUCH_VALUE_EX)">No value with given index.</exception>
public override bool GetBooleanByIndex(int index)
	{
	// Neither field is a primitive, so every typed getter reports no such value for index 0 or 1.
	// The typed setters report an invalid type instead, so callers see different errors for reads
	// and writes.
	switch (index)
	{
	case 0: throw NVNamedValues.NoSuchValue();
	case 1: throw NVNamedValues.NoSuchValue();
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
	// A field holding an object can never take a primitive, so both indexes reject the write.
	case 0: throw NVNamedValues.InvalidCast();
	case 1: throw NVNamedValues.InvalidCast();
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
	NVMutationTarget clone = (NVMutationTarget)base.Clone();
	// Only _Selectors is replaced here, with its own clone. _Mutated keeps whatever base.Clone
	// gave it. Null selectors stay null instead of being passed to ObjectUtilities.Clone.
	clone._Selectors = (ICollection<FieldDescription>)(_Selectors != null ? ObjectUtilities.Clone(_Selectors) : null);
	return clone;
	}
#region Serialization
/// <summary>Called by GetObjectData to save derived members.</summary>
[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
public override void SerializeFields(SerializationInfo info, StreamingContext context)
	{
	// Base fields go first, then this type's keys. SerializationInfo rejects a duplicate key, so
	// "Mutated" and "Selectors" must not clash with names the base adds. They must also match the
	// keys read in DeserializeFields.
	base.SerializeFields(info, context);
	// Null members are written as null and read back as null.
	info.AddValue("Mutated", _Mutated);
	info.AddValue("Selectors", _Selectors);
	}
/// <summary>Called by the cloning serialization constructor to restore derived members.</summary>
[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
public override void DeserializeFields(SerializationInfo info, StreamingContext context)
	{
	base.DeserializeFields(info, context);
	// GetValue throws SerializationException when a key is absent, so data written without these
	// keys cannot be restored. A stored null comes back as null.
	_Mutated = (FieldDescription)info.GetValue("Mutated", typeof(FieldDescription));
	_Selectors = (ICollection<FieldDescription>)info.GetValue("Selectors", typeof(ICollection<FieldDescription>));
	}


#endregion
} // NVMutationTarget
}
