using System;
using System.Collections;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
    //--------------------------------------------------------------------------------------------------------
    // NVPerspectiveViewport
    //--------------------------------------------------------------------------------------------------------
    /// <summary>
    /// Implements a perspective viewport
    /// </summary>
    [TypeInfo( "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Visualization.PerspectiveViewport"
			 , TypeCategory.NamedValues
			 , "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.Visualization.ViewportEx")]
    [Serializable]
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    public class NVPerspectiveViewport : NVViewport
    {
        /// <summary>
        /// Built once per type from the default layout and shared by all instances. Names map to
        /// default-layout positions even for instances built with another TypeInfo.
        /// </summary>
        private static readonly TypeInfo _DefaultTypeInfo;
        private static readonly Hashtable _Indexes;

        static NVPerspectiveViewport()
        {
            _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPerspectiveViewport));
            _Indexes = new Hashtable();
            for (int i = 0; i < NVPerspectiveViewport._DefaultTypeInfo.Fields.Count; i++)
                _Indexes[NVPerspectiveViewport._DefaultTypeInfo.Fields[i].Name] = i;
        }
        /// <summary>
        /// Returns the hash table which associates fields with indexes.
        /// Overrides BaseClass.Fields
        /// </summary>
        protected override Hashtable Indexes { get { return _Indexes; } }

        #region Construction

        /// <summary>
        /// Constructor.
        /// </summary>
        public NVPerspectiveViewport() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="typeInfo"></param>
		public NVPerspectiveViewport( TypeInfo typeInfo):this( typeInfo, false) {}
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="typeInfo"></param>
		/// <param name="fromSubclass"></param>
		protected NVPerspectiveViewport( TypeInfo typeInfo, bool fromSubclass)
			: base( typeInfo, true) { _EyePoint = new NVDouble3D(); }

        #endregion Construction

        #region Fields

        /// <summary>
        /// Created by the constructors here; it is null only if set or deserialized as null.
        /// </summary>
        private NVDouble3D _EyePoint;

		/// <summary>
		/// Get or sets a value indicating the for <see cref="EyePoint"/>.
		/// </summary>
		[FieldAttribute("EyePoint", 5, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double3D", false)]
		public NVDouble3D EyePoint { get { return _EyePoint; } set { _EyePoint=value; } }

        #endregion Fields

        #region IndexValue stuff

		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override object GetValueByIndex( int index)
		{
			// 5 must match the index in EyePoint's FieldAttribute. Indexes 0..4 belong to
			// NVViewport.
			switch( index)
			{
				case 5:
					// Returns the stored reference, not a copy, so changes made through it affect
					// this viewport.
					return EyePoint;
				default:
					return base.GetValueByIndex( index);
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetValueByIndex( int index, object value)
		{
			switch( index)
			{
				case 5:
					// A value that is not an NVDouble3D throws InvalidCastException. null passes
					// the cast and is stored as is.
					EyePoint=(NVDouble3D)value;
					break;
				default:
					base.SetValueByIndex( index, value);
					break;
			}
		}
    
		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override bool GetBooleanByIndex( int index)
		{
			switch( index)
			{
				// EyePoint is a 3D tuple with no scalar form. Every typed getter rejects index 5
				// with NoSuchValue.
				case 5:
					throw NoSuchValue();
				default:
					return base.GetBooleanByIndex( index);
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetBooleanByIndex( int index, bool value)
		{
			switch( index)
			{
				// Every typed setter, including SetApiEnumByIndex, rejects index 5 with
				// InvalidCast. Only SetValueByIndex can assign it.
				case 5:
					throw InvalidCast();
				default:
					base.SetBooleanByIndex( index, value);
					break;
			}
		}

		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override char GetCharByIndex( int index)
		{
			switch( index)
			{
				case 5:
					throw NoSuchValue();
				default:
					return base.GetCharByIndex( index);
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetCharByIndex( int index, char value)
		{
			switch( index)
			{
				case 5:
					throw InvalidCast();
				default:
					base.SetCharByIndex( index, value);
					break;
			}
		}
    
		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override byte GetByteByIndex( int index)
		{
			switch( index)
			{
				case 5:
					throw NoSuchValue();
				default:
					return base.GetByteByIndex( index);
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetByteByIndex( int index, byte value)
		{
			switch( index)
			{
				case 5:
					throw InvalidCast();
				default:
					base.SetByteByIndex( index, value);
					break;
			}
		}

		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override short GetShortByIndex( int index)
		{
			switch( index)
			{
				case 5:
					throw NoSuchValue();
				default:
					return base.GetShortByIndex( index);
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetShortByIndex( int index, short value)
		{
			switch( index)
			{
				case 5:
					throw InvalidCast();
				default:
					base.SetShortByIndex( index, value);
					break;
			}
		}

		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override int GetIntByIndex( int index)
		{
			switch( index)
			{
				case 5:
					throw NoSuchValue();
				default:
					return base.GetIntByIndex( index);
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetIntByIndex( int index, int value)
		{
			switch( index)
			{
				case 5:
					throw InvalidCast();
				default:
					base.SetIntByIndex( index, value);
					break;
			}
		}

		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override long GetLongByIndex( int index)
		{
			switch( index)
			{
				case 5:
					throw NoSuchValue();
				default:
					return base.GetLongByIndex( index);
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetLongByIndex( int index, long value)
		{
			switch( index)
			{
				case 5:
					throw InvalidCast();
				default:
					base.SetLongByIndex( index, value);
					break;
			}
		}

		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override float GetFloatByIndex( int index)
		{
			switch( index)
			{
				case 5:
					throw NoSuchValue();
				default:
					return base.GetFloatByIndex( index);
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetFloatByIndex( int index, float value)
		{
			switch( index)
			{
				case 5:
					throw InvalidCast();
				default:
					base.SetFloatByIndex( index, value);
					break;
			}
		}

		/// <summary>
		/// Gets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override double GetDoubleByIndex( int index)
		{
			switch( index)
			{
				case 5:
					throw NoSuchValue();
				default:
					return base.GetDoubleByIndex( index);
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		public override void SetDoubleByIndex( int index, double value)
		{
			switch( index)
			{
				case 5:
					throw InvalidCast();
				default:
					base.SetDoubleByIndex( index, value);
					break;
			}
		}

		/// <summary>
		/// Sets value by index. ValueIndexesAttribute are used to identify the
		/// corresponding fields. The index is a ordinal number.
		/// </summary>
		protected override void SetApiEnumByIndex( int index, ApiEnum value)
		{
			switch( index)
			{
				case 5:
					throw InvalidCast();
				default:
					base.SetApiEnumByIndex( index, value);
					break;
			}
		}

        #endregion

        #region Clone

        public override object Clone()
        {
            NVPerspectiveViewport result = (NVPerspectiveViewport)base.Clone();
            // Gives the copy its own EyePoint object. A null EyePoint makes this call throw.
            result._EyePoint=(NVDouble3D)((NVNamedValues)_EyePoint).Clone();
            return result;
        }

        #endregion Clone

        #region Serialization 
			
		/// <summary>
		/// Serialization of the fields of the TypeInfo of CLASS.
		/// This methode is called by GetObjectData( SerializationInfo info, StreamingContext context).
		/// The fields of ALL BaseClasses are already serialized, when this methode is called.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields( SerializationInfo info, StreamingContext context)
        {
             base.SerializeFields( info, context); //serialize parents fields

			 // The key "EyePoint" must match the name read in DeserializeFields.
			 info.AddValue( "EyePoint", _EyePoint);

        }


		/// <summary>
		/// Deserialization of the fields of the TypeInfo of CLASS.
		/// This methode is called by ISerializable.ctor.
		/// The fields of ALL BaseClasses are already deserialized, when this methode is called.
		/// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields( SerializationInfo info, StreamingContext context)
        {
            base.DeserializeFields( info, context); //deserialize parents fields

			// Replaces the reference with the deserialized object, unlike the positional
			// Deserialize, which fills the existing one.
			_EyePoint = (NVDouble3D)info.GetValue(  "EyePoint", typeof( NVDouble3D));

        }

        #endregion Serialization 

        #region Serialization indexes


        /// <summary>
        /// Serialization of the fields of the TypeInfo of CLASS.
        /// This methode is called by PrimitiveNamedValues.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Serialize( PrimitiveNamedValuesSerializer serializer)
        {
            base.Serialize( serializer);

			// Written after all base fields. The positional reader must consume it in the same
			// place.
			serializer.Write((NVPrimitiveNamedValues)_EyePoint);
        }


        /// <summary>
        /// Deserialization of the fields of the TypeInfo of CLASS.
        /// This methode is called by PrimitiveNamedValues.
        /// </summary>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void Deserialize( PrimitiveNamedValuesDeserializer deserializer)
        {
            base.Deserialize( deserializer);

			// The return value is not used, so the data lands in the object EyePoint already
			// refers to. EyePoint must therefore be non-null before this runs.
			deserializer.Read((NVPrimitiveNamedValues)_EyePoint);
        }
        /// <summary>
        /// Serialization of field at index.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeByIndex( PrimitiveNamedValuesSerializer serializer, int index)
        {
			// Negative indexes also go to the base.
			if( index < 5)
			{
                base.SerializeByIndex( serializer, index);
                return;
            }
            switch( index)
            {
				case 5:
					serializer.Write((NVPrimitiveNamedValues)_EyePoint);
					break;
				default:
					// Only index 5 exists past the base fields; 6 and above throw.
					throw NVNamedValues.IndexOutOfBounds( index);
            }
		}

        /// <summary>
        /// Deserialization of field at index.
        /// </summary>
        [SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeByIndex( PrimitiveNamedValuesDeserializer deserializer, int index)
        {
            if( index < 5)
            {
                base.DeserializeByIndex( deserializer, index);
                return;
            }
            switch( index)
            {
				case 5:
					// Fills the existing EyePoint in place, as in Deserialize.
					deserializer.Read((NVPrimitiveNamedValues)_EyePoint);
					break;
				default:
					throw NVNamedValues.IndexOutOfBounds( index);
            }
		}

		/// <summary>
		/// Serialize a range of values by index, in index order.
		/// </summary>
		/// <param name="serializer">The serializer.</param>
		/// <param name="start">The index of the first value in the range to serialize.</param>
		/// <param name="end">The index of the last value in the range to serialize.</param>
		protected override void InnerSerializeByIndexRange( PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			// Inclusive range. For example, start 3 and end 5 gives base 3..4 and then EyePoint;
			// start 0 and end 2 gives base only, because start becomes 5, which is greater than
			// end.
			if( start < 5)
			{
				// Clipped to 4, the last base index, so the base never sees index 5.
				int innerEnd=end < 5 ? end : 4;
				base.InnerSerializeByIndexRange( serializer, start, innerEnd);
				start = 5;
			}

			if( end >= start)
			{
				// EyePoint is the only field past the base, so it is written at most once, however
				// large end is.
				serializer.Write( (NVPrimitiveNamedValues)_EyePoint);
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
			if( start < 5)
			{
				int innerEnd=end < 5 ? end : 4;
				base.InnerDeserializeByIndexRange( deserializer, start, innerEnd);
				start = 5;
			}

			if( end >= start)
			{
				// Mirrors InnerSerializeByIndexRange so the read order matches the write order.
				deserializer.Read( (NVPrimitiveNamedValues)_EyePoint);
			}
		}

        #endregion Serialization indexes
    }
}
