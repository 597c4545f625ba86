/*
 * Gives a named-values type a lookup from field name to position, built once from its default type
 * info. Every instance shares that table through the Indexes override. The parameterless
 * constructor passes a clone of the shared type info rather than the shared object itself.
 */
#region CrseDotNet

namespace SelviZa.ApiFramework.Properties
{
	using System.Collections;

	using SelviZa.ApiFramework.Core;

	#region NVTransform definition
	[System.Serializable]
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.Transform", TypeCategory.NamedValues, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ElementaryNamedValuesEx")]
	[System.Reflection.Obfuscation(Exclude=true, ApplyToMembers=true)]
	public class NVTransform : NVElementaryNamedValues
	{
		#region Private constants

		private	static readonly TypeInfo _DefaultTypeInfo;

        private	static readonly Hashtable _Indexes;
		#endregion

		#region Construction

		/// <summary>
		/// Runs once before first use. If two fields share a name, the later index overwrites the
		/// earlier one.
		/// </summary>
		static NVTransform()
		{
			_DefaultTypeInfo = TypeInfoFactory.GetTypeInfo(typeof(NVTransform));
			_Indexes = new Hashtable();
			for (System.Int32 i = 0; i < _DefaultTypeInfo.Fields.Count; i++)
			{
				_Indexes[_DefaultTypeInfo.Fields[i].Name] = i;
			}
		}


		public NVTransform() : this((TypeInfo)(_DefaultTypeInfo.Clone()), false)
		{
		}

		public NVTransform(TypeInfo typeInfo) : this(typeInfo, false)
		{
		}

		/// <summary>
		/// fromSubclass is ignored here, and the base always receives true.
		/// </summary>
		protected NVTransform(TypeInfo typeInfo, System.Boolean fromSubclass) : base(typeInfo, true)
		{
		}
		#endregion

		#region Protected methods

		/// <summary>
		/// Indexes always come from the default type info, even when an instance was built with
		/// another TypeInfo.
		/// </summary>
		protected override Hashtable Indexes
        {
            get
            {
                return _Indexes;
            }
        }
		#endregion
	}
	#endregion Class definition
}
#endregion
