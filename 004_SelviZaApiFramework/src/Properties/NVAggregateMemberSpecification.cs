using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;

#region using<ku._using/with remaps>
using SelviZa.ApiFramework.Core;
#endregion<ku._using/with remaps>

namespace SelviZa.ApiFramework.Properties
{
	using TypeCategory = Core.TypeCategory;
	using TypeInfo = Core.TypeInfo;
	using TypeInfoAttribute = Core.TypeInfoAttribute;
	using TypeInfoFactory = Core.TypeInfoFactory;
	
	///<summary>Defines the specification of a member within an aggregate. It is the unified abstraction of the materialization
	///of the properties container in an aggregated subsystem, and a specification for aggregated secondary properties, i.e. 
	///the properties of a subsystem having constant values within the aggregation, but different values in different
	///occurances of the same subsystem within different states of some aggregating container.</summary>
	///
	///<remarks>
	///@kdocRefersTo:com.SelviZa.ApiFramework.Properties.PropertyContainer.PropertyContainerInAggregate;
	///@kdocRefersTo:com.SelviZa.ApiFramework.Properties.SecondaryAggregationProperties;
	///@kdocUsedAs:base class;
	///@kdocQuickDescription:Specification for the properties of an aggregated subsystem or aggregated secondary properties.;
	///@kdocHierarchicNavigation:com.SelviZa.ApiFramework.Properties.PropertyContainer.PropertyContainerInAggregate; indicates inheritance.;
	///@kdocHierarchicNavigation:com.SelviZa.ApiFramework.Properties.PropertyContainer.SecondaryAggregationProperties; indicates inheritance.;
	///</remarks>
	[Serializable]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfoAttribute( "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.AggregateMemberSpecification",
		TypeCategory.NamedValues,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx"
	)]
	public class NVAggregateMemberSpecification : NVNamedValues
	{
		/// <summary>
		/// Static initializers run before the static constructor, so this is set before the index
		/// map is built from it. Each class in the hierarchy declares its own copy.
		/// </summary>
		static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVAggregateMemberSpecification));
		
		///<summary>Defines all properties to subsystem or secondary container properties that are aggregated.</summary>
		///
		///<remarks>
		///@kdocUsedAs:property;
		///</remarks>
		[Field("AggregatedProperties", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValues >", true)]
		public SelviZa.ApiFramework.Core.NVElementaryNamedValues AggregatedProperties
		{
			get { return _AggregatedProperties; }
			// Stored as given, with no null check.
			set { _AggregatedProperties = value; }
		} SelviZa.ApiFramework.Core.NVElementaryNamedValues _AggregatedProperties;
		
		///<summary>Defines the materialization of this specification.</summary>
		///
		///<remarks>
		///@kdocUsedAs:property;
		///</remarks>
		[Field("Container", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.PropertyContainer", false)]
		public IRPropertyContainer Container
		{
			get { return _Container; }
			set { _Container = value; }
		} IRPropertyContainer _Container;
		
		static readonly Hashtable _Indexes = new Hashtable();
		/// <summary>
		/// Each class keeps a separate map, so name lookups answer for the runtime type's own field
		/// list and not for a parent's.
		/// </summary>
		protected override Hashtable Indexes { get { return _Indexes; } }
		
		static NVAggregateMemberSpecification()
		{
			// build index map
			for(int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
			{
				// Maps each field name to its position in the type's field list. The switch cases
				// below use the numbers from the Field attributes, so those numbers must equal
				// these positions. If two fields share a name, the later position wins.
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}
		
		///<summary>Instantiates a new NVAggregateMemberSpecification with default TypeInfo.</summary>
		public NVAggregateMemberSpecification() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}
		///<summary>Instantiates a new NVAggregateMemberSpecification with the TypeInfo passed in, which may differ from the default TypeInfo.</summary>
		///<param name="typeInfo">The TypeInfo with wich to instanciate the CUT.</param>
		public NVAggregateMemberSpecification(TypeInfo typeInfo) : this(typeInfo, false) {}
		
		/// <summary>
		/// Lets a subclass supply its own TypeInfo. The public parameterless constructor hands in a
		/// clone of the default, so an instance does not hold the shared static TypeInfo itself.
		/// </summary>
		protected NVAggregateMemberSpecification(TypeInfo typeInfo,bool fromSubclass) : base(typeInfo, true)
		{
			
		}
		
		public override object GetValueByIndex(int index) {
			switch(index) {
				// Returns the stored references themselves, not copies. Indexes other than 0 and 1
				// go to the base class.
				case 0: /* AggregatedProperties */ return this.AggregatedProperties;
				case 1: /* Container */ return this.Container;
				default: return base.GetValueByIndex(index);
			}
		}
		public override void SetValueByIndex(int index, object value) {
			switch(index) {
				// A value of the wrong type fails the cast with InvalidCastException. Null passes
				// the cast and clears the field.
				case 0: /* AggregatedProperties */ AggregatedProperties = (NVElementaryNamedValues)value; break;
				case 1: /* Container */ Container = (IRPropertyContainer)value; break;
				default: base.SetValueByIndex(index, value); break;
			}
		}
		public override bool GetBooleanByIndex(int index) {
			switch(index) {
				// Neither field holds a primitive, so every typed getter throws for indexes 0 and
				// 1. Only GetValueByIndex can read them.
				case 0: /* AggregatedProperties */ throw NoSuchValue();
				case 1: /* Container */ throw NoSuchValue();
				default: return base.GetBooleanByIndex(index);
			}
		}
		public override void SetBooleanByIndex(int index, bool value) {
			switch(index) {
				// Likewise every typed setter rejects these two indexes, so they can only be set
				// through SetValueByIndex.
				case 0: /* AggregatedProperties */ throw InvalidCast();
				case 1: /* Container */ throw InvalidCast();
				default: base.SetBooleanByIndex(index, value); break;
			}
		}
		public override char GetCharByIndex(int index) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw NoSuchValue();
				case 1: /* Container */ throw NoSuchValue();
				default: return base.GetCharByIndex(index);
			}
		}
		public override void SetCharByIndex(int index, char value) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw InvalidCast();
				case 1: /* Container */ throw InvalidCast();
				default: base.SetCharByIndex(index, value); break;
			}
		}
		public override byte GetByteByIndex(int index) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw NoSuchValue();
				case 1: /* Container */ throw NoSuchValue();
				default: return base.GetByteByIndex(index);
			}
		}
		public override void SetByteByIndex(int index, byte value) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw InvalidCast();
				case 1: /* Container */ throw InvalidCast();
				default: base.SetByteByIndex(index, value); break;
			}
		}
		
		public override short GetShortByIndex(int index) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw NoSuchValue();
				case 1: /* Container */ throw NoSuchValue();
				default: return base.GetShortByIndex(index);
			}
		}
		public override void SetShortByIndex(int index, short value) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw InvalidCast();
				case 1: /* Container */ throw InvalidCast();
				default: base.SetShortByIndex(index, value); break;
			}
		}
		public override int GetIntByIndex(int index) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw NoSuchValue();
				case 1: /* Container */ throw NoSuchValue();
				default: return base.GetIntByIndex(index);
			}
		}
		public override void SetIntByIndex(int index, int value) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw InvalidCast();
				case 1: /* Container */ throw InvalidCast();
				default: base.SetIntByIndex(index, value); break;
			}
		}
		
		public override long GetLongByIndex(int index) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw NoSuchValue();
				case 1: /* Container */ throw NoSuchValue();
				default: return base.GetLongByIndex(index);
			}
		}
		public override void SetLongByIndex(int index, long value) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw InvalidCast();
				case 1: /* Container */ throw InvalidCast();
				default: base.SetLongByIndex(index, value); break;
			}
		}
		public override float GetFloatByIndex(int index) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw NoSuchValue();
				case 1: /* Container */ throw NoSuchValue();
				default: return base.GetFloatByIndex(index);
			}
		}
		public override void SetFloatByIndex(int index, float value) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw InvalidCast();
				case 1: /* Container */ throw InvalidCast();
				default: base.SetFloatByIndex(index, value); break;
			}
		}
		public override double GetDoubleByIndex(int index) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw NoSuchValue();
				case 1: /* Container */ throw NoSuchValue();
				default: return base.GetDoubleByIndex(index);
			}
		}
		public override void SetDoubleByIndex(int index, double value) {
			switch(index) {
				case 0: /* AggregatedProperties */ throw InvalidCast();
				case 1: /* Container */ throw InvalidCast();
				default: base.SetDoubleByIndex(index, value); break;
			}
		}
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			switch(index) {
				// Enum values cannot be assigned to either field.
				case 0: /* AggregatedProperties */ throw InvalidCast();
				case 1: /* Container */ throw InvalidCast();
				default: base.SetApiEnumByIndex(index, value); break;
			}
		}
		
		///<summary>Creates a copy of this instance.</summary>
		///<returns>
		///An object that is a copy of this object and does not reference the same memory locations as the original.
		///</returns>
		public override object Clone() {
			NVAggregateMemberSpecification o = (NVAggregateMemberSpecification)base.Clone();
			// Only AggregatedProperties gets a fresh copy here, so edits to the clone's set do not
			// reach the original, and null stays null. Container is not recloned and stays as
			// base.Clone left it.
			o._AggregatedProperties = (NVElementaryNamedValues)(_AggregatedProperties == null ? null : _AggregatedProperties.Clone());
			return o;
		}
		///<summary>For internal use only, Serializes remaining fields.</summary>
		///<remarks>This interface implementation method only serializes the fields of the current instance contained in the CUT,
		///but not the CUT or PropertyChangedEvent instance members (fields). These are serialized in the superclass implementation.
		///</remarks>
		///<param name="info">The SerializationInfo to populate with data.</param>
		///<param name="context">The destination for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			// These names must match those read in DeserializeFields and must differ from any name
			// the base adds, since SerializationInfo throws on a duplicate name. Base fields are
			// written first.
			info.AddValue("AggregatedProperties", _AggregatedProperties);
			info.AddValue("Container", _Container);
		}
		///<summary>For internal use only, Deserializes remaining fields.</summary>
		///<remarks>This interface implementation method only sets the fields of the current instance contained in the CUT,
		///but not the CUT or PropertyChangedEvent instance members (fields). These are deserialized in the super class implementation.
		///</remarks>
		///<param name="info">The SerializationInfo to populate with data.</param>
		///<param name="context">The destination for this serialization.</param>
		[SecurityPermission(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// GetValue throws a SerializationException when the name is absent, so data written
			// without these entries cannot be read back. A stored null comes back as null.
			_AggregatedProperties = (NVElementaryNamedValues)info.GetValue("AggregatedProperties", typeof(NVElementaryNamedValues));
			_Container = (IRPropertyContainer)info.GetValue("Container", typeof(IRPropertyContainer));
		}
	}
} // SelviZa.ApiFramework.Properties
