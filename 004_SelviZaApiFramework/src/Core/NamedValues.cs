/// <summary>
/// NamedValues definitions and typed wrappers.
/// </summary>
namespace SelviZa.ApiFramework.Core
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Runtime.Serialization;
	using System.Security.Permissions;
	using SelviZa.Exceptions;

	#region Annotated class documentation

	/// <summary>
	/// A container that stores several values indexed by identifiers.
	/// </summary>
	#endregion
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValues", TypeCategory.NamedValues, null)]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	public class NVNamedValues : INamedValues,
		ICloneable, ISerializable
	{
		/// <summary>
		/// Layout of this instance; the parameterless constructor gives each instance a private
		/// clone, while the other constructors and SetTypeInfo store the caller's object directly.
		/// </summary>
		private TypeInfo _TypeInfo;
		/// <summary>
		/// Read once for the type; the parameterless constructor clones it so instances never share
		/// this static object.
		/// </summary>
		static private readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVNamedValues));

		#region Exception constructors
		/// <summary>
		/// Empty and static, so in this base class every name lookup misses: GetIndexByName throws
		/// and HasNamedField returns false until a subclass overrides Indexes.
		/// </summary>
		static private readonly Hashtable _Indexes = new Hashtable();

		/// <summary>
		/// Returns the exception rather than throwing it, so callers write throw NoSuchValue(); the
		/// AnyValue getters use it when a wrapper does not hold the requested type.
		/// </summary>
		[LGExceptionConstructor]
		protected static NoSuchValueException NoSuchValue()
		{
			return SyroNo<NoSuchValueException>.ConstructFromResource(
				StringTable.CannotConvertField);
		}
		/// <summary>
		/// Shared by the AnyValue setters and both primitive dispatchers when a value's type has no
		/// matching setter.
		/// </summary>
		[LGExceptionConstructor]
		protected static SelviZa.Exceptions.InvalidCastException InvalidCast()
		{
			return SyroNo<SelviZa.Exceptions.InvalidCastException>.ConstructFromResource(
				StringTable.CannotConvertValue);
		}
		/// <summary>
		/// The offending index is passed as a format argument to the resource text.
		/// </summary>
		[LGExceptionConstructor]
		protected static IndexOutOfBoundsException IndexOutOfBounds(int index)
		{
			return SyroNo<IndexOutOfBoundsException>.ConstructFromResource(
				StringTable.NoFieldWithIndex, index);
		}
		/// <summary>
		/// The clashing name is passed as a format argument to the resource text.
		/// </summary>
		[LGExceptionConstructor]
		protected static NameExistsException NameExists(Identifier name)
		{
			return SyroNo<NameExistsException>.ConstructFromResource(
				StringTable.NameExists, name);
		}
		#endregion

		#region Value wrappers
		#region Class AnyValue
		/// <summary>
		/// Wraps one field value; the base getters throw NoSuchValue and the base setters throw
		/// InvalidCast, so a subclass overrides only the accessors for the type it actually stores.
		/// </summary>
		protected internal abstract class AnyValue : ICloneable, IPrimitiveNamedValuesSerializable
		{
			#region Helpers
			////////////////////////////////////////////////////////////////////////
			// Helpers
			////////////////////////////////////////////////////////////////////////
			public void SetPrimitive(object value)
			{
				// Null is rejected with NullReferenceException before any type test, so null never
				// reaches a typed setter or InvalidCast.
				if (value == null) { throw new NullReferenceException(); }
				// Matches the boxed runtime type exactly, with no widening: a boxed int 5 goes to
				// SetInt even when the wrapper only overrides SetLong, and then fails with
				// InvalidCast; a boxed uint, decimal or string matches no test and also ends in
				// InvalidCast.
				if (value is bool) { SetBoolean((bool)value); return; }
				if (value is byte) { SetByte((byte)value); return; }
				if (value is char) { SetChar((char)value); return; }
				if (value is short) { SetShort((short)value); return; }
				if (value is int) { SetInt((int)value); return; }
				if (value is long) { SetLong((long)value); return; }
				if (value is float) { SetFloat((float)value); return; }
				if (value is double) { SetDouble((double)value); return; }
				// ApiEnum is tested last, after every primitive type.
				if (value is ApiEnum) { SetApiEnum((ApiEnum)value); return; }
				throw InvalidCast();
			}
			#endregion
			#region Get methods
			////////////////////////////////////////////////////////////////////////
			// Get methods
			////////////////////////////////////////////////////////////////////////
			#region Abstract method
			public abstract object GetValue();
			#endregion
			#region Virtual methods
			/// <summary>
			/// Default getters: reading a type the wrapper does not override throws NoSuchValue.
			/// </summary>
			public virtual bool GetBoolean() { throw NoSuchValue(); }
			public virtual char GetChar() { throw NoSuchValue(); }
			public virtual short GetShort() { throw NoSuchValue(); }
			public virtual int GetInt() { throw NoSuchValue(); }
			public virtual long GetLong() { throw NoSuchValue(); }
			public virtual byte GetByte() { throw NoSuchValue(); }
			public virtual float GetFloat() { throw NoSuchValue(); }
			public virtual double GetDouble() { throw NoSuchValue(); }
			#endregion
			#endregion
			#region Set methods
			////////////////////////////////////////////////////////////////////////
			// Set methods
			////////////////////////////////////////////////////////////////////////
			#region Abstract method
			public abstract void SetValue(object value);
			#endregion
			#region Virtual methods
			/// <summary>
			/// Default setters: writing a type the wrapper does not override throws InvalidCast.
			/// </summary>
			public virtual void SetBoolean(bool value) { throw InvalidCast(); }
			public virtual void SetChar(char value) { throw InvalidCast(); }
			public virtual void SetShort(short value) { throw InvalidCast(); }
			public virtual void SetInt(int value) { throw InvalidCast(); }
			public virtual void SetLong(long value) { throw InvalidCast(); }
			public virtual void SetByte(byte value) { throw InvalidCast(); }
			public virtual void SetFloat(float value) { throw InvalidCast(); }
			public virtual void SetDouble(double value) { throw InvalidCast(); }
			public virtual void SetApiEnum(ApiEnum value) { throw InvalidCast(); }
			#endregion
			#endregion
			#region Serialization methods
			////////////////////////////////////////////////////////////////////////
			// Serialization methods
			////////////////////////////////////////////////////////////////////////
			#region Abstract methods
			[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
			public abstract void Serialize(SerializationInfo info, StreamingContext context,
				Identifier name);
			/// <summary>
			/// The name parameter identifies which entry of the SerializationInfo the wrapper reads
			/// back.
			/// </summary>
			[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
			public abstract void Deserialize(SerializationInfo info, StreamingContext context,
				Identifier name);
			#endregion
			#region Primitive serialization methods.
			/// <summary>
			/// Primitive serialization is opt-in; wrappers that do not override this throw from
			/// NamedValuesUtilities.
			/// </summary>
			[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
			public virtual void Serialize(PrimitiveNamedValuesSerializer serializer)
			{
				throw NamedValuesUtilities.InvalidFieldInSerialization();
			}
			/// <summary>
			/// Deserialization mirrors serialization: a wrapper without an override throws.
			/// </summary>
			[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
			public virtual void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
			{
				throw NamedValuesUtilities.InvalidFieldInDeserialization();
			}
			#endregion
			#endregion
			#region Clone method
			////////////////////////////////////////////////////////////////////////
			// Clone method
			////////////////////////////////////////////////////////////////////////
			public virtual object Clone()
			{
				// Shallow copy: value-type fields are copied, but any reference held by a wrapper
				// is shared between original and clone.
				return MemberwiseClone();
			}
			#endregion
		} // End nested class AnyValue
		#endregion
		/// <summary>
		/// Builds the wrapper matching a field description by delegating to NamedValuesMethods.
		/// </summary>
		protected static AnyValue CreateAnyValue(FieldDescription field)
		{
			return NamedValuesMethods.CreateAnyValue(field);
		}
		/// <summary>
		/// Every name lookup in this class goes through this property, so a subclass supplies its
		/// own table by overriding it.
		/// </summary>
		protected virtual Hashtable Indexes { get { return _Indexes; } }

		#region Properties: TypeInfo
		////////////////////////////////////////////////////////////////////////
		// Method: SetTypeInfo
		////////////////////////////////////////////////////////////////////////
		internal virtual void SetTypeInfo(TypeInfo typeInfo)
		{
			// Stores the reference without copying, so later changes to the caller's TypeInfo show
			// through this instance.
			_TypeInfo = typeInfo;
		}

		////////////////////////////////////////////////////////////////////////
		// Method: CloneTypeInfo
		////////////////////////////////////////////////////////////////////////
		protected void CloneTypeInfo()
		{
			// After a memberwise Clone, original and copy share one TypeInfo; calling this gives
			// the copy its own. It throws NullReferenceException if no TypeInfo has been set.
			_TypeInfo = (TypeInfo)_TypeInfo.Clone();
		}
		#endregion
		#endregion

		#region Index-to-name translation, primitive get and set methods

		////////////////////////////////////////////////////////////////////////
		// SetPrimitiveByIndex
		////////////////////////////////////////////////////////////////////////
		protected void SetPrimitiveByIndex(int index, object value)
		{
			// Same null rule and exact-type dispatch as AnyValue.SetPrimitive, but routed to the
			// by-index setters: SetPrimitiveByIndex(2, 7) with a boxed int calls SetIntByIndex(2,
			// 7).
			if (value == null) { throw new NullReferenceException(); }
			if (value is bool) { SetBooleanByIndex(index, (bool)value); return; }
			if (value is byte) { SetByteByIndex(index, (byte)value); return; }
			if (value is char) { SetCharByIndex(index, (char)value); return; }
			if (value is short) { SetShortByIndex(index, (short)value); return; }
			if (value is int) { SetIntByIndex(index, (int)value); return; }
			if (value is long) { SetLongByIndex(index, (long)value); return; }
			if (value is float) { SetFloatByIndex(index, (float)value); return; }
			if (value is double) { SetDoubleByIndex(index, (double)value); return; }
			if (value is ApiEnum) { SetApiEnumByIndex(index, (ApiEnum)value); return; }
			// Reached only when the boxed type is none of the nine handled types.
			throw InvalidCast();
		}
		#endregion

		#region INamedValues implementation
		#region Constructors
		////////////////////////////////////////////////////////////////////////
		// Constructors
		////////////////////////////////////////////////////////////////////////
		public NVNamedValues() : this((TypeInfo)mDefaultTypeInfo.Clone(), false) { }

		/// <summary>
		/// Uses the supplied TypeInfo as is; only the parameterless constructor clones the default.
		/// </summary>
		public NVNamedValues(TypeInfo typeInfo) : this(typeInfo, false) { }

		/// <summary>
		/// Both public constructors funnel here, and subclass constructors call it directly.
		/// </summary>
		protected NVNamedValues(TypeInfo typeInfo, bool fromSubclass)
		{
			_TypeInfo = typeInfo;
		}
		#endregion

		#region Properties
		////////////////////////////////////////////////////////////////////////
		// Properties
		////////////////////////////////////////////////////////////////////////

		public TypeInfo TypeInfo { get { return _TypeInfo; } }

		#endregion

		#region Introspection methods
		////////////////////////////////////////////////////////////////////////
		// Introspection methods
		////////////////////////////////////////////////////////////////////////
		public int GetIndexByName(Identifier name)
		{
			// The Hashtable indexer returns null for a missing key instead of throwing; a found
			// entry is a boxed int.
			object value = Indexes[name];
			// An unknown name throws NoSuchIdentifierException, so every by-name accessor built on
			// this fails before touching any value.
			if (value == null) { throw SyroNo<NoSuchIdentifierException>.ConstructFromResource(StringTable.NoFieldWithName, name); }
			return (int)value;
		}

		/// <summary>
		/// Same lookup as GetIndexByName but reports absence as false instead of throwing.
		/// </summary>
		public bool HasNamedField(Identifier name)
		{
			object value = Indexes[name];
			return (value != null);
		}

		public Identifier GetNameByIndex(int index)
		{
			// Checks against the TypeInfo field list, not the Indexes table: with three fields,
			// indexes 0 to 2 return names while -1 and 3 throw IndexOutOfBounds.
			if (index < 0 || index >= TypeInfo.Fields.Count) { throw IndexOutOfBounds(index); }
			return TypeInfo.Fields[index].Name;
		}
		#endregion
		#region Accessor methods.
		////////////////////////////////////////////////////////////////////////
		// General accessor methods.
		////////////////////////////////////////////////////////////////////////
		public virtual object GetValueByIndex(int index) { throw IndexOutOfBounds(index); }
		/// <summary>
		/// In this base class every general and typed by-index accessor throws IndexOutOfBounds for
		/// any index; subclasses override the ones that match their stored fields.
		/// </summary>
		public virtual void SetValueByIndex(int index, object value) { throw IndexOutOfBounds(index); }

		////////////////////////////////////////////////////////////////////////
		// Accessor methods with primitive data types..
		////////////////////////////////////////////////////////////////////////
		public virtual bool GetBooleanByIndex(int index) { throw IndexOutOfBounds(index); }
		/// <summary>
		/// Typed by-index accessors follow the same pattern and all fail until overridden.
		/// </summary>
		public virtual void SetBooleanByIndex(int index, bool value) { throw IndexOutOfBounds(index); }
		public virtual byte GetByteByIndex(int index) { throw IndexOutOfBounds(index); }
		public virtual void SetByteByIndex(int index, byte value) { throw IndexOutOfBounds(index); }
		public virtual char GetCharByIndex(int index) { throw IndexOutOfBounds(index); }
		public virtual void SetCharByIndex(int index, char value) { throw IndexOutOfBounds(index); }
		public virtual short GetShortByIndex(int index) { throw IndexOutOfBounds(index); }
		public virtual void SetShortByIndex(int index, short value) { throw IndexOutOfBounds(index); }
		public virtual int GetIntByIndex(int index) { throw IndexOutOfBounds(index); }
		public virtual void SetIntByIndex(int index, int value) { throw IndexOutOfBounds(index); }
		public virtual long GetLongByIndex(int index) { throw IndexOutOfBounds(index); }
		public virtual void SetLongByIndex(int index, long value) { throw IndexOutOfBounds(index); }
		public virtual float GetFloatByIndex(int index) { throw IndexOutOfBounds(index); }
		public virtual void SetFloatByIndex(int index, float value) { throw IndexOutOfBounds(index); }
		public virtual double GetDoubleByIndex(int index) { throw IndexOutOfBounds(index); }
		public virtual void SetDoubleByIndex(int index, double value) { throw IndexOutOfBounds(index); }
		/// <summary>
		/// Protected, so from outside the class this setter is reachable only through
		/// SetPrimitiveByIndex.
		/// </summary>
		protected virtual void SetApiEnumByIndex(int index, ApiEnum value) { throw IndexOutOfBounds(index); }
		// Get methods by name
		public object GetValueByName(Identifier name)
		{
			// Each by-name accessor resolves the index first and then delegates, so an unknown
			// name throws NoSuchIdentifierException and an index that resolves but is not
			// overridden throws IndexOutOfBounds.
			return GetValueByIndex(GetIndexByName(name));
		}
		public void SetValueByName(Identifier name, object value)
		{
			SetValueByIndex(GetIndexByName(name), value);
		}
		public bool GetBooleanByName(Identifier name)
		{
			return GetBooleanByIndex(GetIndexByName(name));
		}
		public void SetBooleanByName(Identifier name, bool value)
		{
			SetBooleanByIndex(GetIndexByName(name), value);
		}
		public byte GetByteByName(Identifier name)
		{
			return GetByteByIndex(GetIndexByName(name));
		}
		public void SetByteByName(Identifier name, byte value)
		{
			SetByteByIndex(GetIndexByName(name), value);
		}
		public char GetCharByName(Identifier name)
		{
			return GetCharByIndex(GetIndexByName(name));
		}
		public void SetCharByName(Identifier name, char value)
		{
			SetCharByIndex(GetIndexByName(name), value);
		}
		public short GetShortByName(Identifier name)
		{
			return GetShortByIndex(GetIndexByName(name));
		}
		public void SetShortByName(Identifier name, short value)
		{
			SetShortByIndex(GetIndexByName(name), value);
		}
		public int GetIntByName(Identifier name)
		{
			return GetIntByIndex(GetIndexByName(name));
		}
		public void SetIntByName(Identifier name, int value)
		{
			SetIntByIndex(GetIndexByName(name), value);
		}
		public long GetLongByName(Identifier name)
		{
			return GetLongByIndex(GetIndexByName(name));
		}
		public void SetLongByName(Identifier name, long value)
		{
			SetLongByIndex(GetIndexByName(name), value);
		}
		public float GetFloatByName(Identifier name)
		{
			return GetFloatByIndex(GetIndexByName(name));
		}
		public void SetFloatByName(Identifier name, float value)
		{
			SetFloatByIndex(GetIndexByName(name), value);
		}
		public double GetDoubleByName(Identifier name)
		{
			return GetDoubleByIndex(GetIndexByName(name));
		}
		public void SetDoubleByName(Identifier name, double value)
		{
			SetDoubleByIndex(GetIndexByName(name), value);
		}
		#endregion
		#region Accessor Wrappers
		/// <summary>
		/// Reads the stored value first, so a bad index throws there; the default is then checked
		/// against the field even when the stored value is not null, so an unsuitable default
		/// throws even if it would not be used.
		/// </summary>
		public object GetValueByIndex(int index, object defaultValue)
		{
			object value = GetValueByIndex(index);
			NamedValuesMethods.CheckAssignability(TypeInfo.Fields[index], defaultValue);
			if (value == null)
			{
				// The default is used only when the stored value is null, and is converted to the
				// field's type before it is returned.
				value = NamedValuesMethods.Convert(defaultValue, TypeInfo.Fields[index]);
			}
			return value;
		}

		/// <summary>
		/// A name with no index returns defaultValue untouched, with no assignability check or
		/// conversion; a known name goes through the index overload above.
		/// </summary>
		public object GetValueByName(Identifier name, object defaultValue)
		{
			object index = Indexes[name];
			if (index == null) { return defaultValue; }
			return GetValueByIndex((int)index, defaultValue);
		}
		/// <summary>
		/// In the typed overloads the default covers only a missing name; for a present name the
		/// typed getter runs and its exceptions propagate. GetIntByName(x, 5) returns 5 when x has
		/// no index, but throws if x exists and its accessor is not overridden.
		/// </summary>
		public bool GetBooleanByName(Identifier name, bool defaultValue)
		{
			object index = Indexes[name];
			if (index == null) { return defaultValue; }
			return GetBooleanByIndex((int)index);
		}
		public byte GetByteByName(Identifier name, byte defaultValue)
		{
			object index = Indexes[name];
			if (index == null) { return defaultValue; }
			return GetByteByIndex((int)index);
		}
		public char GetCharByName(Identifier name, char defaultValue)
		{
			object index = Indexes[name];
			if (index == null) { return defaultValue; }
			return GetCharByIndex((int)index);
		}
		public short GetShortByName(Identifier name, short defaultValue)
		{
			object index = Indexes[name];
			if (index == null) { return defaultValue; }
			return GetShortByIndex((int)index);
		}
		public int GetIntByName(Identifier name, int defaultValue)
		{
			object index = Indexes[name];
			if (index == null) { return defaultValue; }
			return GetIntByIndex((int)index);
		}
		public long GetLongByName(Identifier name, long defaultValue)
		{
			object index = Indexes[name];
			if (index == null) { return defaultValue; }
			return GetLongByIndex((int)index);
		}
		public float GetFloatByName(Identifier name, float defaultValue)
		{
			object index = Indexes[name];
			if (index == null) { return defaultValue; }
			return GetFloatByIndex((int)index);
		}
		public double GetDoubleByName(Identifier name, double defaultValue)
		{
			object index = Indexes[name];
			if (index == null) { return defaultValue; }
			return GetDoubleByIndex((int)index);
		}
		#endregion
		#region INamedValues members
		#region Clone method
		////////////////////////////////////////////////////////////////////////
		// INamedValues.Clone
		////////////////////////////////////////////////////////////////////////
		public virtual object Clone()
		{
			// Shallow copy, so the clone shares the same TypeInfo object as the original until
			// CloneTypeInfo is called on it.
			return MemberwiseClone();
		}
		#endregion
		#region ISerializable methods
		////////////////////////////////////////////////////////////////////////
		// Equality methods
		////////////////////////////////////////////////////////////////////////
		public override int GetHashCode()
		{
			// Hashing over the fields keeps instances that Equals treats as equal producing the
			// same hash.
			return NamedValuesMethods.HashFields(this);
		}

		public override bool Equals(object other)
		{
			// The same reference is always equal; the as-cast then yields null for null and for
			// types outside NVNamedValues, both returning false.
			if (object.ReferenceEquals(this, other)) { return true; }
			NVNamedValues nvOther = other as NVNamedValues;
			if (nvOther == null) { return false; }
			// Field-by-field comparison is delegated to NamedValuesMethods.
			return NamedValuesMethods.EqualsFields(this, nvOther);
		}
		#region virtual serialization methods
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Here only the null check runs and nothing is written; subclasses override to write
			// their fields.
			if (info == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("info"); }
		}
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Mirrors SerializeFields: only the null check runs and nothing is read.
			if (info == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("info"); }
		}
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			if (info == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("info"); }
			// Redirects deserialization: the formatter will create a NamedValuesSerializer from
			// this data instead of an NVNamedValues.
			info.SetType(typeof(NamedValuesSerializer));
			// The serializer wraps this instance and writes the data into info.
			NamedValuesSerializer nvd = new NamedValuesSerializer(this);
			nvd.GetObjectData(info, context);
		}
		#endregion
		#endregion
		#endregion
		#endregion
	} // End class NVNamedValues
}// End namespace SelviZa.ApiFramework.Core

