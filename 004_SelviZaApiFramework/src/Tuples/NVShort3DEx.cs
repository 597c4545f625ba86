namespace SelviZa.ApiFramework.Tuples{
	using System;
	using System.Collections;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using System.Collections.Generic;

	using SelviZa.ApiFramework.Core;
	using SelviZa.Exceptions;
	using SelviZa.ApiFramework.Tuples;

	/// <summary>
	///	undocumented
	/// </summary>
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Short3DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[ExtendedNamedValues]
	[System.Reflection.Obfuscation(ApplyToMembers=true, Exclude=true)]
	public sealed class NVShort3DEx : NVShort3D {
		// default TypeInfo instance
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVShort3DEx));

		// parent type information
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVShort3D));

		// number of parent fields
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		// array of AnyValues
		private NVNamedValues.AnyValue[] mExtensionFields;

		// to speed up calls, we cache the field count
		private int mSize;

		/// <summary>
		/// This rebuilds the extension array, sized to the fields beyond the parent's. For example,
		/// 5 fields with 3 parent fields gives a length of 2. Names from start onward are entered
		/// into mIndexes. Only fields at mParentSize or later get an AnyValue, stored at position i
		/// - mParentSize. The whole array is replaced, so any extension values it held are dropped.
		/// </summary>
		private void CreateExtensionFields(int start) {
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; i++) {
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
					mExtensionFields[i - mParentSize] = CreateAnyValue(TypeInfo.Fields[i]);
			}
		}


		// hashtable with indexes
		private Hashtable mIndexes = new Hashtable();

		// private constructor
		private NVShort3DEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {
			// This is called with 0 so that the parent field names are mapped too, because Indexes
			// returns mIndexes in place of the parent's static table. mIndexes is already assigned
			// at this point, since field initializers run before the base constructor.
			CreateExtensionFields(0);
			// mSize is the exclusive upper bound used by every index check below. It must equal
			// the field count the array was built from.
			mSize = typeInfo.Fields.Count;
		}

		///	
		/// <summary>
///	creates a new NVShort3DEx object
		/// </summary>
		public NVShort3DEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) {}
		///	
		/// <summary>
///	creates a new NVShort3DEx object
		/// </summary>
		public NVShort3DEx(TypeInfo typeInfo) : this(typeInfo, false) {}

		///	
		/// <summary>
///	creates a new NVShort3DEx object
		/// </summary>
		///	
		/// <param name="additionalFields">undocumented</param>
		public NVShort3DEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields)) {}

		/// <summary>
		/// Extra fields are appended after those of NVShort3DEx, so they take indexes from the
		/// parent field count upward, in list order. An empty list gives the default field set. A
		/// null list throws at the foreach.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields) {
			TypeInfo baseTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVShort3DEx));
			foreach (FieldDescription fd in additionalFields)
				baseTypeInfo.Fields.Add(fd);
			return baseTypeInfo;
		}

		// accessor for indexes
		protected override Hashtable Indexes { 
			get {
				// This is a per-instance table, because each instance may carry a different field
				// list.
				return mIndexes;
			}
		}

		

		#region Generic type access
		///	
		/// <summary>
