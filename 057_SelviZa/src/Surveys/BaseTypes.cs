#pragma warning disable 1591

using System;
using System.Security;
using System.Security.Permissions;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Xml.Serialization.Configuration;
using System.Collections;
using System.Runtime.Serialization;

using SelviZa.ApiFramework.Core;

using PC = SelviZa.PointCloudEngine;
using LeFra = SelviZa.ApiFramework.Core;  
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.Surveys
{
#line 1 "Components/RoundingMode.mc"
  

#line 4 "Components/RoundingMode.mc"
	


#line 1 "Components/FeatureCode.mc"

#line 2 "Components/FeatureCode.mc"

#line 52 "Components/FeatureCode.mc"
/// <summary>
/// Serializable marks the type for the runtime formatter; the field values themselves are written
/// and read by name in SerializeFields and DeserializeFields below.
/// </summary>
[Serializable]
[TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.FeatureCode", LeFra.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
public class NVFeatureCode : NVElementaryNamedValues
{
	/// <summary>
	/// Shared by every instance; the parameterless constructor hands each new instance a clone of
	/// it rather than this shared object.
	/// </summary>
	static readonly TypeInfo _DefaultTypeInfo;	// type info for this type
	/// <summary>
	/// Maps a field name to its position in _DefaultTypeInfo.Fields; it is filled once in the
	/// static constructor and only read afterwards, through Indexes.
	/// </summary>
	static readonly System.Collections.Hashtable _Indexes;
		
	/// <summary>
	/// Runs once, before the first use of the type; the type info must be assigned first because
	/// the loop below reads its Fields.
	/// </summary>
	static NVFeatureCode()
	{
		_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVFeatureCode));
		
		_Indexes = new System.Collections.Hashtable();
		for(int i=0;i<_DefaultTypeInfo.Fields.Count;i++) 
		{
			// If Fields lists FeatureTypeId first and Description second, the table holds
			// FeatureTypeId→0 and Description→1, matching FeatureCodeMembers; if a name appeared
			// twice, the later position would overwrite the earlier one.
			_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}
	}
	
	/// <summary>
	/// Returns the static table, so every instance shares it, including instances built with a
	/// caller-supplied TypeInfo.
	/// </summary>
	protected override System.Collections.Hashtable Indexes 
	{
		get 
		{				
			return _Indexes;
		}
	}
	
	public NVFeatureCode() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}
	
	/// <summary>
	/// The caller's TypeInfo is passed on as given, without the Clone that the parameterless
	/// constructor applies.
	/// </summary>
	public NVFeatureCode(TypeInfo typeInfo) : this(typeInfo, false) {}
	
	/// <summary>
	/// All constructors end here and pass true to the base constructor whatever fromSubclass holds.
	/// </summary>
	protected NVFeatureCode(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
	{
	}
	
	
#line 1 "Components/FeatureCode.mc"
	// fields and properties
	LeFra.Identifier _FeatureTypeId;
	
	/// <summary>
	/// Gets or sets the 'FeatureTypeId' field.
	/// </summary>
	/// <value>
	/// Unique identifier of the feature code.
	/// </value>
	[FieldAttribute("FeatureTypeId", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
	public LeFra.Identifier FeatureTypeId {
		// Plain field access with no checks; whatever is assigned, null included, is stored as is.
		get { return _FeatureTypeId; }
		set { _FeatureTypeId = value; }
	}

	/// <summary>
	/// Gets or sets the 'Description' field.
	/// </summary>
	/// <value>
	/// Description of the feature code.
	/// </value>
	[FieldAttribute("Description", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", true)]
	public string Description {
		get { return _Description; }
		set { _Description = value; }
	}

	string _Description;


	
	/// <summary>
	/// Get a field value using the index of the field
	/// </summary>
	/// <param name="index">index of the field</param>
	/// <returns>value of the field</returns>
	public override object GetValueByIndex(int index)
	{
		// Positions come from FeatureCodeMembers: 0 returns FeatureTypeId and 1 returns
		// Description; any other index, such as 2, goes to the base class.
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: return FeatureTypeId;
    		case (int)FeatureCodeMembers.Description: return Description;
		}
		
		return base.GetValueByIndex(index);
	}
	
	/// <summary>
	/// Set a field value using the index of the field
	/// </summary>
	/// <param name="index">index of the field</param>
	/// <param name="value">value of the field</param>
	public override void SetValueByIndex(int index, object value)
	{
		switch (index) {
			// The casts throw InvalidCastException when the object is of another type; each
			// matched case returns so that it does not also reach the base call.
			case (int)FeatureCodeMembers.FeatureTypeId: FeatureTypeId = (LeFra.Identifier)value; return;
			case (int)FeatureCodeMembers.Description: Description = (string)value; return;
		}
		
		base.SetValueByIndex(index, value);
	}

	public override bool GetBooleanByIndex(int index)
	{
		switch (index) {
			// Neither field of this class can be read as a boolean, so both positions throw the
			// NoSuchValue() exception instead of reaching the base class.
			case (int)FeatureCodeMembers.FeatureTypeId: throw NoSuchValue();
			case (int)FeatureCodeMembers.Description: throw NoSuchValue();
		}
		
		return base.GetBooleanByIndex(index);
	}
	
	public override void SetBooleanByIndex(int index, bool value)
	{
		switch (index) {
			// Writing a boolean into either field is refused with InvalidCast(); the same pattern
			// repeats for each primitive type below.
			case (int)FeatureCodeMembers.FeatureTypeId: throw InvalidCast();
			case (int)FeatureCodeMembers.Description: throw InvalidCast();
		}
		
		base.SetBooleanByIndex(index, value);
	}
	
	public override char GetCharByIndex(int index)
	{
		switch (index) {
			// Same rule for char reads: positions 0 and 1 throw, and only other positions reach
			// the base.
			case (int)FeatureCodeMembers.FeatureTypeId: throw NoSuchValue();
			case (int)FeatureCodeMembers.Description: throw NoSuchValue();
		}
		
		return base.GetCharByIndex(index);
	}
	
	public override void SetCharByIndex(int index, char value)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw InvalidCast();
			case (int)FeatureCodeMembers.Description: throw InvalidCast();
		}
		
		base.SetCharByIndex(index, value);
	}
	
	public override byte GetByteByIndex(int index)
	{
		switch (index) {
			// Byte reads of either field throw; the short, int, long, float and double getters
			// below follow this pattern.
			case (int)FeatureCodeMembers.FeatureTypeId: throw NoSuchValue();
			case (int)FeatureCodeMembers.Description: throw NoSuchValue();
		}
		
		return base.GetByteByIndex(index);
	}
	
	public override void SetByteByIndex(int index, byte value)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw InvalidCast();
			case (int)FeatureCodeMembers.Description: throw InvalidCast();
		}
		
		base.SetByteByIndex(index, value);
	}

	public override short GetShortByIndex(int index)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw NoSuchValue();
			case (int)FeatureCodeMembers.Description: throw NoSuchValue();
		}
		
		return base.GetShortByIndex(index);
	}
	
	public override void SetShortByIndex(int index, short value)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw InvalidCast();
			case (int)FeatureCodeMembers.Description: throw InvalidCast();
		}
		
		base.SetShortByIndex(index, value);
	}
	
	/// <summary>
	/// Even numeric reads are refused, since neither FeatureTypeId nor Description is stored as a
	/// primitive.
	/// </summary>
	public override int GetIntByIndex(int index)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw NoSuchValue();
			case (int)FeatureCodeMembers.Description: throw NoSuchValue();
		}
		
		return base.GetIntByIndex(index);
	}
	
	public override void SetIntByIndex(int index, int value)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw InvalidCast();
			case (int)FeatureCodeMembers.Description: throw InvalidCast();
		}
		
		base.SetIntByIndex(index, value);
	}
	
	public override long GetLongByIndex(int index)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw NoSuchValue();
			case (int)FeatureCodeMembers.Description: throw NoSuchValue();
		}
		
		return base.GetLongByIndex(index);
	}
	
	public override void SetLongByIndex(int index, long value)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw InvalidCast();
			case (int)FeatureCodeMembers.Description: throw InvalidCast();
		}
		
		base.SetLongByIndex(index, value);
	}
	
	public override float GetFloatByIndex(int index)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw NoSuchValue();
			case (int)FeatureCodeMembers.Description: throw NoSuchValue();
		}
		
		return base.GetFloatByIndex(index);
	}
	
	public override void SetFloatByIndex(int index, float value)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw InvalidCast();
			case (int)FeatureCodeMembers.Description: throw InvalidCast();
		}
		
		base.SetFloatByIndex(index, value);
	}
	
	public override double GetDoubleByIndex(int index)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw NoSuchValue();
			case (int)FeatureCodeMembers.Description: throw NoSuchValue();
		}
		
		return base.GetDoubleByIndex(index);
	}
	
	public override void SetDoubleByIndex(int index, double value)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw InvalidCast();
			case (int)FeatureCodeMembers.Description: throw InvalidCast();
		}
		
		base.SetDoubleByIndex(index, value);
	}
	
	/// <summary>
	/// Protected hook for assigning an ApiEnum by position; neither field here takes one, so both
	/// throw.
	/// </summary>
	protected override void SetApiEnumByIndex(int index, ApiEnum value)
	{
		switch (index) {
			case (int)FeatureCodeMembers.FeatureTypeId: throw InvalidCast();
			case (int)FeatureCodeMembers.Description: throw InvalidCast();
		}
		
		base.SetApiEnumByIndex(index, value);
	}

