using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;

using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
	/// <summary>
	///  Custom value type for handling (NVG) MutationTargetEx.
	/// </summary>
	[Obfuscation(Exclude = true,ApplyToMembers = true)]
	[ExtendedNamedValues]
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.MutationTargetEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[Serializable]
	public sealed class NVMutationTargetEx: NVMutationTarget, IDynamicNamedValues
	{


		#region static types and fields

		/// <summary>
		///   The default TypeInfo.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVMutationTargetEx));
		/// <summary>
		/// The parent's field list is the fixed prefix of every instance's field list. Only its
		/// count is kept here, as the split point between inherited and extension fields.
		/// </summary>
		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVMutationTarget));
		/// <summary>
		/// Indexes below this value go to the base record, and indexes from it upward go to
		/// mExtensionFields. With 5 parent fields, field index 7 maps to mExtensionFields[2].
		/// </summary>
		private static readonly int mParentSize=mParentTypeInfo.Fields.Count;


		#endregion

		/// <summary>
		///   Implementation of the lookup method <see cref="NVNamedValues.Indexes"/>, uses a hash table for fast lookup.
		/// </summary>
		/// <returns>
		///  A hash table containing name to index(int) pairs.<see cref="NVNamedValues.Indexes"/></returns>
		protected override Hashtable Indexes {
			// Returns this instance's own table, so names added by AddField stay visible only on
			// this record and its later clones.
			get { return mIndexes; }
		}
		/// <summary>
		///   The extension fields stored within an array.
		/// </summary>
		[NonSerialized]
		private NVNamedValues.AnyValue [] mExtensionFields;

		/// <summary>
		///   <para>Always stores the field count. Used by AddField.</para>
		///   <para>Noticed that SerializationInfo.Count does not allow modifications.
		///   In this case it is null.</para>
		/// </summary>
		[NonSerialized]
		private int mSize;

		#region private internal methods

		/// <summary>
		/// The array is sized for the extension part only. Every name from start onward is
		/// registered, but only indexes at or past mParentSize get an AnyValue. With start 0 the
		/// parent names are mapped too; with start mParentSize only the extension names are
		/// remapped.
		/// </summary>
		private void CreateExtensionFields(int start) {
		  // A type info with no extra fields gives a zero-length array, not null. Clone and
		  // AddField depend on that.
		  mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count-mParentSize];
			for (int index=start; index < TypeInfo.Fields.Count; ++index) {
				// Each name maps to its position in TypeInfo.Fields, so the field list order
				// defines the index of every field.
				mIndexes[TypeInfo.Fields[index].Name]=index;
				if (index >= mParentSize) {
				  mExtensionFields[index-mParentSize]
						 =CreateAnyValue(TypeInfo.Fields[index]);
				}
			}
		}


		/// <summary>
		/// Appends one extension field and returns its index. The caller must then set the initial
		/// value through the returned index.
		/// </summary>
		private int AddField(FieldDescription description)
		{
			// The duplicate check runs before anything changes, so a repeated name throws and
			// leaves the field list, the index table and the value array untouched.
			if (HasNamedField(description.Name)) {
				throw NameExists(description.Name);
			}
			// mSize still equals the field count before the append, so the new field gets the next
			// free index. With 5 parent fields and 2 extensions the new index is 7.
			int fieldIndex = mSize;
			TypeInfo.Fields.Add(description);
			Indexes[description.Name] = fieldIndex;
			// The array grows by exactly one slot on each call, copying the old values. Adding n
			// fields one at a time therefore copies about n*n/2 values in total.
			AnyValue [] thevalues
							  =new AnyValue [mExtensionFields.Length+1];
			Array.Copy(mExtensionFields,
								 thevalues,
								 mExtensionFields.Length);
			// The new slot is at the old array length, which equals fieldIndex minus mParentSize.
			// The array and the field list stay in step.
			thevalues[mExtensionFields.Length]=CreateAnyValue(description);
			mExtensionFields=thevalues;
			// mSize is updated last. Until this line the index checks in the setters would reject
			// the new index.
			mSize = TypeInfo.Fields.Count;
			return(fieldIndex);
		}
		#endregion

		/// <summary>
		///   The fields look-up hash table. This table maps field name to
		///   index (ints).
		/// </summary>
		private Hashtable mIndexes=new Hashtable();

		#region Construct/Clone/Serialize/Deserialize
		/// <summary>
		/// Constructor for classes derived from this.
		/// </summary>
		private NVMutationTargetEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true){
			// Index 0 is passed so that the inherited names also enter this instance's lookup
			// table.
			CreateExtensionFields(0);
		  // mSize is the upper bound used by every index check. It must equal the full field
		  // count, parent plus extension.
		  mSize = typeInfo.Fields.Count;
		}

		/// <summary>
		///  Constructor using default type info that can be in turn extended
		///  with additional fields.
		/// </summary>
		public NVMutationTargetEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) {
		}

		/// <summary>
		///  Constructor using an explicit type info that can be extended
		///  with additional fields.
		///  The CLONED PART!
		/// </summary>
		public NVMutationTargetEx(TypeInfo typeInfo) : this((TypeInfo)typeInfo.Clone(), false) {
		}


		/// <summary>
		///  Constructor using an explicit type info that has already been complemented by additional information.
		/// </summary>
		public NVMutationTargetEx(IList<FieldDescription> additionalFields)
		: this(CreateTypeInfoFromFields(additionalFields))
		{
		}

		/// <summary>
		/// The extra fields are appended after the parent's fields, so they take indexes from the
		/// parent count upward in list order. The result is cloned again by the public constructor
		/// it is passed to.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription>  additionalFields)
		{
			TypeInfo type = TypeInfoFactory.GetTypeInfo(typeof(NVMutationTargetEx));
			foreach(FieldDescription field in additionalFields)
				type.Fields.Add(field);
			return type;
		}

		#endregion

		#region Get/Set value by index
		/// <summary>
		///  Returns the DYNAMIC (extension) field value with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <returns>The value as an object.</returns>
		public override object GetValueByIndex(int index) {
		  // Inherited fields are handled entirely by the base record. Only indexes from
		  // mParentSize up to mSize reach the extension array.
		  if (index < mParentSize) {
			return base.GetValueByIndex(index);
		  }
		  // Indexes at or past mSize have no field and are rejected before the array is touched.
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  return mExtensionFields[index-mParentSize].GetValue();
		}

		/// <summary>
		///  Sets the DYNAMIC (Extension) field value with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as an object.</param>
		public override void SetValueByIndex(int index, object value) {
		  // The same split as in GetValueByIndex applies: the base record stores inherited values,
		  // and this array stores added ones.
		  if (index < mParentSize) {
			base.SetValueByIndex(index,value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  // The AnyValue created for the field decides which values it accepts.
		  mExtensionFields[index-mParentSize].SetValue(value);
		}

		/// <summary>
		///  Returns the field value of type <see cref="bool"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <returns>The value as a <see cref="bool"/>.</returns>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override bool GetBooleanByIndex(int index) {
		  if (index < mParentSize) {
			return base.GetBooleanByIndex(index);
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  return mExtensionFields[index-mParentSize].GetBoolean();
		}


		/// <summary>
		///  Sets the field value of type <see cref="bool"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as a <see cref="bool"/>.</param>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override void SetBooleanByIndex(int index, bool value) {
		  if (index < mParentSize) {
			base.SetBooleanByIndex(index,value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  mExtensionFields[index-mParentSize].SetBoolean(value);
		}

		/// <summary>
		///  Returns the field value of type <see cref="byte"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <returns>The value as a <see cref="byte"/>.</returns>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override byte GetByteByIndex(int index) {
		  if (index < mParentSize) {
			return base.GetByteByIndex(index);
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  return mExtensionFields[index-mParentSize].GetByte();
		}

		/// <summary>
		///  Sets the field value of type<see cref="byte"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as a <see cref="byte"/>.</param>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override void SetByteByIndex(int index, byte value) {
		  if (index < mParentSize) {
			base.SetByteByIndex(index,value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  mExtensionFields[index-mParentSize].SetByte(value);
		}

		/// <summary>
		///  Returns the field value of type <see cref="char"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <returns>The value as a <see cref="char"/>.</returns>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override char GetCharByIndex(int index) {
		  if (index < mParentSize) {
			return base.GetCharByIndex(index);
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  return mExtensionFields[index-mParentSize].GetChar();
		}

		/// <summary>
		///  Sets the field value of type <see cref="char"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as a <see cref="char"/>.</param>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override void SetCharByIndex(int index, char value) {
		  if (index < mParentSize) {
			base.SetCharByIndex(index,value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  mExtensionFields[index-mParentSize].SetChar(value);
		}

		/// <summary>
		///  Returns the field value of type <see cref="short"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <returns>The value as a <see cref="short"/>.</returns>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override short GetShortByIndex(int index) {
		  if (index < mParentSize) {
			return base.GetShortByIndex(index);
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  return mExtensionFields[index-mParentSize].GetShort();
		}

		/// <summary>
		///  Sets the field value of type <see cref="short"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as a <see cref="short"/>.</param>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override void SetShortByIndex(int index, short value) {
		  if (index < mParentSize) {
			base.SetShortByIndex(index,value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  mExtensionFields[index-mParentSize].SetShort(value);
		}

		/// <summary>
		///  Returns the field value of type <see cref="int"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <returns>The value as a <see cref="int"/>.</returns>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override int GetIntByIndex(int index) {
		  if (index < mParentSize) {
			return base.GetIntByIndex(index);
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  return mExtensionFields[index-mParentSize].GetInt();
		}

		/// <summary>
		///  Sets the field value of type <see cref="int"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as a <see cref="int"/>.</param>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override void SetIntByIndex(int index, int value) {
		  if (index < mParentSize) {
			base.SetIntByIndex(index,value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  mExtensionFields[index-mParentSize].SetInt(value);
		}

		/// <summary>
		///  Returns the field value of type <see cref="long"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <returns>The value as a <see cref="long"/>.</returns>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override long GetLongByIndex(int index) {
		  if (index < mParentSize) {
			return base.GetLongByIndex(index);
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  return mExtensionFields[index-mParentSize].GetLong();
		}

		/// <summary>
		///  Sets the field value of type <see cref="long"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as a <see cref="long"/>.</param>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override void SetLongByIndex(int index, long value) {
		  if (index < mParentSize) {
			base.SetLongByIndex(index,value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  mExtensionFields[index-mParentSize].SetLong(value);
		}

		/// <summary>
		///  Returns the field value of type <see cref="float"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <returns>The value as a <see cref="float"/>.</returns>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override float GetFloatByIndex(int index) {
		  if (index < mParentSize) {
			return base.GetFloatByIndex(index);
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  return mExtensionFields[index-mParentSize].GetFloat();
		}

		/// <summary>
		///  Sets the field value of type <see cref="float"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as a <see cref="float"/>.</param>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override void SetFloatByIndex(int index, float value) {
		  if (index < mParentSize) {
			base.SetFloatByIndex(index,value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  mExtensionFields[index-mParentSize].SetFloat(value);
		}

		/// <summary>
		///  Returns the field value of type <see cref="double"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <returns>The value as a <see cref="double"/>.</returns>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override double GetDoubleByIndex(int index) {
		  if (index < mParentSize) {
			return base.GetDoubleByIndex(index);
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  return mExtensionFields[index-mParentSize].GetDouble();
		}

		/// <summary>
		///  Sets the field value of type <see cref="double"/> with the given field index. The index
		///  and the value type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as a <see cref="double"/>.</param>
		/// <exception cref="System.InvalidCastException">If the type of the value does not match.</exception>
		public override void SetDoubleByIndex(int index, double value) {
		  if (index < mParentSize) {
			base.SetDoubleByIndex(index,value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  mExtensionFields[index-mParentSize].SetDouble(value);
		}

		/// <summary>
		///  Sets the field value of type <see cref="ApiEnum"/> with the given field index. The index
		///  and the type have to match.
		/// </summary>
		/// <param name="index">The field index(0 &lt;= index &lt; GetValueCount, as returned by <see cref="IndexOf"/>).</param>
		/// <param name="value">The value as an <see cref="ApiEnum"/>.</param>
		/// <exception cref="System.InvalidCastException">If the typeInfo category and/or the typeInfo's namespace and name does not match.</exception>
		protected override void SetApiEnumByIndex(int index, ApiEnum value) {
		  // ApiEnum values follow the same index split as the typed setters above.
		  if (index < mParentSize) {
			base.SetApiEnumByIndex(index, value);
			return;
		  }
		  if (index >= mSize) throw NVNamedValues.IndexOutOfBounds(index);
		  mExtensionFields[index-mParentSize].SetApiEnum(value);
		}
		#endregion Get/Set value by index #######################################

		#region Clone/Serialization
		/// <summary>
		/// Creates a copy of this object graph.
		/// </summary>
		public override object Clone()
		{
			// The base clone is taken first. The type info and the index table are then cloned, so
			// an AddField on the copy does not change the field list or the names of the original.
			NVMutationTargetEx theObject = (NVMutationTargetEx)base.Clone();
			theObject.CloneTypeInfo();
			theObject.mIndexes = (Hashtable)theObject.mIndexes.Clone();
			// Each AnyValue is cloned as well, so setting a value on the copy leaves the
			// original's value unchanged.
			int theLength = mExtensionFields.GetLength(0);
			theObject.mExtensionFields = new NVNamedValues.AnyValue[theLength];
			for(int i=0; i<theLength; i++) {
				theObject.mExtensionFields[i] = (NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			}
			return theObject; }

		/// <summary>
		/// Sets the specified <see cref="SerializationInfo"/> 
		/// with the information needed to serialize this object instance
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Inherited fields are written by the base record. Extension values are stored under
			// their field names, so reading them back needs a type info that already contains
			// those fields.
			base.SerializeFields(info, context);
			// The loop is bounded by the type info's field count. This count matches the array
			// length as long as fields are added only through AddField.
			for (int i = mParentSize; i < TypeInfo.Fields.Count; ++i) {
			  mExtensionFields[i-mParentSize]
			  .Serialize(info,context,TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Populates the object by deserializing all fields of the serialization info
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context) {
       // mExtensionFields is not serialized, so after deserialization it is null. It is rebuilt
       // whenever it is too short for the fields the type info describes.
       if ((mExtensionFields == null)
			    || (mExtensionFields.GetLength(0)
						  < TypeInfo.Fields.Count-mParentSize))
        {
			    // The rebuild starts at mParentSize, so only the extension names are registered
			    // again at this point.
			    CreateExtensionFields(mParentSize);
				}
				// mSize is also not serialized. It must be restored before any index based access,
				// including what the base record and the loop below do.
				mSize = TypeInfo.Fields.Count;
				base.DeserializeFields(info,context);
				// Each extension value is read back under its field name, in field list order.
				for (int index=mParentSize; index < mSize; ++index) {
				  mExtensionFields[index-mParentSize].Deserialize(info,context,TypeInfo.Fields[index].Name);
				}
		}
		#endregion Clone/Serialization ##########################################

		#region AddField

		/// <summary>
		///  Adds a new (extension) field.
		/// </summary>
		/// <param name="name">The name for the new field.</param>
		/// <param name="type">The type for the new field.</param>
		/// <param name="value">Initial value for this new field.
		///  If it is null then the field value will be set to null.
		///  Better use <see cref="AddField(SelviZa.ApiFramework.Core.Identifier,char)"/>
		///  et. al. if conversion is possible.
		/// </param>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// Nullability comes from the given type info, so a null initial value is only
			// meaningful for nullable types.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <summary>
		///  Adds a new (extension) field from a description.
		/// </summary>
		/// <param name="description">The description for the new field (name, category, type, nullable, defaultValue).</param>
		/// <param name="value">Initial value for this new field.
		///  If it is null then the field value will be set to null.
		///  Better use <see cref="AddField(SelviZa.ApiFramework.Core.Identifier,char)"/>
		///  et. al. if conversion is possible.
		/// </param>
		public void AddField(FieldDescription description, object value)
		{
		  // The field is registered before the value is set, because the setter's index check
		  // accepts the new index only after AddField has updated mSize.
		  int index=AddField(description);
			SetValueByIndex(index,value);
		}

		/// <summary>
		///  Adds a new (extension) field of (primitive) type
		///  <see cref="bool"/>.
		/// </summary>
		/// <param name="name">The name for the new field.</param>
		/// <param name="value">Initial value for this new field.</param>
		public void AddField(Identifier name, bool value)
		{
		  // Primitive extension fields are always created as not nullable.
		  int index=AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(bool)),false));
			SetBooleanByIndex(index,value);
		}

		/// <summary>
		///  Adds a new (extension) field of (primitive) type
		///  <see cref="byte"/>.
		/// </summary>
		/// <param name="name">The name for the new field.</param>
		/// <param name="value">Initial value for this new field.</param>
		public void AddField(Identifier name, byte value)
		{
		  int index=AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(byte)),false));
			SetByteByIndex(index,value);
		}

		/// <summary>
		///  Adds a new (extension) field of (primitive) type
		///  <see cref="char"/>.
		/// </summary>
		/// <param name="name">The name for the new field.</param>
		/// <param name="value">Initial value for this new field.</param>
		public void AddField(Identifier name, char value)
		{
		  int index=AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(char)),false));
			SetCharByIndex(index,value);
		}

		/// <summary>
		///  Adds a new (extension) field of (primitive) type
		///  <see cref="short"/>.
		/// </summary>
		/// <param name="name">The name for the new field.</param>
		/// <param name="value">Initial value for this new field.</param>
		public void AddField(Identifier name, short value)
		{
		  int index=AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(short)),false));
			SetShortByIndex(index,value);
		}

		/// <summary>
		///  Adds a new (extension) field of (primitive) type
		///  <see cref="int"/>.
		/// </summary>
		/// <param name="name">The name for the new field.</param>
		/// <param name="value">Initial value for this new field.</param>
		public void AddField(Identifier name, int value)
		{
		  int index=AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(int)),false));
			SetIntByIndex(index,value);
		}

		/// <summary>
		///  Adds a new (extension) field of (primitive) type
		///  <see cref="long"/>.
		/// </summary>
		/// <param name="name">The name for the new field.</param>
		/// <param name="value">Initial value for this new field.</param>
		public void AddField(Identifier name, long value)
		{
		  int index=AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(long)),false));
			SetLongByIndex(index,value);
		}

		/// <summary>
		///  Adds a new (extension) field of (primitive) type
		///  <see cref="float"/>.
		/// </summary>
		/// <param name="name">The name for the new field.</param>
		/// <param name="value">Initial value for this new field.</param>
		public void AddField(Identifier name, float value)
		{
		  int index=AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(float)),false));
			SetFloatByIndex(index,value);
		}

		/// <summary>
		///  Adds a new (extension) field of (primitive) type
		///  <see cref="double"/>.
		/// </summary>
		/// <param name="name">The name for the new field.</param>
		/// <param name="value">Initial value for this new field.</param>
		public void AddField(Identifier name, double value)
		{
		  int index=AddField(new FieldDescription(
				name, TypeInfoFactory.GetTypeInfo(typeof(double)),false));
			SetDoubleByIndex(index,value);
		}
		#endregion AddField #####################################################

	}
}
