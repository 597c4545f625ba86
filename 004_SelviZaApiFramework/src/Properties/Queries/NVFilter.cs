using System;
using System.Collections;
using System.Security.Permissions;

#region Using SelviZa.ApiFramework

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;

#endregion

namespace SelviZa.ApiFramework.Properties.Queries
{
	/// <summary>
	/// Base record for filters that limit list results. It declares no fields of its own, so the
	/// ByIndex accessors and the name table depend entirely on the type info and the base class.
	/// </summary>
	[Serializable]
	[System.Reflection.Obfuscation(Exclude = true, ApplyToMembers = true)]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Queries.Filter", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.NamedValuesEx")]
	public class NVFilter : NVNamedValues
	{
		private static readonly TypeInfo	_DefaultTypeInfo		= TypeInfoFactory.GetTypeInfo(typeof(NVFilter));
		private static readonly Hashtable	_Indexes				= new Hashtable();

		/// <summary>
		/// Builds this class's own name-to-position table from its default type info, the same way
		/// every record type does.
		/// </summary>
		static NVFilter()
		{
			for (int i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}

		/// <summary>
		/// <para>Get the Indexes for faster member access.</para>
		/// </summary>
		protected override Hashtable Indexes
		{
			// Overridden so that lookups use this table, even for subclasses that don't override
			// it themselves.
			get { return _Indexes; }
		}

		/// <summary>
		/// <para>Initializes a new instance of <see cref="NVFilter"/>.</para>
		/// <para>Name/value pairs are initialized with default values.</para>
		/// </summary>
		public  NVFilter() : this((TypeInfo)_DefaultTypeInfo.Clone(), false)
		{ }

		/// <summary>
		/// <para>Initializes a new instance of <see cref="NVFilter"/>.</para>
		/// <para>Name/value pairs are initialized with default values.</para>
		/// </summary>
		public NVFilter(TypeInfo typeInfo)
			: this(typeInfo, false)
		{ }

		/// <summary>
		/// <para>Initializes a new instance of <see cref="NVFilter"/>.</para>
		/// <para>Name/value pairs are initialized with default values.</para>
		/// </summary>
		protected NVFilter(TypeInfo typeInfo, bool fromSubclass)
			: base(typeInfo, true)
		{
		}

		/* No public members */
	}
}
