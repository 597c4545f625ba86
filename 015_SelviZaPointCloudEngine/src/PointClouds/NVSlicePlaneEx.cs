using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds
{
    //--------------------------------------------------------------------------------------------------------
    // NVSlicePlaneEx
    //--------------------------------------------------------------------------------------------------------
    [TypeInfo( @"SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.SlicePlaneEx"
			 , TypeCategory.NamedValues
			 , "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]

    [Serializable]
    [ExtendedNamedValues]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public sealed class NVSlicePlaneEx : NVSlicePlane
    {
        /// <summary>
        /// Shared default layout for the parameterless constructor, which hands each instance its
        /// own clone of it.
        /// </summary>
        private static readonly TypeInfo mDefaultTypeInfo=TypeInfoFactory.GetTypeInfo( typeof( NVSlicePlaneEx));
        private static readonly TypeInfo mParentTypeInfo =TypeInfoFactory.GetTypeInfo( typeof( NVSlicePlane));
        /// <summary>
        /// Number of fields owned by NVSlicePlane. Indexes below this go to the base class; indexes
        /// from here up go to mExtensionFields. It is read from the parent type, so it does not
        /// depend on which TypeInfo an instance was built with.
        /// </summary>
        private static readonly int      mParentSize     =mParentTypeInfo.Fields.Count;

        #region Indexes

        /// <summary>
        /// Returns the hash table which associates fields with indexes.
        /// Overrides BaseClass.Fields.
        /// </summary>
        private Hashtable mIndexes = new Hashtable();
        /// <summary>
        /// Per instance rather than static, because each instance may carry its own set of runtime
        /// fields and therefore its own name-to-index map.
        /// </summary>
        protected override Hashtable Indexes { get { return mIndexes; } }

        /// <summary>
        /// Slot i holds the value of field index mParentSize + i. The length is
        /// TypeInfo.Fields.Count - mParentSize, and is zero when the type info adds nothing to the
        /// parent.
        /// </summary>
        private AnyValue[] mExtensionFields;
        /// <summary>
        /// Total field count; valid indexes are 0 .. mSize - 1.
        /// </summary>
        private int        mSize;

        /// <summary>
        /// Registers field names from start upward in mIndexes and creates an empty AnyValue for
        /// every field past the parent's. start only limits which names get registered. The array
        /// itself is always reallocated at full extension length, so any earlier extension values
        /// are dropped.
        /// </summary>
        private void CreateExtensionFields( int start)
        {
            mExtensionFields=new AnyValue[ TypeInfo.Fields.Count-mParentSize];

            for( int i=start; i<TypeInfo.Fields.Count; i++)
            {
                // If two fields share a name, the later index replaces the earlier one in the map.
                mIndexes[TypeInfo.Fields[i].Name] = i;
                if( i >=mParentSize)
                    mExtensionFields[i-mParentSize]=NVNamedValues.CreateAnyValue( TypeInfo.Fields[i]);
            }
        }
        #endregion

        #region Constructor
        
        /// <summary>
        /// fromSubclass is not used; the base always receives true. The base constructor has
        /// already run when this body executes, so TypeInfo can be read here.
        /// </summary>
        private NVSlicePlaneEx( TypeInfo typeInfo, bool fromSubclass)
        : base( typeInfo, true)
        {
            // Start 0 registers the parent's field names as well as the extension names.
            CreateExtensionFields(0);
            // Set after the array exists, so the bounds checks and the array length agree.
            mSize = typeInfo.Fields.Count;
        }

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        public NVSlicePlaneEx() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) { }
        
		/// <summary>
		/// Creates a new instance.
		/// </summary>
		/// <param name="typeInfo"></param>
		public NVSlicePlaneEx( TypeInfo typeInfo) : this( typeInfo, false) { }

        /// <summary>
        /// Creates a new instance. An additional TypeInfo is created with <code>
        /// TypeInfoFactory</code>. The to the contructed type info provided
        /// additionalFields are added.
        /// </summary>
        /// <param name="additionalFields"></param>
		public NVSlicePlaneEx( IList<FieldDescription> additionalFields)
		: this( CreateTypeInfoFromFields( additionalFields))
		{}

        /// <summary>
        /// The given fields are appended after all existing ones, so their indexes start at the
        /// current field count and land in mExtensionFields. A null list throws when the foreach
        /// starts.
        /// </summary>
        private static TypeInfo CreateTypeInfoFromFields( IList<FieldDescription> additionalFields)
        {
            // Create copy of the native type info.
		    TypeInfo typeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVSlicePlaneEx));

            // Add additional type infos.
            foreach (FieldDescription fieldDesc in additionalFields)
                typeInfo.Fields.Add( fieldDesc);

     		return typeInfo;
        }
        
        #endregion

        #region ValueByIndex stuff

		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override object GetValueByIndex( int index)
		{
			// Negative indexes are also passed to the base, which decides how to reject them. For
			// example, with mParentSize 4 and mSize 6, index 5 reads extension slot 1 and index 6
			// throws.
			if (index < mParentSize)
				return base.GetValueByIndex(index);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
			return mExtensionFields[index-mParentSize].GetValue();
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetValueByIndex( int index, object value)
		{
			if (index < mParentSize)
				base.SetValueByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetValue( value);
		}

		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override bool GetBooleanByIndex( int index)
		{
			// Every typed accessor below uses the same three-way split. Any conversion between the
			// stored value and the requested type is left to AnyValue.
			if (index < mParentSize)
				return base.GetBooleanByIndex(index);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
			return mExtensionFields[index-mParentSize].GetBoolean();
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetBooleanByIndex( int index, bool value)
		{
			if (index < mParentSize)
				base.SetBooleanByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetBoolean( value);
		}
    
		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override byte GetByteByIndex( int index)
		{
			if (index < mParentSize)
				return base.GetByteByIndex(index);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
			return mExtensionFields[index-mParentSize].GetByte();
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetByteByIndex( int index, byte value)
		{
			if (index < mParentSize)
				base.SetByteByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetByte( value);
		}
    
		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override char GetCharByIndex( int index)
		{
			if (index < mParentSize)
				return base.GetCharByIndex(index);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
			return mExtensionFields[index-mParentSize].GetChar();
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetCharByIndex( int index, char value)
		{
			if (index < mParentSize)
				base.SetCharByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetChar( value);
		}
    
		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override short GetShortByIndex( int index)
		{
			if (index < mParentSize)
				return base.GetShortByIndex(index);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
			return mExtensionFields[index-mParentSize].GetShort();
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetShortByIndex( int index, short value)
		{
			if (index < mParentSize)
				base.SetShortByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetShort( value);
		}
    
		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override int GetIntByIndex( int index)
		{
			if (index < mParentSize)
				return base.GetIntByIndex(index);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
			return mExtensionFields[index-mParentSize].GetInt();
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetIntByIndex( int index, int value)
		{
			if (index < mParentSize)
				base.SetIntByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetInt( value);
		}
    
		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override long GetLongByIndex( int index)
		{
			if (index < mParentSize)
				return base.GetLongByIndex(index);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
			return mExtensionFields[index-mParentSize].GetLong();
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetLongByIndex( int index, long value)
		{
			if (index < mParentSize)
				base.SetLongByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetLong( value);
		}
    
		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override float GetFloatByIndex( int index)
		{
			if (index < mParentSize)
				return base.GetFloatByIndex(index);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
			return mExtensionFields[index-mParentSize].GetFloat();
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetFloatByIndex( int index, float value)
		{
			if (index < mParentSize)
				base.SetFloatByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetFloat( value);
		}
    
		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override double GetDoubleByIndex( int index)
		{
			if (index < mParentSize)
				return base.GetDoubleByIndex(index);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
			return mExtensionFields[index-mParentSize].GetDouble();
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetDoubleByIndex( int index, double value)
		{
			if (index < mParentSize)
				base.SetDoubleByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetDouble( value);
		}
    
		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		protected override void SetApiEnumByIndex( int index, ApiEnum value)
		{
			if (index < mParentSize)
				base.SetApiEnumByIndex(index, value);
			else if (index >= mSize)
				throw NVNamedValues.IndexOutOfBounds( index);
    		else
    		    mExtensionFields[index-mParentSize].SetApiEnum( value);
		}

        #endregion
    
        
        #region Cloning
        /// <summary>
        /// Creates a deep copy of this instance.
        /// </summary>
        public override object Clone()
        {
            // The result still refers to this instance's extension array until it is replaced
            // below.
            NVSlicePlaneEx result=(NVSlicePlaneEx)base.Clone();
            // The length is taken from the array, not from TypeInfo, so the copy has exactly as
            // many slots as this instance.
            int size=mExtensionFields.GetLength(0);
            // A fresh array of cloned AnyValue slots, so writes to the copy's extension fields
            // never reach this instance.
            result.mExtensionFields=new AnyValue[ size];
            for( int i=0; i<size; i++)
                result.mExtensionFields[i]=(AnyValue)mExtensionFields[i].Clone();
            return result;
        }
        #endregion

        #region Serialization 
			
		/// <summary>
		/// Serialization of the fields of the TypeInfo of CLASS.
		/// This methode is called by GetObjectData( SerializationInfo info, StreamingContext context).
		/// The fields of ALL BaseClasses are already serialized, when this methode is called.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields( SerializationInfo info, StreamingContext context)
        {
            // Parent fields first, then extension fields, each stored under its TypeInfo field
            // name. The reader matches by name, so the same extension names must be present when
            // reading.
            base.SerializeFields( info, context); //serialize parents fields

            for( int i=mParentSize; i<TypeInfo.Fields.Count; i++)
                mExtensionFields[i-mParentSize].Serialize( info, context, TypeInfo.Fields[i].Name);
        }


		/// <summary>
		/// Deserialization of the fields of the TypeInfo of CLASS.
		/// This methode is called by ISerializable.ctor.
		/// The fields of ALL BaseClasses are already deserialized, when this methode is called.
		/// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields( SerializationInfo info, StreamingContext context)
        {
			// This runs from the deserialization constructor, so the array may be missing, or
			// shorter than the type info now requires. Only the extension names are registered
			// here.
			if(   mExtensionFields==null
			   || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count-mParentSize)
				CreateExtensionFields(mParentSize);

            // mSize must match TypeInfo before the loop below uses it as the upper bound.
            mSize=TypeInfo.Fields.Count;
			base.DeserializeFields( info, context); //deserialize parents fields

            for( int i=mParentSize; i<mSize; i++)
                mExtensionFields[i-mParentSize].Deserialize( info, context, TypeInfo.Fields[i].Name);
        }


        /// <summary>
        /// Serialization of the fields of the TypeInfo of CLASS.
        /// This methode is called by PrimitiveNamedValues.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize( PrimitiveNamedValuesSerializer serializer)
        {
            // Positional stream: parent values, then every extension slot in index order, with no
            // names and no count. The reader must hold the same number of slots in the same order.
            base.Serialize( serializer);

            int childSize=mExtensionFields.GetLength(0);
            for( int i=0; i<childSize; i++)
                mExtensionFields[i].Serialize( serializer);
        }


        /// <summary>
        /// Deserialization of the fields of the TypeInfo of CLASS.
        /// This methode is called by PrimitiveNamedValues.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize( PrimitiveNamedValuesDeserializer deserializer)
        {
            base.Deserialize( deserializer);

            // Unlike DeserializeFields, this never resizes the array. It relies on the instance
            // having been built with the same field layout that was written.
            int childSize=mExtensionFields.GetLength(0);
            for( int i=0; i<childSize; i++)
                mExtensionFields[i].Deserialize( deserializer);
        }


        // Serialization of value at index.
        // Overrides NVNamedValues.
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex( PrimitiveNamedValuesSerializer serializer, int index)
        {
			// Same routing as GetValueByIndex: below mParentSize goes to the base, mSize and above
			// throws, and the rest goes to slot index - mParentSize.
			if( index < mParentSize)
                base.SerializeByIndex( serializer, index);
            else if( index >= mSize)
                throw NVNamedValues.IndexOutOfBounds( index);
            else
                mExtensionFields[index-mParentSize].Serialize( serializer);
        }

        // Deserialization of value at index.
        // Overrides NVNamedValues.
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex( PrimitiveNamedValuesDeserializer deserializer, int index)
        {
			if( index < mParentSize)
                base.DeserializeByIndex( deserializer, index);
            else if( index >= mSize)
                throw NVNamedValues.IndexOutOfBounds( index);
            else
                mExtensionFields[index-mParentSize].Deserialize( deserializer);
        }


		/// <summary>
		/// Serialize a range of values by index, in index order.
		/// </summary>
		/// <param name="serializer">The serializer.</param>
		/// <param name="start">The index of the first value in the range to serialize.</param>
		/// <param name="end">The index of the last value in the range to serialize.</param>
		protected override void InnerSerializeByIndexRange( PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			// start and end are inclusive and may span both parts. For example, with mParentSize
			// 4, start 2 and end 6, the base writes 2..3 and the loop below writes slots 0..2
			// (indexes 4..6).
			if( start < mParentSize)
			{
				int parentLast=( end<mParentSize ? end : mParentSize-1);
				base.InnerSerializeByIndexRange( serializer, start, parentLast);
				// When end < mParentSize, start now exceeds end, so the extension block below is
				// skipped.
				start=mParentSize;
			}
            
			// The loop indexes the array directly, so end must be below mSize.
			if( end >= start)
			{
				start-=mParentSize;
				end -=mParentSize;
				for( int i=start; i<=end; i++)
					mExtensionFields[i].Serialize( serializer);
			}             
		}

		/// <summary>
		/// Deserialize a range of values by index, in index order.
		/// </summary>
		/// <param name="deserializer">The deserializer.</param>
		/// <param name="start">The index of the first value in the range to deserialize.</param>
		/// <param name="end">The index of the last value in the range to deserialize.</param>
		protected override void InnerDeserializeByIndexRange( PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			// Must split the range exactly as InnerSerializeByIndexRange does, so values are read
			// in the order they were written.
			if( start < mParentSize)
			{
				int parentLast=( end<mParentSize ? end : mParentSize-1);
				base.InnerDeserializeByIndexRange( deserializer, start, parentLast);
				start=mParentSize;
			}
            
			if( end >= start)
			{
				start-=mParentSize;
				end -=mParentSize;
				for( int i=start; i<=end; i++)
					mExtensionFields[i].Deserialize( deserializer);
			}             
		}
		
		
		#endregion
    }
}	
