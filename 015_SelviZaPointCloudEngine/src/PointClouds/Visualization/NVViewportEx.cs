/*
 * Extends NVViewport with extra fields described by a TypeInfo whose field list runs past the
 * parent's, keeping each extra value in an AnyValue slot. Indexes below mParentSize are forwarded
 * to NVViewport, and indexes from mParentSize to mSize - 1 map to mExtensionFields[index -
 * mParentSize]. Any index at mSize or above throws IndexOutOfBounds. The constructor builds the
 * slots and a per-instance name table from the instance's TypeInfo, and DeserializeFields rebuilds
 * the slots when the TypeInfo needs more of them. Every serialization path handles the parent's
 * fields first and then the slots in index order.
 */
namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
	using System;
	using System.Collections;
	using System.Runtime.Serialization;
	using SelviZa.ApiFramework.Core;

	/// <summary>
	///  Viewport with user-defined additional data.
	/// </summary>
	/// <remarks>
	///  Use this class, if you need Viewports containing additional client
	///  data.
	/// </remarks>
	[Serializable]
	[ExtendedNamedValues]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfo("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Visualization.ViewportEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	public sealed class NVViewportEx : NVViewport {

		/// <summary>
		/// The parameterless constructor gives each instance its own clone of this type
		/// description.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVViewportEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVViewport));
		/// <summary>
		/// Number of NVViewport fields, the boundary between forwarded indexes and extension slots;
		/// with 6 parent fields, index 7 is slot 1.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// One slot per field past the parent's, in TypeInfo order; slot i holds field mParentSize
		/// + i.
		/// </summary>
		private AnyValue[] mExtensionFields;
		/// <summary>
		/// Kept per instance rather than static because each instance's TypeInfo may list different
		/// extra fields.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		/// <summary>
		/// Total field count of the TypeInfo at construction or at the last DeserializeFields; the
		/// accessors reject any index at or above it.
		/// </summary>
		private int mSize;

		/// <summary>
		/// Always allocates a fresh array sized for every extra field, but adds names and creates
		/// values only from start onward. Called with 0 from the constructor, it also indexes the
		/// parent's fields. Called with mParentSize from DeserializeFields, it refreshes only the
		/// extra fields. For example, 6 parent fields and 8 in total give a 2-slot array filled for
		/// indexes 6 and 7.
		/// </summary>
		private void CreateExtensionFields(int start) {
			mExtensionFields = new AnyValue[TypeInfo.Fields.Count-mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; i++) {
				mIndexes[TypeInfo.Fields[i].Name] = i;

				if (i>=mParentSize) {
					mExtensionFields[i-mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		/// <summary>
		/// CreateExtensionFields reads the TypeInfo property, so it runs after typeInfo has been
		/// passed to the base constructor.
		/// </summary>
		private NVViewportEx(SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		///  Creates a new instance of this class.
		/// </summary>
		public NVViewportEx() : this(((SelviZa.ApiFramework.Core.TypeInfo)mDefaultTypeInfo.Clone()), false) {
		}

		/// <summary>
		///  Creates a new instance of this class, specifying additional
		///  extension fields.
		/// </summary>
		public NVViewportEx(SelviZa.ApiFramework.Core.TypeInfo typeInfo) : this(typeInfo, false) {
		}

		/// <summary>
		///  Creates a new instance of this class, specifying additional
		///  extension fields.
		/// </summary>
		public NVViewportEx(System.Collections.Generic.IList<SelviZa.ApiFramework.Core.FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields)) {
		}

		/// <summary>
		///  Creates a TypeInfo object containing the specified fields.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<SelviZa.ApiFramework.Core.FieldDescription> additionalFields) {
			// Appends the caller's descriptions after the fields already listed, so the first
			// added field gets an index equal to the original field count. An empty list adds
			// nothing, and a null list throws when the foreach enumerates it.
			TypeInfo info = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVViewportEx));
			foreach(SelviZa.ApiFramework.Core.FieldDescription desc in additionalFields) {
				info.Fields.Add(desc);
			}
			return info;
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.Indexes
		/// </summary>
		protected override Hashtable Indexes {
			get {
				return mIndexes;
			}
		}

		#region Inner value accessors

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.GetValueByIndex
		/// </summary>
		public override Object GetValueByIndex(int index) {
			// With 6 parent fields and mSize 8, index 3 goes to NVViewport, index 7 reads slot 1
			// and index 8 throws. Negative indexes also go to the base, and every typed accessor
			// below follows the same three-way split.
			if (index<mParentSize) return base.GetValueByIndex(index);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetValue();
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.SetValueByIndex
		/// </summary>
		public override void SetValueByIndex(int index, Object value) {
			// Setters use the same split; whether a value suits an extension field is left to its
			// AnyValue slot.
			if (index<mParentSize) base.SetValueByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetValue(value);
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.GetBooleanByIndex
		/// </summary>
		public override bool GetBooleanByIndex(int index) {
			if (index<mParentSize) return base.GetBooleanByIndex(index);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetBoolean();
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.SetBooleanByIndex
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value) {
			if (index<mParentSize) base.SetBooleanByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetBoolean(value);
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.GetByteByIndex
		/// </summary>
		public override byte GetByteByIndex(int index) {
			if (index<mParentSize) return base.GetByteByIndex(index);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetByte();
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.SetByteByIndex
		/// </summary>
		public override void SetByteByIndex(int index, byte value) {
			if (index<mParentSize) base.SetByteByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetByte(value);
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.GetCharByIndex
		/// </summary>
		public override char GetCharByIndex(int index) {
			if (index<mParentSize) return base.GetCharByIndex(index);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetChar();
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.SetCharByIndex
		/// </summary>
		public override void SetCharByIndex(int index, char value) {
			if (index<mParentSize) base.SetCharByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetChar(value);
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.GetShortByIndex
		/// </summary>
		public override short GetShortByIndex(int index) {
			if (index<mParentSize) return base.GetShortByIndex(index);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetShort();
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.SetShortByIndex
		/// </summary>
		public override void SetShortByIndex(int index, short value) {
			if (index<mParentSize) base.SetShortByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetShort(value);
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.GetIntByIndex
		/// </summary>
		public override int GetIntByIndex(int index) {
			if (index<mParentSize) return base.GetIntByIndex(index);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetInt();
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.SetIntByIndex
		/// </summary>
		public override void SetIntByIndex(int index, int value) {
			if (index<mParentSize) base.SetIntByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetInt(value);
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.GetLongByIndex
		/// </summary>
		public override long GetLongByIndex(int index) {
			if (index<mParentSize) return base.GetLongByIndex(index);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetLong();
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.SetLongByIndex
		/// </summary>
		public override void SetLongByIndex(int index, long value) {
			if (index<mParentSize) base.SetLongByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetLong(value);
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.GetFloatByIndex
		/// </summary>
		public override float GetFloatByIndex(int index) {
			if (index<mParentSize) return base.GetFloatByIndex(index);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetFloat();
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.SetFloatByIndex
		/// </summary>
		public override void SetFloatByIndex(int index, float value) {
			if (index<mParentSize) base.SetFloatByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetFloat(value);
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.GetDoubleByIndex
		/// </summary>
		public override double GetDoubleByIndex(int index) {
			if (index<mParentSize) return base.GetDoubleByIndex(index);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index-mParentSize].GetDouble();
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVNamedValues.SetDoubleByIndex
		/// </summary>
		public override void SetDoubleByIndex(int index, double value) {
			if (index<mParentSize) base.SetDoubleByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetDouble(value);
		}

		protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value) {
			if (index<mParentSize) base.SetApiEnumByIndex(index, value);
			else if (index>=mSize) throw IndexOutOfBounds(index);
			else mExtensionFields[index-mParentSize].SetApiEnum(value);
		}

		#endregion

		#region ICloneable Members

		/// <summary>
		///  Creates a clone of this object.
		/// </summary>
		/// <returns>creates a deep clone of this object.</returns>
		public override Object Clone() {
			// Gives the copy a new array of cloned slots, so values set on the copy are kept apart
			// from this instance's slots.
			NVViewportEx nvalues = (NVViewportEx) base.Clone();

			int length = mExtensionFields.GetLength(0);
			nvalues.mExtensionFields = new AnyValue[length];
			for(int i = 0; i < length; ++i) {
				nvalues.mExtensionFields[i] = (AnyValue) mExtensionFields[i].Clone();
			}

			return nvalues;
		}

		#endregion

		#region ISerializable Members

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			base.SerializeFields(info, context);

			// Each extra field is stored under its TypeInfo name, so the reader looks it up by
			// that name.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++) {
				mExtensionFields[i-mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
			// The slots are rebuilt when mExtensionFields is null or shorter than the current
			// TypeInfo needs. mSize is then refreshed so index checks match the new field count.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count - mParentSize)) {
				CreateExtensionFields(mParentSize);
			}
			mSize = TypeInfo.Fields.Count;

			// Base fields are read only after the slots exist, and the extension values are filled
			// afterwards by name.
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; i++) {
				mExtensionFields[i-mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		#endregion
		
		#region ISerializableEx Members

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
			// The binary stream has no names, so slots are written in array order after the base
			// fields, and Deserialize reads them back in that order into the existing slots.
			base.Serialize(serializer);

			int n = mExtensionFields.GetLength(0);
			for (int i = 0; i < n; i++) {
				mExtensionFields[i].Serialize(serializer);
			}
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
			base.Deserialize(deserializer);

			// Uses this instance's current slot count, so it must have been built with the same
			// extra fields as the writer.
			int n = mExtensionFields.GetLength(0);
			for (int i = 0; i < n; i++) {
				mExtensionFields[i].Deserialize(deserializer);
			}
		}

		#endregion
		#region inner Serialization/Deserialization

		/// <summary>
		///  See SelviZa.ApiFramework.Core.NVNamedValues.SerializeByIndex.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
			// Indexes below mParentSize, negative ones included, are left to the base class.
			if (index<mParentSize) {
				base.SerializeByIndex(serializer, index);
			} else {
				if (index>=mSize) throw NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index-mParentSize].Serialize(serializer);
			}
		}

		/// <summary>
		///  See SelviZa.ApiFramework.Core.NVNamedValues.DeserializeByIndex.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
			if (index<mParentSize) {
				base.DeserializeByIndex(deserializer, index);
			} else {
				if (index>=mSize) throw NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index-mParentSize].Deserialize(deserializer);
			}
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVPrimitiveNamedValues.InnerSerializeByIndexRange.
		/// </summary>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
			// Splits an inclusive range at mParentSize: the base gets start through min(end,
			// mParentSize - 1), and the rest is shifted to slot numbers. With 6 parent fields,
			// start 4 and end 7 sends 4..5 to the base and writes slots 0 and 1. Start 7 and end 7
			// skips the base and writes slot 1 only.
			if (start<mParentSize) {
				int e = (end<mParentSize) ? end : (mParentSize - 1);
				base.InnerSerializeByIndexRange(serializer, start, e);
				start = mParentSize;
			}
			if (end >= start) {
				start -= mParentSize;
				end -= mParentSize;
				// The loop does not check mSize, so callers must keep end below mSize.
				for(int i=start; i<=end; i++) {
					mExtensionFields[i].Serialize(serializer);
				}
			}
		}

		/// <summary>
		///   see SelviZa.ApiFramework.Core.NVPrimitiveNamedValues.InnerDeserializeByIndexRange.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
			// Same split and slot shift as InnerSerializeByIndexRange, with each slot read in
			// place.
			if (start<mParentSize) {
				int e = (end<mParentSize) ? end : (mParentSize - 1);
				base.InnerDeserializeByIndexRange(deserializer, start, e);
				start = mParentSize;
			}
			if (end >= start) {
				start -= mParentSize;
				end -= mParentSize;
				for(int i=start; i<=end; i++) {
					mExtensionFields[i].Deserialize(deserializer);
				}
			}
		}

		#endregion
	}
}