namespace SelviZa.ApiFramework.Core
{
	using System;
	using System.Collections;
	using System.Reflection;
	using System.Security.Permissions;

	#region Class doc data
	/// <summary>
	/// A container that stores several values indexed by identifiers.
	/// </summary>
	#endregion Class doc data
	#region Class attributes
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValues",
		TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
	#endregion Class attributes
	public class NVElementaryNamedValues : NVNamedValues
	{
		#region Fields
		/// <summary>
		/// Default field layout for this class, read once per type in the static constructor; it is
		/// the source of the name-to-index map below, and the parameterless constructor hands each
		/// instance its own clone of it.
		/// </summary>
		static private readonly TypeInfo _DefaultTypeInfo;
		/// <summary>
		/// Name-to-index table shared by every instance of this class, so name lookups do no
		/// per-instance setup.
		/// </summary>
		static private readonly Hashtable _Indexes;
		#endregion
		/// <summary>
		/// Runs once before first use, filling the table in field order: for fields [A, B, C] it
		/// maps A to 0, B to 1 and C to 2. If two fields share a name, the later assignment
		/// replaces the earlier, so the higher index wins.
		/// </summary>
		static NVElementaryNamedValues()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVElementaryNamedValues));
			_Indexes = new Hashtable();
			for (int index = 0; index < _DefaultTypeInfo.Fields.Count; index++)
			{
				_Indexes[_DefaultTypeInfo.Fields[index].Name] = index;
			}
		}
		/// <summary>
		/// Swaps in the populated table, so every by-name method inherited from the base class
		/// resolves names against this class's fields instead of the empty base table.
		/// </summary>
		protected override Hashtable Indexes { get { return _Indexes; } }
		#region Constructors and initializers
		////////////////////////////////////////////////////////////////////////
		// Constructors and initializers
		////////////////////////////////////////////////////////////////////////
		public NVElementaryNamedValues()
			: this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }

		/// <summary>
		/// The table is always built from the default layout, not from the TypeInfo passed here, so
		/// names resolve to the default field order whatever layout this instance carries.
		/// </summary>
		public NVElementaryNamedValues(TypeInfo typeInfo)
			: this(typeInfo, false) { }

		/// <summary>
		/// Forwards to the protected base constructor, which stores the TypeInfo as given without
		/// copying it.
		/// </summary>
		protected NVElementaryNamedValues(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) { }
		#endregion
	}	// End class NVElementaryNamedValues
} // End namespace SelviZa.ApiFramework.Core
