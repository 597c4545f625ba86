using System;
using System.Collections;
using System.Reflection;  // for Obfuscation
using SelviZa.PrivateUtilities;  // for ObjectUtilities
using SelviZa.Exceptions;


namespace SelviZa.ApiFramework.Core
{
	/// <summary>Provides a mechanism for transferring data between the lists of named values returned by <see href="SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieValues"/>.</summary>
	/// <remarks>A <c>NVCookieValues</c> instance exhibits exactly the same properties as a <see cref="NVCookieValues"/> instance.</remarks>
	[Serializable]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieValues", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.CookieEx")]
	public class NVCookieValues : NVCookie
	{

		/// <summary>Default <see cref="TypeInfo"/> of <c>CookieValues</c>.</summary>
		private static readonly TypeInfo _DefaultTypeInfo;

		// Simplifies indexer implementation significantly.
		private static readonly Hashtable _Indexes;
		// Initializes _Indexes and _DefaultTypeInfo
		static NVCookieValues()
		{
			// The field positions in this TypeInfo become the field indexes. The switch statements
			// assume Records sits at position 1, matching its FieldAttribute index. Position 0 is
			// left to the base class.
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVCookieValues));
			_Indexes = new Hashtable();
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
			{
				// Maps each field name to its position, for example "Records" to 1. If two fields
				// share a name, the later position wins.
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		// Simplifies indexer implementation significantly.
		/// <inheritdoc/>
		protected override Hashtable Indexes { get { return _Indexes; } }

		/// <summary>Value of 'Records'.</summary>
		private IUniformValuesList<NVPrimitiveNamedValuesEx> _Records;

		/// <summary>Constructs a new instance of <c>NVCookieValues</c> exhibiting the
		/// default properties of <c>CookieValues</c>.</summary>
		/// <seealso cref="Core.ElementaryNamedValuesEx(Core.TypeInfo)"/>
		public NVCookieValues() : this((TypeInfo) _DefaultTypeInfo.Clone(), false)
		{
		}

		/// <summary>Constructs a new instance of <c>NVCookieValues</c> exhibiting the
		/// properties specified by the given <see cref="TypeInfo"/> instance.</summary>
		/// <remarks>No copy of <paramref name="typeInfo"/> is made. The specified
		/// <c>TypeInfo</c> must not be modified for the lifetime of this instance.</remarks>
		/// <param name="typeInfo">The given <c>TypeInfo</c> instance.</param>
		/// <seealso cref="Core.ElementaryNamedValuesEx(Core.TypeInfo)"/>
		public NVCookieValues(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		/// <summary>Constructs a new instance of <c>NVCookieValues</c> exhibiting the
		/// properties specified by the given <see cref="TypeInfo"/> instance.</summary>
		/// <remarks>No copy of <paramref name="typeInfo"/> is made. The specified
		/// <c>TypeInfo</c> must not be modified for the lifetime of this instance.</remarks>
		/// <param name="typeInfo">The given <c>TypeInfo</c> instance.</param>
		/// <param name="fromSubclass">Specifies whether the calling constructor is the constructor of the
		/// most-derived class.</param>
		/// <seealso cref="Core.ElementaryNamedValuesEx(Core.TypeInfo,System.Boolean)"/>
		protected NVCookieValues(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo,true)
		{
		}

		// ----------------------------------------------------------------------------------

		/// <summary>Gets or sets the value of the named field 'Records'.</summary>
		/// <value>Value of field 'Records'.</value>
		[FieldAttribute("Records",1,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.UniformValuesList< SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.PrimitiveNamedValuesEx >",false)]
		public IUniformValuesList<NVPrimitiveNamedValuesEx> Records
		{
			get { return _Records; }
			set { _Records = value; }
		}

		// ----------------------------------------------------------------------------------
		/// <inheritdoc/>
		public override Object GetValueByIndex(int index)
		{
			switch (index)
			{
				// Only index 1 is handled here. Index 0 and every other index go to the base
				// class.
				case 1:  // for 'Records'
					return Records;
				default:
					return base.GetValueByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetValueByIndex(int index,Object value)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					// A value that is not an IUniformValuesList of NVPrimitiveNamedValuesEx throws
					// InvalidCastException and leaves Records unchanged.
					Records = (IUniformValuesList<NVPrimitiveNamedValuesEx>) value;
					return;
				default:
					base.SetValueByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override System.Boolean GetBooleanByIndex(int index)
		{
			switch (index)
			{
				// Records is a list, so every typed primitive getter reports that no value exists.
				// Read the list through GetValueByIndex instead.
				case 1:  // for 'Records'
					throw NoSuchValue();
				default:
					return base.GetBooleanByIndex(index);
			}
		}
		/// <inheritdoc/>
		public override void SetBooleanByIndex(int index,System.Boolean value)
		{
			switch (index)
			{
				// Every typed primitive setter refuses Records with InvalidCast, because a
				// primitive cannot be stored as a list.
				case 1:  // for 'Records'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetBooleanByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override System.Char GetCharByIndex(int index)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw NoSuchValue();
				default:
					return base.GetCharByIndex(index);
			}
		}
		/// <inheritdoc/>
		public override void SetCharByIndex(int index,System.Char value)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetCharByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override System.Byte GetByteByIndex(int index)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw NoSuchValue();
				default:
					return base.GetByteByIndex(index);
			}
		}
		/// <inheritdoc/>
		public override void SetByteByIndex(int index,System.Byte value)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetByteByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override System.Int16 GetShortByIndex(int index)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw NoSuchValue();
				default:
					return base.GetShortByIndex(index);
			}
		}
		/// <inheritdoc/>
		public override void SetShortByIndex(int index,System.Int16 value)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetShortByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override System.Int32 GetIntByIndex(int index)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw NoSuchValue();
				default:
					return base.GetIntByIndex(index);
			}
		}
		/// <inheritdoc/>
		public override void SetIntByIndex(int index,System.Int32 value)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetIntByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override System.Int64 GetLongByIndex(int index)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw NoSuchValue();
				default:
					return base.GetLongByIndex(index);
			}
		}
		/// <inheritdoc/>
		public override void SetLongByIndex(int index,System.Int64 value)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetLongByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override System.Single GetFloatByIndex(int index)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw NoSuchValue();
				default:
					return base.GetFloatByIndex(index);
			}
		}
		/// <inheritdoc/>
		public override void SetFloatByIndex(int index,System.Single value)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetFloatByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override System.Double GetDoubleByIndex(int index)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw NoSuchValue();
				default:
					return base.GetDoubleByIndex(index);
			}
		}
		/// <inheritdoc/>
		public override void SetDoubleByIndex(int index,System.Double value)
		{
			switch (index)
			{
				case 1:  // for 'Records'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetDoubleByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		protected override void SetApiEnumByIndex(int index,SelviZa.ApiFramework.Core.ApiEnum value)
		{
			switch (index)
			{
				// An ApiEnum value is refused for Records as well.
				case 1:  // for 'Records'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetApiEnumByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override Object Clone()
		{
			NVCookieValues retValue = (NVCookieValues) base.Clone();
			// Records is replaced with the result of ObjectUtilities.Clone rather than relying on
			// what base.Clone left in the field. A null list stays null, and Clone is not called
			// for it.
			retValue._Records = (IUniformValuesList<NVPrimitiveNamedValuesEx>) (_Records != null?ObjectUtilities.Clone(_Records):null);
			return retValue;
		}

		/// <inheritdoc/>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base fields are written first. The "Records" key must match the one read in
			// DeserializeFields, and no base class may add a value under the same name.
			base.SerializeFields(info,context);
			info.AddValue("Records",_Records);
		}

		/// <inheritdoc/>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			base.DeserializeFields(info,context);
			// The list is restored after the base fields. A missing "Records" entry makes GetValue
			// throw SerializationException.
			_Records = (IUniformValuesList<NVPrimitiveNamedValuesEx>) info.GetValue("Records",typeof (IUniformValuesList<NVPrimitiveNamedValuesEx>));
		}
	}
}
