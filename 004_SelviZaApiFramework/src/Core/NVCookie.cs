/*
 * Holds a named-values record whose only field of its own is MutationCookie, a byte list at field
 * index 0, on top of the fields of NVCookie's base class, NVElementaryNamedValues. Positional
 * access goes through the ByIndex overrides: index 0 is answered here and any other index is
 * passed to the base class. A subclass can then resolve each index at the level that declares it.
 * The static constructor fills a name-to-position table once, and the Indexes override returns it.
 * Clone and both serialization methods run the base version first and then handle MutationCookie.
 */
using System;
using System.Runtime.Serialization;
using System.Security.Permissions;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>Auto-generated class that extends the NVElementaryNamedValues.</summary>
	[Serializable()]
	[TypeInfoAttribute("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Cookie", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVCookie : NVElementaryNamedValues
	{
		/// <summary>
		/// Built once from this class's metadata; the parameterless constructor gives each instance
		/// a clone of it rather than this shared object.
		/// </summary>
		private static readonly TypeInfo _DefaultTypeInfo;
		private static readonly System.Collections.Hashtable _Indexes;
		/// <summary>
		/// Backing value of field index 0; null until assigned through the property,
		/// SetValueByIndex or deserialization.
		/// </summary>
		private System.Collections.Generic.IList<Byte> _MutationCookie;
		
		/// <summary>Static constructor, initializes static field members.</summary>
		static NVCookie()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookie));
			_Indexes = new System.Collections.Hashtable();
			// Maps each field name to its position in Fields. For example, if Fields lists
			// MutationCookie first, _Indexes["MutationCookie"] becomes 0, which must agree with
			// its Field attribute and the case 0 branches below. A repeated name keeps its last
			// position, because the indexer overwrites.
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
				// Returns NVCookie's own static table, built from NVCookie's type info rather than
				// the base class's.
				return _Indexes;
			}
		}

		/// <summary>Initializes new instance of this class with the default type info object containing default settings.</summary>
		public NVCookie()
			: this((TypeInfo)_DefaultTypeInfo.Clone(), false)
		{
		}
		
		/// <summary>Initializes new instance of this class with specified type info object containing proper settings.</summary>
		public NVCookie(TypeInfo typeInfo)
			: this(typeInfo, false)
		{
		}
		
		/// <summary>Initializes new instance of this class or a derived class with the specified type information and settings.</summary>
		/// <param name="typeInfo">Includes the category, name and value of the data to be created.</param>
		/// <param name="fromSubclass">True if the caller is a subclass, false for direct calls.</param>
		protected NVCookie(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
		}

		/// <summary>Gets or sets the value of 'MutationCookie' field.</summary>
		[Field("MutationCookie", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< :ubyte >", true)]
		public System.Collections.Generic.IList<Byte> MutationCookie
		{
			get { return _MutationCookie; }
			set { _MutationCookie = value; }
		}

		/// <inheritdoc/>
		public override object GetValueByIndex(int index)
		{
			// Index 0 returns the list itself, which may be null; any other index is passed to the
			// base class unchanged.
			switch (index)
			{
				case 0:
					return MutationCookie;

				default:
					return base.GetValueByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
				case 0:
					// The cast lets null through but throws InvalidCastException for an object
					// that is not an IList<Byte>, such as a string, before the field changes.
					MutationCookie = (System.Collections.Generic.IList<Byte>)value;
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
				// A byte list has no single Boolean value, so reading index 0 as a scalar fails
				// with NoSuchValue; each typed getter below follows this pattern.
				case 0: throw NoSuchValue();
				default: return base.GetBooleanByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				// Writing a scalar into the list field is refused with InvalidCast, as in each
				// typed setter below; of the shown setters, only SetValueByIndex can change index
				// 0.
				case 0: throw InvalidCast();
				default: base.SetBooleanByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				default: return base.GetCharByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				default: base.SetCharByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				default: return base.GetByteByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				default: base.SetByteByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				default: return base.GetShortByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				default: base.SetShortByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				default: return base.GetIntByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				default: base.SetIntByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				default: return base.GetLongByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				default: base.SetLongByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				default: return base.GetFloatByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				default: base.SetFloatByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue();
				default: return base.GetDoubleByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 0: throw InvalidCast();
				default: base.SetDoubleByIndex(index, value); break;
			}
		}

		/// <inheritdoc/>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
				// ApiEnum writes to the list field are refused like the other scalar writes.
				case 0: throw InvalidCast();
				default: base.SetApiEnumByIndex(index, value); break;
			}
		}
		
		/// <inheritdoc/>
		public override object Clone()
		{
			// Clones the inherited part through the base class first, then sets MutationCookie on
			// the result.
			NVCookie cloned = (NVCookie)base.Clone();
			// A null list stays null and ObjectUtilities.Clone is not called; otherwise the clone
			// receives what ObjectUtilities.Clone returns instead of this instance's reference.
			cloned._MutationCookie = (System.Collections.Generic.IList<Byte>)(_MutationCookie != null ? (System.Collections.Generic.IList<Byte>)ObjectUtilities.Clone(_MutationCookie) : null);
			return cloned;
		}
		
		/// <inheritdoc/>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			base.SerializeFields(info, context);
			// The key "MutationCookie" must match the one read in DeserializeFields; a null list
			// is stored as null.
			info.AddValue("MutationCookie", _MutationCookie);
		}
		
		/// <inheritdoc/>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand,Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// Reads in the same order as writing, base first; SerializationInfo.GetValue throws
			// SerializationException if the key is absent, so data stored without this field
			// cannot be read here.
			_MutationCookie = (System.Collections.Generic.IList<Byte>) info.GetValue("MutationCookie", typeof(System.Collections.Generic.IList<Byte>));
		}
	}
}
