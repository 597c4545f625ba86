using System;
using System.Reflection;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.DataManagement
{
	/// <summary>
	/// Parameters for location searches: the remapping of link targets (LinkResolution),
	/// the remapping of master paths (MasterResolution) and a rules processor (RulesProcessor).
	/// </summary>
	[Serializable]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.LocationSearch", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	public class NVLocationSearch : NVElementaryNamedValues
	{
		#region Contruction and initialization

		/// <summary>The API type information for this class.</summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		/// <summary>A table for field information, which allows to find the index faster.</summary>
		private static readonly Hashtable _Indexes;

		/// <summary>
		/// Class initialization. Creation of the type info that is used for all instances
		/// by default.
		/// </summary>
		static NVLocationSearch()
	    {
			// Built once per type and shared by all instances. The default constructor gives each
			// new instance its own clone, so changing one instance's type info affects no other.
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVLocationSearch));
			// cache the field indexes
			_Indexes = new Hashtable();
			// Maps each field name to its position in Fields. The switches below use fixed
			// numbers, so that position has to match the index in each Field attribute:
			// LinkResolution 0, MasterResolution 1, RulesProcessor 2. A repeated name keeps its
			// last position, and an empty field list leaves the table empty.
			for (int i=0; i<_DefaultTypeInfo.Fields.Count; i++)
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
	    }

		/// <summary>
		/// Table with index information for the fields.
		/// </summary>
		protected override Hashtable Indexes { get { return _Indexes; } }

		/// <summary>Create new instance with default api type information.</summary>
		public NVLocationSearch() : this((TypeInfo)_DefaultTypeInfo.Clone(),false) {}

		/// <summary>Create new instance with specified api type information.</summary>
		/// <param name="typeInfo">The type information to use.</param>
		public NVLocationSearch(TypeInfo typeInfo) : this(typeInfo,false) {}

		/// <summary>Create new instance with specified api type information.</summary>
		/// <param name="typeInfo">The type information to use.</param>
		/// <param name="fromSubclass">True if the constructor is called by the constructor of a subclass.</param>
		protected NVLocationSearch(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo,true)
	    {
	    }

		#endregion

		#region Properties

		/// <summary>
		/// Null until set. The property stores whatever it is given, null included, with no check.
		/// </summary>
		private NVLocationRemapPath _LinkResolution;
		/// <summary>
		/// LinkResolution.
		/// </summary>
		[Field("LinkResolution",0,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.LocationRemapPath",false)]
		public NVLocationRemapPath LinkResolution
		{
			get { return _LinkResolution; }
			set { _LinkResolution = value; }
		}

		/// <summary>
		/// Same rules as LinkResolution: it starts null and is replaced without checks.
		/// </summary>
		private NVLocationRemapPath _MasterResolution;
		/// <summary>
		/// MasterResolution.
		/// </summary>
		[Field("MasterResolution",1,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.DataManagement.LocationRemapPath",false)]
		public NVLocationRemapPath MasterResolution
		{
			get { return _MasterResolution; }
			set { _MasterResolution = value; }
		}

		/// <summary>
		/// Holds its default until set or deserialized. The setter does no checking.
		/// </summary>
		private Identifier _RulesProcessor;
		/// <summary>
		/// RulesProcessor.
		/// </summary>
		[Field("RulesProcessor",2,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier",false)]
		public Identifier RulesProcessor
		{
			get { return _RulesProcessor; }
			set { _RulesProcessor = value; }
		}


		#endregion

		#region Named Value Access

		/// <summary>
		/// Get value of specified field as an object.
		/// The primitive values are wrapped into their corresponding ApiEnum class.
		/// The ApiEnum values are returned as it. The object references are returned
		/// as it. Referenced types without an api type information are wrapped into
		/// Polymorphic.
		/// </summary>
		/// <param name="index">The index of the field to return.</param>
		/// <returns>The object holding the value.</returns>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		public override object GetValueByIndex(int index)
		{
			// Indexes 0 to 2 are the fields declared here. The reference is returned as it is,
			// null included.
			switch (index)
			{
				case 0: 	// LinkResolution
					return LinkResolution;
				case 1: 	// MasterResolution
					return MasterResolution;
				case 2: 	// RulesProcessor
					return RulesProcessor;
			}
			// Any other index goes to the base class, which decides how an unknown index fails.
			return base.GetValueByIndex(index);
		}

		/// <summary>
		/// Set value of specified field from an object.
		/// The object may be null. The ApiEnums have to be
		/// unwrapped by this value. The object references are assigned to the
		/// field as they. Polymorphic references are read as the represented type
		/// (no double wrap).
		/// </summary>
		/// <param name="index">The index of the field to set.</param>
		/// <param name="value">The new value of the field.</param>
		/// <exception cref="System.ArgumentException">Value with incorrect type specified.<br>type:</br><p>the incorrect type {0}</p><p>the expected type {1}</p><br>param:</br><p>{value}: incorrect value</p></exception>
		/// <exception cref="System.NullReferenceException">Non null value for non existing field specified.</exception>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		public override void SetValueByIndex(int index, object value)
		{
			// Plain casts: a value of the wrong type raises InvalidCastException before anything
			// is assigned, so the field keeps its old value.
			switch (index)
			{
				case 0: 	// LinkResolution
					// Null passes the cast and clears LinkResolution.
					LinkResolution = (NVLocationRemapPath)value;
					return;
				case 1: 	// MasterResolution
					MasterResolution = (NVLocationRemapPath)value;
					return;
				case 2: 	// RulesProcessor
					// A value that is not an Identifier fails the cast and nothing is assigned.
					RulesProcessor = (Identifier)value;
					return;
			}
			// Fields of the base class are set there, and no field declared here is touched.
			base.SetValueByIndex(index,value);
		}

		/// <summary>
		/// Get the content as boolean.
		/// Without explicit conversion, the value has to be already of the type Boolean.
		/// </summary>
		/// <param name="index">The index of the field to return.</param>
		/// <returns>The boolean value of the field.</returns>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.NullReferenceException">Field is null for this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be casted to the specified simple type.</exception>
		public override bool GetBooleanByIndex(int index)
		{
			// None of the three fields holds a primitive, so reading one as a boolean throws the
			// exception built by NoSuchValue instead of converting. The field is never read, so
			// this holds even when it is null.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw NoSuchValue();
				case 1: 	// MasterResolution
					throw NoSuchValue();
				case 2: 	// RulesProcessor
					throw NoSuchValue();
			}
			// Only indexes outside 0 to 2 reach the base lookup.
			return base.GetBooleanByIndex(index);
		}

		/// <summary>
		/// No conversion is supported. The object value has to be of type Boolean.
		/// </summary>
		/// <param name="index">The index of the field to set.</param>
		/// <param name="value">The new value of the field.</param>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be set from the specified simple type.</exception>
		/// <exception cref="System.OverflowException">Value is exceeding the value range of the field.</exception>
		public override void SetBooleanByIndex(int index, bool value)
		{
			// A primitive cannot be stored in a reference field, so these indexes throw the
			// exception from InvalidCast and the field keeps its value.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw InvalidCast();
				case 1: 	// MasterResolution
					throw InvalidCast();
				case 2: 	// RulesProcessor
					throw InvalidCast();
			}
			// Other indexes are left to the base class and its own range checks.
			base.SetBooleanByIndex(index,value);
		}

		/// <summary>
		/// Get the content as character.
		/// Without explicit conversion, the value has to be already of the type Character.
		/// </summary>
		/// <param name="index">The index of the field to return.</param>
		/// <returns>The character value of the field.</returns>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.NullReferenceException">Field is null for this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be casted to the specified simple type.</exception>
		public override char GetCharByIndex(int index)
		{
			// Same rule as the boolean getter: these fields are references, so a char read fails
			// rather than converting.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw NoSuchValue();
				case 1: 	// MasterResolution
					throw NoSuchValue();
				case 2: 	// RulesProcessor
					throw NoSuchValue();
			}
			return base.GetCharByIndex(index);
		}

		/// <summary>
		/// No conversion is supported. The object value has to be of type Character.
		/// </summary>
		/// <param name="index">The index of the field to set.</param>
		/// <param name="value">The new value of the field.</param>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be set from the specified simple type.</exception>
		/// <exception cref="System.OverflowException">Value is exceeding the value range of the field.</exception>
		public override void SetCharByIndex(int index, char value)
		{
			// Writing a char into any of these fields is refused, and the field is not changed.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw InvalidCast();
				case 1: 	// MasterResolution
					throw InvalidCast();
				case 2: 	// RulesProcessor
					throw InvalidCast();
			}
			base.SetCharByIndex(index,value);
		}

		/// <summary>
		/// Get the content as byte.
		/// Without explicit conversion, the value has to be already of the type Byte.
		/// </summary>
		/// <param name="index">The index of the field to return.</param>
		/// <returns>The byte value of the field.</returns>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.NullReferenceException">Field is null for this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be casted to the specified simple type.</exception>
		public override byte GetByteByIndex(int index)
		{
			// A byte read of a reference field fails the same way, and no conversion is tried.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw NoSuchValue();
				case 1: 	// MasterResolution
					throw NoSuchValue();
				case 2: 	// RulesProcessor
					throw NoSuchValue();
			}
			return base.GetByteByIndex(index);
		}

		/// <summary>
		/// The object value has to be of the type Byte. If value is greater than 0 (for Bit32ApiEnums)/ 0xFF (other) the result is undefined.
		/// </summary>
		/// <param name="index">The index of the field to set.</param>
		/// <param name="value">The new value of the field.</param>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be set from the specified simple type.</exception>
		/// <exception cref="System.OverflowException">Value is exceeding the value range of the field.</exception>
		public override void SetByteByIndex(int index, byte value)
		{
			// Refused for all three fields whatever the byte value. The value range remarks above
			// apply only to fields handled by the base class.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw InvalidCast();
				case 1: 	// MasterResolution
					throw InvalidCast();
				case 2: 	// RulesProcessor
					throw InvalidCast();
			}
			base.SetByteByIndex(index,value);
		}

		/// <summary>
		/// Get the content as short.
		/// Without explicit conversion, the value has to be already of the type Short.
		/// </summary>
		/// <param name="index">The index of the field to return.</param>
		/// <returns>The short value of the field.</returns>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.NullReferenceException">Field is null for this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be casted to the specified simple type.</exception>
		public override short GetShortByIndex(int index)
		{
			// Short reads of these fields fail through NoSuchValue.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw NoSuchValue();
				case 1: 	// MasterResolution
					throw NoSuchValue();
				case 2: 	// RulesProcessor
					throw NoSuchValue();
			}
			return base.GetShortByIndex(index);
		}

		/// <summary>
		/// No conversion is supported. The object value has to be of type Short.
		/// </summary>
		/// <param name="index">The index of the field to set.</param>
		/// <param name="value">The new value of the field.</param>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be set from the specified simple type.</exception>
		/// <exception cref="System.OverflowException">Value is exceeding the value range of the field.</exception>
		public override void SetShortByIndex(int index, short value)
		{
			// Short writes are refused before any range check could apply.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw InvalidCast();
				case 1: 	// MasterResolution
					throw InvalidCast();
				case 2: 	// RulesProcessor
					throw InvalidCast();
			}
			base.SetShortByIndex(index,value);
		}

		/// <summary>
		/// Get the content as integer.
		/// Without explicit conversion, the value has to be already of the type Integer.
		/// </summary>
		/// <param name="index">The index of the field to return.</param>
		/// <returns>The integer value of the field.</returns>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.NullReferenceException">Field is null for this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be casted to the specified simple type.</exception>
		public override int GetIntByIndex(int index)
		{
			// Int reads of these fields fail through NoSuchValue, and the stored value is never
			// inspected.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw NoSuchValue();
				case 1: 	// MasterResolution
					throw NoSuchValue();
				case 2: 	// RulesProcessor
					throw NoSuchValue();
			}
			return base.GetIntByIndex(index);
		}

		/// <summary>
		/// No conversion is supported. The object value has to be of type Integer.
		/// </summary>
		/// <param name="index">The index of the field to set.</param>
		/// <param name="value">The new value of the field.</param>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be set from the specified simple type.</exception>
		/// <exception cref="System.OverflowException">Value is exceeding the value range of the field.</exception>
		public override void SetIntByIndex(int index, int value)
		{
			// Int writes are refused for all three fields.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw InvalidCast();
				case 1: 	// MasterResolution
					throw InvalidCast();
				case 2: 	// RulesProcessor
					throw InvalidCast();
			}
			base.SetIntByIndex(index,value);
		}

		/// <summary>
		/// Get the content as long.
		/// Without explicit conversion, the value has to be already of the type Long.
		/// </summary>
		/// <param name="index">The index of the field to return.</param>
		/// <returns>The long value of the field.</returns>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.NullReferenceException">Field is null for this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be casted to the specified simple type.</exception>
		public override long GetLongByIndex(int index)
		{
			// Long reads fail the same way as the other primitive getters.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw NoSuchValue();
				case 1: 	// MasterResolution
					throw NoSuchValue();
				case 2: 	// RulesProcessor
					throw NoSuchValue();
			}
			return base.GetLongByIndex(index);
		}

		/// <summary>
		/// No conversion is supported. The object value has to be of type Long.
		/// </summary>
		/// <param name="index">The index of the field to set.</param>
		/// <param name="value">The new value of the field.</param>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be set from the specified simple type.</exception>
		/// <exception cref="System.OverflowException">Value is exceeding the value range of the field.</exception>
		public override void SetLongByIndex(int index, long value)
		{
			// Long writes are refused, so no overflow check is reached.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw InvalidCast();
				case 1: 	// MasterResolution
					throw InvalidCast();
				case 2: 	// RulesProcessor
					throw InvalidCast();
			}
			base.SetLongByIndex(index,value);
		}

		/// <summary>
		/// Get the content as float.
		/// Without explicit conversion, the value has to be already of the type Float.
		/// </summary>
		/// <param name="index">The index of the field to return.</param>
		/// <returns>The float value of the field.</returns>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.NullReferenceException">Field is null for this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be casted to the specified simple type.</exception>
		public override float GetFloatByIndex(int index)
		{
			// Float reads of these fields fail through NoSuchValue.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw NoSuchValue();
				case 1: 	// MasterResolution
					throw NoSuchValue();
				case 2: 	// RulesProcessor
					throw NoSuchValue();
			}
			return base.GetFloatByIndex(index);
		}

		/// <summary>
		/// No conversion is supported. The object value has to be of type Float.
		/// </summary>
		/// <param name="index">The index of the field to set.</param>
		/// <param name="value">The new value of the field.</param>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be set from the specified simple type.</exception>
		/// <exception cref="System.OverflowException">Value is exceeding the value range of the field.</exception>
		public override void SetFloatByIndex(int index, float value)
		{
			// Float writes are refused, NaN and infinities included.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw InvalidCast();
				case 1: 	// MasterResolution
					throw InvalidCast();
				case 2: 	// RulesProcessor
					throw InvalidCast();
			}
			base.SetFloatByIndex(index,value);
		}

		/// <summary>
		/// Get the content as double.
		/// Without explicit conversion, the value has to be already of the type Double.
		/// </summary>
		/// <param name="index">The index of the field to return.</param>
		/// <returns>The double value of the field.</returns>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.NullReferenceException">Field is null for this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be casted to the specified simple type.</exception>
		public override double GetDoubleByIndex(int index)
		{
			// Double reads of these fields fail through NoSuchValue.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw NoSuchValue();
				case 1: 	// MasterResolution
					throw NoSuchValue();
				case 2: 	// RulesProcessor
					throw NoSuchValue();
			}
			return base.GetDoubleByIndex(index);
		}

		/// <summary>
		/// No conversion is supported. The object value has to be of type Double.
		/// </summary>
		/// <param name="index">The index of the field to set.</param>
		/// <param name="value">The new value of the field.</param>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.NullReferenceException">Field does not exist in this instance.</exception>
		/// <exception cref="System.InvalidCastException">Field can not be set from the specified simple type.</exception>
		/// <exception cref="System.OverflowException">Value is exceeding the value range of the field.</exception>
		public override void SetDoubleByIndex(int index, double value)
		{
			// Double writes are refused for all three fields.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw InvalidCast();
				case 1: 	// MasterResolution
					throw InvalidCast();
				case 2: 	// RulesProcessor
					throw InvalidCast();
			}
			base.SetDoubleByIndex(index,value);
		}

		/// <summary>
		/// Converts a primitive value to an object of the specific type.
		/// </summary>
		/// <param name="index">The field index where the value is set.</param>
		/// <param name="value">The primitive value, whose corresponding api enum object should be created.</param>
		/// <exception cref="System.IndexOutOfRangeException">Field with specified index does not exist.</exception>
		/// <exception cref="System.ArgumentException">Field is not a ApiEnum or it is not suitable for the value.</exception>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			// None of these fields is an ApiEnum, so wrapping a primitive into one is refused
			// here. Only fields handled by the base class can take an ApiEnum.
			switch (index)
			{
				case 0: 	// LinkResolution
					throw InvalidCast();
				case 1: 	// MasterResolution
					throw InvalidCast();
				case 2: 	// RulesProcessor
					throw InvalidCast();
			}
			base.SetApiEnumByIndex(index,value);
		}
		#endregion
		#region Copy

		/// <summary>
		/// Clone this structure. A new structure with the same type information
		/// will be created and each named value will be cloned.
		/// </summary>
		/// <returns>A new instance with the same content as this instance.</returns>
		public override object Clone()
		{
			// The base clone runs first, so the copy starts with the base fields and type
			// information. The fields declared here are set afterwards.
			NVLocationSearch clone = (NVLocationSearch)base.Clone();
			// Remap paths are cloned rather than shared, so editing a path on the copy leaves the
			// original alone. A null path stays null.
			clone._LinkResolution = _LinkResolution == null ? null : (NVLocationRemapPath)_LinkResolution.Clone();
			clone._MasterResolution = _MasterResolution == null ? null : (NVLocationRemapPath)_MasterResolution.Clone();
			return clone;
		}
		#endregion
		#region Serialization

		/// <summary>Serialize this instance.</summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// The key names written here must match the ones read in DeserializeFields, or reading
			// fails.
			base.SerializeFields(info,context);
			// A null reference is stored as null and read back as null.
			info.AddValue("LinkResolution",_LinkResolution);
			info.AddValue("MasterResolution",_MasterResolution);
			info.AddValue("RulesProcessor",_RulesProcessor);
		}

		/// <summary>Deserialize this instance.</summary>
		/// <param name="info">The serialized data.</param>
		/// <param name="context">The serialization context.</param>
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{ 
			// GetValue throws SerializationException when a key is missing, so data written
			// without these three entries cannot be read back.
			base.DeserializeFields(info,context);
			// The stored value has to be convertible to NVLocationRemapPath, otherwise GetValue
			// throws.
			_LinkResolution = (NVLocationRemapPath)info.GetValue("LinkResolution",typeof(NVLocationRemapPath));
			_MasterResolution = (NVLocationRemapPath)info.GetValue("MasterResolution",typeof(NVLocationRemapPath));
			_RulesProcessor = (Identifier)info.GetValue("RulesProcessor",typeof(Identifier));
		}


		#endregion
	}
}
