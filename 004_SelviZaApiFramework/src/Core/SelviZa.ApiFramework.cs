/*
 * Extends a fixed set of named values with fields that can be appended at run time, and supplies
 * preset location-mapping rules. Field indexes below the parent's field count go to the base
 * class; higher indexes go to a private array of extension values at offset index minus that
 * count. A name-to-index table, the type description's field list and a size counter are kept in
 * step by the constructors, the field-adding methods, cloning and deserialization. The rules class
 * builds shared templates once and hands out clones of them.
 */
namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Values are addressed by index or by name; indexes 0 to mParentSize-1 are handled by the base
	/// class and mParentSize to mSize-1 by mExtensionFields. With a parent of 3 fields and 2
	/// extensions, index 4 reads mExtensionFields[1].
	/// </summary>
	[System.Serializable, ExtendedNamedValues, TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx"), System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public sealed class NVElementaryNamedValuesEx : SelviZa.ApiFramework.Core.NVElementaryNamedValues, SelviZa.ApiFramework.Core.IDynamicNamedValues, SelviZa.ApiFramework.Core.INamedValues, System.ICloneable, System.Runtime.Serialization.ISerializable
	{
		/// <summary>
		/// Type description of this class, cloned by the parameterless constructor so each instance
		/// can append fields to its own copy.
		/// </summary>
		private static readonly SelviZa.ApiFramework.Core.TypeInfo mDefaultTypeInfo;
		private static readonly SelviZa.ApiFramework.Core.TypeInfo mParentTypeInfo;
		/// <summary>
		/// Number of fields the parent class stores; every index below it is delegated to base.
		/// </summary>
		private static readonly int mParentSize;
		/// <summary>
		/// Maps field name to index for both parent and extension fields. The initializer runs
		/// before the base constructor, so Indexes is non-null throughout construction.
		/// </summary>
		private System.Collections.Hashtable mIndexes = new System.Collections.Hashtable();
		/// <summary>
		/// Holds only the fields at or after mParentSize; its length is always the field count
		/// minus mParentSize once built.
		/// </summary>
		private SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[] mExtensionFields;
		/// <summary>
		/// One past the highest valid index; kept equal to TypeInfo.Fields.Count after
		/// construction, AddField and deserialization.
		/// </summary>
		private int mSize;


		/// <summary>
		/// Allocates the extension array for all fields beyond the parent and records names from
		/// start onward. With start 0 every name is indexed; with start mParentSize only extension
		/// names are, though the array is still sized and filled for all extensions.
		/// </summary>
		private void CreateExtensionFields (int start)
		{
			mExtensionFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[this.TypeInfo.Fields.Count - mParentSize];
			for (int i = start; i < this.TypeInfo.Fields.Count; i++)
			{
				mIndexes[this.TypeInfo.Fields[i].Name] = i;
				if (i >= mParentSize)
					mExtensionFields[i - mParentSize] = SelviZa.ApiFramework.Core.NVNamedValues.CreateAnyValue(this.TypeInfo.Fields[i]);
			}
		}


		/// <summary>
		/// Appends one field and returns its index, which is the old mSize. Duplicate names throw
		/// before anything changes. The array grows by exactly one slot per call, so adding n
		/// fields copies the array n times.
		/// </summary>
		private int AddField (FieldDescription description)
		{
			if (HasNamedField(description.Name))
				throw SelviZa.ApiFramework.Core.NVNamedValues.NameExists(description.Name);
			int retVal = mSize;
			this.TypeInfo.Fields.Add(description);
			Indexes[description.Name] = retVal;
			SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[] newFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[mExtensionFields.Length + 1];
			System.Array.Copy(mExtensionFields, newFields, mExtensionFields.Length);
			newFields[mExtensionFields.Length] = SelviZa.ApiFramework.Core.NVNamedValues.CreateAnyValue(description);
			mExtensionFields = newFields;
			// Refreshing mSize after the append widens the bounds check so the new index passes
			// it.
			mSize = this.TypeInfo.Fields.Count;
			return retVal;
		}



		/// <summary>
		/// The bool parameter only selects this overload; all public constructors hand it a type
		/// description that they alone hold.
		/// </summary>
		private NVElementaryNamedValuesEx (SelviZa.ApiFramework.Core.TypeInfo typeInfo, bool fromSubclass) :
			base(typeInfo, true)
		{
			// Runs after the base constructor, because the extension count depends on the type
			// description the base now holds.
			CreateExtensionFields(0);
			mSize = typeInfo.Fields.Count;
		}


		/// <summary>
		/// Cloning the static description keeps AddField on one instance from altering the shared
		/// template.
		/// </summary>
		public NVElementaryNamedValuesEx () :
			this((SelviZa.ApiFramework.Core.TypeInfo) mDefaultTypeInfo.Clone(), false)
		{}


		/// <summary>
		/// The caller's description is cloned, so later AddField calls never change the object
		/// passed in.
		/// </summary>
		public NVElementaryNamedValuesEx (SelviZa.ApiFramework.Core.TypeInfo typeInfo) :
			this((SelviZa.ApiFramework.Core.TypeInfo) typeInfo.Clone(), false)
		{}


		public NVElementaryNamedValuesEx (System.Collections.Generic.IList<FieldDescription> additionalFields) :
			this(CreateTypeInfoFromFields(additionalFields))
		{}


		/// <summary>
		/// The added fields are appended after the class's declared fields, so they take the next
		/// indexes in order. The result is then cloned by the constructor it is passed to.
		/// </summary>
		private static SelviZa.ApiFramework.Core.TypeInfo CreateTypeInfoFromFields (System.Collections.Generic.IList<FieldDescription> additionalFields)
		{
			SelviZa.ApiFramework.Core.TypeInfo result = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(SelviZa.ApiFramework.Core.NVElementaryNamedValuesEx));
			foreach (FieldDescription field in additionalFields)
				result.Fields.Add(field);
			return result;
		}


		protected override System.Collections.Hashtable Indexes
		{
			get
			{
				return mIndexes;
			}
		}


		/// <summary>
		/// Negative indexes also fall to the base class. Indexes at or beyond mSize throw rather
		/// than reading past the array.
		/// </summary>
		public override object GetValueByIndex (int index)
		{
			if (index < mParentSize)
				return base.GetValueByIndex(index);
			if (index >= mSize)
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetValue();
		}


		/// <summary>
		/// Mirrors GetValueByIndex: the parent range is delegated, and the extension range is
		/// bounds-checked before the offset write.
		/// </summary>
		public override void SetValueByIndex (int index, object value)
		{
			if (index < mParentSize)
				base.SetValueByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetValue(value);
			}
		}


		/// <summary>
		/// The typed getters and setters from here on repeat the same three-way split: parent
		/// range, out-of-range throw, extension slot at index minus mParentSize.
		/// </summary>
		public override bool GetBooleanByIndex (int index)
		{
			if (index < mParentSize)
				return base.GetBooleanByIndex(index);
			if (index >= mSize)
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetBoolean();
		}


		public override void SetBooleanByIndex (int index, bool value)
		{
			if (index < mParentSize)
				base.SetBooleanByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetBoolean(value);
			}
		}


		public override byte GetByteByIndex (int index)
		{
			if (index < mParentSize)
				return base.GetByteByIndex(index);
			if (index >= mSize)
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetByte();
		}


		public override void SetByteByIndex (int index, byte value)
		{
			if (index < mParentSize)
				base.SetByteByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetByte(value);
			}
		}


		public override char GetCharByIndex (int index)
		{
			if (index < mParentSize)
				return base.GetCharByIndex(index);
			if (index >= mSize)
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetChar();
		}


		public override void SetCharByIndex (int index, char value)
		{
			if (index < mParentSize)
				base.SetCharByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetChar(value);
			}
		}


		public override short GetShortByIndex (int index)
		{
			if (index < mParentSize)
				return base.GetShortByIndex(index);
			if (index >= mSize)
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetShort();
		}


		public override void SetShortByIndex (int index, short value)
		{
			if (index < mParentSize)
				base.SetShortByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetShort(value);
			}
		}


		public override int GetIntByIndex (int index)
		{
			if (index < mParentSize)
				return base.GetIntByIndex(index);
			if (index >= mSize)
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetInt();
		}


		public override void SetIntByIndex (int index, int value)
		{
			if (index < mParentSize)
				base.SetIntByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetInt(value);
			}
		}


		public override long GetLongByIndex (int index)
		{
			if (index < mParentSize)
				return base.GetLongByIndex(index);
			if (index >= mSize)
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetLong();
		}


		public override void SetLongByIndex (int index, long value)
		{
			if (index < mParentSize)
				base.SetLongByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetLong(value);
			}
		}


		public override float GetFloatByIndex (int index)
		{
			if (index < mParentSize)
				return base.GetFloatByIndex(index);
			if (index >= mSize)
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetFloat();
		}


		public override void SetFloatByIndex (int index, float value)
		{
			if (index < mParentSize)
				base.SetFloatByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetFloat(value);
			}
		}


		public override double GetDoubleByIndex (int index)
		{
			if (index < mParentSize)
				return base.GetDoubleByIndex(index);
			if (index >= mSize)
				throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
			return mExtensionFields[index - mParentSize].GetDouble();
		}


		public override void SetDoubleByIndex (int index, double value)
		{
			if (index < mParentSize)
				base.SetDoubleByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetDouble(value);
			}
		}


		/// <summary>
		/// Protected, so only this class hierarchy writes enum values by index; the range split is
		/// the same as the public setters.
		/// </summary>
		protected override void SetApiEnumByIndex (int index, SelviZa.ApiFramework.Core.ApiEnum value)
		{
			if (index < mParentSize)
				base.SetApiEnumByIndex(index, value);
			else
			{
				if (index >= mSize)
					throw SelviZa.ApiFramework.Core.NVNamedValues.IndexOutOfBounds(index);
				mExtensionFields[index - mParentSize].SetApiEnum(value);
			}
		}


		/// <summary>
		/// Gives the copy its own type description, name table and deep-cloned extension values, so
		/// adding or setting fields on either object does not reach the other.
		/// </summary>
		public override object Clone ()
		{
			NVElementaryNamedValuesEx retVal = (NVElementaryNamedValuesEx) base.Clone();
			retVal.CloneTypeInfo();
			// Hashtable.Clone is shallow, which suffices here because the entries are names and
			// int indexes.
			retVal.mIndexes = (System.Collections.Hashtable) retVal.mIndexes.Clone();
			int extensionCnt = mExtensionFields.GetLength(0);
			retVal.mExtensionFields = new SelviZa.ApiFramework.Core.NVNamedValues.AnyValue[extensionCnt];
			for (int i = 0; i < extensionCnt; i++)
				retVal.mExtensionFields[i] = (SelviZa.ApiFramework.Core.NVNamedValues.AnyValue) mExtensionFields[i].Clone();
			return retVal;
		}


		/// <summary>
		/// Parent fields are written first by the base class, then each extension value is stored
		/// under its field name.
		/// </summary>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.SerializeFields(info, context);
			for (int i = mParentSize; i < this.TypeInfo.Fields.Count; i++)
				mExtensionFields[i - mParentSize].Serialize(info, context, this.TypeInfo.Fields[i].Name);
		}


		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields (System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// Rebuilds the array when it is missing or shorter than the description now requires.
			// Only extension names are re-indexed here, starting at mParentSize.
			if (mExtensionFields == null || mExtensionFields.GetLength(0) < this.TypeInfo.Fields.Count - mParentSize)
				CreateExtensionFields(mParentSize);
			// Set before reading values, so mSize covers every field listed in the deserialized
			// description.
			mSize = this.TypeInfo.Fields.Count;
			base.DeserializeFields(info, context);
			// Reads extension values by name in field order, matching what SerializeFields wrote.
			for (int i = mParentSize; i < mSize; i++)
				mExtensionFields[i - mParentSize].Deserialize(info, context, this.TypeInfo.Fields[i].Name);
		}


		/// <summary>
		/// The new field's nullability comes from the given type rather than being fixed to false.
		/// </summary>
		public void AddField (SelviZa.ApiFramework.Core.Identifier name, SelviZa.ApiFramework.Core.TypeInfo type, object value)
		{
			AddField(new FieldDescription(name, type, type.IsNullable), value);
		}


		/// <summary>
		/// The value is set through SetValueByIndex, which accepts the new index because AddField
		/// has already raised mSize.
		/// </summary>
		public void AddField (FieldDescription description, object value)
		{
			int newFieldIndex = AddField(description);
			this.SetValueByIndex(newFieldIndex, value);
		}


		/// <summary>
		/// Each primitive overload declares a non-nullable field of that CLR type and stores the
		/// value through the matching typed setter.
		/// </summary>
		public void AddField (SelviZa.ApiFramework.Core.Identifier name, bool value)
		{
			int newFieldIndex = AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(bool)), false));
			this.SetBooleanByIndex(newFieldIndex, value);
		}


		public void AddField (SelviZa.ApiFramework.Core.Identifier name, byte value)
		{
			int newFieldIndex = AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(byte)), false));
			this.SetByteByIndex(newFieldIndex, value);
		}


		public void AddField (SelviZa.ApiFramework.Core.Identifier name, char value)
		{
			int newFieldIndex = AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(char)), false));
			this.SetCharByIndex(newFieldIndex, value);
		}


		public void AddField (SelviZa.ApiFramework.Core.Identifier name, short value)
		{
			int newFieldIndex = AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(short)), false));
			this.SetShortByIndex(newFieldIndex, value);
		}


		public void AddField (SelviZa.ApiFramework.Core.Identifier name, int value)
		{
			int newFieldIndex = AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(int)), false));
			this.SetIntByIndex(newFieldIndex, value);
		}


		public void AddField (SelviZa.ApiFramework.Core.Identifier name, long value)
		{
			int newFieldIndex = AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(long)), false));
			this.SetLongByIndex(newFieldIndex, value);
		}


		public void AddField (SelviZa.ApiFramework.Core.Identifier name, float value)
		{
			int newFieldIndex = AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(float)), false));
			this.SetFloatByIndex(newFieldIndex, value);
		}


		public void AddField (SelviZa.ApiFramework.Core.Identifier name, double value)
		{
			int newFieldIndex = AddField(new FieldDescription(name, SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(double)), false));
			this.SetDoubleByIndex(newFieldIndex, value);
		}


		/// <summary>
		/// Computes mParentSize once from the parent type's field list; every index split in the
		/// class depends on it.
		/// </summary>
		static NVElementaryNamedValuesEx ()
		{
			mDefaultTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(SelviZa.ApiFramework.Core.NVElementaryNamedValuesEx));
			mParentTypeInfo = SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(SelviZa.ApiFramework.Core.NVElementaryNamedValues));
			mParentSize = mParentTypeInfo.Fields.Count;
		}


	}


}
namespace SelviZa.ApiFramework.Properties
{
	/// <summary>
	/// Holds static templates for a location-mapping rules processor and hands out clones of them.
	/// </summary>
	public static class LocationMappingRules1
	{
		/// <summary>The name of the rules processor</summary>
		public const string ProcessorIdName = "Standard.RulesProcessor.LocationMapping.1";

