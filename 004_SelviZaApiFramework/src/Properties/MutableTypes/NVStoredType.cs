/*
 * Describes a named-values record with two collections of FieldDescription: a required list and a
 * collection of known optional fields. A static constructor maps each field name in the type's
 * TypeInfo to its position, and the base class looks names up through Indexes. Values are then
 * read and written by position: indexes 0 and 1 are the two collections, the primitive getters and
 * setters refuse those two, and every other index goes to the base. Clone and the serialization
 * pair call the base first and then handle the two collections.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
		[Serializable]
		[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.StoredType", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
		[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
		public class NVStoredType : NVElementaryNamedValues
		{
			/// <summary>
			/// Built once per type; the parameterless constructor passes a clone of it to each new
			/// instance instead of the shared object.
			/// </summary>
			private static readonly TypeInfo _DefaultTypeInfo;
			/// <summary>
			/// Name-to-position table filled from _DefaultTypeInfo.Fields; the positions must match
			/// the case numbers used in the index methods below, where RequiredFields is 0 and
			/// KnownOptionalFields is 1.
			/// </summary>
			private static readonly Hashtable _Indexes;
            private IList<FieldDescription> _RequiredFields;
            private ICollection<FieldDescription> _KnownOptionalFields;

			static NVStoredType()
			{
				_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVStoredType));
				_Indexes = new Hashtable();
				for (int l = 0; l < _DefaultTypeInfo.Fields.Count; l ++)
				{
					// Assigning through the Hashtable indexer replaces any earlier entry, so if a
					// name appeared twice its last position would win.
					_Indexes[_DefaultTypeInfo.Fields[l].Name] = l;
				}
			}
			/// <summary>
			/// Every instance returns this one static table, including instances built from a
			/// caller-supplied TypeInfo.
			/// </summary>
			protected override Hashtable Indexes
			{
				get { return _Indexes; }
			}
			public NVStoredType()
				: this((TypeInfo)_DefaultTypeInfo.Clone(), false)
			{
			}
            public NVStoredType(TypeInfo typeInfo)
				: this(typeInfo, false)
			{
			}
			/// <summary>
			/// Both public constructors route here with false.
			/// </summary>
			protected NVStoredType(TypeInfo typeInfo, bool fromSubclass)
				: base(typeInfo, true)
			{
			}
			/// <summary>
			/// The setter stores the given reference as is; null is accepted and leaves the field
			/// empty.
			/// </summary>
			[Field("RequiredFields", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.FieldDescription >", true)]
            public IList<FieldDescription> RequiredFields
			{
				get
				{
					return _RequiredFields;
				}
				set
				{
					_RequiredFields = value;
				}
			}
			[Field("KnownOptionalFields", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Values< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.FieldDescription >", false)]
            public ICollection<FieldDescription> KnownOptionalFields
			{
				get
				{
					return _KnownOptionalFields;
				}
				set
				{
					_KnownOptionalFields = value;
				}
			}
			/// <summary>
			/// Collections come back as objects through this method; positions other than 0 and 1
			/// belong to the base.
			/// </summary>
			public override object GetValueByIndex(int index)
			{
				switch (index)
				{
					case 0:
						return RequiredFields;
					case 1:
						return KnownOptionalFields;
					default:
						return base.GetValueByIndex(index);
				}
			}
			public override void SetValueByIndex(int index, object value)
			{
				switch (index)
				{
					case 0:
						// A value of the wrong type throws InvalidCastException here; null passes
						// the cast and clears the field.
						RequiredFields = (IList<FieldDescription>)value;
						break;
					case 1:
						KnownOptionalFields = (ICollection<FieldDescription>)value;
						break;
					default:
						base.SetValueByIndex(index, value);
						break;
				}
			}
			/// <summary>
			/// A collection has no boolean form, so reading index 0 or 1 throws the base's
			/// no-such-value error; the other typed getters below follow the same rule.
			/// </summary>
			public override bool GetBooleanByIndex(int index)
			{
				switch (index)
				{
					case 0:
						throw NoSuchValue();
					case 1:
						throw NoSuchValue();
					default:
						return base.GetBooleanByIndex(index);
				}
			}
			/// <summary>
			/// Writing a primitive into a collection slot throws the base's invalid-cast error, and
			/// the other typed setters repeat this for each primitive type.
			/// </summary>
			public override void SetBooleanByIndex(int index, bool value)
			{
				switch (index)
				{
					case 0:
						throw InvalidCast();
					case 1:
						throw InvalidCast();
					default:
						base.SetBooleanByIndex(index, value);
						break;
				}
			}
			public override char GetCharByIndex(int index)
			{
				switch (index)
				{
					case 0:
						throw NoSuchValue();
					case 1:
						throw NoSuchValue();
					default:
						return base.GetCharByIndex(index);
				}
			}
			public override void SetCharByIndex(int index, char value)
			{
				switch (index)
				{
					case 0:
						throw InvalidCast();
					case 1:
						throw InvalidCast();
					default:
						base.SetCharByIndex(index, value);
						break;
				}
			}
			public override byte GetByteByIndex(int index)
			{
				switch (index)
				{
					case 0:
						throw NoSuchValue();
					case 1:
						throw NoSuchValue();
					default:
						return base.GetByteByIndex(index);
				}
			}
			public override void SetByteByIndex(int index, byte value)
			{
				switch (index)
				{
					case 0:
						throw InvalidCast();
					case 1:
						throw InvalidCast();
					default:
						base.SetByteByIndex(index, value);
						break;
				}
			}
			public override short GetShortByIndex(int index)
			{
				switch (index)
				{
					case 0:
						throw NoSuchValue();
					case 1:
						throw NoSuchValue();
					default:
						return base.GetShortByIndex(index);
				}
			}
			public override void SetShortByIndex(int index, short value)
			{
				switch (index)
				{
					case 0:
						throw InvalidCast();
					case 1:
						throw InvalidCast();
					default:
						base.SetShortByIndex(index, value);
						break;
				}
			}
			public override int GetIntByIndex(int index)
			{
				switch (index)
				{
					case 0:
						throw NoSuchValue();
					case 1:
						throw NoSuchValue();
					default:
						return base.GetIntByIndex(index);
				}
			}
			public override void SetIntByIndex(int index, int value)
			{
				switch (index)
				{
					case 0:
						throw InvalidCast();
					case 1:
						throw InvalidCast();
					default:
						base.SetIntByIndex(index, value);
						break;
				}
			}
			public override long GetLongByIndex(int index)
			{
				switch (index)
				{
					case 0:
						throw NoSuchValue();
					case 1:
						throw NoSuchValue();
					default:
						return base.GetLongByIndex(index);
				}
			}
			public override void SetLongByIndex(int index, long value)
			{
				switch (index)
				{
					case 0:
						throw InvalidCast();
					case 1:
						throw InvalidCast();
					default:
						base.SetLongByIndex(index, value);
						break;
				}
			}
			/// <summary>
			/// Float and double reads of the collection slots fail in the same way, with no numeric
			/// conversion tried.
			/// </summary>
			public override float GetFloatByIndex(int index)
			{
				switch (index)
				{
					case 0:
						throw NoSuchValue();
					case 1:
						throw NoSuchValue();
					default:
						return base.GetFloatByIndex(index);
				}
			}
			public override void SetFloatByIndex(int index, float value)
			{
				switch (index)
				{
					case 0:
						throw InvalidCast();
					case 1:
						throw InvalidCast();
					default:
						base.SetFloatByIndex(index, value);
						break;
				}
			}
			public override double GetDoubleByIndex(int index)
			{
				switch (index)
				{
					case 0:
						throw NoSuchValue();
					case 1:
						throw NoSuchValue();
					default:
						return base.GetDoubleByIndex(index);
				}
			}
			public override void SetDoubleByIndex(int index, double value)
			{
				switch (index)
				{
					case 0:
						throw InvalidCast();
					case 1:
						throw InvalidCast();
					default:
						base.SetDoubleByIndex(index, value);
						break;
				}
			}
			/// <summary>
			/// This setter is protected, but it refuses the two collection indexes just as the
			/// public setters do.
			/// </summary>
			protected override void SetApiEnumByIndex(int index, ApiEnum value)
			{
				switch (index)
				{
					case 0:
						throw InvalidCast();
					case 1:
						throw InvalidCast();
					default:
						base.SetApiEnumByIndex(index, value);
						break;
				}
			}
			public override object Clone()
			{
				// The base does the first copy; the two collection fields are then reassigned from
				// ObjectUtilities.Clone, and a null field stays null.
				NVStoredType bp = (NVStoredType)base.Clone();
                bp._RequiredFields = _RequiredFields != null ? (IList<FieldDescription>)ObjectUtilities.Clone(_RequiredFields) : null;
                bp._KnownOptionalFields = _KnownOptionalFields != null ? (ICollection<FieldDescription>)ObjectUtilities.Clone(_KnownOptionalFields) : null;
				return bp;
			}
			[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
			public override void SerializeFields(SerializationInfo info, StreamingContext context)
			{
				// Base fields go first, so DeserializeFields must also restore the base before
				// reading these two entries.
				base.SerializeFields(info, context);
				// These entry names must match the names read back in DeserializeFields.
				info.AddValue("RequiredFields", _RequiredFields);
				info.AddValue("KnownOptionalFields", _KnownOptionalFields);
			}
			[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
			public override void DeserializeFields(SerializationInfo info, StreamingContext context)
			{
				base.DeserializeFields(info, context);
                // SerializationInfo.GetValue throws SerializationException if the named entry is
                // missing, and an entry stored as null comes back as null.
                _RequiredFields = (IList<FieldDescription>)info.GetValue("RequiredFields", typeof(IList<FieldDescription>));
                _KnownOptionalFields = (ICollection<FieldDescription>)info.GetValue("KnownOptionalFields", typeof(ICollection<FieldDescription>));
			}
		}
}
