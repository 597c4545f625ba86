/*
 * Holds a plane and two 3D double tuples as one record of named values, reachable by field name or
 * by index 0 to 2. The static constructor builds a name-to-index table from the type's field list.
 * Index-based accessors send 0 to 2 to these fields and any other index to the base class. Clone
 * copies the three child objects as well. The serializers write or read the base fields first,
 * then Viewplane, Origin and Ordinal in that fixed order, so each writer and its matching reader
 * must keep the same sequence.
 */
#region Generated

using System;
using System.Collections;
using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;

// ReSharper disable CheckNamespace
namespace SelviZa.PointCloudEngine.PointClouds.Visualization
// ReSharper restore CheckNamespace
{
	[Serializable]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Visualization.PlaneWithBasis", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	public class NVPlaneWithBasis : NVPrimitiveNamedValues {
		#region Constructors
		
		// This routine initializes the type info.
		static NVPlaneWithBasis() {
			// The type info is fetched once for the class and kept in a static field; the default
			// constructor hands each new instance a clone of it rather than this shared object.
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPlaneWithBasis));
			_Indexes = new Hashtable();
			// Maps each field name to its position in the Fields list, so the FieldAttribute
			// indexes must match that order. For example, with fields Viewplane, Origin and
			// Ordinal, "Origin" maps to 1. If a name were repeated, the later position would
			// overwrite the earlier one.
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++) {
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}
		
		// This routine gets the field index table for this structure.
		override protected Hashtable Indexes {
			// Returns the static table, so all instances share one name-to-index map.
			get { return _Indexes; }
		}
		
		#endregion
		
		#region Construction
	
		public NVPlaneWithBasis() : this((TypeInfo) _DefaultTypeInfo.Clone(), false) { }
		public NVPlaneWithBasis(TypeInfo typeInfo) : this(typeInfo, false) { }
		/// <summary>
		/// The fromSubclass flag is not used here, and the base always receives true. Each child
		/// starts as a new empty object, so none of the three fields is null straight after
		/// construction.
		/// </summary>
		protected NVPlaneWithBasis(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) { 
			_Viewplane = new NVPlane();
			_Origin = new SelviZa.ApiFramework.Tuples.NVDouble3D();
			_Ordinal = new SelviZa.ApiFramework.Tuples.NVDouble3D();
		}
		#endregion
		
		#region Properties
		
		/// <summary>
		/// Index 0 here must match case 0 in every index switch and in the serializers below;
		/// Origin and Ordinal likewise use 1 and 2.
		/// </summary>
		[FieldAttribute("Viewplane", 0, "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Plane", false)]
		public NVPlane Viewplane {
			get { return _Viewplane; }
			set { _Viewplane = value; }
		}
	
		[FieldAttribute("Origin", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
		public SelviZa.ApiFramework.Tuples.NVDouble3D Origin {
			get { return _Origin; }
			set { _Origin = value; }
		}
	
		[FieldAttribute("Ordinal", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
		public SelviZa.ApiFramework.Tuples.NVDouble3D Ordinal {
			get { return _Ordinal; }
			set { _Ordinal = value; }
		}
	
		#endregion
	
		#region Routines
		
		/// <summary>
		/// Returns the stored child reference itself, so changing the returned object changes this
		/// record. Indexes other than 0 to 2, such as -1 or 3, are resolved by the base class.
		/// </summary>
		public override object GetValueByIndex(int index) {
			switch (index) {
			case 0: return (object) Viewplane;
			case 1: return (object) Origin;
			case 2: return (object) Ordinal;
			default: return base.GetValueByIndex(index);
			}
		}
		
		/// <summary>
		/// The cast throws if the value has the wrong type for the field. A null value passes the
		/// cast and is stored as it is.
		/// </summary>
		public override void SetValueByIndex(int index, object value) {
			switch (index) {
			case 0: Viewplane = (NVPlane) value; break;
			case 1: Origin = (SelviZa.ApiFramework.Tuples.NVDouble3D) value; break;
			case 2: Ordinal = (SelviZa.ApiFramework.Tuples.NVDouble3D) value; break;
			default: base.SetValueByIndex(index, value); break;
			}
		}
		
		/// <summary>
		/// All three fields hold composite objects and not primitives, so every typed getter throws
		/// NoSuchValue for indexes 0 to 2. Only other indexes reach the base accessor.
		/// </summary>
		public override bool GetBooleanByIndex(int index) {
			switch (index) {
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			case 2: throw NoSuchValue();
			default: return base.GetBooleanByIndex(index);
			}
		}
		
		/// <summary>
		/// Each typed setter throws InvalidCast for indexes 0 to 2, because no primitive can be
		/// stored into a plane or tuple field.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value) {
			switch (index) {
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			case 2: throw InvalidCast();
			default: base.SetBooleanByIndex(index, value); break;
			}
		}
		
		public override char GetCharByIndex(int index) {
			switch (index) {
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			case 2: throw NoSuchValue();
			default: return base.GetCharByIndex(index);
			}
		}
		
		public override void SetCharByIndex(int index, char value) {
			switch (index) {
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			case 2: throw InvalidCast();
			default: base.SetCharByIndex(index, value); break;
			}
		}
		
		public override byte GetByteByIndex(int index) {
			switch (index) {
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			case 2: throw NoSuchValue();
			default: return base.GetByteByIndex(index);
			}
		}
		
		public override void SetByteByIndex(int index, byte value) {
			switch (index) {
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			case 2: throw InvalidCast();
			default: base.SetByteByIndex(index, value); break;
			}
		}
		
		public override short GetShortByIndex(int index) {
			switch (index) {
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			case 2: throw NoSuchValue();
			default: return base.GetShortByIndex(index);
			}
		}
		
		public override void SetShortByIndex(int index, short value) {
			switch (index) {
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			case 2: throw InvalidCast();
			default: base.SetShortByIndex(index, value); break;
			}
		}
		
		public override int GetIntByIndex(int index) {
			switch (index) {
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			case 2: throw NoSuchValue();
			default: return base.GetIntByIndex(index);
			}
		}
		
		public override void SetIntByIndex(int index, int value) {
			switch (index) {
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			case 2: throw InvalidCast();
			default: base.SetIntByIndex(index, value); break;
			}
		}
		
		public override long GetLongByIndex(int index) {
			switch (index) {
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			case 2: throw NoSuchValue();
			default: return base.GetLongByIndex(index);
			}
		}
		
		public override void SetLongByIndex(int index, long value) {
			switch (index) {
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			case 2: throw InvalidCast();
			default: base.SetLongByIndex(index, value); break;
			}
		}
		
		public override float GetFloatByIndex(int index) {
			switch (index) {
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			case 2: throw NoSuchValue();
			default: return base.GetFloatByIndex(index);
			}
		}
		
		public override void SetFloatByIndex(int index, float value) {
			switch (index) {
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			case 2: throw InvalidCast();
			default: base.SetFloatByIndex(index, value); break;
			}
		}
		
		public override double GetDoubleByIndex(int index) {
			switch (index) {
			case 0: throw NoSuchValue();
			case 1: throw NoSuchValue();
			case 2: throw NoSuchValue();
			default: return base.GetDoubleByIndex(index);
			}
		}
		
		public override void SetDoubleByIndex(int index, double value) {
			switch (index) {
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			case 2: throw InvalidCast();
			default: base.SetDoubleByIndex(index, value); break;
			}
		}
		
		/// <summary>
		/// ApiEnum values are rejected for this class's fields in the same way as primitives.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			switch (index) {
			case 0: throw InvalidCast();
			case 1: throw InvalidCast();
			case 2: throw InvalidCast();
			default: base.SetApiEnumByIndex(index, value); break;
			}
		}
		
		#endregion
		
		#region Clone
		
		/// <summary>
		/// The base clone is cast to this class, and then its three child references are replaced
		/// with clones. Without that step, editing the copy's Origin would also change the
		/// original's Origin.
		/// </summary>
		override public object Clone() {
			NVPlaneWithBasis res = (NVPlaneWithBasis) base.Clone();
			res._Viewplane = (NVPlane) _Viewplane.Clone();
			res._Origin = (SelviZa.ApiFramework.Tuples.NVDouble3D) _Origin.Clone();
			res._Ordinal = (SelviZa.ApiFramework.Tuples.NVDouble3D) _Ordinal.Clone();
			return res;
		}
		#endregion
		
		#region Serialization
		
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)] 
		override public void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// Values are stored under the field names, and DeserializeFields reads them back by
			// the same keys, so a renamed key has to change in both places.
			base.SerializeFields(info, context);
			info.AddValue("Viewplane", _Viewplane);
			info.AddValue("Origin", _Origin);
			info.AddValue("Ordinal", _Ordinal);
		}
		
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)] 
		override public void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.DeserializeFields(info, context);
			// GetValue puts newly deserialized objects in place of the child instances made by the
			// constructor.
			_Viewplane = (NVPlane) info.GetValue("Viewplane", typeof(NVPlane));
			_Origin = (SelviZa.ApiFramework.Tuples.NVDouble3D) info.GetValue("Origin", typeof(SelviZa.ApiFramework.Tuples.NVDouble3D));
			_Ordinal = (SelviZa.ApiFramework.Tuples.NVDouble3D) info.GetValue("Ordinal", typeof(SelviZa.ApiFramework.Tuples.NVDouble3D));
		}
		
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)] 
		override public void Serialize(PrimitiveNamedValuesSerializer serializer) {
			// This stream is positional, not keyed. Deserialize must read base, Viewplane, Origin
			// and Ordinal in exactly this order, or every later value lands in the wrong field.
			base.Serialize(serializer);
			serializer.Write(_Viewplane);
			serializer.Write(_Origin);
			serializer.Write(_Ordinal);
		}
		
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)] 
		override public void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
			base.Deserialize(deserializer);
			// Reads into the existing child instances that the constructor created, in the same
			// order Serialize wrote them.
			deserializer.Read(_Viewplane);
			deserializer.Read(_Origin);
			deserializer.Read(_Ordinal);
		}
		
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)] 
		override public void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
			// Negative indexes belong to the base class, 0 to 2 belong to this class, and any
			// higher index throws IndexOutOfBounds.
			if (index < 0) {
				base.SerializeByIndex(serializer, index);
				return;
			}
			switch (index) {
			case 0:
				serializer.Write(_Viewplane);
				break;
			case 1:
				serializer.Write(_Origin);
				break;
			case 2:
				serializer.Write(_Ordinal);
				break;
			default:
				throw IndexOutOfBounds(index);
			}
		}
		
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)] 
		override public void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
			// Uses the same index split as SerializeByIndex, so a single field can be read back
			// with the index used to write it.
			if (index < 0) {
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			switch (index) {
			case 0:
				deserializer.Read(_Viewplane);
				break;
			case 1:
				deserializer.Read(_Origin);
				break;
			case 2:
				deserializer.Read(_Ordinal);
				break;
			default:
				throw IndexOutOfBounds(index);
			}
		}
		
		/// <summary>
		/// The range is inclusive at both ends. A negative start hands the negative part to the
		/// base, capping end at -1, and then goes on from 0. For example, start -2 with end 1 sends
		/// (-2, -1) to the base and then writes Viewplane and Origin.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
			if (start < 0) {
				base.InnerSerializeByIndexRange(serializer, start, end < 0 ? end : - 1);
				start = 0;
			}
			// Covers a range that lies wholly in base indexes, such as -3 to -1, which leaves end
			// below the new start of 0.
			if (end < start) return;
			// The cases run on from start up to end: start 0 with end 2, or with any higher end,
			// writes all three fields. The default branch writes Ordinal alone.
			switch (start) {
			case 0:
				serializer.Write(_Viewplane);
				if (end == 0) break;
				serializer.Write(_Origin);
				if (end == 1) break;
				serializer.Write(_Ordinal);
				break;
			case 1:
				serializer.Write(_Origin);
				if (end == 1) break;
				serializer.Write(_Ordinal);
				break;
			default:
				serializer.Write(_Ordinal);
				break;
			}
		}
		
		/// <summary>
		/// Mirrors InnerSerializeByIndexRange step by step, so a range read consumes exactly the
		/// values the same range wrote.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
			if (start < 0) {
				base.InnerDeserializeByIndexRange(deserializer, start, end < 0 ? end : - 1);
				start = 0;
			}
			if (end < start) return;
			switch (start) {
			case 0:
				deserializer.Read(_Viewplane);
				if (end == 0) break;
				deserializer.Read(_Origin);
				if (end == 1) break;
				deserializer.Read(_Ordinal);
				break;
			case 1:
				deserializer.Read(_Origin);
				if (end == 1) break;
				deserializer.Read(_Ordinal);
				break;
			default:
				deserializer.Read(_Ordinal);
				break;
			}
		}
		
		#endregion
	
		/// <summary>
		/// Built once by the static constructor and never reassigned; instances receive clones of
		/// it.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Field name to index map shared by all instances and built in the static constructor.
		/// </summary>
		private static readonly Hashtable _Indexes;
		/// <summary>
		/// The setters and DeserializeFields replace these child objects, while Deserialize and the
		/// range readers read into the existing objects.
		/// </summary>
		private NVPlane _Viewplane;
		private SelviZa.ApiFramework.Tuples.NVDouble3D _Origin;
		private SelviZa.ApiFramework.Tuples.NVDouble3D _Ordinal;
	}
}
#endregion
