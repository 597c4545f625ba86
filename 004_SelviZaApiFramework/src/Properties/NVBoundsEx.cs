/*
 * Extends the bounds named-value record with further fields that its TypeInfo describes beyond
 * those of NVBounds. Fields are addressed by one flat index. Indices below the parent's field
 * count go to the NVBounds implementation, and higher indices map into a local array of AnyValue
 * holders, offset by that count. A name-to-index table is built when the holders are created. The
 * typed getters and setters and the single-field and range serialization routines all use the same
 * split: parent, extension slot, or out-of-range exception. Cloning copies each extension holder,
 * and both whole-record serialization forms write parent fields first, then extension fields in
 * index order.
 */
using System.Collections;
using System.Security.Permissions;
using System.Runtime.Serialization;

using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties
{
	[System.Serializable]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	[SelviZa.ApiFramework.Core.ExtendedNamedValuesAttribute()]
	[SelviZa.ApiFramework.Core.TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.BoundsEx", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	public sealed class NVBoundsEx : NVBounds
	{
        /// <summary>
        /// One holder per field past the parent's. Slot k holds flat index mParentSize + k, so the
        /// length is TypeInfo.Fields.Count minus mParentSize when the array is built.
        /// </summary>
        private NVNamedValues.AnyValue[] mExtensionFields;
        /// <summary>
        /// Exclusive upper bound on flat indices the accessors accept. It is set from the field
        /// count in the constructor and again in DeserializeFields.
        /// </summary>
        private int mSize;

        #region Methods

        /// <summary>
        /// Allocates a fresh holder array, which discards any earlier extension values, and records
        /// name-to-index entries for fields from start onward. Passing 0 registers parent field
        /// names too, while passing mParentSize registers only the extension names. Example: with 4
        /// parent fields and 6 fields in all, the array has 2 slots, and fields 4 and 5 get holders
        /// 0 and 1.
        /// </summary>
        private void CreateExtensionFields(int start)
        {
            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];

            for (int i = start; i < TypeInfo.Fields.Count; i++)
            {
                mIndexes[TypeInfo.Fields[i].Name] = i;
                // Parent fields are stored by the base class, so only later fields need a holder
                // here.
                if (i >= mParentSize)
                {
                    mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
                }
            }
        }
#endregion

#region Initialization

        /// <summary>
        /// Type description of this class. The parameterless constructor works on a clone of it, so
        /// field changes made to one instance do not reach this shared copy.
        /// </summary>
        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBoundsEx));
        private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBounds));
        /// <summary>
        /// Number of fields owned by NVBounds. It is the dividing line between indices forwarded to
        /// the base and indices stored locally.
        /// </summary>
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

        /// <summary>
        /// In C#, instance field initializers run before the base constructor, so this table
        /// already exists while NVBounds is being constructed.
        /// </summary>
        private Hashtable mIndexes = new Hashtable();

        /// <summary>
        /// The holders and the name table are filled only after the base constructor has finished,
        /// and mSize is taken from the same type info.
        /// </summary>
        private NVBoundsEx(TypeInfo typeInfo, bool fromSubclass) :
            base(typeInfo, true)
        {
            CreateExtensionFields(0);
            mSize = typeInfo.Fields.Count;
        }

        public NVBoundsEx() :
            this((TypeInfo)mDefaultTypeInfo.Clone())
        {
        }

        public NVBoundsEx(TypeInfo typeInfo) :
            this(typeInfo, false)
        {
        }

        /// <summary>
        /// The given descriptions are appended after the fields already in the type info, so they
        /// receive the highest indices in the order listed.
        /// </summary>
        public NVBoundsEx(System.Collections.Generic.IList<FieldDescription> additionalFields)
            : this(CreateTypeInfoFromFields(additionalFields))
        {
        }

        private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields)
        {
            TypeInfo otherInfo = TypeInfoFactory.GetTypeInfo(typeof(NVBoundsEx));
            // An empty list leaves the type's own fields unchanged, so no extra slots are created.
            foreach (FieldDescription desc in additionalFields)
            {
                otherInfo.Fields.Add(desc);
            }
            return otherInfo;
        }
#endregion

