using System;
using SelviZa.ApiFramework.Core;
using System.Collections;

namespace SelviZa.ApiFramework.Tuples 
{ 
	/// <summary>
	/// Adds fields defined at runtime after the ones NVUByte2D declares. Positions below
	/// mParentSize go to NVUByte2D. Positions from mParentSize up to mSize - 1 go to
	/// mExtensionFields.
	/// </summary>
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.UByte2DEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[ExtendedNamedValues]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public sealed class NVUByte2DEx : NVUByte2D
	{
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo( typeof(NVUByte2DEx) );

		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo( typeof(NVUByte2D) );

		/// <summary>
		/// The number of fields NVUByte2D declares. Extension field i sits at position mParentSize
		/// + i. With 2 parent fields, position 4 maps to mExtensionFields[2].
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// A table per instance, unlike the parent's static one, because each instance may carry a
		/// different set of extra fields.
		/// </summary>
		private System.Collections.Hashtable mIndexes=new System.Collections.Hashtable();
		/// <summary>
		/// Exclusive upper bound for valid indexes. Set from TypeInfo.Fields.Count at construction
		/// and again in DeserializeFields.
		/// </summary>
		private int mSize;

		/// <summary>
		/// The array is always sized for every extension field, and each extension slot gets a new
		/// AnyValue, replacing any values held before. start only controls which names are entered
		/// into mIndexes. With start 0, the parent's names are registered as well.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new 
				NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for(int i = start; i < TypeInfo.Fields.Count; ++i)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if(i >= mParentSize)
					mExtensionFields[i-mParentSize] = 
						NVNamedValues.CreateAnyValue( TypeInfo.Fields[i] );
			}
		}

		/// <summary>
		/// Ctor is only used by subclass
		/// </summary>
		/// <param name="isParent">inidcates if ctor is called from subclass</param>
		private  NVUByte2DEx( TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)				
		{
			// Must run after the base constructor, because it reads TypeInfo, which the base sets.
			CreateExtensionFields(0);

			mSize = typeInfo.Fields.Count;
		}

		public NVUByte2DEx(  ) : this( (TypeInfo) mDefaultTypeInfo.Clone(), false )
		{}

		public NVUByte2DEx( TypeInfo typeInfo ) : this( typeInfo, false )
		{}
		
		public NVUByte2DEx(System.Collections.Generic.IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
		{}

		/// <summary>
		/// The extra fields are appended after the type's own fields, so their positions follow
		/// those fields in list order. An empty list yields no extension fields.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields( System.Collections.Generic.IList<FieldDescription> additionalFields )
		{
			TypeInfo retTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVUByte2DEx));
			foreach(FieldDescription cur in additionalFields)
				retTypeInfo.Fields.Add(cur);

			return retTypeInfo;
		}

		protected override Hashtable Indexes
		{
			get {return mIndexes;}
		}


		#region get/set-Methoden
		/// <summary>
		/// Gets the value of the specified field given by index as Object. 
		/// </summary>
		/// <param name="index">index of the field to be retrieved</param>
		/// <returns>value of the field as object</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />		
		public override object GetValueByIndex(int index)
		{
			// Negative indexes also take this branch and are left to NVUByte2D.
			if(index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			else if(index < mSize)
			{
				return mExtensionFields[index - mParentSize].GetValue();
			}
			else
			{
				// Indexes at or above mSize throw IndexOutOfBounds instead of reaching the base.
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Sets the value of the field given by the index. If the actual type
		/// not supports this type, the exception NVInvalidCastException is thrown.
		/// If the field declared by the index not exist and the actual type does 
		/// not support any other fields, NVNoSuchValueException exception is thrown.  
		/// </summary>
		/// <param name="index">index of the field to be set</param>
		/// <param name="value">boolean value to be set</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />			
		public override void SetValueByIndex(int index, object value)
		{
			if(index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				// Conversion of the boxed value is left to the AnyValue of that field.
				mExtensionFields[index - mParentSize].SetValue(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Gets the value of the specified field given by index as 
		/// bool. If the actual type not supports this type, the exception
		/// NVInvalidCastException is thrown. If the field specified by the index
		/// is not defined, the exception NVNoSuchValueException is thrown.<br/>
		/// </summary>
		/// <param name="i">index of the field</param>
		/// <returns>value of the field as bool</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override bool GetBooleanByIndex(int index)
		{
			if(index < mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			else if(index < mSize)
			{
				return mExtensionFields[index - mParentSize].GetBoolean();
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Sets the value of the field given by the index. If the actual type
		/// not supports this type, the exception NVInvalidCastException is thrown.
		/// If the field declared by the index not exist and the actual type does 
		/// not support any other fields, NVNoSuchValueException exception is thrown.  
		/// </summary>
		/// <param name="index">index of the field to be set</param>
		/// <param name="value">boolean value to be set</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />			
		public override void SetBooleanByIndex(int index, bool value)
		{
			if(index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				mExtensionFields[index - mParentSize].SetBoolean(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Gets the value of the specified field given by index as 
		/// <code>byte<code>. If the actual type not supports this type, the exception
		/// NVInvalidCastException is thrown. If the field specified by the index
		/// is not defined, the exception NVNoSuchValueException is thrown.
		/// </summary>
		/// <param name="index">index of the field to be retrieved</param>
		/// <returns>value of the field</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override byte GetByteByIndex(int index)
		{
			if(index < mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			else if(index < mSize)
			{
				return mExtensionFields[index - mParentSize].GetByte();
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}

		/// <summary>
		/// Sets the value of the field given by the index. If the actual type
		/// not supports this type, the exception NVInvalidCastException is thrown.
		/// If the field declared by the index not exist and the actual type does 
		/// not support any other fields, NVNoSuchValueException exception is thrown.  
		/// </summary>
		/// <param name="index">index of the field to be set</param>
		/// <param name="value">byte value to be set</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />		
		public override void SetByteByIndex(int index, byte value)
		{
			if(index < mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				mExtensionFields[index - mParentSize].SetByte(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Gets the value of the specified field given by index as 
		/// <code>char<code>. If the actual type not supports this type, the exception
		/// NVInvalidCastException is thrown. If the field specified by the index
		/// is not defined, the exception NVNoSuchValueException is thrown.
		/// </summary>
		/// <param name="index">index of the field to be retrieved</param>
		/// <returns>value of the field as char</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override char GetCharByIndex(int index)
		{
			if(index < mParentSize)
			{
				return base.GetCharByIndex(index);
			}
			else if(index < mSize)
			{
				return mExtensionFields[index - mParentSize].GetChar();
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Sets the value of the specified field. The field is given by its index.
		/// </summary>
		/// <param name="index">index of the field to be set</param>
		/// <param name="value">value</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetCharByIndex(int index, char value)
		{
			if(index < mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				mExtensionFields[index - mParentSize].SetChar(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Gets the value of the field given by the index as short. If the actual type
		/// not supports this type, the exception NVInvalidCastException is thrown.
		/// If the field declared by the index not exist and the actual type does 
		/// not support any other fields, NVNoSuchValueException exception is thrown.  
		/// </summary>
		/// <param name="index">index of the field to be set</param>
		/// <returns>value of the field as short</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override short GetShortByIndex(int index)
		{
			if(index < mParentSize)
			{
				return base.GetShortByIndex(index);
			}
			else if(index < mSize)
			{
				return mExtensionFields[index - mParentSize].GetShort();
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Sets the value of the specified field from the given short. 
		/// </summary>
		/// <param name="index">index of the field</param>
		/// <param name="value">short value</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetShortByIndex(int index, short value)
		{
			if(index < mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				mExtensionFields[index - mParentSize].SetShort(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Gets the value of the funtion denoted by the index as integer.
		/// </summary>
		/// <param name="index">index of the function</param>
		/// <returns>integer value of the function</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override Int32 GetIntByIndex(int index)
		{
			if(index < mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			else if(index < mSize)
			{
				return mExtensionFields[index - mParentSize].GetInt();
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Sets the value of the specified field from the given int. 
		/// </summary>
		/// <param name="index">index of the field</param>
		/// <param name="value">int value</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetIntByIndex(int index, Int32 value)
		{
			if(index < mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				mExtensionFields[index - mParentSize].SetInt(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Gets the value of the function denoted by the index as long.  
		/// </summary>
		/// <param name="index">index of the function value</param>
		/// <returns>function value as long</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override Int64 GetLongByIndex(int index)
		{
			if(index < mParentSize)
			{
				return base.GetLongByIndex(index);
			}
			else if(index < mSize)
			{
				return mExtensionFields[index - mParentSize].GetLong();
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}

		/// <summary>
		/// Sets the value of the function as long
		/// </summary>
		/// <param name="index">index of the function given by the index as long</param>
		/// <param name="value">value of the field</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetLongByIndex(int index, Int64 value)
		{
			if(index < mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				mExtensionFields[index - mParentSize].SetLong(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Gets the value of a function as float.  
		/// </summary>
		/// <param name="index">float value of the function</param>
		/// <returns>function value as float</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override float GetFloatByIndex(int index)
		{
			if(index < mParentSize)
			{
				return base.GetFloatByIndex(index);
			}
			else if(index < mSize)
			{
				return mExtensionFields[index - mParentSize].GetFloat();
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Sets the value of a function as float. 
		/// </summary>
		/// <param name="index">index of the function</param>
		/// <param name="value">float value of the function</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetFloatByIndex(int index, float value)
		{
			if(index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				mExtensionFields[index - mParentSize].SetFloat(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Gets the value of a function as double.  
		/// </summary>
		/// <param name="index">index of the function value</param>
		/// <returns>function value as double</returns>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Getters']/descendant::node()" />
		public override double GetDoubleByIndex(int index)
		{
			if(index < mParentSize)
			{
				return base.GetDoubleByIndex(index);
			}
			else if(index < mSize)
			{
				return mExtensionFields[index - mParentSize].GetDouble();
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}


		/// <summary>
		/// Sets the double value of the property. The property is 
		/// selected by denoting the index of it. Please note, that the
		/// this functionality depends on the actual type if this object.
		/// If the property denoted by index is not existent, this function
		/// does nothing and simply returns.
		/// </summary>
		/// <param name="index">index of the function</param>
		/// <param name="value">doubles value of the function</param>
		/// <include file="Documentation/CodeDoc.xml" path="//SpecialExceptions/t[@name='Setters']/descendant::node()" />
		public override void SetDoubleByIndex(int index, double value)
		{
			if(index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				mExtensionFields[index - mParentSize].SetDouble(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}

		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			if(index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}
			else if(index < mSize)
			{
				mExtensionFields[index - mParentSize].SetApiEnum(value);
			}
			else
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
		}
		#endregion get/set-Methoden

		/// <summary>
		/// returns a deep copy (Clone) of itself
		/// </summary>
		/// <returns></returns>
		public override Object Clone()
		{
			// The copy gets its own array, filled with a clone of each AnyValue, instead of
			// holding the original's array.
			NVUByte2DEx retObj = (NVUByte2DEx)base.Clone();

			int l = mExtensionFields.GetLength(0);

			retObj.mExtensionFields = new NVNamedValues.AnyValue[l];
			for(int i = 0; i < l; ++i)
			{
				retObj.mExtensionFields[i] = 
					(NVNamedValues.AnyValue)mExtensionFields[i].Clone();
			}
			return retObj;
		}

		/// <summary>
		/// Serializes all field values of the actual object to the given
		/// deserializer. This functionality is used to send all field values
		/// to some other points, which are eventually on different machines
		/// or platforms.
		/// </summary>
		/// <param name="deserializer">
		/// used to serializer fields
		/// </param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields( 
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			base.SerializeFields(info, context);
			// Each extension value is stored under its field name, after the parent's keys.
			for(int i = mParentSize; i < TypeInfo.Fields.Count; ++i)
			{
				mExtensionFields[i-mParentSize].Serialize(info,context,
					TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Deserializes all Fileds of this object by using the given 
		/// serializer object.
		/// This functionality is used to send all field values
		/// to some other points, which are eventually on different machines
		/// or platforms.
		/// </summary>
		/// <param name="serializer">is used to deserialize fields from serializer</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(
			System.Runtime.Serialization.SerializationInfo info, 
			System.Runtime.Serialization.StreamingContext context)
		{
			// When deserialized, the array may be absent or too short for the current TypeInfo. If
			// so, it is rebuilt before any value is read. Rebuilding starts at mParentSize, so
			// only the extension names are re-entered into mIndexes.
			if( mExtensionFields == null ||
				mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize )
			{
				CreateExtensionFields(mParentSize);
			}

			// Refreshed because TypeInfo may hold more fields now than when the instance was
			// built.
			mSize = TypeInfo.Fields.Count;

			// Extension values are read only after the base, in the same order SerializeFields
			// wrote them.
			base.DeserializeFields(info, context);

			for(int i = mParentSize; i < mSize; ++i)
			{
				mExtensionFields[i - mParentSize].Deserialize(
					info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <summary>
		/// Serializes the object by using the given serializer.
		/// </summary>
		/// <param name="serializer">used to serialize the fields</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			base.Serialize(serializer);
			// The loop runs over the array length, not over TypeInfo.Fields.Count. Writer and
			// reader must hold the same extension fields in the same order, or the stream goes out
			// of step.
			int size = mExtensionFields.GetLength(0);
			for(int i = 0; i < size; ++i)
			{
				mExtensionFields[i].Serialize(serializer);
			}

		}

		/// <summary>
		/// Deserializes the object by using the given deserializer.
		/// This method is used in remoting, where the value is
		/// </summary>
		/// <param name="deserializer">used to deserialize</param>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			base.Deserialize(deserializer);
			// Reads extension values in array order after the base part, matching Serialize.
			int size = mExtensionFields.GetLength(0);
			for(int i = 0; i < size; ++i)
			{
				mExtensionFields[i].Deserialize(deserializer);
			}
		}


		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			// Negative and parent indexes go to NVUByte2D. An extension index is shifted down by
			// mParentSize before the array is accessed.
			if(index < mParentSize)
			{
				base.SerializeByIndex(serializer,index);
				return;
			}
			else if(index < mSize)
				mExtensionFields[index - mParentSize].Serialize(serializer);
			else
				throw NVNamedValues.IndexOutOfBounds(index);
		}

		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			if(index < mParentSize)
			{
				base.DeserializeByIndex(deserializer,index);
				return;
			}
			else if(index < mSize)
				mExtensionFields[index - mParentSize].Deserialize(deserializer);
			else
				throw NVNamedValues.IndexOutOfBounds(index);
		}

		/// <summary>
		/// Splits the inclusive range at mParentSize. With 2 parent fields and range 1..4, the base
		/// writes 1..1, and then mExtensionFields[0..2] are written for positions 2..4. end must
		/// stay below mSize, since the loop indexes the array directly.
		/// </summary>
		protected override void InnerSerializeByIndexRange(
			PrimitiveNamedValuesSerializer serializer, 
			int start, int end)
		{
			if(start < mParentSize)
			{
				base.InnerSerializeByIndexRange(serializer, start, 
					end < mParentSize ? end : mParentSize-1);
				// Everything below mParentSize has been written at this point.
				start = mParentSize;
			}
			if(end >= start)
			{
				// Converts positions to array indexes. Position 2 becomes element 0 when
				// mParentSize is 2.
				start -= mParentSize;
				end -= mParentSize;
				for(int i = start; i <= end; ++i)
					mExtensionFields[i].Serialize(serializer);
			}
		}

		/// <summary>
		/// Must read the same fields, split at mParentSize the same way, as
		/// InnerSerializeByIndexRange wrote them.
		/// </summary>
		protected override void InnerDeserializeByIndexRange(
			PrimitiveNamedValuesDeserializer deserializer, 
			int start, int end)
		{
			if(start < mParentSize)
			{
				base.InnerDeserializeByIndexRange(deserializer, start, 
					end < mParentSize ? end : mParentSize-1);
				start = mParentSize;
			}
			if(end >= start)
			{
				start -= mParentSize;
				end -= mParentSize;
				for(int i = start; i <= end; ++i)
					mExtensionFields[i].Deserialize(deserializer);
			}
		}
	} 
}