#line 52 "Components/FeatureCode.mc"
	/// <summary>
	/// The cast assumes base.Clone returns an object of the runtime type NVFeatureCode; no field is
	/// copied separately here, unlike NVArcSegment.Clone.
	/// </summary>
	public override object Clone()
	{
		NVFeatureCode aClone = (NVFeatureCode) base.Clone();
		
		
		
		return aClone;
	}
	
#line 52 "Components/FeatureCode.mc"
	/// <summary>
	/// LinkDemand requires the immediate caller to hold the SerializationFormatter permission; the
	/// base fields are written first, then this class's two fields under the keys that
	/// DeserializeFields reads back.
	/// </summary>
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void SerializeFields(SerializationInfo info, StreamingContext context)
	{
		// base type's serializer
		base.SerializeFields(info, context);
		
		info.AddValue("FeatureTypeId", _FeatureTypeId);
		info.AddValue("Description", _Description);
	}
		
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void DeserializeFields(SerializationInfo info, StreamingContext context)
	{	
		// base type's de-serialization
		base.DeserializeFields(info, context);
		
		// The key names must match those used in SerializeFields; a missing key makes
		// SerializationInfo throw.
		_FeatureTypeId = (LeFra.Identifier)info.GetValue("FeatureTypeId",typeof(LeFra.Identifier));
		_Description = info.GetString("Description");
	}
}
/// <summary>
/// Field indexes of FeatureCode, in the order of its Field attributes.
/// </summary>
public enum FeatureCodeMembers
{
	/// <summary>
	/// These values must equal the positions given in the FieldAttribute declarations (0 and 1),
	/// since every switch above relies on them.
	/// </summary>
	FeatureTypeId = 0,
	Description = 1
}
#line 4 "Components/RoundingMode.mc"

