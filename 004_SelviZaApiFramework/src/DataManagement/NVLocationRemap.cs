/*
 * Holds a two-field named-values record, an original identifier and its remap, and exposes both
 * through the index-based accessors of NVElementaryNamedValues. A static constructor reads the
 * type's field metadata once and builds a name-to-position table, which the base class reaches
 * through the Indexes property. Index 0 is Original and index 1 is Remap, matching the Field
 * attributes. Every typed accessor handles those two indexes itself and passes any other index to
 * the base class. Serialization writes and reads the two fields by name after the base class has
 * handled its own fields.
 */
using System;
using System.Collections;
using SelviZa.ApiFramework.Core;
namespace SelviZa.ApiFramework.DataManagement
{

/// <summary>
/// TypeCategory NamedValues is derived from <see cref="TypeCategory">NamedValues</see> with
/// Name = LocationRemap.
/// </summary>
[Serializable]
[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.LocationRemap", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
public class NVLocationRemap : NVElementaryNamedValues
{
	/// <summary>
	/// Shared default metadata. The parameterless constructor clones it, so each instance gets its
	/// own copy and this one stays unchanged.
	/// </summary>
	private static readonly TypeInfo _DefaultTypeInfo;
	/// <summary>
	/// Maps each field name in _DefaultTypeInfo.Fields to its position in that list; it is built
	/// once and shared by every instance.
	/// </summary>
	private static readonly Hashtable _Indexes;

	private Identifier _Original;
	private Identifier _Remap;

	static NVLocationRemap()
	{
		// Build DefaultTypeInfo, IndexList
		_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLocationRemap));
		_Indexes = new Hashtable();
		// If two fields had the same name, the later position would overwrite the earlier one in
		// the table.
		for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
	}

	/// <summary>
	/// Returns the static table, so lookups by name use the default metadata even when an instance
	/// was built with another TypeInfo.
	/// </summary>
	protected override Hashtable Indexes 
	{
		get { return _Indexes; }
	}

	public NVLocationRemap()
		: this((TypeInfo) _DefaultTypeInfo.Clone(), false)
	{
	}

	public NVLocationRemap(TypeInfo typeInfo)
		:this(typeInfo, false)
	{
	}
	/// <summary>
	/// Both public constructors end here, and the base constructor is always called with true.
	/// </summary>
	protected NVLocationRemap(TypeInfo typeInfo, bool fromSubclass)
		:base(typeInfo, true)
	{
	}

	[Field("Original", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
	public Identifier Original
	{
		get { return _Original; }
		set { _Original = value; }
	}

	[Field("Remap", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
	public Identifier Remap
	{
		get { return _Remap; }
		set { _Remap = value; }
	}

	#region NamedValues Methods

	/// <summary>
	/// Indexes 0 and 1 return the Identifier fields as they are, null included; every other index
	/// is resolved by the base class.
	/// </summary>
	public override object GetValueByIndex(int index) 
	{
		switch (index)
		{
			case 0: return Original;
			case 1: return Remap;
			default: return base.GetValueByIndex(index);}
	}

	public override void SetValueByIndex(int index, object value) 
	{
		switch (index)
		{
			// The cast throws InvalidCastException for a value that is not an Identifier, while a
			// null value is simply stored.
			case 0: Original = (Identifier) value; break;
			case 1: Remap = (Identifier) value; break;
			default: base.SetValueByIndex(index, value); break;}
	}

	/// <summary>
	/// Neither field is a boolean, so reading index 0 or 1 as one throws the exception built by
	/// NoSuchValue. The char through double getters below follow the same pattern.
	/// </summary>
	public override bool GetBooleanByIndex(int index) 
	{
		switch (index)
		{
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			default: return base.GetBooleanByIndex(index);}
	}

	/// <summary>
	/// Writing a primitive to index 0 or 1 throws the exception built by InvalidCast. The setters
	/// below, through SetApiEnumByIndex, follow the same rule.
	/// </summary>
	public override void SetBooleanByIndex(int index, bool value) 
	{
		switch (index)
		{
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			default: base.SetBooleanByIndex(index, value); break;}
	}

	public override char GetCharByIndex(int index) 
	{
		switch (index)
		{
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			default: return base.GetCharByIndex(index);}
	}

	public override void SetCharByIndex(int index, char value) 
	{
		switch (index)
		{
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			default: base.SetCharByIndex(index, value); break;}
	}

	public override byte GetByteByIndex(int index) 
	{
		switch (index)
		{
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			default: return base.GetByteByIndex(index);}
	}

	public override void SetByteByIndex(int index, byte value) 
	{
		switch (index)
		{
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			default: base.SetByteByIndex(index, value); break;}
	}

	public override short GetShortByIndex(int index) 
	{
		switch (index)
		{
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			default: return base.GetShortByIndex(index);}
	}

	public override void SetShortByIndex(int index, short value) 
	{
		switch (index)
		{
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			default: base.SetShortByIndex(index, value); break;}
	}

	public override int GetIntByIndex(int index) 
	{
		switch (index)
		{
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			default: return base.GetIntByIndex(index);}
	}

	public override void SetIntByIndex(int index, int value) 
	{
		switch (index)
		{
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			default: base.SetIntByIndex(index, value); break;}
	}

	public override long GetLongByIndex(int index) 
	{
		switch (index)
		{
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			default: return base.GetLongByIndex(index);}
	}

	public override void SetLongByIndex(int index, long value) 
	{
		switch (index)
		{
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			default: base.SetLongByIndex(index, value); break;}
	}

	public override float GetFloatByIndex(int index) 
	{
		switch (index)
		{
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			default: return base.GetFloatByIndex(index);}
	}

	public override void SetFloatByIndex(int index, float value) 
	{
		switch (index)
		{
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			default: base.SetFloatByIndex(index, value); break;}
	}

	public override double GetDoubleByIndex(int index) 
	{
		switch (index)
		{
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			default: return base.GetDoubleByIndex(index);}
	}

	public override void SetDoubleByIndex(int index, double value) 
	{
		switch (index)
		{
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			default: base.SetDoubleByIndex(index, value); break;}
	}

	protected override void SetApiEnumByIndex(int index, ApiEnum value) 
	{
		switch (index)
		{
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			default: base.SetApiEnumByIndex(index, value); break;}
	}

	/// <summary>
	/// Only casts the result of base.Clone. No field is handled here, so how Original and Remap
	/// reach the copy depends entirely on the base implementation.
	/// </summary>
	public override object Clone()
	{
		NVLocationRemap t = (NVLocationRemap) base.Clone();
		
		return t;
	}

	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
	public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
	{
		// Base fields are written first. The keys "Original" and "Remap" must match the ones read
		// back in DeserializeFields.
		base.SerializeFields(info, context);

		info.AddValue("Original", _Original);
		info.AddValue("Remap", _Remap);
	}

	[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
	public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) 
	{
		base.DeserializeFields(info, context);

		// SerializationInfo.GetValue throws SerializationException if the key is absent, so data
		// written without these two entries cannot be read back.
		_Original = (Identifier) info.GetValue("Original", typeof(Identifier));
		_Remap = (Identifier) info.GetValue("Remap", typeof(Identifier));
	}
	#endregion
}

}
