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
	
	///<summary>Provides properties for the materialization of a property container within an aggregation. I.e. In most cases reference
	///to the property container used to materialize a subsystem within an aggregate.</summary>
	///
	///<remarks>
	///In cases, where a subsystem within an aggregate is represented by a container (which is then, typically,
	///the only subcontainer of the aggregated container), this specialization of NVAggregateMemberSpecification can parameterize the aggregation
	///so their client can retrieve references to the aggregated containers. Additional properties retrieved by the operations defined on the
	///IRPropertyContainerExt interface give then access the properties of those aggregated containers (For implementation see the
	///PropertyContainerInAggregate class).
	///
	///@kdocUsedAs:base class;
	///@kdocQuickDescription:Container specification for containers within an aggregate.;
	///@kdocHierarchicNavigation:com.SelviZa.ApiFramework.Properties.PropertyContainerInAggregate; implements protocol.;
	///</remarks>
	[Serializable]
	[TypeInfoAttribute( "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.PropertyContainerInAggregate",
		TypeCategory.NamedValues,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.AggregateMemberSpecificationEx"
	)]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVPropertyContainerInAggregate : NVAggregateMemberSpecification
	{
		static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPropertyContainerInAggregate));
		
		///<summary>Provides the index for properties of the aggregated container.</summary>
		///
		///<remarks>Used if the indexing scheme is homogenous for all properties (such as, as in most cases, the position within a defining
		///containing state machine).
		///
		///@kdocUsedAs:property;
		///</remarks>
		[Field("Index", 2, ":int", false)]
		public int Index
		{
			get { return _Index; }
			// Any int is accepted, negatives included.
			set { _Index = value; }
		} int _Index;
		
		static readonly Hashtable _Indexes = new Hashtable();
		protected override Hashtable Indexes { get { return _Indexes; } }
		
		static NVPropertyContainerInAggregate()
		{
			// build index map
			for(int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
			{
				// This index map covers this class alone. Position 2 must match the Field
				// attribute on Index and the case labels below, which leaves 0 and 1 to the
				// inherited fields.
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}
		
		///<summary>Instantiates a new NVPropertyContainerInAggregate with default TypeInfo.</summary>
		public NVPropertyContainerInAggregate() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}
		///<summary>Instantiates a new NVPropertyContainerInAggregate with the TypeInfo passed in, which may differ from the default TypeInfo.</summary>
		///<param name="typeInfo">The TypeInfo with wich to instanciate the CUT.</param>
		public NVPropertyContainerInAggregate(TypeInfo typeInfo) : this(typeInfo, false) {}
		
		/// <summary>
		/// Passes the TypeInfo up unchanged, so a subclass can supply its own field list.
		/// </summary>
		protected NVPropertyContainerInAggregate(TypeInfo typeInfo,bool fromSubclass) : base(typeInfo, true)
		{
			
		}
		
		public override object GetValueByIndex(int index) {
			switch(index) {
				// The int is returned boxed, so each call yields a new object.
				case 2: /* Index */ return this.Index;
				default: return base.GetValueByIndex(index);
			}
		}
		public override void SetValueByIndex(int index, object value) {
			switch(index) {
				// A plain (int) cast would throw for a boxed byte or short, because unboxing needs
				// the exact type. Conversion is left to SetPrimitiveByIndex.
				case 2: /* Index */ SetPrimitiveByIndex(index, value); break;
				default: base.SetValueByIndex(index, value); break;
			}
		}
		public override bool GetBooleanByIndex(int index) {
			switch(index) {
				case 2: /* Index */ throw NoSuchValue();
				default: return base.GetBooleanByIndex(index);
			}
		}
		public override void SetBooleanByIndex(int index, bool value) {
			switch(index) {
				case 2: /* Index */ throw InvalidCast();
				default: base.SetBooleanByIndex(index, value); break;
			}
		}
		public override char GetCharByIndex(int index) {
			switch(index) {
				case 2: /* Index */ throw NoSuchValue();
				default: return base.GetCharByIndex(index);
			}
		}
		public override void SetCharByIndex(int index, char value) {
			switch(index) {
				case 2: /* Index */ throw InvalidCast();
				default: base.SetCharByIndex(index, value); break;
			}
		}
		public override byte GetByteByIndex(int index) {
			switch(index) {
				case 2: /* Index */ throw NoSuchValue();
				// Narrowing getters for byte, short, char and bool throw, since Index can hold
				// values outside their range. For example, 300 does not fit a byte.
				default: return base.GetByteByIndex(index);
			}
		}
		public override void SetByteByIndex(int index, byte value) {
			switch(index) {
				// Byte and short widen to int exactly, so these setters store the value directly.
				case 2: /* Index */ Index = value; break;
				default: base.SetByteByIndex(index, value); break;
			}
		}
		
		public override short GetShortByIndex(int index) {
			switch(index) {
				case 2: /* Index */ throw NoSuchValue();
				default: return base.GetShortByIndex(index);
			}
		}
		public override void SetShortByIndex(int index, short value) {
			switch(index) {
				case 2: /* Index */ Index = value; break;
				default: base.SetShortByIndex(index, value); break;
			}
		}
		public override int GetIntByIndex(int index) {
			switch(index) {
				case 2: /* Index */ return this.Index;
				default: return base.GetIntByIndex(index);
			}
		}
		public override void SetIntByIndex(int index, int value) {
			switch(index) {
				case 2: /* Index */ Index = value; break;
				default: base.SetIntByIndex(index, value); break;
			}
		}
		
		public override long GetLongByIndex(int index) {
			switch(index) {
				// An int widens to long without loss, so this returns Index directly.
				case 2: /* Index */ return this.Index;
				default: return base.GetLongByIndex(index);
			}
		}
		public override void SetLongByIndex(int index, long value) {
			switch(index) {
				// Long, float and double setters throw rather than narrow. A long of 2^31 would
				// overflow an int, and a double of 1.5 would lose its fraction.
				case 2: /* Index */ throw InvalidCast();
				default: base.SetLongByIndex(index, value); break;
			}
		}
		public override float GetFloatByIndex(int index) {
			switch(index) {
				// Float is refused because it keeps only 24 bits of precision. For example,
				// 16777217 would read back as 16777216.
				case 2: /* Index */ throw NoSuchValue();
				default: return base.GetFloatByIndex(index);
			}
		}
		public override void SetFloatByIndex(int index, float value) {
			switch(index) {
				case 2: /* Index */ throw InvalidCast();
				default: base.SetFloatByIndex(index, value); break;
			}
		}
		public override double GetDoubleByIndex(int index) {
			switch(index) {
				// Every int is exactly representable in a double, so this widening is lossless.
				case 2: /* Index */ return this.Index;
				default: return base.GetDoubleByIndex(index);
			}
		}
		public override void SetDoubleByIndex(int index, double value) {
			switch(index) {
				case 2: /* Index */ throw InvalidCast();
				default: base.SetDoubleByIndex(index, value); break;
			}
		}
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			switch(index) {
				case 2: /* Index */ throw InvalidCast();
				default: base.SetApiEnumByIndex(index, value); break;
			}
		}
		
		///<summary>Creates a copy of this instance.</summary>
		///<returns>
		///An object that is a copy of this object and does not reference the same memory locations as the original.
		///</returns>
		public override object Clone() {
			NVPropertyContainerInAggregate o = (NVPropertyContainerInAggregate)base.Clone();
			// Index is a value type and needs no copy of its own here. The clone relies on
			// base.Clone for its value.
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
			// Base entries are written first. This name must match the one read below and differ
			// from the base's names.
			info.AddValue("Index", _Index);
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
			// GetInt32 throws a SerializationException when the entry is missing, so data without
			// it cannot be read back.
			_Index = info.GetInt32("Index");
		}
	}
}