#line 1 "HardcodedSurveys/SurveySegment.mc"


#line 1 "HardcodedSurveys/SurveySegment.mc"
 
#line 20 "HardcodedSurveys/SurveySegment.mc"


#line 23 "HardcodedSurveys/SurveySegment.mc"
/// <summary>
/// Declares no fields of its own; it repeats the static setup and constructor chain and is the base
/// class of NVArcSegment.
/// </summary>
[Serializable]
[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
[TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.SurveySegment", LeFra.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
public class NVSurveySegment : NVElementaryNamedValues
{
	static readonly TypeInfo _DefaultTypeInfo;	// type info for this type
	static readonly System.Collections.Hashtable _Indexes;
		
	static NVSurveySegment()
	{
		// Uses its own type info and table, separate from those of NVFeatureCode and NVArcSegment.
		_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVSurveySegment));
		
		_Indexes = new System.Collections.Hashtable();
		for(int i=0;i<_DefaultTypeInfo.Fields.Count;i++) 
		{
			_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}
	}
	
	protected override System.Collections.Hashtable Indexes 
	{
		get 
		{				
			return _Indexes;
		}
	}
	
	public NVSurveySegment() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}
	
	public NVSurveySegment(TypeInfo typeInfo) : this(typeInfo, false) {}
	
	/// <summary>
	/// NVArcSegment's protected constructor reaches this one with fromSubclass set to true, and it
	/// in turn passes true to NVElementaryNamedValues.
	/// </summary>
	protected NVSurveySegment(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
	{
	}
}
#line 4 "Components/RoundingMode.mc"

