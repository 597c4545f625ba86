/*
 * Adds extra fields to the three-byte record, appended after X, Y and Z and described by
 * additional FieldDescription entries in the instance's metadata. Every index-based method splits
 * at the parent field count. Lower indices, negative ones included, go to the parent class.
 * Indices from the parent count up to the total field count minus one map to an array of AnyValue
 * holders at position index minus parent count, and higher indices throw IndexOutOfBounds.
 * Construction builds that array and a per-instance name-to-index table from the metadata. Both
 * serialization paths write parent data first and the extra fields after it in metadata order, and
 * reading follows the same order.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;
using System.Collections;
using System.Collections.Generic;

using System.Reflection;

using SelviZa.ApiFramework.Core;
using SelviZa.Exceptions;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;


namespace SelviZa.ApiFramework.Tuples
{
	/// <summary>Represents the type UByte3D.</summary>
	[Serializable()]
	[ExtendedNamedValuesAttribute]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.UByte3DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[System.Reflection.ObfuscationAttribute(Exclude=true,ApplyToMembers=true)]
	public sealed class NVUByte3DEx : NVUByte3D
	{

		// Array containing the additional extended fields
		private NVNamedValues.AnyValue[] mExtensionFields;

		// Hash table storing the item index, by which this class can be indexed.
		private Hashtable mIndexes = new Hashtable();

		// Number of data items within the class;
		private int mSize;

		/// <summary>
		/// Shared default metadata; the parameterless constructor passes a clone, so each
		/// instance's metadata can be extended separately.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof (NVUByte3DEx));
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof (NVUByte3D));
		/// <summary>
		/// Number of fields in the parent metadata, 3 when it lists X, Y and Z. Every index split
		/// in this class uses it as the boundary.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;


		// Create the dynamic extended fields
		private void CreateExtensionFields(int start)
		{
			// The array is always sized for all extra fields, even when start is past 0, and any
			// existing holders are replaced. Example: 5 fields with a parent count of 3 gives
			// length 2, with indices 3 and 4 stored in slots 0 and 1.
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];


			// Starting at 0 also registers the parent field names, so name lookups cover every
			// field. Starting at mParentSize registers only the extra names.
			for (int i = start; i < TypeInfo.Fields.Count ; i++)
			{
				mIndexes[TypeInfo.Fields[i].Name]=i;

				if (i >= mParentSize)
				{
					// Each holder is created from its own field description.
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}


		/// <summary>Private Constructor which gets the TypeInfo as a parameter.</summary>
		/// <param name="typeInfo">
		/// //	parameter: typeInfo: Type SelviZa.ApiFramework.Core.TypeInfo <br />
		/// The TypeInfo object to be used to describe the properties of the given named values object.
		/// </param>
		private NVUByte3DEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			// CreateExtensionFields reads the TypeInfo property, not this argument, so it sees
			// whatever metadata the base constructor kept.
			CreateExtensionFields(0);
			// Upper bound for every index check below; valid indices run from 0 to mSize - 1.
			mSize = typeInfo.Fields.Count;
		}


		/// <summary> Constructor which gets the TypeInfo from the metadata.</summary>
		public NVUByte3DEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false)
		{
		}

		public NVUByte3DEx(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}


		/// <summary>Constructor, which accepts a list of additional fields.</summary>
		/// <param name="additionalFields">
		/// //	argument: additionalFields: Generic List of FieldDescription <br />
		/// List of single FieldDescription objects.
		/// </param>
		public NVUByte3DEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
		{
		}


		//Creates a TypeInfo object from list of fields and the default metadata.
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			// Gets metadata from the factory and appends the given fields after the ones it
			// already lists, so they receive consecutive indices in list order. A null list throws
			// at the foreach. If two fields share a name, the name table ends up mapping that name
			// to the later index.
			TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof (NVUByte3DEx));

			foreach (FieldDescription fd in additionalFields)
			{
				typeInfo.Fields.Add(fd);
			}
			return typeInfo;
		}

		/// <summary>Returns the mapping from names to field indices.</summary>
		/// <returns>A Hashtable, which maps field names to their indices (0-based)</returns>
		protected override Hashtable Indexes
		{
			// Kept per instance, because each instance can carry a different set of extra fields.
			get {return mIndexes;}
		}


		public override Object GetValueByIndex(int index)
		{
			// Example with 3 parent fields and 5 in total: index 1 goes to the parent, index 4
			// reads holder 1, and index 5 throws IndexOutOfBounds.
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			if (index >=  mSize)
			{
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
			}

			mExtensionFields[index - mParentSize].SetValue(value);
		}


		/// <summary>
		/// Unlike the parent fields, an extra field may support a boolean reading; its holder
		/// decides whether it does.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			if (index >= mSize)
			{
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
			}
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}


		/// <summary>
		/// Same split as GetValueByIndex; the holder decides whether it can supply a byte.
		/// </summary>
		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			if (index >= mSize)
			{
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
			}
			mExtensionFields[index - mParentSize].SetShort(value);
		}


		/// <summary>
		/// Parent indices keep the parent's rule that wide setters are rejected, while extra fields
		/// follow their holders.
		/// </summary>
		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			if (index >= mSize)
			{
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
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
                throw (NVNamedValues.IndexOutOfBounds(index));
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
                throw (NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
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
				throw(NVNamedValues.IndexOutOfBounds(index));
			}
			mExtensionFields[index - mParentSize].SetDouble(value);
		}


		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw(NVNamedValues.IndexOutOfBounds(index));
			}
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}


		/// <summary>
		/// Each holder is cloned, so the copy gets its own holders and not the original's.
		/// </summary>
		public override object Clone()
		{
			NVUByte3DEx clone=(NVUByte3DEx)base.Clone();

			int n = mExtensionFields.GetLength(0);
			clone.mExtensionFields = new NVNamedValues.AnyValue[n];

			for (int i = 0; i < n; ++i)
			{
				clone.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			}

			return clone;
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			// Extra fields are stored under their metadata names after the parent entries, in
			// field order.
			int n = TypeInfo.Fields.Count;

			for (int i = mParentSize; i < n; ++i)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the holders when they are missing or too few for the metadata. This runs
			// before mSize is set and before the base class and the loop read values, because
			// those steps depend on both.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
			{
				CreateExtensionFields(mParentSize);
			}

			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; ++i)
			{
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void  Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			base.Serialize(serializer);
			// No names or count are written; the holder count alone decides what follows the
			// parent bytes. A reader must therefore have the same extra fields in the same order.
			int size = mExtensionFields.GetLength(0);

			for (int i = 0; i < size; i++)
			{
				mExtensionFields[i].Serialize(serializer);
			}
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			// Reads one value per existing holder, so the holders must already match the writer's
			// fields.
			int size = mExtensionFields.GetLength(0);

			for (int i = 0; i < size; i++)
			{
				mExtensionFields[i].Deserialize(deserializer);
			}
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			// Negative indices and parent indices both go to the parent, which passes negative
			// ones further up.
			if (index < mParentSize)
			{
				base.SerializeByIndex(serializer, index);
				return;
			}
			if (index >=  mSize)
			{
				throw(NVNamedValues.IndexOutOfBounds(index));
			}
			mExtensionFields[index - mParentSize].Serialize(serializer);
		}


		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if (index < mParentSize)
			{
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			if (index >=  mSize)
			{
				throw(NVNamedValues.IndexOutOfBounds(index));
			}
			mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}




		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			// Example with 3 parent fields: start 1, end 4 sends (1, 2) to the parent, then writes
			// holders 0 and 1, which are indices 3 and 4. With end 2, the parent gets (1, 2),
			// start becomes 3, and the loop is skipped.
			if (start < mParentSize)
			{
				base.InnerSerializeByIndexRange(serializer, start, end < mParentSize ? end : mParentSize - 1);
				start = mParentSize;
			}
			if (end >= start)
			{
				// Turns field indices into positions in the holder array.
				start -= mParentSize;
				end -= mParentSize;
				for (int i = start; i <= end; ++i)
				{
					mExtensionFields[i].Serialize(serializer);
				}
			}
		}


		protected override void  InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			// Splits the range exactly as InnerSerializeByIndexRange does, so holders read the
			// same values that were written.
			if (start < mParentSize)
			{
				base.InnerDeserializeByIndexRange(deserializer, start, end < mParentSize ? end : mParentSize - 1);
				start = mParentSize;
			}
			if (end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;
				for (int i = start; i <= end; ++i)
				{
					mExtensionFields[i].Deserialize(deserializer);
				}
			}
		}

	}


}
