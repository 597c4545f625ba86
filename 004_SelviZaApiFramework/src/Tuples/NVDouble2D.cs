/*
 * Holds a pair of doubles, X and Y, as a named value list whose fields are addressed by position:
 * X is index 0, Y is index 1, and any other index goes to the base class. A name-to-position table
 * is built once from the type's TypeInfo and shared by every instance through Indexes. Typed
 * getters and setters decide which primitive types each coordinate accepts. The serialization
 * overrides write or read the base data first and then X and Y, so readers and writers must use
 * the same order.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;
using System.Reflection;
using System.Security.Permissions;

using SelviZa.ApiFramework.Core;
using SelviZa.PrivateUtilities;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Tuples
{
	#region CLASS: Double2D

	/// <summary>
	/// Represents the 2-D coordinates of double precision floating point numbers as a named value list.
	/// </summary>
	[Serializable()]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Tuples.Double2D", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx")]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVDouble2D : NVPrimitiveNamedValues
	{
		/// <summary>
		/// TypeInfo built once from this type's attributes; the parameterless constructor clones it
		/// so each instance gets its own copy.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Maps each field name to its position in _DefaultTypeInfo.Fields and is read through the
		/// Indexes override.
		/// </summary>
		private static readonly Hashtable _Indexes;

		#region Static Constructor
		
		/// <exclude/>
		static NVDouble2D() 
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo( typeof( NVDouble2D ) );
			_Indexes         = new Hashtable();
			
			// Stores each field's position in list order. The switch statements below hard-code X
			// as 0 and Y as 1, so those positions must match the order of Fields.
			for( int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i )
			{
				_Indexes[ _DefaultTypeInfo.Fields[i].Name ] = i;
			}
		}
		
		#endregion

		/// <exclude/>
		protected override Hashtable Indexes
		{
			// Returns the single static table, so all instances share one name-to-index map.
			get { return _Indexes; }
		}
		
		#region Constructors

		/// <overloads>Constructs an instance of <see cref="NVDouble2D"/>.</overloads>
		/// <summary>
		/// Default constructor.
		/// </summary>
		public NVDouble2D()
			: this( _DefaultTypeInfo.Clone() as TypeInfo )
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="typeInfo"><see cref="TypeInfo"/> to use.</param>
		public NVDouble2D( TypeInfo typeInfo )
			: this( typeInfo, false )
		{
		}

		/// <summary>
		/// Constructor for derived types.
		/// </summary>
		/// <param name="typeInfo"><see cref="TypeInfo"/> to use.</param>
		/// <param name="fromSubclass">Enables construction of subclass.</param>
		protected NVDouble2D( TypeInfo typeInfo, bool fromSubclass )
			: base( typeInfo, true )
		{
		}

		#endregion

		#region Properties

		/// <summary>
		/// Backing field for X. The serialization methods write it directly, bypassing the
		/// property.
		/// </summary>
		private double _X;

		/// <summary>
		/// X coordinate.
		/// </summary>
		[Field( "X", 0, ":double", false )]
		public double X
		{
			get { return _X; }
			set { _X = value; }
		}

		private double _Y;

		/// <summary>
		/// Y coordinate.
		/// </summary>
		[Field( "Y", 1, ":double", false )]
		public double Y
		{
			get { return _Y; }
			set { _Y = value; }
		}

		#endregion
		#region Methods

		/// <exclude/>
		public override object GetValueByIndex( int index )
		{
			// Returns the coordinate boxed as a double. Indices other than 0 and 1 fall through to
			// the base class.
			switch( index ) 
			{
				case 0:
					return X;
				case 1:
					return Y;
				default:
					return base.GetValueByIndex( index );
			}
		}

		/// <exclude/>
		public override void SetValueByIndex( int index, object value)
		{
			switch( index ) 
			{
				case 0:
					// Both coordinates go through the base's SetPrimitiveByIndex rather than being
					// assigned to the property here.
					SetPrimitiveByIndex( index, value );
					break;
				case 1:
					SetPrimitiveByIndex( index, value );
					break;
				default:
					base.SetValueByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		public override bool GetBooleanByIndex( int index )
		{
			// A coordinate has no boolean form, so asking for one at index 0 or 1 throws
			// NoSuchValue instead of converting.
			switch( index ) 
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetBooleanByIndex( index );
			}
		}

		/// <exclude/>
		public override void SetBooleanByIndex( int index, bool value)
		{
			// Booleans are refused with InvalidCast rather than mapped to a number.
			switch( index ) 
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetBooleanByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		public override char GetCharByIndex( int index )
		{
			switch( index ) 
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetCharByIndex( index );
			}
		}

		/// <exclude/>
		public override void SetCharByIndex( int index, char value)
		{
			switch( index ) 
			{
				case 0:
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetCharByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		public override byte GetByteByIndex( int index )
		{
			switch( index ) 
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetByteByIndex( index );
			}
		}

		/// <exclude/>
		public override void SetByteByIndex( int index, byte value)
		{
			switch( index ) 
			{
				case 0:
					// A byte widens to double without loss; for example, 200 is stored as 200.0.
					this.X = (double)value;
					break;
				case 1:
					this.Y = (double)value;
					break;
				default:
					base.SetByteByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		public override short GetShortByIndex( int index )
		{
			switch( index ) 
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetShortByIndex( index );
			}
		}

		/// <exclude/>
		public override void SetShortByIndex( int index, short value)
		{
			switch( index ) 
			{
				case 0:
					this.X = (double)value;
					break;
				case 1:
					this.Y = (double)value;
					break;
				default:
					base.SetShortByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		public override int GetIntByIndex( int index )
		{
			// No narrowing getter exists for the coordinates: even an int read of X holding 3.0
			// throws NoSuchValue. Only GetDoubleByIndex and GetValueByIndex return them.
			switch( index ) 
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetIntByIndex( index );
			}
		}

		/// <exclude/>
		public override void SetIntByIndex( int index, int value)
		{
			switch( index ) 
			{
				case 0:
					// Every int value fits exactly in a double, so the stored coordinate equals
					// the argument.
					this.X = (double)value;
					break;
				case 1:
					this.Y = (double)value;
					break;
				default:
					base.SetIntByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		public override long GetLongByIndex( int index )
		{
			switch( index ) 
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetLongByIndex( index );
			}
		}

		/// <exclude/>
		public override void SetLongByIndex( int index, long value)
		{
			switch( index ) 
			{
				case 0:
					// Unlike an int, a long is refused with InvalidCast for both coordinates.
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetLongByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		public override float GetFloatByIndex( int index )
		{
			switch( index ) 
			{
				case 0:
					throw NoSuchValue();
				case 1:
					throw NoSuchValue();
				default:
					return base.GetFloatByIndex( index );
			}
		}

		/// <exclude/>
		public override void SetFloatByIndex( int index, float value)
		{
			switch( index ) 
			{
				case 0:
					// The float widens to its exact binary value, so 0.1f is stored as about
					// 0.100000001490116 rather than 0.1.
					this.X = (double)value;
					break;
				case 1:
					this.Y = (double)value;
					break;
				default:
					base.SetFloatByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		public override double GetDoubleByIndex( int index )
		{
			switch( index ) 
			{
				case 0:
					return X;
				case 1:
					return Y;
				default:
					return base.GetDoubleByIndex( index );
			}
		}

		/// <exclude/>
		public override void SetDoubleByIndex( int index, double value)
		{
			switch( index ) 
			{
				case 0:
					this.X = (double)value;
					break;
				case 1:
					this.Y = (double)value;
					break;
				default:
					base.SetDoubleByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		protected override void SetApiEnumByIndex( int index, ApiEnum value )
		{
			switch( index ) 
			{
				case 0:
					// ApiEnum values are not accepted as coordinates.
					throw InvalidCast();
				case 1:
					throw InvalidCast();
				default:
					base.SetApiEnumByIndex( index, value );
					break;
			}
		}

		/// <exclude/>
		public override object Clone()
		{
			// No coordinate-specific copying is done here. The result is whatever base.Clone
			// produces, cast to NVDouble2D, or null if it is not one.
			NVDouble2D that = base.Clone() as NVDouble2D;

			return that;
		}

		/// <exclude/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields( SerializationInfo info, StreamingContext context ) 
		{
			// Base fields go first. X and Y are then stored under the names "X" and "Y", which
			// DeserializeFields reads back by the same names.
			base.SerializeFields( info, context );

			info.AddValue( "X", _X );
			info.AddValue( "Y", _Y );
		}

		/// <exclude/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields( SerializationInfo info, StreamingContext context ) 
		{
			base.DeserializeFields( info, context );

			// Reads by name, so these names must match those written in SerializeFields.
			// SerializationInfo.GetDouble throws if an entry is missing.
			_X = info.GetDouble( "X" );
			_Y = info.GetDouble( "Y" );
		}

		/// <exclude/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Serialize( PrimitiveNamedValuesSerializer serializer )
		{
			base.Serialize( serializer );

			// Positional stream: base data, then X, then Y. Deserialize must read in exactly this
			// order.
			serializer.Write( _X );
			serializer.Write( _Y );
		}

		/// <exclude/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void Deserialize( PrimitiveNamedValuesDeserializer deserializer )
		{
			base.Deserialize( deserializer );

			// Reads in the same order Serialize wrote: base data, X, Y.
			_X = deserializer.ReadDouble();
			_Y = deserializer.ReadDouble();
		}

		/// <exclude/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeByIndex( PrimitiveNamedValuesSerializer serializer, int index )
		{
			// Negative indices belong to the base class, and 0 and 1 are X and Y. An index of 2 or
			// more throws IndexOutOfBounds.
			if( index < 0 ) {
				base.SerializeByIndex( serializer, index );
				return;
			}
			switch( index ) {
				case 0:
					serializer.Write( _X );
					break;
				case 1:
					serializer.Write( _Y );
					break;
				default:
					throw IndexOutOfBounds( index );
			}
		}

		/// <exclude/>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeByIndex( PrimitiveNamedValuesDeserializer deserializer, int index )
		{
			if( index < 0 ) {
				base.DeserializeByIndex( deserializer, index );
				return;
			}
			switch( index ) {
				case 0:
					_X = deserializer.ReadDouble();
					break;
				case 1:
					_Y = deserializer.ReadDouble();
					break;
				default:
					throw IndexOutOfBounds( index );
			}
		}

		/// <exclude/>
		protected override void InnerSerializeByIndexRange( PrimitiveNamedValuesSerializer serializer, int start, int end )
		{
			// The part of the range below 0 goes to the base, clipped so it ends at -1 at most.
			// For example, start -2 and end 1 sends (-2, -1) to the base, then continues from 0 to
			// write X and Y.
			if( start < 0 ) {
				int maxEnd = end < 0 ? end : -1;
				base.InnerSerializeByIndexRange( serializer, start, maxEnd );
				start = 0;
			}
			// Taken when none of this class's positions fall in the range, for example when end
			// was below 0.
			if( end < start ) {
				return;
			}
			switch( start ) 
			{
				// Starting at 0 writes X, then also Y unless end is 0. Any end of 1 or more writes
				// Y after X.
				case 0:
					serializer.Write( _X );
					if( end == 0 ) { break; }
			
					serializer.Write( _Y );
					break;
				default:
					// A start of 1 writes Y alone.
					serializer.Write( _Y );
					break;
			}
		}

		/// <exclude/>
		protected override void InnerDeserializeByIndexRange( PrimitiveNamedValuesDeserializer deserializer, int start, int end )
		{
			// Mirrors InnerSerializeByIndexRange, so a range written there is read back with the
			// same base split and field order.
			if( start < 0 ) {
				int maxEnd = end < 0 ? end : -1;
				base.InnerDeserializeByIndexRange( deserializer, start, maxEnd );
				start = 0;
			}
			if( end < start ) {
				return;
			}
			switch( start ) 
			{
				case 0:
					_X = deserializer.ReadDouble();
					if( end == 0 ) { break; }
			
					_Y = deserializer.ReadDouble();
					break;
				default:
					_Y = deserializer.ReadDouble();
					break;
			}
		}

		#endregion

	}
	#endregion

}