#line 1 "HardcodedSurveys/ArcSegment.mc"


#line 1 "HardcodedSurveys/ArcSegment.mc"
#line 22 "HardcodedSurveys/ArcSegment.mc"


#line 25 "HardcodedSurveys/ArcSegment.mc"
/// <summary>
/// Positions 0 to 3 are handled here; any other position is passed up through NVSurveySegment,
/// which overrides none of the accessors, to NVElementaryNamedValues.
/// </summary>
[Serializable]
[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
[TypeInfo("SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.ArcSegment", LeFra.TypeCategory.NamedValues, "SelviZa.PointCloudEngine.Mesh:com.SelviZa.Surveys.SurveySegmentEx")]
public class NVArcSegment : NVSurveySegment
{
	/// <summary>
	/// The private statics of NVSurveySegment are not visible here, so these are separate fields
	/// holding the arc segment's own type info.
	/// </summary>
	static readonly TypeInfo _DefaultTypeInfo;	// type info for this type
	static readonly System.Collections.Hashtable _Indexes;
		
	static NVArcSegment()
	{
		_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVArcSegment));
		
		_Indexes = new System.Collections.Hashtable();
		for(int i=0;i<_DefaultTypeInfo.Fields.Count;i++) 
		{
			// If Fields lists Start, End, Center and IsClockwise in that order, the table maps
			// them to 0, 1, 2 and 3, matching ArcSegmentMembers.
			_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
		}
	}
	
	/// <summary>
	/// Overrides the parent's override, so an arc segment looks up names in its own table and not
	/// in NVSurveySegment's.
	/// </summary>
	protected override System.Collections.Hashtable Indexes 
	{
		get 
		{				
			return _Indexes;
		}
	}
	
	public NVArcSegment() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}
	
	public NVArcSegment(TypeInfo typeInfo) : this(typeInfo, false) {}
	
	/// <summary>
	/// Chain for a new arc segment: NVArcSegment(typeInfo, false) → NVSurveySegment(typeInfo, true)
	/// → NVElementaryNamedValues(typeInfo, true).
	/// </summary>
	protected NVArcSegment(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
	{
	}
	
	
#line 1 "HardcodedSurveys/ArcSegment.mc"
	// fields and properties
	LeFra.Identifier _Start;
	
	/// <summary>
	/// Gets or sets the 'Start' field.
	/// </summary>
	/// <value>
	/// Start point of the arc
	/// </value>
	[FieldAttribute("Start", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
	public LeFra.Identifier Start {
		get { return _Start; }
		set { _Start = value; }
	}

	LeFra.Identifier _End;
	
	/// <summary>
	/// Gets or sets the 'End' field.
	/// </summary>
	/// <value>
	/// End point of the arc
	/// </value>
	[FieldAttribute("End", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
	public LeFra.Identifier End {
		get { return _End; }
		set { _End = value; }
	}

	/// <summary>
	/// A reference-typed value; Clone gives each copy its own NVDouble3D from Center.Clone(), and
	/// is the only field treated that way.
	/// </summary>
	NVDouble3D _Center;
	
	/// <summary>
	/// Gets or sets the 'Center' field.
	/// </summary>
	/// <value>
	/// Center of the arc
	/// </value>
	[FieldAttribute("Center", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
	public NVDouble3D Center {
		get { return _Center; }
		set { _Center = value; }
	}

	/// <summary>
	/// Defaults to false until it is assigned or deserialized.
	/// </summary>
	bool _IsClockwise;
	
	/// <summary>
	/// Gets or sets the 'IsClockwise' field.
	/// </summary>
	/// <value>
	/// Whether or not the arc is drawn clockwise
	/// </value>
	[FieldAttribute("IsClockwise", 3, ":boolean", false)]
	public bool IsClockwise {
		get { return _IsClockwise; }
		set { _IsClockwise = value; }
	}


	
	/// <summary>
	/// Get a field value using the index of the field
	/// </summary>
	/// <param name="index">index of the field</param>
	/// <returns>value of the field</returns>
	public override object GetValueByIndex(int index)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: return Start;
			case (int)ArcSegmentMembers.End: return End;
    		case (int)ArcSegmentMembers.Center: return Center;
    		// The flag is returned boxed as a bool object.
    		case (int)ArcSegmentMembers.IsClockwise: return IsClockwise;
		}
		
		return base.GetValueByIndex(index);
	}
	
	/// <summary>
	/// Set a field value using the index of the field
	/// </summary>
	/// <param name="index">index of the field</param>
	/// <param name="value">value of the field</param>
	public override void SetValueByIndex(int index, object value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: Start = (LeFra.Identifier)value; return;
			case (int)ArcSegmentMembers.End: End = (LeFra.Identifier)value; return;
			case (int)ArcSegmentMembers.Center: Center = (NVDouble3D)value; return;
			// Unlike the other three fields, IsClockwise is not cast here but passed to
			// SetPrimitiveByIndex along with its index.
			case (int)ArcSegmentMembers.IsClockwise: SetPrimitiveByIndex(index, value); return;
		}
		
		base.SetValueByIndex(index, value);
	}

	public override bool GetBooleanByIndex(int index)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw NoSuchValue();
			case (int)ArcSegmentMembers.End: throw NoSuchValue();
			case (int)ArcSegmentMembers.Center: throw NoSuchValue();
			
    		// The only typed read that succeeds in this class: index 3 returns the flag, while
    		// indexes 0 to 2 throw.
    		case (int)ArcSegmentMembers.IsClockwise: return IsClockwise;
		}
		
		return base.GetBooleanByIndex(index);
	}
	
	public override void SetBooleanByIndex(int index, bool value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw InvalidCast();
			case (int)ArcSegmentMembers.End: throw InvalidCast();
			case (int)ArcSegmentMembers.Center: throw InvalidCast();
			
    		// The matching typed write: index 3 stores the flag, while the three non-boolean
    		// fields refuse a boolean.
    		case (int)ArcSegmentMembers.IsClockwise: IsClockwise = value; return;
		}
		
		base.SetBooleanByIndex(index, value);
	}
	
	public override char GetCharByIndex(int index)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw NoSuchValue();
			case (int)ArcSegmentMembers.End: throw NoSuchValue();
			case (int)ArcSegmentMembers.Center: throw NoSuchValue();
			// A bool is not readable as a char, so IsClockwise throws here along with the three
			// reference fields.
			case (int)ArcSegmentMembers.IsClockwise: throw NoSuchValue();
			
		}
		
		return base.GetCharByIndex(index);
	}
	
	public override void SetCharByIndex(int index, char value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw InvalidCast();
			case (int)ArcSegmentMembers.End: throw InvalidCast();
			case (int)ArcSegmentMembers.Center: throw InvalidCast();
			case (int)ArcSegmentMembers.IsClockwise: throw InvalidCast();
			
		}
		
		base.SetCharByIndex(index, value);
	}
	
	public override byte GetByteByIndex(int index)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw NoSuchValue();
			case (int)ArcSegmentMembers.End: throw NoSuchValue();
			case (int)ArcSegmentMembers.Center: throw NoSuchValue();
			case (int)ArcSegmentMembers.IsClockwise: throw NoSuchValue();
			
		}
		
		return base.GetByteByIndex(index);
	}
	
	public override void SetByteByIndex(int index, byte value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw InvalidCast();
			case (int)ArcSegmentMembers.End: throw InvalidCast();
			case (int)ArcSegmentMembers.Center: throw InvalidCast();
			// Byte writes are refused for all four fields, including the boolean flag.
			case (int)ArcSegmentMembers.IsClockwise: throw InvalidCast();
			
		}
		
		base.SetByteByIndex(index, value);
	}

	public override short GetShortByIndex(int index)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw NoSuchValue();
			case (int)ArcSegmentMembers.End: throw NoSuchValue();
			case (int)ArcSegmentMembers.Center: throw NoSuchValue();
			case (int)ArcSegmentMembers.IsClockwise: throw NoSuchValue();
			
		}
		
		return base.GetShortByIndex(index);
	}
	
	public override void SetShortByIndex(int index, short value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw InvalidCast();
			case (int)ArcSegmentMembers.End: throw InvalidCast();
			case (int)ArcSegmentMembers.Center: throw InvalidCast();
			case (int)ArcSegmentMembers.IsClockwise: throw InvalidCast();
			
		}
		
		base.SetShortByIndex(index, value);
	}
	
	public override int GetIntByIndex(int index)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw NoSuchValue();
			case (int)ArcSegmentMembers.End: throw NoSuchValue();
			case (int)ArcSegmentMembers.Center: throw NoSuchValue();
			// Numeric reads of the flag are refused as well; true is not read back as 1.
			case (int)ArcSegmentMembers.IsClockwise: throw NoSuchValue();
			
		}
		
		return base.GetIntByIndex(index);
	}
	
	public override void SetIntByIndex(int index, int value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw InvalidCast();
			case (int)ArcSegmentMembers.End: throw InvalidCast();
			case (int)ArcSegmentMembers.Center: throw InvalidCast();
			case (int)ArcSegmentMembers.IsClockwise: throw InvalidCast();
			
		}
		
		base.SetIntByIndex(index, value);
	}
	
	public override long GetLongByIndex(int index)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw NoSuchValue();
			case (int)ArcSegmentMembers.End: throw NoSuchValue();
			case (int)ArcSegmentMembers.Center: throw NoSuchValue();
			case (int)ArcSegmentMembers.IsClockwise: throw NoSuchValue();
			
		}
		
		return base.GetLongByIndex(index);
	}
	
	public override void SetLongByIndex(int index, long value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw InvalidCast();
			case (int)ArcSegmentMembers.End: throw InvalidCast();
			case (int)ArcSegmentMembers.Center: throw InvalidCast();
			case (int)ArcSegmentMembers.IsClockwise: throw InvalidCast();
			
		}
		
		base.SetLongByIndex(index, value);
	}
	
	public override float GetFloatByIndex(int index)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw NoSuchValue();
			case (int)ArcSegmentMembers.End: throw NoSuchValue();
			case (int)ArcSegmentMembers.Center: throw NoSuchValue();
			case (int)ArcSegmentMembers.IsClockwise: throw NoSuchValue();
			
		}
		
		return base.GetFloatByIndex(index);
	}
	
	public override void SetFloatByIndex(int index, float value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw InvalidCast();
			case (int)ArcSegmentMembers.End: throw InvalidCast();
			case (int)ArcSegmentMembers.Center: throw InvalidCast();
			case (int)ArcSegmentMembers.IsClockwise: throw InvalidCast();
			
		}
		
		base.SetFloatByIndex(index, value);
	}
	
	public override double GetDoubleByIndex(int index)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw NoSuchValue();
			case (int)ArcSegmentMembers.End: throw NoSuchValue();
			case (int)ArcSegmentMembers.Center: throw NoSuchValue();
			case (int)ArcSegmentMembers.IsClockwise: throw NoSuchValue();
			
		}
		
		return base.GetDoubleByIndex(index);
	}
	
	public override void SetDoubleByIndex(int index, double value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw InvalidCast();
			case (int)ArcSegmentMembers.End: throw InvalidCast();
			case (int)ArcSegmentMembers.Center: throw InvalidCast();
			case (int)ArcSegmentMembers.IsClockwise: throw InvalidCast();
			
		}
		
		base.SetDoubleByIndex(index, value);
	}
	
	protected override void SetApiEnumByIndex(int index, ApiEnum value)
	{
		switch (index) {
			case (int)ArcSegmentMembers.Start: throw InvalidCast();
			case (int)ArcSegmentMembers.End: throw InvalidCast();
			case (int)ArcSegmentMembers.Center: throw InvalidCast();
			// No field of this class takes an ApiEnum, so all four positions throw.
			case (int)ArcSegmentMembers.IsClockwise: throw InvalidCast();
			
		}
		
		base.SetApiEnumByIndex(index, value);
	}