		public const string ExactMatchString = ".";

		public const string RelativeLocationString = "*";

		public const string FileWildcardSuffixString = "*.*";

		public const string FileAndDirectoryWildcardSuffixString = "**/*.*";


		public const string AuthorityWildcard = "*";


		/// <summary>
		/// Static initializers run in textual order, so this and the remaps must stay above
		/// _BasicRelativeLocationSearch, which reads them while it is being built.
		/// </summary>
		private static readonly SelviZa.ApiFramework.Core.Identifier
			_ProcessorId = (SelviZa.ApiFramework.Core.Identifier) ProcessorIdName;

		/// <summary>
		/// Maps the exact-match token onto itself.
		/// </summary>
		private static readonly SelviZa.ApiFramework.DataManagement.NVLocationRemap
			_ExactMatchRemap = new SelviZa.ApiFramework.DataManagement.NVLocationRemap()
			{
				Original = (SelviZa.ApiFramework.Core.Identifier) ExactMatchString,
				Remap = (SelviZa.ApiFramework.Core.Identifier) ExactMatchString
			};

		/// <summary>
		/// Maps the relative token onto itself; it is the single entry in the basic search's
		/// resolution list.
		/// </summary>
		private static readonly SelviZa.ApiFramework.DataManagement.NVLocationRemap
			_RelativeLocationRemap = new SelviZa.ApiFramework.DataManagement.NVLocationRemap()
			{
				Original = (SelviZa.ApiFramework.Core.Identifier) RelativeLocationString,
				Remap = (SelviZa.ApiFramework.Core.Identifier) RelativeLocationString
			};

