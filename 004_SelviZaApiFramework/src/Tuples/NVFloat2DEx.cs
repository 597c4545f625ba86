/*
 * An extensible form of the NVFloat2D named-value tuple that adds extra fields after those the
 * parent type defines. Field indexes below mParentSize are passed to the base class. Indexes from
 * mParentSize up to mSize are held in mExtensionFields, at slot index minus mParentSize. The
 * TypeInfo given at construction decides how many extension slots exist: a clone of the default, a
 * caller's own, or the default plus added field descriptions. Cloning, name-keyed
 * SerializationInfo serialization and PrimitiveNamedValuesSerializer streaming all handle the
 * parent's fields first and then the extension slots in index order.
 */
namespace SelviZa.ApiFramework.Tuples {
	using global::SelviZa.ApiFramework.Core;
	using global::System.Collections;
	using global::System.Collections.Generic;
	using global::System.Reflection;
	using global::System.Runtime.InteropServices;
	using global::System.Runtime.Serialization;
	using global::System.Security.Permissions;
	using global::System;
	
	/// <summary>
	/// The sealed class lets the base hold the parent's fields and keeps only the extra ones
	/// itself. mParentSize is the boundary every index check below uses.
	/// </summary>
	[SerializableAttribute()]
	[ObfuscationAttribute(Exclude=true, ApplyToMembers=true)]
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Float2DEx", global::SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[ExtendedNamedValuesAttribute()]
	public sealed class NVFloat2DEx : NVFloat2D {
		#region Private Implementation Methods
		
		/// <summary>
		/// Allocates one AnyValue slot per field past the parent's and records name-to-index
		/// entries for fields from start onward. For example, with a parent of 2 fields and a
		/// TypeInfo of 5, the array gets 3 slots and field 3 lands in slot 1. Passing 0 also
		/// indexes the parent's field names. The array is always newly allocated, so any earlier
		/// extension values are replaced.
		/// </summary>
		private void CreateExtensionFields(int start) {
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for(int i1 = start; i1 < TypeInfo.Fields.Count; i1++) {
				mIndexes[TypeInfo.Fields[i1].Name] = i1;
				// skip parent class fields
				if (i1 >= mParentSize) {
					// Each slot is built from its own field description in the TypeInfo.
					mExtensionFields[i1 - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i1]);
				}
			}
		}
		
		#endregion
		#region Private Storage
		
