#if DEBUG
#else // !DEBUG
#pragma warning disable 1591
#endif
#region for publication

using System;
using System.Runtime.Serialization;
using System.Collections;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties
{
    ////////////////////////////////////////////////////////////////////////////////
    // class NVAggregateMemberSpecificationEx
    ////////////////////////////////////////////////////////////////////////////////
    /// <summary>
    /// Specification of a member within an aggregate with extended fields: the fields of
    /// AggregateMemberSpecification followed by the ones added with AddField().
    ///
    /// @see AggregateMemberSpecification
    /// </summary>
    [global::System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
    [Serializable()][ExtendedNamedValues]
    [TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.AggregateMemberSpecificationEx", 
              TypeCategory.NamedValues, 
              "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
    public sealed class NVAggregateMemberSpecificationEx : NVAggregateMemberSpecification, IDynamicNamedValues
    {
        private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVAggregateMemberSpecificationEx));
        private static readonly TypeInfo mParentTypeInfo  = TypeInfoFactory.GetTypeInfo(typeof(NVAggregateMemberSpecification));
        private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

        private NVNamedValues.AnyValue[] mExtensionFields;
        private int mSize;

        private void CreateExtensionFields(int start) {
            mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
            for (int index = start; index < TypeInfo.Fields.Count; index++) {
                // add to this class's index hash
                Indexes[TypeInfo.Fields[index].Name] = index;
                
                if (index >= mParentSize) {
                    mExtensionFields[index - mParentSize] = 
                        NVNamedValues.CreateAnyValue(TypeInfo.Fields[index]);
                }
            }
        }

        /// <param name="typeInfo">A type information.</param>
        private NVAggregateMemberSpecificationEx(TypeInfo typeInfo, bool fromSubclass) 
            : base(typeInfo, true) {
			CreateExtensionFields(0);
            mSize = typeInfo.Fields.Count;
        }

        /// <summary>
        /// Constructs a default property container -- no member definitions.
        /// 
        /// Been Added for serialization / deserialization 
        /// need for copypaste 
        /// </summary>
        public NVAggregateMemberSpecificationEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) { }

		/// <summary>
		/// Constructs a property container from a type information.
		/// </summary>
		/// <param name="typeInfo">A type information.</param>
        public NVAggregateMemberSpecificationEx(TypeInfo typeInfo)
            : this((TypeInfo)typeInfo.Clone(), false)
        { }

        /// <summary>
        /// Constructs a property container from a list of field descriptions.
        /// </summary>
        /// <param name="additionalFields">A list of field descriptions.</param>
        public NVAggregateMemberSpecificationEx(System.Collections.Generic.IList<FieldDescription> additionalFields) 
            :this(CreateTypeInfoFromFields(additionalFields))
        {}

        /// <summary>
        /// Creates a typeInfo based on a list of field descriptions.
        /// </summary>
        /// <param name="additionalFields">List of field descriptors</param>
        /// <returns>
        /// Derived typeInfo 
        /// </returns>
        private static TypeInfo CreateTypeInfoFromFields(System.Collections.Generic.IList<FieldDescription> additionalFields) {
            TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVAggregateMemberSpecificationEx));

            foreach (FieldDescription desc in additionalFields) {
                typeInfo.Fields.Add(desc);
            }
            return typeInfo;
        }

        private Hashtable mIndexes = new Hashtable();

        /// <summary>
        /// <see cref="NVNamedValues.Indexes"/>
        /// </summary>
        protected override Hashtable Indexes {
            get {
                return mIndexes;
            }
        }

		////////////////////////////////////////////////////
		// value access methods override
		////

		/// <summary>
		/// Gets a value of an index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The value.</returns>
		///
		public override object GetValueByIndex(int index) {
            if (index < mParentSize) {
                return base.GetValueByIndex(index);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                return mExtensionFields[index-mParentSize].GetValue();
            }
        }

		/// <summary>
		/// Sets a value of an index.
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
		///
		public override void SetValueByIndex(int index, object value) {
            if (index < mParentSize) {
                base.SetValueByIndex(index, value);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                mExtensionFields[index - mParentSize].SetValue(value);
            }
        }

		/// <summary>
		/// Gets a value of an index (specialized for the Boolean type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The value.</returns>
		///
		public override bool GetBooleanByIndex(int index) {
            if (index < mParentSize) {
                return base.GetBooleanByIndex(index);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                return (bool)mExtensionFields[index - mParentSize].GetBoolean();
            }
        }

		/// <summary>
		/// Sets a value of an index (specialized for the Boolean type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
		///
		public override void SetBooleanByIndex(int index, bool value) {
            if (index < mParentSize) {
                base.SetBooleanByIndex(index, value);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                mExtensionFields[index - mParentSize].SetBoolean(value);
            }
        }

		/// <summary>
		/// Gets a value of an index (specialized for the Byte type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The value.</returns>
		///
		public override byte GetByteByIndex(int index) {
            if (index < mParentSize) {
                return base.GetByteByIndex(index);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                return (byte)mExtensionFields[index - mParentSize].GetByte();
            }
        }

		/// <summary>
		/// Sets a value of an index (specialized for the Byte type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
		///
		public override void SetByteByIndex(int index, byte value) {
            if (index < mParentSize) {
                base.SetByteByIndex(index, value);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                mExtensionFields[index - mParentSize].SetByte(value);
            }
        }

		/// <summary>
		/// Gets a value of an index (specialized for the Character type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The value.</returns>
		///
		public override char GetCharByIndex(int index) {
            if (index < mParentSize) {
                return base.GetCharByIndex(index);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                return (char)mExtensionFields[index - mParentSize].GetChar();
            }
        }

		/// <summary>
		/// Sets a value of an index (specialized for the Character type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
		///
		public override void SetCharByIndex(int index, char value) {
            if (index < mParentSize) {
                base.SetCharByIndex(index, value);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                mExtensionFields[index - mParentSize].SetChar(value);
            }
        }

		/// <summary>
		/// Gets a value of an index (specialized for the Int16 type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The value.</returns>
		///
		public override short GetShortByIndex(int index) {
            if (index < mParentSize) {
                return base.GetShortByIndex(index);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                return (short)mExtensionFields[index - mParentSize].GetShort();
            }
        }

		/// <summary>
		/// Sets a value of an index (specialized for the Int16 type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
		///
		public override void SetShortByIndex(int index, short value) {
            if (index < mParentSize) {
                base.SetShortByIndex(index, value);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                mExtensionFields[index - mParentSize].SetShort(value);
            }
        }

		/// <summary>
		/// Gets a value of an index (specialized for the Int32 type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The value.</returns>
		///
		public override int GetIntByIndex(int index) {
            if (index < mParentSize) {
                return base.GetIntByIndex(index);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                return (int)mExtensionFields[index - mParentSize].GetInt();
            }
        }
		/// <summary>
		/// Sets a value of an index (specialized for the Int32 type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
		///
		public override void SetIntByIndex(int index, int value) {
            if (index < mParentSize) {
                base.SetIntByIndex(index, value);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                 mExtensionFields[index - mParentSize].SetInt(value);
            }
        }

		/// <summary>
		/// Gets a value of an index (specialized for the Int64 type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The value.</returns>
		///
		public override long GetLongByIndex(int index) {
            if (index < mParentSize) {
                return base.GetLongByIndex(index);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                return (long)mExtensionFields[index - mParentSize].GetLong();
            }
        }

		/// <summary>
		/// Sets a value of an index (specialized for the Int64 type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
		///
		public override void SetLongByIndex(int index, long value) {
            if (index < mParentSize) {
                base.SetLongByIndex(index, value);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                mExtensionFields[index - mParentSize].SetLong(value);
            }
        }

		/// <summary>
		/// Gets a value of an index (specialized for the Single type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The value.</returns>
		///
		public override float GetFloatByIndex(int index) {
            if (index < mParentSize) {
                return base.GetFloatByIndex(index);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                return (float)mExtensionFields[index - mParentSize].GetFloat();
            }
        }

		/// <summary>
		/// Sets a value of an index (specialized for the Single type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
		///
		public override void SetFloatByIndex(int index, float value) {
            if (index < mParentSize) {
                base.SetFloatByIndex(index, value);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                mExtensionFields[index - mParentSize].SetFloat(value);
            }
        }

		/// <summary>
		/// Gets a value of an index (specialized for the Double type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <returns>The value.</returns>
		///
		public override double GetDoubleByIndex(int index) {
            if (index < mParentSize) {
                return base.GetDoubleByIndex(index);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                return (double)mExtensionFields[index - mParentSize].GetDouble();
            }
        }

		/// <summary>
		/// Sets a value of an index (specialized for the Double type).
		/// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
		///
		public override void SetDoubleByIndex(int index, double value) {
            if (index < mParentSize) {
                base.SetDoubleByIndex(index, value);
            }
            else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
            } else {
                mExtensionFields[index - mParentSize].SetDouble(value);
            }
        }

        /// <summary>
        /// Sets a value of an index (specialized for the API Enumeration types).
        /// </summary>
		/// <param name="index">The index.</param>
		/// <param name="value">The new value.</param>
        protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			if (index < mParentSize) {
				base.SetApiEnumByIndex(index, value);
			} else if (index >= mSize) {
				throw NVNamedValues.IndexOutOfBounds(index);
			} else {
				mExtensionFields[index - mParentSize].SetApiEnum(value);
            }
        }

        public override object Clone()
        {
            NVAggregateMemberSpecificationEx clone = (NVAggregateMemberSpecificationEx)base.Clone();
            clone.CloneTypeInfo();
            clone.mIndexes = (Hashtable)clone.mIndexes.Clone();
            int len = this.mExtensionFields.GetLength(0);
            clone.mExtensionFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[len];
            for (int i=0; i < len; i++)
            {
                clone.mExtensionFields[i] = (SelviZa.ApiFramework.Core.NVNamedValues.AnyValue)this.mExtensionFields[i].Clone();
            }
            return clone;
        }

        #region Serialization

        [SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(SerializationInfo info, StreamingContext context)
        {
            base.SerializeFields(info, context);
            for (int index = mParentSize; index < TypeInfo.Fields.Count; index++)
            {
                mExtensionFields[index-mParentSize].Serialize(info,
                                                              context,
                                                              TypeInfo.Fields[index].Name);
            }
        }

        [SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(SerializationInfo info, StreamingContext context)
        {
            // Check whether the class type info is consistent with the serialized
            // data. 
            // Base class checks whether the base properties are consistent.
            // The following code checks whether the subclass type info is consistent.
            if (mExtensionFields == null ||
                mExtensionFields.GetLength(0) < TypeInfo.Fields.Count-mParentSize)
            {
                CreateExtensionFields(mParentSize);
            }
            mSize = TypeInfo.Fields.Count;
            base.DeserializeFields(info, context);
            for (int index = mParentSize; index < mSize; index++)
            {
                mExtensionFields[index-mParentSize].Deserialize(info, 
                                                                context, 
                                                                TypeInfo.Fields[index].Name);
            }
        }
        #endregion //Serialization


		////////////////////////////////////////////////////////////////////////////
        // Methods
        ////

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="name">name of new field</param>
		/// <param name="type">type of new field</param>
		/// <param name="value">a value of new field</param>
		public void AddField(Identifier name, TypeInfo type, object value) {
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="description">a new field description</param>
		/// <param name="value">a value of new field</param>
		public void AddField(FieldDescription description, object value) {
			int pos = AddField(description);
			SetValueByIndex(pos, value);
		}

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="name">boolean type name of new field</param>
		/// <param name="value">a boolean value of new field</param>
		public void AddField(Identifier name, bool value) {
			int pos = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			SetBooleanByIndex(pos, value);
		}

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="name">byte type name of new field</param>
		/// <param name="value">a byte value of new field</param>
		public void AddField(Identifier name, byte value) {
			int pos = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			SetByteByIndex(pos, value);
		}

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="name">char type name of new field</param>
		/// <param name="value">a char value of new field</param>
		public void AddField(Identifier name, char value) {
			int pos = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			SetCharByIndex(pos, value);
		}

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="name">short type name of new field</param>
		/// <param name="value">a short value of new field</param>
		public void AddField(Identifier name, short value) {
			int pos = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			SetShortByIndex(pos, value);
		}

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="name">int type name of new field</param>
		/// <param name="value">an integer value of new field</param>
		public void AddField(Identifier name, int value) {
			int pos = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			SetIntByIndex(pos, value);
		}

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="name">long type name of new field</param>
		/// <param name="value">a long value of new field</param>
		public void AddField(Identifier name, long value) {
			int pos = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			SetLongByIndex(pos, value);
		}

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="name">float type name of new field</param>
		/// <param name="value">a float value of new field</param>
		public void AddField(Identifier name, float value) {
			int pos = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			SetFloatByIndex(pos, value);
		}

		/// <summary>
		/// Extended property container methods
		/// </summary>
		/// <param name="name">double type name of new field</param>
		/// <param name="value">a double value of new field</param>
		public void AddField(Identifier name, double value) {
			int pos = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			SetDoubleByIndex(pos, value);
		}

		/// <summary>
		/// Adds a new field to this property container.
		/// </summary>
		/// <param name="description">field description</param>
		/// <returns>the position of the new field.</returns>
		private int AddField(FieldDescription description) {
			if (HasNamedField(description.Name)) {
				throw NVNamedValues.NameExists(description.Name);
			}
            int index = this.mSize;
			TypeInfo.Fields.Add(description);
            Indexes[description.Name] = index;
            
            // new extended fields
            NVNamedValues.AnyValue[] tmp = new NVNamedValues.AnyValue[mExtensionFields.Length+1];
            Array.Copy(mExtensionFields, tmp, mExtensionFields.Length);
            tmp[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
            mExtensionFields = tmp;
            mSize = TypeInfo.Fields.Count;

            return index;
		}
    }
}


#endregion //for publication

#pragma warning restore 1591
