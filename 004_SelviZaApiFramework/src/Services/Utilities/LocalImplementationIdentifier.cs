/*
 * Holds an implementation type name and version, both set in the constructor and read through the
 * ILocalImplementationIdentifier properties.
 */
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Services.Utilities
{
	/// <summary>
	/// A collection of functions to identify other objects.
	/// </summary>
	public class LocalImplementationIdentifier : ILocalImplementationIdentifier
	{
		#region Ctors
		public LocalImplementationIdentifier(Identifier implementationTypeName, Identifier implementationVersion)
		{
			_ImplementationTypeName = implementationTypeName;
			_ImplementationVersion = implementationVersion;
		}
		#endregion
		
		#region ILocalImplementationIdentifier implementation
		public Identifier ImplementationTypeName
		{
			get { return _ImplementationTypeName; }
		}

		public Identifier ImplementationVersion
		{
			get { return _ImplementationVersion; }
		}
		#endregion

		/// <summary>
		/// Assigned only in the constructor; no member of this class writes them afterward.
		/// </summary>
		Identifier _ImplementationTypeName;
		Identifier _ImplementationVersion;
	}
}