///	gets the value of the field specified by index
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override object GetValueByIndex(int index) {
			// Indexes below mParentSize, negative ones included, are answered by NVShort3D. The
			// rest map to mExtensionFields[index - mParentSize]; for example, with 3 parent
			// fields, index 4 is the second extension field. Conversions and rejections for
			// extension fields are left to the AnyValue.
			if (index < mParentSize) return base.GetValueByIndex(index);
			if (index >= mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetValue();
		}

		///	
		/// <summary>
///	sets the value of the field specified by index
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetValueByIndex(int index, object value) {
			// Setters use the same routing. An index at or above mSize is rejected before the
			// array is touched.
			if (index < mParentSize) {
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetValue(value);
		}
		///	
		/// <summary>
///	gets the value of the field specified by index as Boolean
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override bool GetBooleanByIndex(int index) {
			// This routes like GetValueByIndex, so the parent's refusal to read coordinates as
			// Boolean still applies below mParentSize.
			if (index < mParentSize) return base.GetBooleanByIndex(index);
			if (index >= mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Boolean
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetBooleanByIndex(int index, bool value) {
			// This routes like SetValueByIndex, and the parent's rules apply to indexes below
			// mParentSize.
			if (index < mParentSize) {
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}
		///	
		/// <summary>
///	gets the value of the field specified by index as Byte
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override byte GetByteByIndex(int index) {
			// Same routing as GetValueByIndex.
			if (index < mParentSize) return base.GetByteByIndex(index);
			if (index >= mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetByte();
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Byte
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetByteByIndex(int index, byte value) {
			// Same routing as SetValueByIndex.
			if (index < mParentSize) {
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetByte(value);
		}
		///	
		/// <summary>
///	gets the value of the field specified by index as Char
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override char GetCharByIndex(int index) {
			// Same routing as GetValueByIndex.
			if (index < mParentSize) return base.GetCharByIndex(index);
			if (index >= mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetChar();
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Char
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetCharByIndex(int index, char value) {
			// Same routing as SetValueByIndex.
			if (index < mParentSize) {
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetChar(value);
		}
		///	
		/// <summary>
///	gets the value of the field specified by index as Short
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override short GetShortByIndex(int index) {
			// Same routing as GetValueByIndex.
			if (index < mParentSize) return base.GetShortByIndex(index);
			if (index >= mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetShort();
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Short
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetShortByIndex(int index, short value) {
			// Same routing as SetValueByIndex.
			if (index < mParentSize) {
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetShort(value);
		}
		///	
		/// <summary>
///	gets the value of the field specified by index as Int
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override int GetIntByIndex(int index) {
			// Same routing as GetValueByIndex.
			if (index < mParentSize) return base.GetIntByIndex(index);
			if (index >= mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetInt();
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Int
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetIntByIndex(int index, int value) {
			// Same routing as SetValueByIndex. Whether an int is accepted for an extension field
			// depends on its AnyValue, not on the short coordinates.
			if (index < mParentSize) {
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetInt(value);
		}
		///	
		/// <summary>
///	gets the value of the field specified by index as Long
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override long GetLongByIndex(int index) {
			// Same routing as GetValueByIndex.
			if (index < mParentSize) return base.GetLongByIndex(index);
			if (index >= mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetLong();
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Long
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetLongByIndex(int index, long value) {
			// Same routing as SetValueByIndex.
			if (index < mParentSize) {
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetLong(value);
		}
		///	
		/// <summary>
///	gets the value of the field specified by index as Float
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override float GetFloatByIndex(int index) {
			// Same routing as GetValueByIndex.
			if (index < mParentSize) return base.GetFloatByIndex(index);
			if (index >= mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetFloat();
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Float
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetFloatByIndex(int index, float value) {
			// Same routing as SetValueByIndex.
			if (index < mParentSize) {
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetFloat(value);
		}
		///	
		/// <summary>
///	gets the value of the field specified by index as Double
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		///	
		/// <param name="index">The index of the property to retrieve.</param>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override double GetDoubleByIndex(int index) {
			// Same routing as GetValueByIndex.
			if (index < mParentSize) return base.GetDoubleByIndex(index);
			if (index >= mSize) throw IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetDouble();
		}

		///	
		/// <summary>
///	sets the value of the field specified by index as Double
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		public override void SetDoubleByIndex(int index, double value) {
			// Same routing as SetValueByIndex.
			if (index < mParentSize) {
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetDouble(value);
		}
		///	
		/// <summary>
///	sets the value of the field specified by index as ApiEnum
		/// </summary>
		///	
		/// <param name="index">The index of the property to set.</param>
		///	
		/// <param name="value">undocumented</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		///	
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		///	
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
			// Same routing as SetValueByIndex.
			if (index < mParentSize) {
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}
		#endregion
		///	
		/// <summary>
///	creates a shallow clone
		/// </summary>
		///	
		/// <returns>undocumented</returns>
		public override object Clone() {
			NVShort3DEx instance = (NVShort3DEx)base.Clone();
			// The clone gets its own array with its own copy of each AnyValue. Setting an
			// extension field on one instance then leaves the other unchanged. The size is taken
			// from this instance's array.
			int size = mExtensionFields.GetLength(0);
			instance.mExtensionFields = new NVNamedValues.AnyValue[size];
			for (int i = 0; i < size; i++)
				instance.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			return instance;
		}

		///	
		/// <summary>
///	Serializes this NVShort3DEx object
		/// </summary>
		///	
		/// <param name="info">data to be serialized</param>
		///	
		/// <param name="context">information about source and destination of the serialization</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context) {
			base.SerializeFields(info, context);
			// Extension values are stored under their field names after the parent's X, Y and Z.
			// DeserializeFields looks them up by the same names.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
		}

		///	
		/// <summary>
///	Deserializes the fields of this NVShort3DEx object
		/// </summary>
		///	
		/// <param name="info">serialized data</param>
		///	
		/// <param name="context">information about source and destination of the deserialization</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
			// The array and mSize are brought in line with the current TypeInfo before anything is
			// read, so the loop below stays in bounds. Starting at mParentSize leaves the parent
			// name entries untouched. An array that is already long enough is kept as it is.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count-mParentSize)
				CreateExtensionFields(mParentSize);
			mSize = TypeInfo.Fields.Count;
			// Parent values are read first, then the extension values, matching the write order in
			// SerializeFields.
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; i++)
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
		}

		/// <summary>
		///	Serialize entire NamedValues structure.
		/// </summary>
		/// <param name="serializer">instance of PrimitiveNamedValuesSerializer to store primitive values in</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer) {
			base.Serialize(serializer);
			// No field count is written. The stream is the parent's values followed by each
			// extension value in index order, so the reader must have the same extension fields in
			// the same order.
			int size = mExtensionFields.GetLength(0);
			for (int i = 0; i < size; i++)
				mExtensionFields[i].Serialize(serializer);
		}

		/// <summary>
		///	Deserialize entire NamedValues structure.
		/// </summary>
		/// <param name="deserializer">instance of PrimitiveNamedValuesDeserializer to retrieve primitive values from</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer) {
			base.Deserialize(deserializer);
			// This reads exactly as many values as this instance has extension fields. If that
			// differs from the writer, every following value is shifted.
			int size = mExtensionFields.GetLength(0);
			for (int i = 0; i < size; i++)
				mExtensionFields[i].Deserialize(deserializer);
		}

		/// <summary>
		///	Serialize the value specified by index.
		///	This method will be used by client software to provide faster access to a potentially remote object,
		///	as single values are serialized by default to optimize general performance. Of course it is up to the 
		///	implementation of NamedValues to take advantage of this method.
		/// </summary>
		/// <param name="serializer">instance of PrimitiveNamedValuesSerializer to store primitive values in</param>
		/// <param name="index">index of value to serialize</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index) {
			// Indexes below mParentSize, negative ones included, go to NVShort3D. It writes X, Y
			// or Z and passes negative indexes further up.
			if (index < mParentSize) {
				base.SerializeByIndex(serializer, index);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].Serialize(serializer);
		}

		/// <summary>
		///	Deserialize the value specified by index.
		///	This method will be used by client software to provide faster access to a potentially remote object,
		///	as single values are serialized by default to optimize general performance. Of course it is up to the 
		///	implementation of NamedValues to take advantage of this method.
		/// </summary>
		/// <param name="deserializer">instance of PrimitiveNamedValuesDeserializer to retrieve primitive values from</param>
		/// <param name="index">index of value to deserialize</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index) {
			// Same routing as SerializeByIndex. The value must have been written for the same
			// index.
			if (index < mParentSize) {
				base.DeserializeByIndex(deserializer, index);
				return;
			}
			if (index >= mSize) throw IndexOutOfBounds(index);
			mExtensionFields[index - mParentSize].Deserialize(deserializer);
		}

		/// <summary>
		///	Serialize a range of values specified by index.
		///	The values can then be deserialized by use of the method <seealso cref="DeserializeByIndex(PrimitiveNamedValuesDeserializer, int, int)"/>
		/// </summary>
		/// <param name="serializer">instance of PrimitiveNamedValuesSerializer to retrieve primitive values from</param>
		/// <param name="start">start index of values to serialize</param>
		/// <param name="end">end index of values to serialize (inclusive)</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		protected override void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end) {
			// The range is split at the parent boundary. The parent gets start through min(end,
			// mParentSize - 1), and the rest goes to extension fields. With 3 parent fields, start
			// 1 and end 4 writes Y and Z through the parent, then extension positions 0 and 1.
			if (start < mParentSize) {
				int parentEnd = (end < mParentSize) ? end : mParentSize - 1;
				base.InnerSerializeByIndexRange(serializer, start, parentEnd);
				start = mParentSize;
			}
			// A range that ended inside the parent part leaves end below mParentSize, so nothing
			// more is written.
			if (end < start)
				return;
			// Both bounds are shifted from field indexes to array positions. For example, end 4
			// with 3 parent fields becomes position 1.
			start -= mParentSize;
			end   -= mParentSize;
			for (int i = start; i <= end; i++)
				mExtensionFields[i].Serialize(serializer);
		}

		/// <summary>
		///	Deserialize a range of values specified by index that was serialized by use of 
		///	the method <seealso cref="SerializeByIndex(PrimitiveNamedValuesSerializer, int, int)"/>
		/// </summary>
		/// <param name="deserializer">instance of PrimitiveNamedValuesDeserializer to retrieve primitive values from</param>
		/// <param name="start">start index of values to deserialize</param>
		/// <param name="end">end index of values to deserialize (inclusive)</param>
		/// <exception cref="ObjectDisposedException">if this subobject was already garbage collected</exception>
		/// <exception cref="InvalidOperationException">if the underlying object has been modified</exception>
		/// <exception cref="IndexOutOfRangeException">if the field specified by <code>index</code> is out of bounds</exception>
		/// <exception cref="NoSuchValueException">if the field specified by <code>index</code> is unknown</exception>
		/// <exception cref="NullValueException">if the field contains no value</exception>
		/// <exception cref="InvalidCastException">if assignment between the types is not valid</exception>
		protected override void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end) {
			// This mirrors InnerSerializeByIndexRange with the same split. It must be called with
			// the bounds the writer used, or parent and extension values are read into the wrong
			// fields.
			if (start < mParentSize) {
				int parentEnd = (end < mParentSize) ? end : mParentSize - 1;
				base.InnerDeserializeByIndexRange(deserializer, start, parentEnd);
				start = mParentSize;
			}
			// As on the write side, this stops when the range ended inside the parent part.
			if (end < start)
				return;
			// This converts to array positions the same way the writer did.
			start -= mParentSize;
			end   -= mParentSize;
			for (int i = start; i <= end; i++)
				mExtensionFields[i].Deserialize(deserializer);
		}
	}
}
