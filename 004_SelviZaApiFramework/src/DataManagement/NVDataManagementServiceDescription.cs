/*
 * Describes a remotable data-management service as a named-values record that adds two collections
 * of persistent format types, for writable and readable formats, to the fields it inherits. A
 * static constructor builds one shared type description and a name-to-position table, and every
 * instance uses both. Field positions 4 and 5 belong to this class, and each index-based accessor
 * handles those two itself and hands any other index to the base class. Clone and the
 * serialization pair carry the two collections along with whatever the base class copies or
 * writes.
 */
namespace SelviZa.ApiFramework.DataManagement {
	[ System.Serializable ]
	[ System.Reflection.Obfuscation( Exclude = true, ApplyToMembers = true ) ]
	[ SelviZa.ApiFramework.Core.TypeInfoAttribute( "SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.DataManagementServiceDescription", SelviZa.ApiFramework.Core.TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Services.RemotableServiceDescriptionEx" ) ]
	public class NVDataManagementServiceDescription : SelviZa.ApiFramework.Services.NVRemotableServiceDescription {

		/// <summary>
		/// Clones the shared default type description so that each instance gets its own TypeInfo
		/// object rather than the one held in the static field.
		/// </summary>
		public NVDataManagementServiceDescription() : this( ( SelviZa.ApiFramework.Core.TypeInfo ) _DefaultTypeInfo.Clone(), false ) { }

		/// <summary>
		/// Uses the caller's TypeInfo as given, with no clone, and routes through the protected
		/// constructor like the parameterless one.
		/// </summary>
		public NVDataManagementServiceDescription( SelviZa.ApiFramework.Core.TypeInfo typeInfo ) : this( typeInfo, false ) { }

		/// <summary>
		/// Both public constructors end here, and the base class always receives true as its second
		/// argument.
		/// </summary>
		protected NVDataManagementServiceDescription( SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass ) : base( typeInfo, true ) { }

		/// <summary>
		/// Position 4 must match the case labels in every ByIndex override below; the trailing
		/// false is passed unchanged to the Field attribute.
		/// </summary>
		[ SelviZa.ApiFramework.Core.Field( "WritableFormats", 4, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.PersistentFormatType >", false ) ]
		public System.Collections.Generic.ICollection< NVPersistentFormatType > WritableFormats {
			get { return _WritableFormats; }
			// Stores the caller's reference directly, so later changes to that collection show
			// through this property.
			set { _WritableFormats = value; }

		}
		private System.Collections.Generic.ICollection< NVPersistentFormatType > _WritableFormats;

		/// <summary>
		/// Position 5 pairs with the second case label in each ByIndex override.
		/// </summary>
		[ SelviZa.ApiFramework.Core.Field( "ReadableFormats", 5, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.PersistentFormatType >", false ) ]
		public System.Collections.Generic.ICollection< NVPersistentFormatType > ReadableFormats {
			get { return _ReadableFormats; }
			// Like the WritableFormats setter, this keeps the reference without copying it, and
			// null is accepted.
			set { _ReadableFormats = value; }

		}
		private System.Collections.Generic.ICollection< NVPersistentFormatType > _ReadableFormats;

		/// <summary>
		/// Built once in the static constructor; the parameterless constructor clones it rather
		/// than using it directly.
		/// </summary>
		private static readonly SelviZa.ApiFramework.Core.TypeInfo _DefaultTypeInfo;

		/// <summary>
		/// Maps a field name to its position in the default type's Fields list, for example
		/// "ReadableFormats" to whatever slot it occupies there.
		/// </summary>
		private static readonly System.Collections.Hashtable    _Indexes;

		/// <summary>
		/// Every instance returns the same static table, so the lookup is never rebuilt per object.
		/// </summary>
		protected override System.Collections.Hashtable Indexes => _Indexes;

        /// <summary>
        /// Runs once before the type is first used, so both static fields are ready before any
        /// constructor reads _DefaultTypeInfo.
        /// </summary>
        static NVDataManagementServiceDescription() {
			_DefaultTypeInfo  = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo( typeof( NVDataManagementServiceDescription ) );
			_Indexes          = new System.Collections.Hashtable();
			for ( int i = 0 ; i < _DefaultTypeInfo.Fields.Count ; i++ ) {
				// Stores each field's list position under its name; if two fields had the same
				// name, the later position would overwrite the earlier one.
				_Indexes[_DefaultTypeInfo.Fields[ i ].Name]  = i;
			}
		}

		/// <summary>
		/// Returns the stored collection, possibly null, for positions 4 and 5; any other index,
		/// including ones out of range, is left to the base class.
		/// </summary>
		public override object GetValueByIndex( int index ) {
			switch ( index ) {
			case 4:
				return WritableFormats;

			case 5:
				return ReadableFormats;

			default:
				return base.GetValueByIndex( index );

			}
		}

		public override void SetValueByIndex( int index, object value ) {
			switch ( index ) {
			case 4:
				// The cast lets null through but throws InvalidCastException if value is not an
				// ICollection of NVPersistentFormatType.
				WritableFormats  = (System.Collections.Generic.ICollection<NVPersistentFormatType>) value;
                break;

			case 5:
				ReadableFormats  = (System.Collections.Generic.ICollection<NVPersistentFormatType>) value;
                break;

			default:
				base.SetValueByIndex( index, value );
                break;

			}
		}


		//**********************************************************************
		#region bool Accessor
		//**********************************************************************

		public override bool GetBooleanByIndex( int index ) {
			// A collection has no boolean form, so reading positions 4 or 5 this way raises the
			// NoSuchValue error instead of converting.
			switch ( index ) {
			case 4:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();

			default:
				return base.GetBooleanByIndex( index );

			}
		}

		public override void SetBooleanByIndex( int index, bool value ) {
			switch ( index ) {
			case 4:
				// Writing a primitive into a collection slot is reported as an invalid cast, which
				// differs from the NoSuchValue error the getters raise.
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();

			default:
				base.SetBooleanByIndex( index, value );
                break;

			}
		}

		#endregion

		//**********************************************************************
		#region char Accessor
		//**********************************************************************

		public override char GetCharByIndex( int index ) {
			// The same rule holds for char: positions 4 and 5 have no such value, and other
			// indexes go to the base class.
			switch ( index ) {
			case 4:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();

			default:
				return base.GetCharByIndex( index );

			}
		}

		public override void SetCharByIndex( int index, char value ) {
			switch ( index ) {
			case 4:
				// Rejects char writes to either collection field; the field's current value is
				// left unchanged.
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();

			default:
				base.SetCharByIndex( index, value );
                break;

			}
		}

		#endregion

		//**********************************************************************
		#region byte Accessor
		//**********************************************************************

		public override byte GetByteByIndex( int index ) {
			switch ( index ) {
			case 4:
				// Byte reads of the collection fields fail in the same way as the other typed
				// getters.
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();

			default:
				return base.GetByteByIndex( index );

			}
		}

		public override void SetByteByIndex( int index, byte value ) {
			switch ( index ) {
			case 4:
				// Rejects byte writes to either collection field.
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();

			default:
				base.SetByteByIndex( index, value );
                break;

			}
		}

		#endregion

		//**********************************************************************
		#region short Accessor
		//**********************************************************************

		public override short GetShortByIndex( int index ) {
			switch ( index ) {
			case 4:
				// Short reads of positions 4 and 5 raise NoSuchValue.
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();

			default:
				return base.GetShortByIndex( index );

			}
		}

		public override void SetShortByIndex( int index, short value ) {
			switch ( index ) {
			case 4:
				// Rejects short writes to either collection field.
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();

			default:
				base.SetShortByIndex( index, value );
                break;

			}
		}

		#endregion

		//**********************************************************************
		#region int Accessor
		//**********************************************************************

		public override int GetIntByIndex( int index ) {
			switch ( index ) {
			case 4:
				// Int reads fail for the collections and are not treated as a count or a size.
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();

			default:
				return base.GetIntByIndex( index );

			}
		}

		public override void SetIntByIndex( int index, int value ) {
			switch ( index ) {
			case 4:
				// Rejects int writes to either collection field.
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();

			default:
				base.SetIntByIndex( index, value );
                break;

			}
		}

		#endregion

		//**********************************************************************
		#region long Accessor
		//**********************************************************************

		public override long GetLongByIndex( int index ) {
			switch ( index ) {
			case 4:
				// Long reads of positions 4 and 5 raise NoSuchValue.
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();

			default:
				return base.GetLongByIndex( index );

			}
		}

		public override void SetLongByIndex( int index, long value ) {
			switch ( index ) {
			case 4:
				// Rejects long writes to either collection field.
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();

			default:
				base.SetLongByIndex( index, value );
                break;

			}
		}

		#endregion

		//**********************************************************************
		#region float Accessor
		//**********************************************************************

		public override float GetFloatByIndex( int index ) {
			switch ( index ) {
			case 4:
				// Float reads of positions 4 and 5 raise NoSuchValue.
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();

			default:
				return base.GetFloatByIndex( index );

			}
		}

		public override void SetFloatByIndex( int index, float value ) {
			switch ( index ) {
			case 4:
				// Rejects float writes to either collection field.
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();

			default:
				base.SetFloatByIndex( index, value );
                break;

			}
		}

		#endregion

		//**********************************************************************
		#region double Accessor
		//**********************************************************************

		public override double GetDoubleByIndex( int index ) {
			switch ( index ) {
			case 4:
				// Double reads of positions 4 and 5 raise NoSuchValue.
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.NoSuchValue();

			default:
				return base.GetDoubleByIndex( index );

			}
		}

		public override void SetDoubleByIndex( int index, double value ) {
			switch ( index ) {
			case 4:
				// Rejects double writes to either collection field.
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();

			default:
				base.SetDoubleByIndex( index, value );
                break;

			}
		}

		#endregion

		//**********************************************************************
		#region ApiEnum Accessor
		//**********************************************************************

		protected override void SetApiEnumByIndex( int index, SelviZa.ApiFramework.Core.ApiEnum value ) {
			// An ApiEnum cannot be stored in a collection slot, so positions 4 and 5 raise
			// InvalidCast, while other indexes go to the base class.
			switch ( index ) {
			case 4:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
			case 5:
				throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();

			default:
				base.SetApiEnumByIndex( index, value );
                break;

			}
		}

		#endregion

		public override object Clone() {
			// Lets the base class build the copy and copy the inherited state first, then
			// overwrites the two collection fields on that copy.
			NVDataManagementServiceDescription a = (NVDataManagementServiceDescription) base.Clone();
			// A null collection stays null; otherwise the copy gets the result of
			// ObjectUtilities.Clone instead of this instance's reference.
			a._WritableFormats  = _WritableFormats == null ? null : (System.Collections.Generic.ICollection<NVPersistentFormatType>) SelviZa.ApiFramework.Core.ObjectUtilities.Clone( _WritableFormats );
			a._ReadableFormats  = _ReadableFormats == null ? null : (System.Collections.Generic.ICollection<NVPersistentFormatType>) SelviZa.ApiFramework.Core.ObjectUtilities.Clone( _ReadableFormats );
			return a;
		}

        //**********************************************************************
        #region Serialization
        //**********************************************************************

        [ System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter ) ]
        public override void SerializeFields( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) {
            // Inherited fields are written first; the key strings must match the ones
            // DeserializeFields reads, or reading fails.
            base.SerializeFields( info, context );
            // A null collection is written as a null entry and comes back as null.
            info.AddValue( "WritableFormats", _WritableFormats );
            info.AddValue( "ReadableFormats", _ReadableFormats );
        }

        [ System.Security.Permissions.SecurityPermissionAttribute( System.Security.Permissions.SecurityAction.LinkDemand, Flags = System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter ) ]
        public override void DeserializeFields( System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context ) {
            // Restores the base fields before this class's own, mirroring the order in
            // SerializeFields.
            base.DeserializeFields( info, context );
            // GetValue throws SerializationException if the "WritableFormats" entry is absent, as
            // it would be for data written without this class's fields.
            _WritableFormats = (System.Collections.Generic.ICollection<NVPersistentFormatType>) info.GetValue( "WritableFormats", typeof( System.Collections.Generic.ICollection<NVPersistentFormatType> ) );
            _ReadableFormats = (System.Collections.Generic.ICollection<NVPersistentFormatType>) info.GetValue( "ReadableFormats", typeof( System.Collections.Generic.ICollection<NVPersistentFormatType> ) );
        }

        #endregion
    }
}
