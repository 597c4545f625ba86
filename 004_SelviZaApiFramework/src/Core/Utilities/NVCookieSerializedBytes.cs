/*
 * Extends NVCookie with a second byte-list field, Serialized, at field index 1, so an instance
 * carries MutationCookie at index 0 and Serialized at index 1. Each ByIndex override answers index
 * 1 and passes any other index to NVCookie. NVCookie in turn answers 0 and passes the rest to its
 * own base. The static constructor builds a separate name-to-position table from this class's type
 * info, and the Indexes override returns it. Clone, SerializeFields and DeserializeFields let
 * NVCookie handle MutationCookie before dealing with Serialized.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Core.Utilities
{
	/// <summary>Auto-generated class that extends the NVCookie.</summary>
	[Serializable()]
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Utilities.CookieSerializedBytes", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieEx")]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVCookieSerializedBytes : NVCookie
	{
		/// <summary>
		/// Kept apart from NVCookie's type info because static fields belong to each class; the
		/// parameterless constructor hands each instance a clone of it.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		private static readonly System.Collections.Hashtable _Indexes;
		/// <summary>
		/// Backing value of field index 1; null until set.
		/// </summary>
		private System.Collections.Generic.IList<Byte> _Serialized;
		
		/// <summary>Static constructor, initializes static field members.</summary>
		static NVCookieSerializedBytes()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieSerializedBytes));
			_Indexes = new System.Collections.Hashtable();
			// The stored positions must agree with the Field attribute indexes. For example, if
			// Fields lists MutationCookie and then Serialized, the table holds 0 and 1, matching
			// the case branches in both classes.
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}
		
		/// <summary>Gets hash table containing indexes for members of this class.</summary>
		protected override System.Collections.Hashtable Indexes
		{
			get
			{
				// Overrides NVCookie's override, so an instance of this class reports this table
				// and not NVCookie's.
				return _Indexes;
			}
		}

		/// <summary>Initializes new instance of this class with the default type info object containing default settings.</summary>
		public NVCookieSerializedBytes()
			: this((TypeInfo)_DefaultTypeInfo.Clone(), false)
		{
		}
		
		/// <summary>Initializes new instance of this class with specified type info object containing proper settings.</summary>
		public NVCookieSerializedBytes(TypeInfo typeInfo)
			: this(typeInfo, false)
		{
		}
		
		/// <summary>Initializes new instance of this class or a derived class with the specified type information and settings.</summary>
		/// <param name="typeInfo">Includes the category, name and value of the data to be created.</param>
		/// <param name="fromSubclass">True if the caller is a subclass, false for direct calls.</param>
		protected NVCookieSerializedBytes(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
		}

		/// <summary>Gets or sets the value of 'Serialized' field.</summary>
		[Field("Serialized", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< :ubyte >", true)]
		public System.Collections.Generic.IList<Byte> Serialized
		{
			get { return _Serialized; }
			set { _Serialized = value; }
		}

		/// <inheritdoc/>
		public override object GetValueByIndex(int index)
		{
			// Tracing the indexes: 1 returns Serialized here, 0 falls to NVCookie.GetValueByIndex
			// and returns MutationCookie, and any other index goes on to NVElementaryNamedValues.
			switch (index)
			{
				case 1:
					return Serialized;

				default:
					return base.GetValueByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
				case 1:
					// Same cast rule as in NVCookie: null passes, and a value that is not an
					// IList<Byte> throws InvalidCastException before Serialized changes.
					Serialized = (System.Collections.Generic.IList<Byte>)value;
					break;

				default:
					base.SetValueByIndex(index, value);
					break;
			}
		}

		/// <inheritdoc/>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
				// Index 1 holds a list, so scalar reads of it fail with NoSuchValue; index 0 still
				// reaches NVCookie, which throws the same way for its own list.
				case 1: throw NoSuchValue();
				default: return base.GetBooleanByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				// Scalar writes to index 1 throw InvalidCast, here and in each typed setter below,
				// and leave Serialized unchanged.
				case 1: throw InvalidCast();
				default: base.SetBooleanByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 1: throw NoSuchValue();
				default: return base.GetCharByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 1: throw InvalidCast();
				default: base.SetCharByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 1: throw NoSuchValue();
				default: return base.GetByteByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 1: throw InvalidCast();
				default: base.SetByteByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 1: throw NoSuchValue();
				default: return base.GetShortByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 1: throw InvalidCast();
				default: base.SetShortByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 1: throw NoSuchValue();
				default: return base.GetIntByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 1: throw InvalidCast();
				default: base.SetIntByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 1: throw NoSuchValue();
				default: return base.GetLongByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 1: throw InvalidCast();
				default: base.SetLongByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 1: throw NoSuchValue();
				default: return base.GetFloatByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 1: throw InvalidCast();
				default: base.SetFloatByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 1: throw NoSuchValue();
				default: return base.GetDoubleByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 1: throw InvalidCast();
				default: base.SetDoubleByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				// Enum writes to index 1 are refused like the other scalar writes.
				case 1: throw InvalidCast();
				default: base.SetApiEnumByIndex(index, value); break;
			}
		}
		
		/// <inheritdoc/>
		public override object Clone()
		{
			// base.Clone runs NVCookie.Clone, so MutationCookie is already set on the result
			// before Serialized is set below.
			NVCookieSerializedBytes cloned = (NVCookieSerializedBytes)base.Clone();
			// Null stays null; otherwise the clone gets the result of ObjectUtilities.Clone
			// instead of this instance's reference.
			cloned._Serialized = (System.Collections.Generic.IList<Byte>)(_Serialized != null ? (System.Collections.Generic.IList<Byte>)ObjectUtilities.Clone(_Serialized) : null);
			return cloned;
		}
		
		/// <inheritdoc/>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// NVCookie writes MutationCookie before Serialized is added here. Key names must
			// differ across the hierarchy, because SerializationInfo.AddValue throws
			// SerializationException on a duplicate name.
			base.SerializeFields(info, context);
			info.AddValue("Serialized", _Serialized);
		}
		
		/// <inheritdoc/>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// Reads back under the key written in SerializeFields, after NVCookie has restored
			// MutationCookie; a missing key makes GetValue throw SerializationException.
			_Serialized = (System.Collections.Generic.IList<Byte>) info.GetValue("Serialized", typeof(System.Collections.Generic.IList<Byte>));
		}
	}
}