#region NVNamedValues implementation

		/// <summary>
		/// Returns this instance's own table, so name lookups done by the base class resolve to the
		/// flat indices recorded in CreateExtensionFields.
		/// </summary>
		protected override Hashtable Indexes
		{
			get
			{
                return mIndexes;
			}
		}

        /// <summary>
        /// The routing used by every accessor below works like this. A parent index goes to the
        /// base, an index at or past mSize throws, and anything in between reads slot index -
        /// mParentSize. Example: with 4 parent fields and mSize 6, index 5 reads slot 1 and index 6
        /// throws. Negative indices fall into the parent branch.
        /// </summary>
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
        /// <summary>
        /// Writes follow the same split. The early return keeps parent writes from reaching the
        /// extension range check.
        /// </summary>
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

        /// <summary>
        /// Boolean access follows the same split and leaves conversion to the holder in the
        /// extension slot.
        /// </summary>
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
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
					  throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
			}

            mExtensionFields[index - mParentSize].SetShort(value);
        }

        /// <summary>
        /// For extension fields this method only picks the slot, and any type handling happens
        /// inside AnyValue.
        /// </summary>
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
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
				throw IndexOutOfBounds(index);
			}

            mExtensionFields[index - mParentSize].SetDouble(value);
        }

        /// <summary>
        /// The protected enum setter uses the same split, so enum values can be stored in extension
        /// fields as well.
        /// </summary>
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

#region ICloneable implementation

		/// <summary>
		/// Copies each extension holder, so later writes to the clone's extension fields do not
		/// change this instance. Parent state comes from base.Clone. The slot count is taken from
		/// this instance's array, not recomputed from the type info.
		/// </summary>
		public override object Clone()
		{
            NVBoundsEx result = (NVBoundsEx)base.Clone();

            int len = mExtensionFields.GetLength(0);
            result.mExtensionFields = new NVNamedValues.AnyValue[len];

            for (int i = 0; i < len; i++)
            {
                result.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
            }
			return result;
		}
#endregion

#region ISerializable implementation

        /// <summary>
        /// Name-keyed form. Parent fields are written first, then every extension field under its
        /// field name, so each entry is matched by name when it is read back.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);

            for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
            {
                mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
            }
        }

        /// <summary>
        /// Rebuilds the holder array when it is missing or shorter than the current type info
        /// needs, which also drops existing extension values. It then resets mSize before reading
        /// so the range checks cover every field.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            if (mExtensionFields == null || 
                mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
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
#endregion
        #region IPrimitiveNamedValuesSerializable implementation

        /// <summary>
        /// Positional form with no names. A reader must consume the parent fields and then the
        /// extension holders in exactly this order and count.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize(PrimitiveNamedValuesSerializer serializer)
        {
            base.Serialize(serializer);

            int length = mExtensionFields.GetLength(0);

            for (int i = 0; i < length; i++)
            {
                mExtensionFields[i].Serialize(serializer);
            }
        }

        /// <summary>
        /// Reads as many extension values as the holder array already has. Unlike
        /// DeserializeFields, this method does not resize the array, so its length has to match
        /// what was written.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
        {
            base.Deserialize(deserializer);

            int length = mExtensionFields.GetLength(0);

            for (int i = 0; i < length; i++)
            {
                mExtensionFields[i].Deserialize(deserializer);
            }
        }
#endregion
#region PrimitiveNamedValuesEx implementation

        /// <summary>
        /// Writes a single field, routed by the same split as the accessors.
        /// </summary>
        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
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

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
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

        /// <summary>
        /// The range is inclusive at both ends. The part below mParentSize goes to the base,
        /// clipped to the parent's last index, and the rest is shifted into slot numbers. Example:
        /// with 4 parent fields, start 2 and end 5 send 2..3 to the base and then write slots 0 and
        /// 1. With end 3, no slots are written, because end is then below the new start of 4.
        /// </summary>
        protected override void InnerSerializeByIndexRange(
            PrimitiveNamedValuesSerializer serializer, int start, int end)
        {
            if (start < mParentSize)
            {
                int parentEnd = (end < mParentSize) ? end : mParentSize - 1;
                base.InnerSerializeByIndexRange(serializer, start, parentEnd);
                start = mParentSize;
            }

            // Skips the local loop when the whole range lay inside the parent fields.
            if (end >= start)
            {
                start -= mParentSize;
                end -= mParentSize;
                for (int i = start; i <= end; i++)
                {
                    mExtensionFields[i].Serialize(serializer);
                }
            }
        }

        /// <summary>
        /// Mirror of InnerSerializeByIndexRange. Reading the same inclusive range consumes values
        /// in the same order they were written.
        /// </summary>
        protected override void InnerDeserializeByIndexRange(
            PrimitiveNamedValuesDeserializer deserializer, int start, int end)
        {
            if (start < mParentSize)
            {
                int parentEnd = (end < mParentSize) ? end : mParentSize - 1;
                base.InnerDeserializeByIndexRange(deserializer, start, parentEnd);
                start = mParentSize;
            }

            if (end >= start)
            {
                start -= mParentSize;
                end -= mParentSize;
                for (int i = start; i <= end; i++)
                {
                    mExtensionFields[i].Deserialize(deserializer);
                }
            }
        }
#endregion
	}
}
