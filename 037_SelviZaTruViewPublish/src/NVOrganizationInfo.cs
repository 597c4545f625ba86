using System;
using System.Collections;
using System.Runtime.Serialization;
using System.Security.Permissions;
using SelviZa.ApiFramework.Core;

namespace SelviZa.TruViewPublish
{
	/// <summary>
	/// Specialized implementation of ElementaryNamedValues for type OrganizationInfo.
	/// </summary>
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	[System.Serializable]
	[TypeInfo("SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.OrganizationInfo", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	public class NVOrganizationInfo : NVElementaryNamedValues
	{
		//
		// Type information and mapping between property names and property indices.
		//
		private static readonly TypeInfo _DefaultTypeInfo;
		private static readonly Hashtable _Indexes;

		static NVOrganizationInfo()
		{
			// Runs once per AppDomain before any instance exists. The default constructor clones
			// this shared TypeInfo, so changes to one instance's type information do not leak into
			// others.
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVOrganizationInfo));

			// Fills a hash table to find the indices from the property names.
			_Indexes = new Hashtable();
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				// If two fields share a name, the later index replaces the earlier one, and lookup
				// by name then reaches only the later field.
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		/// <see cref="NVNamedValues.Indexes"/>
		protected override Hashtable Indexes { get { return _Indexes; } }



		//
		// Constructors
		//
		/// <summary>
		/// The default constructor.
		/// </summary>
		public NVOrganizationInfo() : this((TypeInfo)_DefaultTypeInfo.Clone(), false) {}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="typeInfo">The typeInfo to use.</param>
		public NVOrganizationInfo(TypeInfo typeInfo) : this(typeInfo, false) {}

		/// <summary>
		/// Constructor. See class Value for a description how the subclass nvs must be instantiated.
		/// </summary>
		/// <param name="typeInfo">The typeInfo to use.</param>
		/// <param name="fromSubclass">If true, then its initialized by a leaf object.</param>
		protected NVOrganizationInfo(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo, true) {}



		//
		// Properties (getter and setter).
		//

		/// <summary>
		/// Field Copyright.
		/// </summary>
		[FieldAttribute("Copyright", 0, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.String", true)]
		public System.String Copyright
		{
			get { return _Copyright; }
			set { _Copyright = value; }
		}
		/// <summary>
		/// Position 0 in the FieldAttribute declaration. Renaming the field or reordering the
		/// declarations requires matching changes to the switches and the serialisation keys.
		/// </summary>
		private System.String _Copyright;

		/// <summary>
		/// Field ProjectUrl.
		/// </summary>
		[FieldAttribute("ProjectUrl", 1, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier", true)]
		public SelviZa.ApiFramework.Core.Identifier ProjectUrl
		{
			get { return _ProjectUrl; }
			set { _ProjectUrl = value; }
		}
		private SelviZa.ApiFramework.Core.Identifier _ProjectUrl;

		/// <summary>
		/// Field CompanyInfo.
		/// </summary>
		[FieldAttribute("CompanyInfo", 2, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.CompanyInfo >", true)]
		public SelviZa.TruViewPublish.NVCompanyInfo CompanyInfo
		{
			get { return _CompanyInfo; }
			set { _CompanyInfo = value; }
		}
		private SelviZa.TruViewPublish.NVCompanyInfo _CompanyInfo;

		/// <summary>
		/// Field PublisherInfo.
		/// </summary>
		[FieldAttribute("PublisherInfo", 3, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.BoxedTypedNamedValues< SelviZa.TruViewPublish:com.SelviZa.TruViewPublish.PublisherInfo >", true)]
		public SelviZa.TruViewPublish.NVPublisherInfo PublisherInfo
		{
			get { return _PublisherInfo; }
			set { _PublisherInfo = value; }
		}
		/// <summary>
		/// Position 3. Any field added after this one needs a new case in every accessor switch, in
		/// Clone if it is a nested record, and in both serialisation methods.
		/// </summary>
		private SelviZa.TruViewPublish.NVPublisherInfo _PublisherInfo;



		//
		// Type-agnostic accessors.
		//

		/// <see cref="NVNamedValues.GetValueByIndex"/>
		public override object GetValueByIndex(int index)
		{
			// Indices 0 to 3 are this class's own fields. Any other index goes to the base class,
			// which decides what happens for an unknown index.
			switch (index)
			{
				case 0: return this.Copyright;
				case 1: return this.ProjectUrl;
				case 2: return this.CompanyInfo;
				case 3: return this.PublisherInfo;
				default: return base.GetValueByIndex(index);
			}
		}

		/// <see cref="NVNamedValues.SetValueByIndex"/>
		public override void SetValueByIndex(int index, object value)
		{
			switch (index)
			{
				// A value of the wrong type throws InvalidCastException from the cast and leaves
				// the field unchanged. Null passes the cast for the string and the two nested
				// records.
				case 0: this.Copyright = (System.String)value; break;
				case 1: this.ProjectUrl = (SelviZa.ApiFramework.Core.Identifier)value; break;
				// The record is stored by reference, not cloned, so later edits through the
				// caller's reference are visible here.
				case 2: this.CompanyInfo = (SelviZa.TruViewPublish.NVCompanyInfo)value; break;
				case 3: this.PublisherInfo = (SelviZa.TruViewPublish.NVPublisherInfo)value; break;
				default: base.SetValueByIndex(index, value); break;
			}
		}



		//
		// Elementary type accessors.
		//

		/// <see cref="NVNamedValues.GetBooleanByIndex"/>
		public override bool GetBooleanByIndex(int index)
		{
			// None of the four fields is a primitive, so every typed getter refuses indices 0 to 3
			// with NoSuchValue. Only indices the base class owns can succeed. Callers must use
			// GetValueByIndex for these fields.
			switch (index)
			{
				case 0: throw NoSuchValue(); // expected System.Boolean but found System.String
				case 1: throw NoSuchValue(); // expected System.Boolean but found SelviZa.ApiFramework.Core.Identifier
				case 2: throw NoSuchValue(); // expected System.Boolean but found SelviZa.TruViewPublish.NVCompanyInfo
				case 3: throw NoSuchValue(); // expected System.Boolean but found SelviZa.TruViewPublish.NVPublisherInfo
				default: return base.GetBooleanByIndex(index);
			}
		}

		/// <see cref="NVNamedValues.SetBooleanByIndex"/>
		public override void SetBooleanByIndex(int index, bool value)
		{
			switch (index)
			{
				// Typed setters refuse all four fields with InvalidCast before anything is
				// assigned, so a failed call leaves the object unchanged.
				case 0: throw InvalidCast(); // cannot cast System.String to System.Boolean
				case 1: throw InvalidCast(); // cannot cast SelviZa.ApiFramework.Core.Identifier to System.Boolean
				case 2: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVCompanyInfo to System.Boolean
				case 3: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVPublisherInfo to System.Boolean
				default: base.SetBooleanByIndex(index, value); break;
			}
		}

		/// <see cref="NVNamedValues.GetCharByIndex"/>
		public override char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue(); // expected System.Char but found System.String
				case 1: throw NoSuchValue(); // expected System.Char but found SelviZa.ApiFramework.Core.Identifier
				case 2: throw NoSuchValue(); // expected System.Char but found SelviZa.TruViewPublish.NVCompanyInfo
				case 3: throw NoSuchValue(); // expected System.Char but found SelviZa.TruViewPublish.NVPublisherInfo
				default: return base.GetCharByIndex(index);
			}
		}

		/// <see cref="NVNamedValues.SetCharByIndex"/>
		public override void SetCharByIndex(int index, char value)
		{
			switch (index)
			{
				case 0: throw InvalidCast(); // cannot cast System.String to System.Char
				case 1: throw InvalidCast(); // cannot cast SelviZa.ApiFramework.Core.Identifier to System.Char
				case 2: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVCompanyInfo to System.Char
				case 3: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVPublisherInfo to System.Char
				default: base.SetCharByIndex(index, value); break;
			}
		}

		/// <see cref="NVNamedValues.GetByteByIndex"/>
		public override byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue(); // expected System.Byte but found System.String
				case 1: throw NoSuchValue(); // expected System.Byte but found SelviZa.ApiFramework.Core.Identifier
				case 2: throw NoSuchValue(); // expected System.Byte but found SelviZa.TruViewPublish.NVCompanyInfo
				case 3: throw NoSuchValue(); // expected System.Byte but found SelviZa.TruViewPublish.NVPublisherInfo
				default: return base.GetByteByIndex(index);
			}
		}

		/// <see cref="NVNamedValues.SetByteByIndex"/>
		public override void SetByteByIndex(int index, byte value)
		{
			switch (index)
			{
				case 0: throw InvalidCast(); // cannot cast System.String to System.Byte
				case 1: throw InvalidCast(); // cannot cast SelviZa.ApiFramework.Core.Identifier to System.Byte
				case 2: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVCompanyInfo to System.Byte
				case 3: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVPublisherInfo to System.Byte
				default: base.SetByteByIndex(index, value); break;
			}
		}

		/// <see cref="NVNamedValues.GetShortByIndex"/>
		public override short GetShortByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue(); // expected System.Int16 but found System.String
				case 1: throw NoSuchValue(); // expected System.Int16 but found SelviZa.ApiFramework.Core.Identifier
				case 2: throw NoSuchValue(); // expected System.Int16 but found SelviZa.TruViewPublish.NVCompanyInfo
				case 3: throw NoSuchValue(); // expected System.Int16 but found SelviZa.TruViewPublish.NVPublisherInfo
				default: return base.GetShortByIndex(index);
			}
		}

		/// <see cref="NVNamedValues.SetShortByIndex"/>
		public override void SetShortByIndex(int index, short value)
		{
			switch (index)
			{
				case 0: throw InvalidCast(); // cannot cast System.String to System.Int16
				case 1: throw InvalidCast(); // cannot cast SelviZa.ApiFramework.Core.Identifier to System.Int16
				case 2: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVCompanyInfo to System.Int16
				case 3: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVPublisherInfo to System.Int16
				default: base.SetShortByIndex(index, value); break;
			}
		}

		/// <see cref="NVNamedValues.GetIntByIndex"/>
		public override int GetIntByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue(); // expected System.Int32 but found System.String
				case 1: throw NoSuchValue(); // expected System.Int32 but found SelviZa.ApiFramework.Core.Identifier
				case 2: throw NoSuchValue(); // expected System.Int32 but found SelviZa.TruViewPublish.NVCompanyInfo
				case 3: throw NoSuchValue(); // expected System.Int32 but found SelviZa.TruViewPublish.NVPublisherInfo
				default: return base.GetIntByIndex(index);
			}
		}

		/// <see cref="NVNamedValues.SetIntByIndex"/>
		public override void SetIntByIndex(int index, int value)
		{
			switch (index)
			{
				case 0: throw InvalidCast(); // cannot cast System.String to System.Int32
				case 1: throw InvalidCast(); // cannot cast SelviZa.ApiFramework.Core.Identifier to System.Int32
				case 2: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVCompanyInfo to System.Int32
				case 3: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVPublisherInfo to System.Int32
				default: base.SetIntByIndex(index, value); break;
			}
		}

		/// <see cref="NVNamedValues.GetLongByIndex"/>
		public override long GetLongByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue(); // expected System.Int64 but found System.String
				case 1: throw NoSuchValue(); // expected System.Int64 but found SelviZa.ApiFramework.Core.Identifier
				case 2: throw NoSuchValue(); // expected System.Int64 but found SelviZa.TruViewPublish.NVCompanyInfo
				case 3: throw NoSuchValue(); // expected System.Int64 but found SelviZa.TruViewPublish.NVPublisherInfo
				default: return base.GetLongByIndex(index);
			}
		}

