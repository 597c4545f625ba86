/*
 * Holds a running-query named-values object whose field list can grow at run time on top of the
 * fixed fields inherited from NVRunningQuery. Positions below mParentSize belong to the parent,
 * and every typed Get/Set accessor forwards them to base. Positions from mParentSize up to mSize
 * live in mExtensionFields at offset index minus mParentSize. The mIndexes table maps each field
 * name to its position, TypeInfo.Fields holds the descriptions in the same order, and AddField
 * keeps these three in step. Clone, SerializeFields and DeserializeFields carry the extension
 * values alongside whatever the parent handles.
 */
using System;
using System.Reflection;
using System.Collections.Generic;
using System.Collections;
using System.Security.Permissions;
using System.Runtime.Serialization;
using SelviZa.ApiFramework.Core;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;

namespace SelviZa.ApiFramework.Properties.Queries {
	/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/summary/*"/>
	// Extended GENERATED class.
	[Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.RunningQueryEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[ExtendedNamedValues]
	public sealed class NVRunningQueryEx : NVRunningQuery, IDynamicNamedValues
	{
		/// <summary>
		/// Type info for this class, looked up once. The parameterless constructor hands each
		/// instance a clone of it rather than this shared object.
		/// </summary>
		private static readonly TypeInfo mDefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRunningQueryEx));

		private static readonly TypeInfo mParentTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVRunningQuery));
		/// <summary>
		/// Number of fields the parent class defines, and the boundary between parent-held and
		/// extension-held positions. For example, with 5 parent fields, position 4 goes to base and
		/// position 5 to mExtensionFields[0].
		/// </summary>
		private static readonly int mParentSize = mParentTypeInfo.Fields.Count;

		/// <summary>
		/// Per-instance name-to-position map exposed through the Indexes override. The constructor
		/// fills it through CreateExtensionFields(0), so the parent's names are in it too.
		/// </summary>
		private Hashtable mIndexes = new Hashtable();
		/// <summary>
		/// One AnyValue per extension field, in TypeInfo.Fields order, starting at position
		/// mParentSize.
		/// </summary>
		private NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// Count of valid positions, parent plus extensions; the accessors reject any index at or
		/// above it.
		/// </summary>
		private int mSize;

		/// <summary>
		/// Allocates a fresh array sized for every extension field in the current TypeInfo, which
		/// discards any previous values. It then registers names from start onward and creates an
		/// empty AnyValue for each position at or above mParentSize. Passing 0 indexes the parent's
		/// names as well; DeserializeFields passes mParentSize because only the extension slots
		/// need rebuilding.
		/// </summary>
		private void CreateExtensionFields(int start)
		{
			mExtensionFields = new NVNamedValues.AnyValue[TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < TypeInfo.Fields.Count; i++)
			{
				mIndexes[TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
				{
					mExtensionFields[i - mParentSize] = NVNamedValues.CreateAnyValue(TypeInfo.Fields[i]);
				}
			}
		}

		/// <summary>
		/// Appends a description and returns its new position, which is the value of mSize before
		/// the call, so this relies on mSize equaling TypeInfo.Fields.Count on entry. For example,
		/// with 5 parent fields and one extension, mSize is 6. The new field gets position 6, the
		/// array grows from 1 to 2 slots, and mSize becomes 7.
		/// </summary>
		private int AddField(FieldDescription description)
		{
			// Duplicate names are rejected before anything is changed, so a failed add leaves the
			// field list, the map and the array untouched.
			if (HasNamedField(description.Name))
			{
				// field already exists -> exception
				throw NVNamedValues.NameExists(description.Name);
			}
			int index = mSize;
			// store in typeInfo
			TypeInfo.Fields.Add(description);
			// store in hashtable
			Indexes[description.Name] = index;
			// create new anyValues array and add new value in anyValue order
			NVNamedValues.AnyValue[] temp = new NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			// Arrays cannot grow, so the values are copied into an array one slot longer. The
			// existing AnyValue objects are carried over as they are, and the new default value
			// lands in the last slot.
			Array.Copy(mExtensionFields, temp, mExtensionFields.Length);
			temp[mExtensionFields.Length] = NVNamedValues.CreateAnyValue(description);
			mExtensionFields = temp;
			// increase used size
			mSize = TypeInfo.Fields.Count;

			return index;
		}

		/// <summary>
		/// Registers every field name, including the parent's, and builds the extension slots
		/// before mSize is set from the same field list.
		/// </summary>
		private NVRunningQueryEx(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true)
		{
			CreateExtensionFields(0);

			mSize = typeInfo.Fields.Count;
		}

		// Constructor must be public for NVParamGetter when creating a new object instance
		public NVRunningQueryEx() : this((TypeInfo) mDefaultTypeInfo.Clone(), false)
		{
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/construtor[@name='NVRunningQueryEx TypeInfo']/*"/>
		public NVRunningQueryEx(TypeInfo typeInfo) : this((TypeInfo) typeInfo.Clone(), false)
		{
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/construtor[@name='NVRunningQueryEx FieldlList']/*"/>
		public NVRunningQueryEx(IList<FieldDescription> additionalFields) : this(CreateTypeInfoFromFields(additionalFields))
		{
			
		}
		
		/// <summary>
		/// Appends the caller's fields after this class's own fields in the type info returned by
		/// the factory. The constructor it feeds then clones the result before use.
		/// </summary>
		private static TypeInfo CreateTypeInfoFromFields(IList<FieldDescription> additionalFields)
		{
			TypeInfo info = TypeInfoFactory.GetTypeInfo(typeof(NVRunningQueryEx));
			
			foreach (FieldDescription field in additionalFields)
			{
				info.Fields.Add(field);
			}
			return info;
		}

		/// <summary>
		/// Returns this instance's own name map in place of whatever the parent supplies.
		/// </summary>
		protected override Hashtable Indexes
		{
			get
			{
				return mIndexes;
			}
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='GetValueByIndex']/*"/>
		public override object GetValueByIndex(int index)
		{
			// Negative and parent positions go to base. For example, with mParentSize 5 and mSize
			// 7, index 6 reads mExtensionFields[1] and index 7 throws.
			if (index < mParentSize)
			{
				return base.GetValueByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetValue();
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SetValueByIndex']/*"/>
		public override void SetValueByIndex(int index, object value)
		{
			// Same routing as GetValueByIndex: parent positions go to base, positions at or past
			// mSize throw, and the rest are stored in their extension slot.
			if (index < mParentSize)
			{
				base.SetValueByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetValue(value);
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='GetBooleanByIndex']/*"/>
		public override bool GetBooleanByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetBooleanByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetBoolean();
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SetBooleanByIndex']/*"/>
		public override void SetBooleanByIndex(int index, bool value)
		{
			if (index < mParentSize)
			{
				base.SetBooleanByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetBoolean(value);
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='GetByteByIndex']/*"/>
		public override byte GetByteByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetByteByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetByte();
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SetByteByIndex']/*"/>
		public override void SetByteByIndex(int index, byte value)
		{
			if (index < mParentSize)
			{
				base.SetByteByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetByte(value);
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='GetCharByIndex']/*"/>
		public override char GetCharByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetCharByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetChar();
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SetCharByIndex']/*"/>
		public override void SetCharByIndex(int index, char value)
		{
			if (index < mParentSize)
			{
				base.SetCharByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetChar(value);
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='GetShortByIndex']/*"/>
		public override short GetShortByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetShortByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetShort();
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SetShortByIndex']/*"/>
		public override void SetShortByIndex(int index, short value)
		{
			if (index < mParentSize)
			{
				base.SetShortByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetShort(value);
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='GetIntByIndex']/*"/>
		public override int GetIntByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetIntByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetInt();
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SetIntByIndex']/*"/>
		public override void SetIntByIndex(int index, int value)
		{
			if (index < mParentSize)
			{
				base.SetIntByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetInt(value);
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='GetLongByIndex']/*"/>
		public override long GetLongByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetLongByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetLong();
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SetLongByIndex']/*"/>
		public override void SetLongByIndex(int index, long value)
		{
			if (index < mParentSize)
			{
				base.SetLongByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetLong(value);
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='GetFloatByIndex']/*"/>
		public override float GetFloatByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetFloatByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetFloat();
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SetFloatByIndex']/*"/>
		public override void SetFloatByIndex(int index, float value)
		{
			if (index < mParentSize)
			{
				base.SetFloatByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetFloat(value);
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='GetDoubleByIndex']/*"/>
		public override double GetDoubleByIndex(int index)
		{
			if (index < mParentSize)
			{
				return base.GetDoubleByIndex(index);
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			return mExtensionFields[index - mParentSize].GetDouble();
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SetDoubleByIndex']/*"/>
		public override void SetDoubleByIndex(int index, double value)
		{
			if (index < mParentSize)
			{
				base.SetDoubleByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetDouble(value);
		}

		/// <exclude/>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			// Same parent/extension split as the public setters, applied to enum values.
			if (index < mParentSize)
			{
				base.SetApiEnumByIndex(index, value);
				return;
			}
			if (index >= mSize)
			{
				throw NVNamedValues.IndexOutOfBounds(index);
			}
			mExtensionFields[index - mParentSize].SetApiEnum(value);
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='Clone']/*"/>
		public override object Clone()
		{
			// base.Clone produces the copy. The steps below give it its own type info, name map
			// and value slots, so adding a field or setting a value on one instance does not
			// change the other.
			NVRunningQueryEx clone = (NVRunningQueryEx) base.Clone();
			clone.CloneTypeInfo();
			// deep copy hashtable
			clone.mIndexes = (Hashtable) clone.mIndexes.Clone();
			// deep copy extraValues
			int extras = mExtensionFields.GetLength(0);
			// Each AnyValue is cloned individually; copying only the array would leave both
			// instances pointing at the same value objects.
			clone.mExtensionFields = new NVNamedValues.AnyValue[extras];
			for (int i = 0; i < extras; i++)
			{
				clone.mExtensionFields[i] = (NVNamedValues.AnyValue) mExtensionFields[i].Clone();
			}
			return clone;
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='SerializeFields']/*"/>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// Parent fields are written first, then each extension value under its field name.
			// AddField's duplicate check is what keeps these entry names from colliding.
			base.SerializeFields(info, context);
			for (int i = mParentSize; i < TypeInfo.Fields.Count; i++)
			{
				mExtensionFields[i - mParentSize].Serialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='DeserializeFields']/*"/>
		[SecurityPermissionAttribute(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			// Rebuilds the extension slots when the array is missing or shorter than the field
			// list needs; for example, 8 fields with mParentSize 5 require 3 slots. The rebuild
			// only re-registers extension names, and every slot starts empty.
			if ((mExtensionFields == null) || mExtensionFields.GetLength(0) < TypeInfo.Fields.Count - mParentSize)
			{
				CreateExtensionFields(mParentSize);
			}
			// mSize is brought in line with the field list before the parent reads its fields, so
			// the accessors' bounds checks match the deserialized layout.
			mSize = TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			for (int i = mParentSize; i < mSize; i++)
			{
				// Each extension value is read under the same name that SerializeFields wrote it
				// with.
				mExtensionFields[i - mParentSize].Deserialize(info, context, TypeInfo.Fields[i].Name);
			}
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField name type value']/*"/>
		public void AddField(Identifier name, TypeInfo type, object value)
		{
			// Whether the new field is nullable follows the supplied type's IsNullable.
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}

		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField description value']/*"/>
		public void AddField(FieldDescription description, object value)
		{
			// The value is set through SetValueByIndex only after the field exists, so a duplicate
			// name throws before any value is touched.
			int index = AddField(description);
			SetValueByIndex(index, value);
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField name boolValue']/*"/>
		public void AddField(Identifier name, bool value)
		{
			// Each typed overload creates a non-nullable field of the matching type and stores the
			// value with the typed setter at the returned position. The same pattern repeats for
			// every primitive overload below.
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(bool)), false));

			SetBooleanByIndex(index, value);
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField name byteValue']/*"/>
		public void AddField(Identifier name, byte value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(byte)), false));

			SetByteByIndex(index, value);
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField name charValue']/*"/>
		public void AddField(Identifier name, char value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(char)), false));

			SetCharByIndex(index, value);
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField name shortValue']/*"/>
		public void AddField(Identifier name, short value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(short)), false));

			SetShortByIndex(index, value);
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField name intValue']/*"/>
		public void AddField(Identifier name, int value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(int)), false));

			SetIntByIndex(index, value);
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField name longValue']/*"/>
		public void AddField(Identifier name, long value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(long)), false));

			SetLongByIndex(index, value);
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField name floatValue']/*"/>
		public void AddField(Identifier name, float value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(float)), false));

			SetFloatByIndex(index, value);
		}
		
		/// <include file="InlineDocs.xml" path="InlineDocs/Class[@name='RunningQueryEx']/function[@name='AddField name doubleValue']/*"/>
		public void AddField(Identifier name, double value)
		{
			int index = AddField(new FieldDescription(name, TypeInfoFactory.GetTypeInfo(typeof(double)), false));

			SetDoubleByIndex(index, value);
		}
	}
}
