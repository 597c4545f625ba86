using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.Security.Permissions;

#region Using SelviZa.ApiFramework

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;

#endregion

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// <para>Describes an API formatter and how it supports the persistence services, like saving or loading files. There is one predefined persistent format type, see PersistentFormatType.APIBinaryFormat.</para>
	/// <para>Usually there is no need for client applications to use this class explicitly, because the static methods of Persistence are suffient for persistence management.</para>
	/// </summary>
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.PersistentFormatType", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class NVPersistentFormatType : NVElementaryNamedValues
	{
		/// <summary>
		/// Built once per type from the attributes on this class. The public parameterless
		/// constructor gives each instance a clone of it rather than this shared object.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPersistentFormatType));
		/// <summary>
		/// Maps each field name to its position in the default type info. Lookups by name turn into
		/// the index that the ByIndex methods below switch on.
		/// </summary>
		private static readonly Hashtable _Indexes = new Hashtable();

		/// <summary>
		/// Static field initializers run before this body, so _DefaultTypeInfo is ready when the
		/// loop reads it. If two fields had the same name, the later position would overwrite the
		/// earlier one.
		/// </summary>
		static NVPersistentFormatType()
		{
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				// The positions must match the order numbers in the Field attributes (0, 1, 2) and
				// the case labels in every switch below. Reordering or inserting a field means
				// changing all of them together.
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		/// <summary>
		/// <para>Get the Indexes for faster member access.</para>
		/// </summary>
		protected override Hashtable Indexes
		{
			// Each class in the hierarchy returns its own table, so name lookups use this type's
			// field order and not the base class's.
			get { return _Indexes; }
		}

		/// <summary>
		/// <para>Initializes a new instance of <see cref="NVPersistentFormatType"/>.</para>
		/// <para>Name/value pairs are initialized with default values.</para>
		/// </summary>
		public NVPersistentFormatType()
			: this((TypeInfo)_DefaultTypeInfo.Clone(), false)
		{ }

		/// <summary>
		/// <para>Initializes a new instance of <see cref="NVPersistentFormatType"/>.</para>
		/// <para>Name/value pairs are initialized with default values.</para>
		/// </summary>
		public NVPersistentFormatType(TypeInfo typeInfo)
			: this(typeInfo, false)
		{ }

		/// <summary>
		/// <para>Initializes a new instance of <see cref="NVPersistentFormatType"/>.</para>
		/// <para>Name/value pairs are initialized with default values.</para>
		/// </summary>
		protected NVPersistentFormatType(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
		}

		#region --- Public fields ---
		
		/// <summary>
		/// <para>Name of the format type. Predefined format types are specified in PersistentFormatType.Name.</para>
		/// </summary>
		[Field("FormatName", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", false)]
		public Identifier FormatName
		{
			get { return _FormatName; }
			set { _FormatName = value; }
		}
		/// <summary>
		/// May be null until it is set or deserialized.
		/// </summary>
		private Identifier _FormatName;

		/// <summary>
		/// <para>Further information about the format type.</para>
		/// </summary>
		[Field("FormatDescription", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", true)]
		public string FormatDescription
		{
			get { return _FormatDescription; }
			set { _FormatDescription = value; }
		}
		private string _FormatDescription;

		/// <summary>
		/// <para>Provides the persistent format versions that are supported. Predefined format versions are specified in PersistentFormatVersion.Name.</para>
		/// </summary>
		[Field("SupportedVersions", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.PersistentFormatVersion >", false)]
		public ICollection<NVPersistentFormatVersion> SupportedVersions
		{
			get { return _SupportedVersions; }
			set { _SupportedVersions = value; }
		}
		/// <summary>
		/// May be null. Clone and serialization both pass a null collection through as null.
		/// </summary>
		private ICollection<NVPersistentFormatVersion> _SupportedVersions;
		#endregion

		#region --- Public utilities ---

		/// <summary>
		/// <para>Returns the value of a named value given by its name.</para>
		/// </summary>
		/// <remarks>
		/// <para>If the value is not of, or cannot be converted to <c>System.Object</c>, an Exception is thrown.</para>
		/// </remarks>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <returns>
		/// <para>Value of named value as <c>System.Object</c>.</para>
		/// </returns>
		public override object GetValueByIndex(int index)
		{
			// Indexes 0 to 2 are the fields declared here. Any other index is handed to the base
			// class, which owns the remaining fields.
			switch (index)
			{
				case 0: return this.FormatName;
				case 1: return this.FormatDescription;
				case 2: return this.SupportedVersions;
				default: return base.GetValueByIndex(index);
			}
		}

		/// <summary>
		/// <para>Sets the value of a named value given by its index.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
				// Casts a value of the wrong type with an InvalidCastException and leaves the
				// field unchanged.
				case 0: this.FormatName = (Identifier)value; break;
				case 1: this.FormatDescription = (string)value; break;
				// Stores the caller's collection itself, so later changes the caller makes to it
				// show up here.
				case 2: this.SupportedVersions = (ICollection<NVPersistentFormatVersion>)value; break;
				default: base.SetValueByIndex(index, value); break;
			}
		}

		/// <summary>
		/// <para>Gets the value of a given member name as boolean value.</para>
		/// </summary>
		/// <remarks>
		/// <para>If the value is not of, or cannot be converted to <c>System.Boolean</c>, an Exception is thrown.</para>
		/// </remarks>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <returns>
		/// <para>Value of named value as <c>boolean</c>.</para>
		/// </returns>
		public override bool GetBooleanByIndex(int index)
		{
			// None of the three fields declared here holds a primitive value. So this getter and
			// the other typed getters below reject indexes 0 to 2 and pass every other index to
			// the base class.
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();
				default:
					return base.GetBooleanByIndex(index);
			}
		}
	
		/// <summary>
		/// <para>Sets the value of a named value given by its index to a boolean value.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		public override void SetBooleanByIndex(int index, bool value)
		{
			// This setter and the other typed setters below reject indexes 0 to 2 with an invalid
			// cast, because none of those fields can hold the given type. Other indexes go to the
			// base class.
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();
				default:
					base.SetBooleanByIndex(index, value);
					break;
			}
		}
	
		/// <summary>
		/// <para>Gets the value with a given index as character.</para>
		/// </summary>
		/// <remarks>
		/// <para>If the value is not of, or cannot be converted to <c>System.Char</c>, an Exception is thrown.</para>
		/// </remarks>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <returns>
		/// <para>Value of named value as <c>char</c>.</para>
		/// </returns>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();
				default:
					return base.GetCharByIndex(index);
			}
		}
	
		/// <summary>
		/// <para>Sets the value of a named value given by its index to a character value.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();
				default:
					base.SetCharByIndex(index, value);
					break;
			}
		}
	
		/// <summary>
		/// <para>Gets the value with a given index as byte.</para>
		/// </summary>
		/// <remarks>
		/// <para>If the value is not of, or cannot be converted to <c>System.Byte</c>, an Exception is thrown.</para>
		/// </remarks>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <returns>
		/// <para>Value of named value as <c>byte</c>.</para>
		/// </returns>
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();
				default:
					return base.GetByteByIndex(index);
			}
		}
	
		/// <summary>
		/// <para>Sets the value of a named value given by its index to a byte value.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();
				default:
					base.SetByteByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// <para>Gets the value with a given index as short integer.</para>
		/// </summary>
		/// <remarks>
		/// <para>If the value is not of, or cannot be converted to <c>System.Int16</c>, an Exception is thrown.</para>
		/// </remarks>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <returns>
		/// <para>Value of named value as <c>short</c>.</para>
		/// </returns>
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();
				default:
					return base.GetShortByIndex(index);
			}
		}
	
		/// <summary>
		/// <para>Sets the value of a named value given by its index to a short integer value.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();
				default:
					base.SetShortByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// <para>Gets the value with a given index as integer.</para>
		/// </summary>
		/// <remarks>
		/// <para>If the value is not of, or cannot be converted to <c>System.Int32</c>, an Exception is thrown.</para>
		/// </remarks>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <returns>
		/// <para>Value of named value as <c>int</c>.</para>
		/// </returns>
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();
				default:
					return base.GetIntByIndex(index);
			}
		}
	
		/// <summary>
		/// <para>Sets the value of a named value given by its index to an integer value.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();
				default:
					base.SetIntByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// <para>Gets the value with a given index as long integer.</para>
		/// </summary>
		/// <remarks>
		/// <para>If the value is not of, or cannot be converted to <c>System.Int64</c>, an Exception is thrown.</para>
		/// </remarks>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <returns>
		/// <para>Value of named value as <c>long</c>.</para>
		/// </returns>
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();
				default:
					return base.GetLongByIndex(index);
			}
		}
	
		/// <summary>
		/// <para>Sets the value of a named value given by its index to a long integer value.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();
				default:
					base.SetLongByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// <para>Gets the value with a given index as 4 byte floating point value.</para>
		/// </summary>
		/// <remarks>
		/// <para>If the value is not of, or cannot be converted to <c>System.Single</c>, an Exception is thrown.</para>
		/// </remarks>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <returns>
		/// <para>Value of named value as <c>float</c>.</para>
		/// </returns>
		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();
				default:
					return base.GetFloatByIndex(index);
			}
		}
	
		/// <summary>
		/// <para>Sets the value of a named value given by its index to a 4 byte floating point value.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();
				default:
					base.SetFloatByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// <para>Gets the value with a given index as 8 byte floating point value.</para>
		/// </summary>
		/// <remarks>
		/// <para>If the value is not of, or cannot be converted to <c>System.Double</c>, an Exception is thrown.</para>
		/// </remarks>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <returns>
		/// <para>Value of named value as <c>double</c>.</para>
		/// </returns>
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				case 1: throw NoSuchValue();
				case 2: throw NoSuchValue();
				default:
					return base.GetDoubleByIndex(index);
			}
		}
	
		/// <summary>
		/// <para>Sets the value of a named value given by its index to a 8 byte floating point value.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();
				default:
					base.SetDoubleByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// <para>Sets the value of a named values given by its index to an enumeration value.</para>
		/// <para>To be used in LGInterface, only.</para>
		/// </summary>
		/// <param name="index">
		/// <para>Index of the requested member name.</para>
		/// </param>
		/// <param name="value">
		/// <para>New value.</para>
		/// </param>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				// None of the three fields is an enumeration, so an enum value is refused for them
				// as for the other typed setters.
				case 0: throw InvalidCast();
				case 1: throw InvalidCast();
				case 2: throw InvalidCast();
				default:
					base.SetApiEnumByIndex(index, value);
					break;
			}
		}

		/// <summary>
		/// <para>Returns a NamedValues clone of this object.</para>
		/// </summary>
		/// <returns>
		/// <para>NamedValues clone.</para>
		/// </returns>
	    public override object Clone()
	    {
	        // The cast assumes base.Clone creates an object of this runtime type. Otherwise it
	        // throws.
	        NVPersistentFormatType result = (NVPersistentFormatType)base.Clone();
	        // The collection is cloned so that the copy and the original don't share one list of
	        // versions. A null collection stays null.
	        result._SupportedVersions = (_SupportedVersions==null) ? null : (System.Collections.Generic.ICollection<NVPersistentFormatVersion>)ObjectUtilities.Clone(_SupportedVersions);
	        return result;
	    }
		#endregion

		#region --- Remoting utilities ---

		/// <summary>
		/// This method is automatically called when called remotely.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, and DeserializeFields reads them first in the same
			// way. The keys below must match the ones read there exactly, or the value is not
			// found on the way back.
			base.SerializeFields(info, context);
			info.AddValue("FormatName", _FormatName);
			info.AddValue("FormatDescription", _FormatDescription);
			info.AddValue("SupportedVersions", _SupportedVersions);
		}

		/// <summary>
		/// This method is automatically called when called remotely.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
        public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, StreamingContext context)
		{
			// Mirrors SerializeFields: base state first, then the three fields under the same
			// keys.
			base.DeserializeFields(info, context);
			_FormatName = (Identifier)info.GetValue("FormatName", typeof(Identifier));
			_FormatDescription = info.GetString("FormatDescription");
			// A stored collection that can't be converted to this interface type makes the
			// deserialization throw.
			_SupportedVersions = (ICollection<NVPersistentFormatVersion>)info.GetValue("SupportedVersions", typeof(ICollection<NVPersistentFormatVersion>));
		}
		#endregion
	}
}