		/// <see cref="NVNamedValues.SetLongByIndex"/>
		public override void SetLongByIndex(int index, long value)
		{
			switch (index)
			{
				case 0: throw InvalidCast(); // cannot cast System.String to System.Int64
				case 1: throw InvalidCast(); // cannot cast SelviZa.ApiFramework.Core.Identifier to System.Int64
				case 2: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVCompanyInfo to System.Int64
				case 3: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVPublisherInfo to System.Int64
				default: base.SetLongByIndex(index, value); break;
			}
		}

		/// <see cref="NVNamedValues.GetFloatByIndex"/>
		public override float GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue(); // expected System.Single but found System.String
				case 1: throw NoSuchValue(); // expected System.Single but found SelviZa.ApiFramework.Core.Identifier
				case 2: throw NoSuchValue(); // expected System.Single but found SelviZa.TruViewPublish.NVCompanyInfo
				case 3: throw NoSuchValue(); // expected System.Single but found SelviZa.TruViewPublish.NVPublisherInfo
				default: return base.GetFloatByIndex(index);
			}
		}

		/// <see cref="NVNamedValues.SetFloatByIndex"/>
		public override void SetFloatByIndex(int index, float value)
		{
			switch (index)
			{
				case 0: throw InvalidCast(); // cannot cast System.String to System.Single
				case 1: throw InvalidCast(); // cannot cast SelviZa.ApiFramework.Core.Identifier to System.Single
				case 2: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVCompanyInfo to System.Single
				case 3: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVPublisherInfo to System.Single
				default: base.SetFloatByIndex(index, value); break;
			}
		}

		/// <see cref="NVNamedValues.GetDoubleByIndex"/>
		public override double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 0: throw NoSuchValue(); // expected System.Double but found System.String
				case 1: throw NoSuchValue(); // expected System.Double but found SelviZa.ApiFramework.Core.Identifier
				case 2: throw NoSuchValue(); // expected System.Double but found SelviZa.TruViewPublish.NVCompanyInfo
				case 3: throw NoSuchValue(); // expected System.Double but found SelviZa.TruViewPublish.NVPublisherInfo
				default: return base.GetDoubleByIndex(index);
			}
		}

		/// <see cref="NVNamedValues.SetDoubleByIndex"/>
		public override void SetDoubleByIndex(int index, double value)
		{
			switch (index)
			{
				case 0: throw InvalidCast(); // cannot cast System.String to System.Double
				case 1: throw InvalidCast(); // cannot cast SelviZa.ApiFramework.Core.Identifier to System.Double
				case 2: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVCompanyInfo to System.Double
				case 3: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVPublisherInfo to System.Double
				default: base.SetDoubleByIndex(index, value); break;
			}
		}

		/// <see cref="NVNamedValues.SetApiEnumByIndex"/>
		protected override void SetApiEnumByIndex(int index, ApiEnum value)
		{
			// Enum values are refused for the same reason: no field here holds an ApiEnum.
			switch (index)
			{
				case 0: throw InvalidCast(); // cannot cast System.String to ApiEnum
				case 1: throw InvalidCast(); // cannot cast SelviZa.ApiFramework.Core.Identifier to ApiEnum
				case 2: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVCompanyInfo to ApiEnum
				case 3: throw InvalidCast(); // cannot cast SelviZa.TruViewPublish.NVPublisherInfo to ApiEnum
				default: base.SetApiEnumByIndex(index, value); break;
			}
		}



		//
		// Serialization support
		//

		/// <see cref="NVNamedValues.Clone"/>
		public override object Clone()
		{
			// The string and identifier fields are not copied here, so they carry over only
			// through whatever base.Clone produces.
			NVOrganizationInfo nv = (NVOrganizationInfo)base.Clone();
			// Deep-copy the nested records so that editing company or publisher details on the
			// clone never changes the original, and the reverse. A null record stays null in the
			// copy.
			nv._CompanyInfo = (_CompanyInfo != null) ? (SelviZa.TruViewPublish.NVCompanyInfo)_CompanyInfo.Clone() : null;
			// Same rule as for the company record: the copy gets its own publisher record, or null
			// if there is none.
			nv._PublisherInfo = (_PublisherInfo != null) ? (SelviZa.TruViewPublish.NVPublisherInfo)_PublisherInfo.Clone() : null;
			return nv;
		}

		/// <summary>
		/// Method to serialize member variables.
		/// </summary>
		/// <param name="info">The serializationInfo to write to.</param>
		/// <param name="context">The streamingCotnext to use.</param>
		[SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(SerializationInfo info, StreamingContext context)
		{
			// The base fields are written first, and DeserializeFields reads them first too. The
			// key strings must match the ones read there exactly.
			base.SerializeFields(info, context);
			info.AddValue("Copyright", _Copyright);
			info.AddValue("ProjectUrl", _ProjectUrl);
			// The nested records are added as objects, so the formatter serialises them as part of
			// the same graph.
			info.AddValue("CompanyInfo", _CompanyInfo);
			info.AddValue("PublisherInfo", _PublisherInfo);
		}

		/// <summary>
		/// Method to deserialize member variables.
		/// </summary>
		/// <param name="info">The serializationInfo to read from.</param>
		/// <param name="context">The streamingContext to use.</param>
		[SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(SerializationInfo info, StreamingContext context)
		{
			base.DeserializeFields(info, context);
			// GetString and GetValue throw SerializationException when a key is absent. Data
			// written without any one of these four keys cannot be read back.
			_Copyright = (System.String)info.GetString("Copyright");
			_ProjectUrl = (SelviZa.ApiFramework.Core.Identifier)info.GetValue("ProjectUrl", typeof(SelviZa.ApiFramework.Core.Identifier));
			// The requested type must be compatible with what SerializeFields stored under this
			// key, or the formatter's conversion fails.
			_CompanyInfo = (SelviZa.TruViewPublish.NVCompanyInfo)info.GetValue("CompanyInfo", typeof(SelviZa.TruViewPublish.NVCompanyInfo));
			_PublisherInfo = (SelviZa.TruViewPublish.NVPublisherInfo)info.GetValue("PublisherInfo", typeof(SelviZa.TruViewPublish.NVPublisherInfo));
		}
	}
}
