/*
 * Extends the parent compound filter with a growable set of extra named fields, all reached
 * through one flat index. Indexes below the parent's field count go to the base class. Indexes
 * from that count up to mSize map onto mExtensionFields at the index minus the parent count. The
 * constructors build the extra fields from the instance's type info, and AddField appends to the
 * type info, the name table and the array together so all three stay aligned. Clone copies the
 * extra values and the name table, and the serialization pair handles the extra fields by name
 * after the base fields.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Serialization;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;

using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Properties.Queries {
	/// <summary>
	/// Class implements
	/// type CompoundFilterEx which extends 
	/// type CompoundFilter by additional values.
	/// </summary>
	[Serializable]
	[TypeInfo( "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.CompoundFilterEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.MultipartFilterEx")]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	[ExtendedNamedValues]
	public sealed class NVCompoundFilterEx : NVCompoundFilter, IDynamicNamedValues, ICloneable {

		#region Statics

		/// <summary>
		/// The type info of the underlying type as created by the type info factory.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo (typeof(NVCompoundFilterEx));

		/// <summary>
		/// Static initializers run in textual order, so this must stay above mParentSize, which
		/// reads its field count.
		/// </summary>
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo (typeof(NVCompoundFilter));

		/// <summary>
		/// The number of elements in the parent type.
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		#endregion

		#region Fields

		// additional fields
		private AnyValue[] mExtensionFields;

		// additional indexes
		private Hashtable mIndexes = new Hashtable();

		// Number of fields in the list
		private int mSize;

	    #endregion

		#region Constructor, Cloning and Serialization

		/// <summary>
		/// Builds the name table for every field from index 0 and creates one AnyValue for each
		/// field past the parent's. mSize is then set to the full field count, which is the upper
		/// bound that every index accessor checks.
		/// </summary>
		private NVCompoundFilterEx (TypeInfo typeInfo, bool fromSubclass): base (typeInfo, true) {
			// create extension fields
			this.CreateExtensionFields(0);
			
			// For example, if the type info holds 7 fields and the parent holds 5,
			// mExtensionFields has length 2 and mSize is 7.
			this.mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		/// Constructor with the default type info.
		/// </summary>
		public NVCompoundFilterEx(): this((TypeInfo)mDefaultTypeInfo.Clone(), false) {
		}

		/// <summary>
		/// Constructor with a given type info.
		/// </summary>
		/// <param name="typeInfo">The type info of the underlying type.</param>
		public NVCompoundFilterEx(TypeInfo typeInfo): this((TypeInfo)typeInfo.Clone(), false) {
		}
		
		/// <summary>
		/// Constructor with additional fields.
		/// </summary>
		public NVCompoundFilterEx(IList<FieldDescription> additionalFields): this(CreateTypeInfoFromFields(additionalFields)) {
		}
		
		/// <summary>
		/// The factory result is extended with the caller's fields and then handed to the TypeInfo
		/// constructor, which clones it again before use. An empty list yields just the default
		/// fields.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields) {
			TypeInfo result = TypeInfoFactory.GetTypeInfo(typeof(NVCompoundFilterEx));
			foreach (FieldDescription item in additionalFields) {
				result.Fields.Add(item);
			}
			return result;
		}

		/// <summary>
		/// The indexes to access the values.
		/// </summary>
		protected override Hashtable Indexes {
			// The base class resolves names through this table. It maps each field name to its
			// flat index and is filled by CreateExtensionFields and the private AddField.
			get { return mIndexes; }
		}

#endregion

		#region The field index methods

		/// <summary>
		/// Get the generic value at fieldIndex.
		/// </summary>
		public override object GetValueByIndex(int index) {
			// Every index below mParentSize takes the base branch, including negative ones, so
			// their range check is left to the base class. For example, with 5 parent fields and
			// mSize 7, index 3 goes to the base, index 6 reads mExtensionFields[1], and index 7
			// throws.
			if (index < mParentSize) {
				return base.GetValueByIndex(index);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}

				// Get the value from additional fields.
				return mExtensionFields[index - mParentSize].GetValue();
			}
		}

		/// <summary>
		/// Set the generic value at fieldIndex.
		/// </summary>
		public override void SetValueByIndex(int index, object value) {
			// The same split as GetValueByIndex: parent indexes are written by the base class, and
			// extension indexes are written into their AnyValue slot.
			if (index < mParentSize) {
				base.SetValueByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}

				// Set the value from additional fields.
				mExtensionFields[index - mParentSize].SetValue(value);
			}
		}
		
		/// <summary>
		/// Every typed getter and setter below repeats this three-way split: base class below
		/// mParentSize, IndexOutOfBounds at or above mSize, otherwise the AnyValue at index minus
		/// mParentSize. Any conversion or type check for a slot is done by that AnyValue.
		/// </summary>
		public override bool GetBooleanByIndex(int index) {
			if (index < mParentSize) {
				return base.GetBooleanByIndex(index);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Get the boolean value from additional fields.
				return mExtensionFields[index - mParentSize].GetBoolean();
			}
		}

		public override void SetBooleanByIndex(int index, bool value) {
			if (index < mParentSize) {
				base.SetBooleanByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Set the boolean value from additional fields.
				mExtensionFields[index - mParentSize].SetBoolean(value);
			}
		}

		public override byte GetByteByIndex(int index) {
			if (index < mParentSize) {
				return base.GetByteByIndex(index);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Get the byte value from additional fields.
				return mExtensionFields[index - mParentSize].GetByte();
			}
		}

		public override void SetByteByIndex(int index, byte value) {
			if (index < mParentSize) {
				base.SetByteByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Set the byte value from additional fields.
				mExtensionFields[index - mParentSize].SetByte(value);
			}
		}

		public override char GetCharByIndex(int index) {
			if (index < mParentSize) {
				return base.GetCharByIndex(index);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Get the char value from additional fields.
				return mExtensionFields[index - mParentSize].GetChar();
			}
		}

		public override void SetCharByIndex(int index, char value) {
			if (index < mParentSize) {
				base.SetCharByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Set the char value from additional fields.
				mExtensionFields[index - mParentSize].SetChar(value);
			}
		}

		public override short GetShortByIndex(int index) {
			if (index < mParentSize) {
				return base.GetShortByIndex(index);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Get the short value from additional fields.
				return mExtensionFields[index - mParentSize].GetShort();
			}
		}

		public override void SetShortByIndex(int index, short value) {
			if (index < mParentSize) {
				base.SetShortByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Set the short value from additional fields.
				mExtensionFields[index - mParentSize].SetShort(value);
			}
		}

		public override int GetIntByIndex(int index) {
			if (index < mParentSize) {
				return base.GetIntByIndex(index);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Get the int value from additional fields.
				return mExtensionFields[index - mParentSize].GetInt();
			}
		}

		public override void SetIntByIndex(int index, int value) {
			if (index < mParentSize) {
				base.SetIntByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Set the int value from additional fields.
				mExtensionFields[index - mParentSize].SetInt(value);
			}
		}

		public override long GetLongByIndex(int index) {
			if (index < mParentSize) {
				return base.GetLongByIndex(index);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Get the long value from additional fields.
				return mExtensionFields[index - mParentSize].GetLong();
			}
		}

		public override void SetLongByIndex(int index, long value) {
			if (index < mParentSize) {
				base.SetLongByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Set the long value from additional fields.
				mExtensionFields[index - mParentSize].SetLong(value);
			}
		}

		public override float GetFloatByIndex(int index) {
			if (index < mParentSize) {
				return base.GetFloatByIndex(index);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Get the float value from additional fields.
				return mExtensionFields[index - mParentSize].GetFloat();
			}
		}
		
		public override void SetFloatByIndex(int index, float value) {
			if (index < mParentSize) {
				base.SetFloatByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Set the float value from additional fields.
				mExtensionFields[index - mParentSize].SetFloat(value);
			}
		}

		public override double GetDoubleByIndex(int index) {
			if (index < mParentSize) {
				return base.GetDoubleByIndex(index);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Get the double value from additional fields.
				return mExtensionFields[index - mParentSize].GetDouble();
			}
		}

		public override void SetDoubleByIndex(int index, double value) {
			if (index < mParentSize) {
				base.SetDoubleByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}
				
				// Set the double value from additional fields.
				mExtensionFields[index - mParentSize].SetDouble(value);
			}
		}

		/// <summary>
		/// Protected, unlike the other setters, but with the same routing. It is the override the
		/// base class reaches for enum values in either range.
		/// </summary>
		protected override void SetApiEnumByIndex (int index, ApiEnum value) {
			if (index < mParentSize) {
				base.SetApiEnumByIndex(index, value);
			} else {
				if(index >= this.mSize) {
					throw NVNamedValues.IndexOutOfBounds(index);
				}

				// Set the ApiEnum value from additional fields.
				mExtensionFields[index - mParentSize].SetApiEnum(value);
			}
		}
#endregion

		#region Clone & Serialize
		
		public override Object Clone () {
			// After the base copy, the clone gets its own type info, its own name table and new
			// AnyValue objects. Without this, a later AddField or value change on one instance
			// would show up in the other.
			NVCompoundFilterEx result = (NVCompoundFilterEx) base.Clone();
			// clone additional fields
			result.CloneTypeInfo();
			result.mIndexes = (Hashtable) result.mIndexes.Clone ();
			// GetLength(0) of a one-dimensional array is its length, which is the number of extra
			// fields.
			int count = mExtensionFields.GetLength (0);
			result.mExtensionFields = new AnyValue[count];
			for (int i = 0; i < count; ++i) {
				result.mExtensionFields[i] = (AnyValue) mExtensionFields[i].Clone();
			}
			return result;
		}

		/// <summary>
		/// Base fields are written first. Each extra field is then stored under its own field name,
		/// which is the key DeserializeFields reads back.
		/// </summary>
		[SecurityPermissionAttribute (SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields (SerializationInfo info, StreamingContext context) {
			base.SerializeFields (info, context);
			// serialize additional fields
			for (int i = mParentSize; i < this.TypeInfo.Fields.Count; i++) {
				mExtensionFields[i - mParentSize].Serialize (info, context, this.TypeInfo.Fields[i].Name);
			}
		}

		[SecurityPermissionAttribute (SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields (SerializationInfo info, StreamingContext context) {
			// The array is rebuilt when it is missing or shorter than the type info now requires.
			// Starting at mParentSize registers only the extra names in mIndexes, because the loop
			// skips the parent range. The array length always covers all extra fields regardless
			// of start.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < (this.TypeInfo.Fields.Count - mParentSize)) {
				CreateExtensionFields(mParentSize);
			}

			// mSize must be set before the loop below and before any index access, because the
			// accessors reject indexes at or above it.
			this.mSize = this.TypeInfo.Fields.Count;

			base.DeserializeFields (info, context);
			
			// deserialize additional fields
			for (int i = mParentSize; i < mSize; i++) {
				mExtensionFields[i - mParentSize].Deserialize (info, context, this.TypeInfo.Fields[i].Name);
			}
		}
		
		/// <summary>
		/// start only limits which names are entered into mIndexes. AnyValue slots are created only
		/// for indexes at or above mParentSize, so when start is 0 the parent names are registered
		/// without allocating slots for them.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new AnyValue[this.TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < this.TypeInfo.Fields.Count; i++) {
				mIndexes[this.TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize) {
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(this.TypeInfo.Fields[i]);
				}
			}
			
		}
		
		/// <summary>
		/// Appends one field and returns its flat index, which is the old mSize. For example, with
		/// mSize 7 and two extra fields, the new field gets index 7, the array grows to three, and
		/// mSize becomes 8. A duplicate name throws before anything changes.
		/// </summary>
		private int AddField (FieldDescription description) {
			if (HasNamedField(description.Name)) {
				throw NVNamedValues.NameExists(description.Name);
			}
			int result = mSize;
			this.TypeInfo.Fields.Add (description);
			this.Indexes[description.Name] = result;
			
			// Arrays cannot grow, so existing AnyValue references are copied into a new array one
			// slot longer and the new slot is filled last.
			AnyValue[] fields = new AnyValue[mExtensionFields.Length +1];
			Array.Copy(mExtensionFields, fields, mExtensionFields.Length);

			fields[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			
			mExtensionFields = fields;
			// Re-reading the count keeps mSize equal to the type info size even if the two had
			// drifted apart.
			mSize = this.TypeInfo.Fields.Count;
			return result;
		}

		/// <summary>
		/// Whether the field accepts null is taken from the given type's IsNullable.
		/// </summary>
		public void AddField (Identifier name, TypeInfo type, object value) {
			AddField (new FieldDescription(name, type, type.IsNullable), value);
		}
		
		/// <summary>
		/// The value is written through the generic setter at the returned index. That index is at
		/// or above mParentSize, so the write always lands in the extension branch.
		/// </summary>
		public void AddField (FieldDescription description, object value) {
			int i = AddField(description);
			SetValueByIndex (i, value);
		}
		
		/// <summary>
		/// Each typed overload declares a non-nullable field of the matching primitive type, then
		/// stores the value through the matching typed setter at the new index.
		/// </summary>
		public void AddField (Identifier name, bool value) {
			int i = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo (typeof(bool)), false));
			SetBooleanByIndex (i, value);
		}
		
		public void AddField (Identifier name, byte value) {
			int i = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			SetByteByIndex(i, value);
		}

		public void AddField (Identifier name, char value) {
			int i = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo (typeof(char)), false));
			SetCharByIndex (i, value);
		}

		public void AddField (Identifier name, short value) {
			int i = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo (typeof(short)), false));
			SetShortByIndex (i, value);
		}

		public void AddField (Identifier name, int value) {
			int i = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo (typeof(int)), false));
			SetIntByIndex (i, value);
		}

		public void AddField (Identifier name, long value) {
			int i = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo (typeof(long)), false));
			SetLongByIndex (i, value);
		}

		public void AddField (Identifier name, float value) {
			int i = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo (typeof(float)), false));
			SetFloatByIndex (i, value);
		}

		/// <summary>
		/// If the name already exists, the private AddField throws before the setter runs, so no
		/// value is written.
		/// </summary>
		public void AddField (Identifier name, double value) {
			int i = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo (typeof(double)), false));
			SetDoubleByIndex (i, value);
		}

		#endregion
		
	}
	
}
