using System;
using System.Collections;
using System.Collections.Generic;
#if !MARVIN
using SelviZa.Exceptions;
#endif
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Reflection;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{
	/// <summary>tuple with <paramref name="x"/>Returned value x<paramref name="/"/> &lt;paramref name="y"/>Returned value y<paramref name="/"/></summary>
	[Serializable]
	[SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Boolean2DEx", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	[ExtendedNamedValues]
    public sealed class NVBoolean2DEx : NVBoolean2D
	{
		#region [Static Part]
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBoolean2DEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBoolean2D));
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;
		#endregion

		#region [Fields Stuff]
		private NVNamedValues.AnyValue[] mExtensionFields;
		private int mSize;
		/// <summary>Initializes a named value object</summary>
		/// <param name="start">Start-index</param>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; ++i)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		private Hashtable mIndexes = new Hashtable();
		#endregion

		#region [Constructors]
		private NVBoolean2DEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}
		/// <summary>Creates a named value object.</summary>
		public NVBoolean2DEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) { }

		/// <summary>Initializes a named value object.</summary>
		/// <param name="typeInfo">object type</param>
		public NVBoolean2DEx(TypeInfo typeInfo) : this(typeInfo, false) 
		{ }

		/// <summary>Creates an instance of this class from a given list of additional fields.</summary>
		/// <param name="additionalFields">List of field descriptions that determines the additional fields.</param>
		public NVBoolean2DEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields)) { }

		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBoolean2DEx));
			foreach (FieldDescription fieldDescription in additionalFields)
			{
				typeInfo.Fields.Add(fieldDescription);
			}

			return typeInfo;
		}
		#endregion

		#region [Methods Stuff]

		#region [IndexFinding]
		/// <summary>Get the indexes of the fields.</summary>
		protected override Hashtable Indexes
		{
			get { return mIndexes; }
		}
		#endregion

		#region [INamedValues-Methods and Properties]
		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Gets a value by index.</summary>
		/// <param name="index">index of the member.</param>
		/// <returns>value</returns>
		public override object GetValueByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetValue();
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Sets a value by index.</summary>
		/// <param name="index">index of the member</param>
		/// <param name="value">new value</param>
		public override void SetValueByIndex(int index, object value)
		{
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetValue(value);
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Gets a boolean by index.</summary>
		/// <param name="index">index</param>
		/// <returns>boolean</returns>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return (bool)mExtensionFields[index - mParentSize].GetBoolean();
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Sets a boolean by index.</summary>
		/// <param name="index">index</param>
		/// <param name="value">boolean</param>
		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}

		/// <summary>Gets a byte by index.</summary>
		/// <param name="index">index</param>
		/// <returns>byte</returns>
		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return (byte)mExtensionFields[index - mParentSize].GetByte();
		}

		/// <summary>Sets a byte by index.</summary>
		/// <param name="index">index</param>
		/// <param name="value">byte</param>
		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetByte(value);
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Gets a char by index.</summary>
		/// <param name="index">index</param>
		/// <returns>char</returns>
		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetCharByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return (char)mExtensionFields[index - mParentSize].GetChar();
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Sets a char by index.</summary>
		/// <param name="index">index</param>
		/// <param name="value">char</param>
		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetChar(value);
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Gets a short by index.</summary>
		/// <param name="index">index</param>
		/// <returns>short</returns>
		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetShortByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return (short)mExtensionFields[index - mParentSize].GetShort();
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Sets a short by index.</summary>
		/// <param name="index">index</param>
		/// <param name="value">short</param>
		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetShort(value);
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Gets a int by index.</summary>
		/// <param name="index">index</param>
		/// <returns>int</returns>
		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return (int)mExtensionFields[index - mParentSize].GetInt();
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Sets a int by index.</summary>
		/// <param name="index">index</param>
		/// <param name="value">int</param>
		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetInt(value);
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Gets a long by index.</summary>
		/// <param name="index">index</param>
		/// <returns>long</returns>
		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetLongByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return (long)mExtensionFields[index - mParentSize].GetLong();
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Sets a long by index.</summary>
		/// <param name="index">index</param>
		/// <param name="value">long</param>
		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetLong(value);
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Gets a float by index.</summary>
		/// <param name="index">index</param>
		/// <returns>float</returns>
		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetFloatByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return (float)mExtensionFields[index - mParentSize].GetFloat();
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Sets a float by index.</summary>
		/// <param name="index">index</param>
		/// <param name="value">float</param>
		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetFloat(value);
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Gets a double by index.</summary>
		/// <param name="index">index</param>
		/// <returns>double</returns>
		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetDoubleByIndex(index);
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			return (double)mExtensionFields[index - mParentSize].GetDouble();
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Sets a double by index.</summary>
		/// <param name="index">index</param>
		/// <param name="value">double</param>
		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetDouble(value);
		}

		///<remarks>Use this method only if absolutely required. The indexes might change.</remarks>
		/// <summary>Sets a ApiEnum by index.</summary>
		/// <param name="index">index</param>
		/// <param name="value">ApiEnum</param>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}
		#endregion

		#region [ICloneable-Methods]
		/// <summary>Clones the object deeply.</summary>
		/// <returns>new object</returns>
		public override object Clone()
		{
			var result = (NVBoolean2DEx)base.Clone();

			int length = mExtensionFields.GetLength(0);
			result.mExtensionFields = new NVNamedValues.AnyValue[length];
			for (int i = 0; i < length; ++i)
			{
				result.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			}

			return result;
		}
		#endregion

		#region [ISerializable-Methods]
		/// <summary>Serializes all my additional member variables.</summary>
		/// <param name="info">The serialization info</param>
		/// <param name="context">Serialization context</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// this needs to be called first--because sending is taken care of synchronously
			base.SerializeFields(info, context);

			// then execute our "user fields"
			for (int index = mParentSize; index < TypeInfo.Fields.Count; ++index)
				mExtensionFields[index - mParentSize].Serialize(info, context, TypeInfo.Fields[index].Name);
		}

		/// <summary>Deserialises all object state values</summary>
		/// <param name="info">next value</param>
		/// <param name="context">serialization context</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			if ((mExtensionFields == null) || (mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize))
			{
				CreateExtensionFields(mParentSize);
			}

			mSize = TypeInfo.Fields.Count;

			// this needs to be called first--because sending is taken care of synchronously
			base.DeserializeFields(info, context);

			// then execute our "user fields"
			for (int index = mParentSize; index < mSize; ++index)
				mExtensionFields[index - mParentSize].Deserialize(info, context, TypeInfo.Fields[index].Name);
		}
		#endregion

		#region [PrimitiveNamedValues serialisation functions]
		/// <summary>Serializes the object.</summary>
		/// <param name="serializer">The serializer to which all fields should be written</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			// Call the serializaton of the base class
			base.Serialize(serializer);

			// Serialize our fields
			int size = mExtensionFields.GetLength(0);  // only serialize extended values
			for (int i = 0; i < size; ++i)
			{
				mExtensionFields[i].Serialize(serializer);
			}
		}

		/// <summary>Deserializes the object.</summary>
		/// <param name="deserializer">The deserializer from which all fields should be read</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			// Call the serializaton of the base class
			base.Deserialize(deserializer);

			// Deserialize our fields
			int size = mExtensionFields.GetLength(0);  // only serialize extended values
			for (int i = 0; i < size; ++i)
			{
				mExtensionFields[i].Deserialize(deserializer);
			}
		}

		/// <summary>Serializes the object by index.</summary>
		/// <param name="serializer">The serializer.</param>
		/// <param name="index">The index.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			if (index < mParentSize)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Serialize(serializer);
		}

		/// <summary>Deserializes the object by index.</summary>
		/// <param name="deserializer">The deserializer.</param>
		/// <param name="index">The index.</param>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < mParentSize)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			if (index >= mSize)
			{
				throw IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}

		/// <summary>This is the interim method solving the "virtual Method in Sub Constructor Problem" </summary>
		/// <param name="serializer">The serializer to which the values should be serialized.</param>
		/// <param name="start">The start index of the serialization.</param>
		/// <param name="end">The end index of the serializaton (inclusive).</param>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			// so that we have to care only about our own object's NOT-base-class's part of indexes - shift value accordingly
			if (start < mParentSize)
			{
				int baseEnd = (end < mParentSize) ? end : (mParentSize - 1);
				base.InnerSerializeByIndexRange(serializer, start, baseEnd);
				start = mParentSize;
			}
			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;

				for (int index = start; index <= end; ++index)
				{
					mExtensionFields[index].Serialize(serializer);
				}
			}
		}

		/// <summary>This is the interim method solving the "virtual Method in Sub Constructor Problem" </summary>
		/// <param name="deserializer">The deserializer from which the values should be serialized.</param>
		/// <param name="start">The start index of the serialization.</param>
		/// <param name="end">The end index of the serializaton (inclusive).</param>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			// so that we have to care only about our own object's NOT-base-class's part of indexes - shift value accordingly
			if (start < mParentSize)
			{
				int baseEnd = (end < mParentSize) ? end : (mParentSize - 1);
				base.InnerDeserializeByIndexRange(deserializer, start, baseEnd);
				start = mParentSize;
			}
			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;

				for (int index = start; index <= end; ++index)
				{
					mExtensionFields[index].Deserialize(deserializer);
				}
			}
		}
		#endregion
		#endregion
	}
}