		private static readonly SelviZa.ApiFramework.DataManagement.NVLocationSearch
			_BasicRelativeLocationSearch = CreateBasicRelativeLocationSearch();

		/// <summary>
		/// Builds one remap path holding only the relative remap, with implied exact matching left
		/// on, and uses that same path object for both link and master resolution.
		/// </summary>
		private static SelviZa.ApiFramework.DataManagement.NVLocationSearch CreateBasicRelativeLocationSearch ()
		{
			SelviZa.ApiFramework.DataManagement.NVLocationRemapPath resolutionPath = new SelviZa.ApiFramework.DataManagement.NVLocationRemapPath()
			{
				NoImpliedExactMatch = false
			};
			// The list comes from the framework's collection builder for the remap list type and
			// is cast through object to the generic list interface.
			System.Collections.Generic.IList<SelviZa.ApiFramework.DataManagement.NVLocationRemap> resolution = (System.Collections.Generic.IList<SelviZa.ApiFramework.DataManagement.NVLocationRemap>) (object) SelviZa.ApiFramework.Core.ValueTypeCollectionBuilder.CreateCollection(SelviZa.ApiFramework.Core.TypeInfoFactory.GetTypeInfo(typeof(System.Collections.Generic.IList<SelviZa.ApiFramework.DataManagement.NVLocationRemap>)));
			resolution.Add(_RelativeLocationRemap);
			resolutionPath.Resolution = resolution;
			return new SelviZa.ApiFramework.DataManagement.NVLocationSearch()
			{
				RulesProcessor = ProcessorId,
				LinkResolution = resolutionPath,
				MasterResolution = resolutionPath
			};
		}

		public static SelviZa.ApiFramework.Core.Identifier ProcessorId
		{
			get { return _ProcessorId; }
		}

		/// <summary>
		/// Returns a clone of the shared template, so callers can modify the result without
		/// affecting later calls.
		/// </summary>
		public static SelviZa.ApiFramework.DataManagement.NVLocationSearch BasicRelativeLocationSearch
		{
			get { return (SelviZa.ApiFramework.DataManagement.NVLocationSearch) _BasicRelativeLocationSearch.Clone(); }
		}

		public static SelviZa.ApiFramework.DataManagement.NVLocationRemap RelativeLocationRemap
		{
			get { return (SelviZa.ApiFramework.DataManagement.NVLocationRemap) _RelativeLocationRemap.Clone(); }
		}

		/// <summary>
		/// Like RelativeLocationRemap, each call returns a new clone of the static template.
		/// </summary>
		public static SelviZa.ApiFramework.DataManagement.NVLocationRemap ExactMatchRemap
		{
			get { return (SelviZa.ApiFramework.DataManagement.NVLocationRemap) _ExactMatchRemap.Clone(); }
		}
	}
}
