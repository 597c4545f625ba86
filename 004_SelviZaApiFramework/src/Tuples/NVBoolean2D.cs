/*
 * Holds two booleans, X and Y, as a named-values tuple that can be reached by field name or by
 * index, with 0 for X and 1 for Y. The static constructor builds a name-to-index table from the
 * class's type info, and the base class uses it through Indexes. Every indexed accessor handles 0
 * and 1 itself and hands any other index, including negative ones, to the base. Only the boolean
 * and object accessors succeed on the two fields, and the other typed accessors throw. The
 * serialization methods always write the base fields first, then X, then Y, and the matching
 * readers must use that same order.
 */
using System;
using System.Collections;
using System.IO;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{

	/// <summary>
	/// Tuple of boolean.
	/// </summary>
	[Obfuscation( Exclude = true, ApplyToMembers = true )]
		[Serializable]
	[TypeInfoAttribute(
			"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Boolean2D",
			TypeCategory.NamedValues,
			"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx" )]
	
	public class NVBoolean2D
		: NVPrimitiveNamedValues
	{
		#region Private Fields

		/// <summary>
		/// Fetched once for the class. The parameterless constructor gives each instance its own
		/// clone rather than this shared object.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Shared by all instances. The switch statements below hard-code 0 for X and 1 for Y, so
		/// the order of fields in the type info must match them.
		/// </summary>
		private static readonly Hashtable _Indexes;

		private bool _X;
		private bool _Y;

		#endregion Private Fields

		#region Static Constructor

		static NVBoolean2D()
		{
			// get static type info
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo( typeof(NVBoolean2D) );

			// create indexes for static types.
			// Dynamic types implement their own
			// indexing
			_Indexes = new Hashtable();
			// Each field name maps to its position in the field list. If a name appeared twice,
			// the later position would overwrite the earlier one in the Hashtable.
			for( int i = 0; i < _DefaultTypeInfo.Fields.Count; i++ )
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		#endregion Static Constructro

		#region Indexer methods
		
		/// <summary>
		/// Gives the base the static table. A subclass that adds fields has to return its own table
		/// here.
		/// </summary>
		protected override Hashtable Indexes
		{
			get { return _Indexes; }
		}

		
		/// <summary>
		/// The bool is boxed into an object. Indexes outside 0..1 fall through to the base.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch( index )
			{
				// 	Boolean _X
				case 0: return X;
				
				// 	Boolean _Y
				case 1: return Y;
				
				default: return base.GetValueByIndex( index );
			}
		}
		 

		
		/// <summary>
		/// Both fields go through the base helper SetPrimitiveByIndex instead of assigning the
		/// property directly.
		/// </summary>
		public override void SetValueByIndex(int index, object value)
		{
			switch( index )
			{
				// 	Boolean _X
				case 0: SetPrimitiveByIndex( index, value ); break;
				
				// 	Boolean _Y
				case 1: SetPrimitiveByIndex( index, value ); break;
				
				default: base.SetValueByIndex( index, value ); break;
			}
		}
		 
		
		/// <summary>
		/// Of the typed getters, this is the only one that returns a value for indexes 0 and 1.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch( index )
			{
				case  0: return X; // Boolean _X
				case  1: return Y; // Boolean _Y
		
				default: return base.GetBooleanByIndex( index );
			}
		}
		 

		
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch( index )
			{
				case  0: X = value; break; // Boolean _X
				case  1: Y = value; break; // Boolean _Y
		
				default: base.SetBooleanByIndex( index, value ); break;
			}
		}
		 
		
		/// <summary>
		/// A boolean slot cannot be read as a char, so NoSuchValue is thrown. The byte, short, int,
		/// long, float and double getters below follow the same pattern.
		/// </summary>
		public override char GetCharByIndex(int index)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.NoSuchValue(); // Boolean _X
				case  1: throw NVNamedValues.NoSuchValue(); // Boolean _Y
		
				default: return base.GetCharByIndex( index );
			}
		}
		 

		
		/// <summary>
		/// Writing a char into a boolean slot throws InvalidCast, and no numeric-to-bool conversion
		/// is attempted. The setters below for the other numeric types, and for ApiEnum, do the
		/// same.
		/// </summary>
		public override void SetCharByIndex(int index, char value)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.InvalidCast(); // Boolean _X
				case  1: throw NVNamedValues.InvalidCast(); // Boolean _Y
		
				default: base.SetCharByIndex( index, value ); break;
			}
		}
		 
		
		public override byte GetByteByIndex(int index)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.NoSuchValue(); // Boolean _X
				case  1: throw NVNamedValues.NoSuchValue(); // Boolean _Y
		
				default: return base.GetByteByIndex( index );
			}
		}
		 

		
		public override void SetByteByIndex(int index, byte value)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.InvalidCast(); // Boolean _X
				case  1: throw NVNamedValues.InvalidCast(); // Boolean _Y
		
				default: base.SetByteByIndex( index, value ); break;
			}
		}
		 
		
		public override short GetShortByIndex(int index)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.NoSuchValue(); // Boolean _X
				case  1: throw NVNamedValues.NoSuchValue(); // Boolean _Y
		
				default: return base.GetShortByIndex( index );
			}
		}
		 

		
		public override void SetShortByIndex(int index, short value)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.InvalidCast(); // Boolean _X
				case  1: throw NVNamedValues.InvalidCast(); // Boolean _Y
		
				default: base.SetShortByIndex( index, value ); break;
			}
		}
		 
		
		public override int GetIntByIndex(int index)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.NoSuchValue(); // Boolean _X
				case  1: throw NVNamedValues.NoSuchValue(); // Boolean _Y
		
				default: return base.GetIntByIndex( index );
			}
		}
		 

		
		public override void SetIntByIndex(int index, int value)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.InvalidCast(); // Boolean _X
				case  1: throw NVNamedValues.InvalidCast(); // Boolean _Y
		
				default: base.SetIntByIndex( index, value ); break;
			}
		}
		 
		
		public override long GetLongByIndex(int index)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.NoSuchValue(); // Boolean _X
				case  1: throw NVNamedValues.NoSuchValue(); // Boolean _Y
		
				default: return base.GetLongByIndex( index );
			}
		}
		 

		
		public override void SetLongByIndex(int index, long value)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.InvalidCast(); // Boolean _X
				case  1: throw NVNamedValues.InvalidCast(); // Boolean _Y
		
				default: base.SetLongByIndex( index, value ); break;
			}
		}
		 
		
		public override float GetFloatByIndex(int index)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.NoSuchValue(); // Boolean _X
				case  1: throw NVNamedValues.NoSuchValue(); // Boolean _Y
		
				default: return base.GetFloatByIndex( index );
			}
		}
		 

		
		public override void SetFloatByIndex(int index, float value)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.InvalidCast(); // Boolean _X
				case  1: throw NVNamedValues.InvalidCast(); // Boolean _Y
		
				default: base.SetFloatByIndex( index, value ); break;
			}
		}
		 
		
		public override double GetDoubleByIndex(int index)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.NoSuchValue(); // Boolean _X
				case  1: throw NVNamedValues.NoSuchValue(); // Boolean _Y
		
				default: return base.GetDoubleByIndex( index );
			}
		}
		 

		
		public override void SetDoubleByIndex(int index, double value)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.InvalidCast(); // Boolean _X
				case  1: throw NVNamedValues.InvalidCast(); // Boolean _Y
		
				default: base.SetDoubleByIndex( index, value ); break;
			}
		}
		 
		
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch( index )
			{
				case  0: throw NVNamedValues.InvalidCast(); // Boolean _X
				case  1: throw NVNamedValues.InvalidCast(); // Boolean _Y
		
				default: base.SetApiEnumByIndex( index, value ); break;
			}
		}
		 

		#endregion Indexer methods

		#region Protected Constructors

		/// <summary>
		/// Every public constructor ends here and passes its type info to the base.
		/// </summary>
		protected NVBoolean2D( TypeInfo typeInfo, bool fromSubclass )
			: base( typeInfo, true )
		{
		}

		#endregion Protected Constructors

		#region Public Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="NVBoolean2D" /> class.
		/// </summary>
		public NVBoolean2D()
			: this( (TypeInfo)_DefaultTypeInfo.Clone(), false )
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="NVBoolean2D" /> class.
		/// </summary>
		/// <param name="typeInfo">The type info.</param>
		public NVBoolean2D( TypeInfo typeInfo )
			: this( typeInfo, false )
		{
		}

		#endregion Public Constructors

		#region Public Methods - Shortcut Properties

		
		// 	Boolean X
		[Field( "X", 0, ":boolean", false )]
		public bool X
		{
			get { return _X; }
			set { _X = value; }
		}
		 

		
		// 	Boolean Y
		[Field( "Y", 1, ":boolean", false )]
		public bool Y
		{
			get { return _Y; }
			set { _Y = value; }
		}
		 
		#endregion Public Methods - Shortcut Properties

		#region Public Methods

		/// <summary>
		/// Clones the structure
		/// </summary>
		public override object Clone()
		{
			// Data types are copied by CopyConstructor ...
			NVBoolean2D clone = (NVBoolean2D)base.Clone();
			// The bool fields need no per-field copy. The cast throws InvalidCastException if
			// base.Clone returns an object of another type.
			return clone;
		}

		/// <summary>
		/// Writes the base fields, then X and Y under the keys "X" and "Y". LinkDemand requires the
		/// immediate caller to hold the SerializationFormatter permission.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void SerializeFields(
			SerializationInfo info, StreamingContext context )
		{
			base.SerializeFields( info, context );
			// 	Boolean _X
			info.AddValue( "X", _X );
			
			// 	Boolean _Y
			info.AddValue( "Y", _Y );
			
		}

		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void DeserializeFields(
			SerializationInfo info, StreamingContext context )
		{
			// The keys must match those in SerializeFields. SerializationInfo.GetBoolean throws
			// SerializationException when a key is missing.
			base.DeserializeFields( info, context );
			// 	Boolean _X
			_X = info.GetBoolean( "X" );
			// 	Boolean _Y
			_Y = info.GetBoolean( "Y" );
			
		}

		
		/// <summary>
		/// The serializer is cast to BinaryWriter, and Write(bool) emits one byte per field. No
		/// names or lengths are written, so Deserialize must read in exactly the same order: base,
		/// X, Y.
		/// </summary>
		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void Serialize( PrimitiveNamedValuesSerializer serializer )
		{
			base.Serialize( serializer );
			// 	Boolean _X
			((BinaryWriter)serializer).Write( _X );
		
			// 	Boolean _Y
			((BinaryWriter)serializer).Write( _Y );
		
		}

		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void Deserialize( PrimitiveNamedValuesDeserializer deserializer )
		{
			// Reads the base part first, then two booleans in the order Serialize wrote them.
			base.Deserialize( deserializer );
			// 	Boolean _X
			_X = deserializer.ReadBoolean();
			// 	Boolean _Y
			_Y = deserializer.ReadBoolean();
		}

		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void SerializeByIndex( PrimitiveNamedValuesSerializer serializer, int index )
		{
			// Negative indexes belong to the base, and 0 and 1 belong here. Any index of 2 or more
			// throws here and is never passed to the base.
			if( index < 0 )
			{
				base.SerializeByIndex( serializer, index );
				return;
			}

			switch( index )
			{
				// Boolean _X
				case 0: ((BinaryWriter)serializer).Write( _X ); break;
				
				// Boolean _Y
				case 1: ((BinaryWriter)serializer).Write( _Y ); break;
				
				default: throw NVNamedValues.IndexOutOfBounds( index );
			}
		}

		[SecurityPermission( SecurityAction.LinkDemand, 
			Flags=SecurityPermissionFlag.SerializationFormatter )]
		public override void DeserializeByIndex( PrimitiveNamedValuesDeserializer deserializer, int index )
		{
			if( index < 0 )
			{
				base.DeserializeByIndex( deserializer, index );
				return;
			}

			switch( index )
			{
				// Boolean _X
				case 0: _X = deserializer.ReadBoolean(); break;
				
				// Boolean _Y
				case 1: _Y = deserializer.ReadBoolean(); break;
				
				default: throw NVNamedValues.IndexOutOfBounds( index );
			}
		}
		
		/// <summary>
		/// Writes fields start..end inclusive. For example, start -2 and end 1 sends (-2, -1) to
		/// the base, then resets start to 0 and writes X and Y. Start -3 and end -1 sends the whole
		/// range to the base and writes nothing here. Start 1 writes only Y.
		/// </summary>
		protected override void InnerSerializeByIndexRange( 
			PrimitiveNamedValuesSerializer serializer, int start, int end )
		{
			if( start < 0 )
			{
				// The base receives only the negative part of the range, so a non-negative end is
				// clamped to -1.
				int innerEnd = ( end < 0 ) ? end : -1;
				base.InnerSerializeByIndexRange( serializer, start, innerEnd );
				start = 0;
			}

			if( end >= start ) // guard for case start < 0 <= end
			{
				switch( start )
				{
					// Boolean _X
					case 0: 
						((BinaryWriter)serializer).Write( _X );
						// A range ending at 0 stops after X.
						if( end == 0 ) break;
						((BinaryWriter)serializer).Write( _Y );
						break;

					// Boolean _Y
					default: 
						((BinaryWriter)serializer).Write( _Y );
						break;
				}
			}
		}

		/// <summary>
		/// Mirror of InnerSerializeByIndexRange. It must consume the bytes in the same order and
		/// with the same clamping, or later reads shift.
		/// </summary>
		protected override void InnerDeserializeByIndexRange( 
			PrimitiveNamedValuesDeserializer deserializer, int start, int end )
		{
			if( start < 0 )
			{
				int innerEnd = ( end < 0 ) ? end : -1;
				base.InnerDeserializeByIndexRange( deserializer, start, innerEnd );
				start = 0;
			}

			if( end >= start ) // guard for case start < 0 <= end
			{
				switch( start )
				{
					// Boolean _X
					case 0: 
						_X = deserializer.ReadBoolean();
						if( end == 0 ) break;
						_Y = deserializer.ReadBoolean();
						break;

					// Boolean _Y
					default: 
						_Y = deserializer.ReadBoolean();
						break;
				}
			}
		}

		#endregion Public Methods
	}
}
