/*
 * Defines a named-values record type with one object-valued field, Record, which is reached either
 * through its property or through the index-based accessors, where index 1 selects it and every
 * other index goes to the base class. The static constructor builds one name-to-position table
 * from the type's field list, and every instance shares it through Indexes. Each typed primitive
 * accessor rejects index 1 because Record is not a primitive. Clone and the
 * Serialize/DeserializeFields pair each handle base state first and then Record, so copies and
 * round trips carry the nested record along.
 */
using System;
using System.Reflection;
using System.Security.Permissions;
using System.Runtime.Serialization;
using System.Collections;

using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Core
{
	[Serializable]
	[Obfuscation(Exclude = true, ApplyToMembers = true)]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieValue", TypeCategory.NamedValues, 
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieEx")]
	public class NVCookieValue : NVCookie
	{
		private static readonly TypeInfo _DefaultTypeInfo;
		private static readonly Hashtable _Indexes;
		private NVPrimitiveNamedValuesEx _Record;

		static NVCookieValue()
		{
			// Field metadata comes from the class's own attributes, and the default constructor
			// starts from a clone of this shared instance.
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieValue));
			_Indexes = new Hashtable();
			// Maps each field name to its position in Fields, so a field at position 0 gets the
			// value 0; if a name appears twice, the later position wins.
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		protected override Hashtable Indexes { get { return _Indexes; } }

		/// <summary>
		/// Clones the shared TypeInfo so each default-built instance gets its own copy instead of
		/// the static one.
		/// </summary>
		public NVCookieValue()
			:this((TypeInfo) _DefaultTypeInfo.Clone(), false)
		{
		}

		public NVCookieValue(TypeInfo typeInfo)
			:this(typeInfo, false)
		{
		}

		/// <summary>
		/// The fromSubclass argument is not forwarded; the base constructor always receives true.
		/// </summary>
		protected NVCookieValue(TypeInfo typeInfo, bool fromSubclass)
			:base(typeInfo, true)
		{
		}

		#region Fields

		[Field("Record", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx", false)]
		public NVPrimitiveNamedValuesEx Record { set { _Record = value; } get { return _Record; } }

		#endregion

		#region Property Accessors

		/// <summary>
		/// Index 1 returns the Record reference as-is, which is null until it is set; any other
		/// index is resolved by the base.
		/// </summary>
		public override object GetValueByIndex(int index)
		{
			switch (index)
			{
			case 1: return Record;
			default: return base.GetValueByIndex(index);
			}
		}

		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
			// The cast throws InvalidCastException for a non-null value of another type, while
			// null is accepted and clears Record.
			case 1: Record = (NVPrimitiveNamedValuesEx)value; break;
			default: base.SetValueByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Every typed getter in this region follows the same rule: asking for index 1 as a
		/// primitive throws NoSuchValue, because the only value there is an object.
		/// </summary>
		public override bool GetBooleanByIndex(int index)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.NoSuchValue();
			default: return base.GetBooleanByIndex(index);
			}
		}

		/// <summary>
		/// Every typed setter throws InvalidCast for index 1, so Record can only be assigned
		/// through SetValueByIndex or the property.
		/// </summary>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.InvalidCast();
			default: base.SetBooleanByIndex(index, value); break;
			}
		}

		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.NoSuchValue();
			default: return base.GetCharByIndex(index);
			}
		}

		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.InvalidCast();
			default: base.SetCharByIndex(index, value); break;
			}
		}

		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.NoSuchValue();
			default: return base.GetByteByIndex(index);
			}
		}

		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.InvalidCast();
			default: base.SetByteByIndex(index, value); break;
			}
		}

		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.NoSuchValue();
			default: return base.GetShortByIndex(index);
			}
		}

		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.InvalidCast();
			default: base.SetShortByIndex(index, value); break;
			}
		}

		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.NoSuchValue();
			default: return base.GetIntByIndex(index);
			}
		}

		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.InvalidCast();
			default: base.SetIntByIndex(index, value); break;
			}
		}

		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.NoSuchValue();
			default: return base.GetLongByIndex(index);
			}
		}

		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.InvalidCast();
			default: base.SetLongByIndex(index, value); break;
			}
		}

		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.NoSuchValue();
			default: return base.GetFloatByIndex(index);
			}
		}

		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.InvalidCast();
			default: base.SetFloatByIndex(index, value); break;
			}
		}

		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.NoSuchValue();
			default: return base.GetDoubleByIndex(index);
			}
		}

		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.InvalidCast();
			default: base.SetDoubleByIndex(index, value); break;
			}
		}

		/// <summary>
		/// Enum values are refused for index 1 in the same way as primitives.
		/// </summary>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			switch (index)
			{
			case 1: throw NVNamedValues.InvalidCast();
			default: base.SetApiEnumByIndex(index, value); break;
			}
		}


		#endregion

		#region System support

		public override object Clone()
		{
			NVCookieValue clone = (NVCookieValue)base.Clone();
			// Replaces the reference copied by base.Clone with a clone of Record, so the copy and
			// the original do not share the nested record; null stays null.
			clone._Record = _Record == null ? null : (NVPrimitiveNamedValuesEx)_Record.Clone();
			return clone;
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Base fields are written first, and the "Record" key must match the one read in
			// DeserializeFields.
			base.SerializeFields(info, context);
			info.AddValue("Record", _Record);
		}

		[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// Reads back under the same key, so a null Record written by SerializeFields comes
			// back as null.
			_Record = (NVPrimitiveNamedValuesEx)info.GetValue("Record", typeof(NVPrimitiveNamedValuesEx));
		}

		#endregion
	}
}