#line 25 "HardcodedSurveys/ArcSegment.mc"
	/// <summary>
	/// The base.Clone result is cast to NVArcSegment; afterwards only _Center is replaced with a
	/// clone of the source's center.
	/// </summary>
	public override object Clone()
	{
		NVArcSegment aClone = (NVArcSegment) base.Clone();
		
		// With a null center the clone keeps whatever base.Clone left there, and Clone is not
		// called on null.
		if (_Center != null)
			aClone._Center = (NVDouble3D)_Center.Clone();
		
		return aClone;
	}
	
#line 25 "HardcodedSurveys/ArcSegment.mc"
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void SerializeFields(SerializationInfo info, StreamingContext context)
	{
		// base type's serializer
		base.SerializeFields(info, context);
		
		// The keys are written after the base fields and must match the names read in
		// DeserializeFields.
		info.AddValue("Start", _Start);
		info.AddValue("End", _End);
		info.AddValue("Center", _Center);
		info.AddValue("IsClockwise", _IsClockwise);
	}
		
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
	public override void DeserializeFields(SerializationInfo info, StreamingContext context)
	{	
		// base type's de-serialization
		base.DeserializeFields(info, context);
		
		_Start = (LeFra.Identifier)info.GetValue("Start",typeof(LeFra.Identifier));
		_End = (LeFra.Identifier)info.GetValue("End",typeof(LeFra.Identifier));
		// Center is read back with its declared type NVDouble3D; Start and End are read as
		// identifiers.
		_Center = (NVDouble3D)info.GetValue("Center",typeof(NVDouble3D));
		// GetBoolean reads the flag stored by AddValue in SerializeFields.
		_IsClockwise = info.GetBoolean("IsClockwise");
	}
}
/// <summary>
/// Field indexes of ArcSegment, in the order of its Field attributes.
/// </summary>
public enum ArcSegmentMembers
{
	/// <summary>
	/// Each class switches only on its own members enum, so these values overlap FeatureCodeMembers
	/// without conflict.
	/// </summary>
	Start = 0,
	End = 1,
	Center = 2,
	/// <summary>
	/// Must stay equal to the IsClockwise FieldAttribute position, 3, since the switches rely on
	/// it.
	/// </summary>
	IsClockwise = 3
}
}

#pragma warning restore 1591
