using System;
using System.Collections;
using System.Reflection;  // for Obfuscation
using SelviZa.PrivateUtilities;
using SelviZa.Exceptions;


namespace SelviZa.ApiFramework.Core
{
	/// <summary>Provides a mechanism for transferring data between the lists of named values returned by <see href="SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ImplementationIdentifier"/>.</summary>
	/// <remarks>A <c>NVImplementationIdentifier</c> instance exhibits exactly the same properties as a <see cref="NVImplementationIdentifier"/> instance.</remarks>
	[Serializable]
	[Obfuscation(Exclude=true, ApplyToMembers=true)]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ImplementationIdentifier", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	public class NVImplementationIdentifier : NVElementaryNamedValues
	{

		/// <summary>Default <see cref="TypeInfo"/> of <c>ImplementationIdentifier</c>.</summary>
		private static readonly TypeInfo _DefaultTypeInfo;

		// Simplifies indexer implementation significantly.
		private static readonly Hashtable _Indexes;
		// Initializes _Indexes and _DefaultTypeInfo
		static NVImplementationIdentifier()
		{
			// The field positions in this TypeInfo become the field indexes. It must be built
			// before the loop below, which reads its Fields. The switch statements assume
			// ImplementationTypeName lands at 0 and ImplementationVersion at 1, matching their
			// FieldAttribute indexes.
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVImplementationIdentifier));
			_Indexes = new Hashtable();
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; ++i)
			{
				// Maps a field name to its position in Fields, for example "ImplementationVersion"
				// to 1. If Fields is empty, the table stays empty. If two fields share a name, the
				// later position replaces the earlier one.
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		// Simplifies indexer implementation significantly.
		/// <inheritdoc/>
		protected override Hashtable Indexes { get { return _Indexes; } }

		/// <summary>Value of 'ImplementationTypeName'.</summary>
		private Identifier _ImplementationTypeName;

		/// <summary>Value of 'ImplementationVersion'.</summary>
		private Identifier _ImplementationVersion;

		/// <summary>Constructs a new instance of <c>NVImplementationIdentifier</c> exhibiting the
		/// default properties of <c>ImplementationIdentifier</c>.</summary>
		/// <seealso cref="Core.ElementaryNamedValuesEx(Core.TypeInfo)"/>
		public NVImplementationIdentifier() : this((TypeInfo) _DefaultTypeInfo.Clone(), false)
		{
		}

		/// <summary>Constructs a new instance of <c>NVImplementationIdentifier</c> exhibiting the
		/// properties specified by the given <see cref="TypeInfo"/> instance.</summary>
		/// <remarks>No copy of <paramref name="typeInfo"/> is made. The specified
		/// <c>TypeInfo</c> must not be modified for the lifetime of this instance.</remarks>
		/// <param name="typeInfo">The given <c>TypeInfo</c> instance.</param>
		/// <seealso cref="Core.ElementaryNamedValuesEx(Core.TypeInfo)"/>
		public NVImplementationIdentifier(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		/// <summary>Constructs a new instance of <c>NVImplementationIdentifier</c> exhibiting the
		/// properties specified by the given <see cref="TypeInfo"/> instance.</summary>
		/// <remarks>No copy of <paramref name="typeInfo"/> is made. The specified
		/// <c>TypeInfo</c> must not be modified for the lifetime of this instance.</remarks>
		/// <param name="typeInfo">The given <c>TypeInfo</c> instance.</param>
		/// <param name="fromSubclass">Specifies whether the calling constructor is the constructor of the
		/// most-derived class.</param>
		/// <seealso cref="Core.ElementaryNamedValuesEx(Core.TypeInfo,System.Boolean)"/>
		protected NVImplementationIdentifier(TypeInfo typeInfo, bool fromSubclass) : base(typeInfo,true)
		{
		}

		// ----------------------------------------------------------------------------------

		/// <summary>Gets or sets the value of the named field 'ImplementationTypeName'.</summary>
		/// <value>Value of field 'ImplementationTypeName'.</value>
		[FieldAttribute("ImplementationTypeName",0,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier",false)]
		public Identifier ImplementationTypeName
		{
			get { return _ImplementationTypeName; }
			set { _ImplementationTypeName = value; }
		}

		/// <summary>Gets or sets the value of the named field 'ImplementationVersion'.</summary>
		/// <value>Value of field 'ImplementationVersion'.</value>
		[FieldAttribute("ImplementationVersion",1,"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.Identifier",false)]
		public Identifier ImplementationVersion
		{
			get { return _ImplementationVersion; }
			set { _ImplementationVersion = value; }
		}

		// ----------------------------------------------------------------------------------
		/// <inheritdoc/>
		public override Object GetValueByIndex(int index)
		{
			// Only indexes 0 and 1 belong to this class. Every other index, including out-of-range
			// ones, goes to the base class, which owns any inherited fields.
			switch (index)
			{
				case 0:  // for 'ImplementationTypeName'
					return ImplementationTypeName;
				case 1:  // for 'ImplementationVersion'
					return ImplementationVersion;
				default:
					return base.GetValueByIndex(index);
			}
		}

		/// <inheritdoc/>
		public override void SetValueByIndex(int index,Object value)
		{
			switch (index)
			{
				case 0:  // for 'ImplementationTypeName'
					// Any value that is not an Identifier makes this cast throw
					// InvalidCastException, and the field keeps its old value.
					ImplementationTypeName = (Identifier) value;
					return;
				case 1:  // for 'ImplementationVersion'
					ImplementationVersion = (Identifier) value;
					return;
				default:
					base.SetValueByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override System.Boolean GetBooleanByIndex(int index)
		{
			// Both fields hold Identifier objects, so no typed primitive getter can return them.
			// Callers must read them through GetValueByIndex. Every Get*ByIndex override below
			// follows this rule.
			switch (index)
			{
				case 0:  // for 'ImplementationTypeName'
					// Reads of a non-primitive field report a missing value rather than a bad
					// cast.
					throw NoSuchValue();
				case 1:  // for 'ImplementationVersion'
					throw NoSuchValue();
				default:
					return base.GetBooleanByIndex(index);
			}
		}
		/// <inheritdoc/>
		public override void SetBooleanByIndex(int index,System.Boolean value)
		{
			// The write side reports InvalidCast, not NoSuchValue. A primitive cannot be stored in
			// an Identifier field. Every Set*ByIndex override below follows this rule.
			switch (index)
			{
				case 0:  // for 'ImplementationTypeName'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw NoSuchValue();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw NoSuchValue();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw NoSuchValue();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw NoSuchValue();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw NoSuchValue();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw NoSuchValue();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw NoSuchValue();
				case 1:  // for 'ImplementationVersion'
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
				case 0:  // for 'ImplementationTypeName'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:  // for 'ImplementationVersion'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetDoubleByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		protected override void SetApiEnumByIndex(int index,SelviZa.ApiFramework.Core.ApiEnum value)
		{
			// An ApiEnum value is refused the same way, so neither field can be set from an enum.
			switch (index)
			{
				case 0:  // for 'ImplementationTypeName'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				case 1:  // for 'ImplementationVersion'
					throw SelviZa.ApiFramework.Core.NVNamedValues.InvalidCast();
				default:
					base.SetApiEnumByIndex(index,value);
					return;
			}
		}

		/// <inheritdoc/>
		public override Object Clone()
		{
			// No per-field copying happens here. Both Identifier fields keep whatever base.Clone
			// leaves in them.
			NVImplementationIdentifier retValue = (NVImplementationIdentifier) base.Clone();
			return retValue;
		}

		/// <inheritdoc/>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void SerializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base fields are written first. The key names here must match the ones read in
			// DeserializeFields exactly, and renaming one breaks data saved under the old name.
			// SerializationInfo.AddValue throws if a name is already present, so no base class may
			// use these keys.
			base.SerializeFields(info,context);
			info.AddValue("ImplementationTypeName",_ImplementationTypeName);
			info.AddValue("ImplementationVersion",_ImplementationVersion);
		}

		/// <inheritdoc/>
		[System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.LinkDemand,Flags=System.Security.Permissions.SecurityPermissionFlag.SerializationFormatter)]
		public override void DeserializeFields(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
		{
			// The base fields are restored first, in the same order they were written.
			base.DeserializeFields(info,context);
			// SerializationInfo.GetValue throws SerializationException if the key is absent, so
			// data saved without this field cannot be restored.
			_ImplementationTypeName = (Identifier) info.GetValue("ImplementationTypeName",typeof (Identifier));
			_ImplementationVersion = (Identifier) info.GetValue("ImplementationVersion",typeof (Identifier));
		}
	}
}
