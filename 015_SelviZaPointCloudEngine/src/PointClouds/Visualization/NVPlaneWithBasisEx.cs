// --------------------------------------------------------------------------
//
// This file is generated code, any changes will be lost eventually.
//
// --------------------------------------------------------------------------

using System;
using System.Collections;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.PointCloudEngine.PointClouds.Visualization;
using SelviZa.ApiFramework;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
	///<summary>Supplementary class for parameter structure NamedValues<PointClouds.Visualization.PlaneWithBasis></summary>
	[Serializable]
	[SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Visualization.PlaneWithBasisEx", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[SelviZa.ApiFramework.Core.ExtendedNamedValues]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers = true)]
	public sealed class NVPlaneWithBasisEx : NVPlaneWithBasis
	{
		/// <summary>
		/// Field list for a default instance, cloned by the parameterless constructor.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVPlaneWithBasisEx));
		
		private static readonly TypeInfo mParentTypeInfo= SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVPlaneWithBasis));
		
		/// <summary>
		/// Number of fields inherited from NVPlaneWithBasis. Every index below it, negative ones
		/// included, is handed to the base class.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
		
		/// <summary>
		/// Values of the fields added beyond the parent's, stored at index minus mParentSize. With
		/// 4 parent fields and 6 in total, the array has 2 slots and index 5 lives in slot 1.
		/// </summary>
		private SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[] mExtensionFields;

		/// <summary>
		/// Field count recorded at construction or deserialization; indexes at or above it throw
		/// IndexOutOfBounds.
		/// </summary>
		private int mSize;

		/// <summary>
		/// Allocates the whole array again, so values held in earlier slots are dropped. It
		/// registers names from start onward into mIndexes and builds an AnyValue only for
		/// extension positions. The constructor passes 0 to register every name; DeserializeFields
		/// passes mParentSize to register only the extension names.
		/// </summary>
		private void CreateExtensionFields(int start)
		{			
			// Uses this instance's TypeInfo, which the base constructor has already set.
			mExtensionFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = SelviZa.ApiFramework.Core.NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}
		
		/// <summary>
		/// Kept per instance, unlike the static map in NVPlane, because each instance's field list
		/// can differ. C# runs this field initializer before the base constructor, so the map
		/// exists when the constructor body fills it.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		
		/// <summary>
		/// Order matters. The base sets TypeInfo first, then the extension slots and name map are
		/// built from it, then mSize is taken from the same list.
		/// </summary>
		private NVPlaneWithBasisEx(SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}
		
		public NVPlaneWithBasisEx() : this((SelviZa.ApiFramework.Core.TypeInfo)mDefaultTypeInfo.Clone(), false)
		{
		}
		
		public NVPlaneWithBasisEx(SelviZa.ApiFramework.Core.TypeInfo typeInfo) : this(typeInfo, false)
		{
		}
		
		/// <summary>
		/// The given fields are appended after the type's own fields, so they receive indexes from
		/// the existing field count upward.
		/// </summary>
		public NVPlaneWithBasisEx(IList<SelviZa.ApiFramework.Core.FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		private static SelviZa.ApiFramework.Core.TypeInfo CreateTypeInfoFromFields(IList<SelviZa.ApiFramework.Core.FieldDescription> additionalFields) 
		{
			SelviZa.ApiFramework.Core.TypeInfo result = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(NVPlaneWithBasisEx));
			// Passing a null list makes the foreach throw NullReferenceException; an empty list
			// adds no fields.
			foreach (SelviZa.ApiFramework.Core.FieldDescription fieldDesc in additionalFields) 
			{
				result.Fields.Add(fieldDesc);
			}
			return result;
		}
		
		protected override Hashtable Indexes { get { return mIndexes; } }


		/// <summary>
		/// Every accessor below uses the same three-way split. Indexes below mParentSize go to the
		/// parent, indexes at or above mSize throw, and the rest use slot index − mParentSize. With
		/// mParentSize 4 and mSize 6, index 5 reads slot 1.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			if (index < mParentSize)
			{
			  return base.GetValueByIndex(index);
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetValue();
		}

		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetValue(value);
		}

		/// <summary>
		/// Whether a slot accepts or rejects a given primitive type is decided by its AnyValue, not
		/// by this class.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}

		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetByte();
		}

		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetByte(value);
		}

		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetCharByIndex(index);
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetChar();
		}

		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetChar(value);
		}

		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetShortByIndex(index);
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetShort();
		}

		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetShort(value);
		}

		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetInt();
		}

		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetInt(value);
		}

		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetLongByIndex(index);
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetLong();
		}

		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetLong(value);
		}

		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetFloatByIndex(index);
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetFloat();
		}

		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetFloat(value);
		}

		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetDoubleByIndex(index);
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetDouble();
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetDouble(value);
		}

		/// <summary>
		/// Enum values follow the same split, so an extension slot's AnyValue decides how the enum
		/// is stored.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, SelviZa.ApiFramework.Core.ApiEnum value)
		{
		  if (index < mParentSize)
		  {
			base.SetApiEnumByIndex(index, value);
			return;
		  }
		  if (index >= mSize)
		  {
			throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
		  }
		  mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		/// <summary>
		/// Each AnyValue slot is cloned into a new array, so the copy and the source do not share
		/// extension slots.
		/// </summary>
		public override object Clone()
		{
			NVPlaneWithBasisEx result = (NVPlaneWithBasisEx) base.Clone();			
			int size = mExtensionFields.GetLength(0);
			result.mExtensionFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[size];
			for (int i = 0; i < size; ++i)
			{
				result.mExtensionFields[i] = (SelviZa.ApiFramework.Core.NVNamedValues.AnyValue) mExtensionFields[i].Clone();
			}
			return result;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			// Each extension value is stored under its own field name, following the parent's
			// fields.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}

		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the slots when the array is null or shorter than the current field list,
			// then refreshes mSize before the loop uses it as its bound.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < (TypeInfo.Fields.Count - mParentSize))
			{
				CreateExtensionFields(mParentSize);
			}
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; i++)
			{
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer)
		{
			// Writes the parent's fields first, then every extension slot in array order.
			// Deserialize expects the same order and an array of the same length as the writer's.
			base.Serialize(serializer);
			int end = mExtensionFields.GetLength(0);
			for (int i = 0; i < end; i++)
			{
				mExtensionFields[i].Serialize(serializer);
			}

		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			int end = mExtensionFields.GetLength(0);
			for (int i = 0; i < end; i++)
			{
				mExtensionFields[i].Deserialize(deserializer);
			}
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int index)
		  {
			// Indexes below mParentSize, negative ones included, go to the parent, whose own
			// checks then apply.
			if (index < mParentSize)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Serialize(serializer);
		}
		
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int index)
		  {
			if (index < mParentSize)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			if (index >= mSize)
			{
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}

		/// <summary>
		/// Splits an inclusive range at mParentSize. The parent part is clamped to mParentSize − 1,
		/// and the rest is rebased onto the array. With mParentSize 4, start 2 and end 6, the base
		/// writes 2..3 and then slots 0..2 (indexes 4..6) follow. No check against mSize is made,
		/// so an end past the array makes the array access throw.
		/// </summary>
		protected override void InnerSerializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (start < mParentSize)
			{
				int parentEnd = ((end < mParentSize) ? (end) : (mParentSize - 1));
				base.InnerSerializeByIndexRange(serializer, start, parentEnd);
				start = mParentSize;
			}
			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;
		
				for (int i = start; i <= end; i++) {
					mExtensionFields[i].Serialize(serializer);
				}
			}
		}

		/// <summary>
		/// Mirrors InnerSerializeByIndexRange, using the same split and rebasing, so a range read
		/// consumes exactly what that range wrote.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(SelviZa.ApiFramework.Core.PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (start < mParentSize)
			{
				int parentEnd = ((end < mParentSize) ? (end) : (mParentSize - 1));
				base.InnerDeserializeByIndexRange(deserializer, start, parentEnd);
				start = mParentSize;
			}
			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;
		
				for (int i = start; i <= end; i++) {
					mExtensionFields[i].Deserialize(deserializer);
				}
			}
		}
	}
}
