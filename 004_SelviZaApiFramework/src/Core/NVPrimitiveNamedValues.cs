namespace SelviZa.ApiFramework.Core
{
	using System;
	using System.Reflection;
	using System.Security.Permissions;
	using SelviZa.Exceptions;

	/// <summary>
	/// Named values whose fields are all primitives, enumerations, fixed-length lists of primitives
	/// or primitive named values, so they pack into a fixed number of bytes. Base of the tuples.
	/// </summary>
	/// <remarks>
	/// This class has no fields of its own. Subclasses number their own fields from 0 and pass
	/// negative indexes, which stand for the fields of the classes above them, to the base
	/// methods; here every such index is out of bounds.
	/// </remarks>
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValues",
		TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	public class NVPrimitiveNamedValues : NVElementaryNamedValues, IPrimitiveNamedValuesSerializable
	{
		private static readonly TypeInfo _DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValues));

		public NVPrimitiveNamedValues()
			: this((TypeInfo)_DefaultTypeInfo.Clone(), false) { }

		public NVPrimitiveNamedValues(TypeInfo typeInfo)
			: this(typeInfo, false) { }

		/// <summary>
		/// Every constructor of this class ends here.
		/// </summary>
		protected NVPrimitiveNamedValues(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) { }

		/// <summary>
		/// Writes all fields in field order. Subclasses write their fields after calling this.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void Serialize(PrimitiveNamedValuesSerializer serializer)
		{
			if (serializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("serializer"); }
		}

		/// <summary>
		/// Reads all fields in field order. Subclasses read their fields after calling this.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void Deserialize(PrimitiveNamedValuesDeserializer deserializer)
		{
			if (deserializer == null) { throw NullArgumentExceptionFactory.ConstructFromArgumentName("deserializer"); }
		}

		/// <summary>
		/// Writes the field at the index.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void SerializeByIndex(PrimitiveNamedValuesSerializer serializer, int index)
		{
			throw IndexOutOfBounds(index);
		}

		/// <summary>
		/// Reads the field at the index.
		/// </summary>
		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public virtual void DeserializeByIndex(PrimitiveNamedValuesDeserializer deserializer, int index)
		{
			throw IndexOutOfBounds(index);
		}

		/// <summary>
		/// Writes the fields from start to end, both inclusive; an empty range (end below start)
		/// writes nothing.
		/// </summary>
		protected virtual void InnerSerializeByIndexRange(PrimitiveNamedValuesSerializer serializer, int start, int end)
		{
			if (end >= start) { throw IndexOutOfBounds(start); }
		}

		/// <summary>
		/// Reads the fields from start to end, both inclusive; an empty range (end below start)
		/// reads nothing.
		/// </summary>
		protected virtual void InnerDeserializeByIndexRange(PrimitiveNamedValuesDeserializer deserializer, int start, int end)
		{
			if (end >= start) { throw IndexOutOfBounds(start); }
		}
	}
}