		// storage for all the properties
		private global::System.Collections.Hashtable mIndexes = new global::System.Collections.Hashtable();
		/// <summary>
		/// Values of the fields past the parent's; slot i holds field mParentSize + i.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Type description for this class, shared by all instances and used as the template for
		/// the parameterless constructor.
		/// </summary>
		private static readonly global::SelviZa.ApiFramework.Core.TypeInfo mDefaultTypeInfo = global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(global::SelviZa.ApiFramework.Tuples.NVFloat2DEx));
		private static readonly global::SelviZa.ApiFramework.Core.TypeInfo mParentTypeInfo = global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVFloat2D));
		/// <summary>
		/// Number of fields the parent type handles; indexes below this go to the base class.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
		/// <summary>
		/// Total field count of this instance; accessors reject indexes at or above it.
		/// </summary>
		private int mSize;
		
		#endregion
		#region Constructors
		
		/// <summary>
		/// The base receives the full TypeInfo. Extension slots are then built for all fields, and
		/// mSize is taken from the same TypeInfo, so the slots and the bounds checks agree.
		/// </summary>
		private NVFloat2DEx(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}
		
		/// <summary>
		/// Passes a clone of the shared default TypeInfo rather than the static instance itself.
		/// </summary>
		public NVFloat2DEx() : this((global::SelviZa.ApiFramework.Core.TypeInfo)mDefaultTypeInfo.Clone(), false) {}
		
		/// <summary>
		/// The caller's TypeInfo is used as given, so its field list sets the number of extension
		/// slots.
		/// </summary>
		public NVFloat2DEx(global::SelviZa.ApiFramework.Core.TypeInfo typeInfo) : this(typeInfo, false) {}
		
		
		/// <summary>
		/// Added fields come after the type's own fields, so their indexes begin at the field count
		/// of this type's TypeInfo.
		/// </summary>
		public NVFloat2DEx(global::System.Collections.Generic.IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields)) {
		}
		
		/// <summary>
		/// Appends each description, in list order, to the TypeInfo the factory returns for this
		/// type. An empty list yields the plain type, and a null list throws in the foreach.
		/// </summary>
		private static global::SelviZa.ApiFramework.Core.TypeInfo CreateTypeInfoFromFields(global::System.Collections.Generic.IList<FieldDescription> additionalFields) {
			global::SelviZa.ApiFramework.Core.TypeInfo ret = global::SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVFloat2DEx));
			foreach (FieldDescription d in additionalFields) {
				ret.Fields.Add(d);
			}
			return ret;
		}
		
		#endregion
		#region Generic Access Methods
		
		/// <summary>
		/// Overrides the base's name-to-index table with this instance's table, which
		/// CreateExtensionFields fills.
		/// </summary>
		protected override System.Collections.Hashtable Indexes {
			get {
				return mIndexes;
			}
		}

		
		/// <summary>
		/// Every typed accessor below uses the same three-way dispatch. Indexes in the parent range
		/// go to the base, indexes at or past mSize raise IndexOutOfBounds, and anything else reads
		/// slot index minus mParentSize; for example, index mParentSize + 1 reads slot 1. Negative
		/// indexes take the first branch and are left to the base.
		/// </summary>
		public override object GetValueByIndex(int index) {
			if (index < mParentSize) {
				return base.GetValueByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetValue();
		}
		
		/// <summary>
		/// Setters follow the same dispatch and write through the slot's matching setter.
		/// </summary>
		public override void SetValueByIndex(int index, object value) {
			if (index < mParentSize) {
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetValue(value);
		}
		
		/// <summary>
		/// Whether a typed read suits a given slot is left to AnyValue; this code only routes and
		/// checks bounds.
		/// </summary>
		public override bool GetBooleanByIndex(int index) {
			if (index < mParentSize) {
				return base.GetBooleanByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetBoolean();
		}
		
		public override void SetBooleanByIndex(int index, bool value) {
			if (index < mParentSize) {
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}
		
		public override byte GetByteByIndex(int index) {
			if (index < mParentSize) {
				return base.GetByteByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetByte();
		}
		
		public override void SetByteByIndex(int index, byte value) {
			if (index < mParentSize) {
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetByte(value);
		}
		
		public override char GetCharByIndex(int index) {
			if (index < mParentSize) {
				return base.GetCharByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetChar();
		}
		
		public override void SetCharByIndex(int index, char value) {
			if (index < mParentSize) {
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetChar(value);
		}
		
		public override short GetShortByIndex(int index) {
			if (index < mParentSize) {
				return base.GetShortByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetShort();
		}
		
		public override void SetShortByIndex(int index, short value) {
			if (index < mParentSize) {
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetShort(value);
		}
		
		public override int GetIntByIndex(int index) {
			if (index < mParentSize) {
				return base.GetIntByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetInt();
		}
		
		public override void SetIntByIndex(int index, int value) {
			if (index < mParentSize) {
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetInt(value);
		}
		
		public override long GetLongByIndex(int index) {
			if (index < mParentSize) {
				return base.GetLongByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetLong();
		}
		
		public override void SetLongByIndex(int index, long value) {
			if (index < mParentSize) {
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetLong(value);
		}
		
		public override float GetFloatByIndex(int index) {
			if (index < mParentSize) {
				return base.GetFloatByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetFloat();
		}
		
		public override void SetFloatByIndex(int index, float value) {
			if (index < mParentSize) {
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetFloat(value);
		}
		
		public override double GetDoubleByIndex(int index) {
			if (index < mParentSize) {
				return base.GetDoubleByIndex(index);
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetDouble();
		}
		
		public override void SetDoubleByIndex(int index, double value) {
			if (index < mParentSize) {
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetDouble(value);
		}
		
		/// <summary>
		/// Only the setter is overridden for ApiEnum, with the same routing as the others.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			if (index < mParentSize) {
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		#endregion 
		#region ICloneable Members
		
		/// <summary>
		/// Starts from base.Clone, cast to this type, then gives the copy its own array of per-slot
		/// clones instead of sharing this instance's array.
		/// </summary>
		public override object Clone() {
			NVFloat2DEx ret = (NVFloat2DEx)base.Clone();
			
			int len = mExtensionFields.GetLength(0);
			ret.mExtensionFields = new NVNamedValues.AnyValue[len];
			for (int i = 0; i < len; i++) {
				ret.mExtensionFields[i] = (NVNamedValues.AnyValue)this.mExtensionFields[i].Clone();
			}
			return ret;
		}

		#endregion 
		#region Serialization Support
		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context) {
			base.SerializeFields(info, context);
			// Extension values are stored under their field names from the TypeInfo, after the
			// parent's entries.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++) {
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
			// Rebuilds the slots when the array is null or too short for the current TypeInfo.
			// Passing mParentSize adds only extension names to mIndexes. mSize is then refreshed
			// so the bounds checks match the TypeInfo.
			if (mExtensionFields == null ||
			    mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize) {
				CreateExtensionFields(mParentSize);
			}
			mSize = TypeInfo.Fields.Count;
			// Parent fields are read first, then each extension field by its name.
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; i++) {
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}
		
		#endregion 
		#region PrimitiveNamedValuesEx Members
		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
			base.Serialize(serializer);
			int len = mExtensionFields.GetLength(0);
			for (int i = 0; i < len; i++) {
				mExtensionFields[i].Serialize(serializer);
			}
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
			// The read count comes from this instance's array length, so the receiver must have as
			// many extension slots as the writer had.
			base.Deserialize(deserializer);
			int len = mExtensionFields.GetLength(0);
			for (int i = 0; i < len; i++) {
				mExtensionFields[i].Deserialize(deserializer);
			}
		}

		
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
			if (index < mParentSize) {
				base.SerializeByIndex(serializer, index);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Serialize(serializer);
		}

		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
			if (index < mParentSize) {
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}

		/// <summary>
		/// The range is inclusive at both ends and may straddle the boundary. The part below
		/// mParentSize goes to the base, capped at mParentSize - 1, and the rest is shifted to slot
		/// indexes. For example, with a parent size of 2, start 1 and end 3, the base writes field
		/// 1 and then slots 0 to 1 are written.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
			if (start < mParentSize) {
				int tmpEnd = end < mParentSize ? end : mParentSize - 1;
				base.InnerSerializeByIndexRange(serializer, start, tmpEnd);
				start = mParentSize;
			}
			// When end is below mParentSize, start has been moved up to mParentSize, so this test
			// fails and no slot is touched.
			if (end >= start) {
				start -= mParentSize;
				end -= mParentSize;
				for (int i = start; i <= end; i++) {
					mExtensionFields[i].Serialize(serializer);
				}
			}
		}
		
		/// <summary>
		/// Mirrors InnerSerializeByIndexRange: it splits the range at the same boundary and reads
		/// in the same order.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
			if (start < mParentSize) {
				int tmpEnd = end < mParentSize ? end : mParentSize - 1;
				base.InnerDeserializeByIndexRange(deserializer, start, tmpEnd);
				start = mParentSize;
			}
			if (end >= start) {
				start -= mParentSize;
				end -= mParentSize;
				for (int i = start; i <= end; i++) {
					mExtensionFields[i].Deserialize(deserializer);
				}
			}
		}

		#endregion
	}
}
