using System.Collections.Generic;

namespace SelviZa.UISample.Framework.Interfaces
{
	/// <summary>
	/// Summary description for IUIObjectFactory.
	/// </summary>
	/// <version version="1.0.0">Added in version 1.1.0</version>
	public interface IUIObjectFactory
	{
		/// <summary>
		/// Checks a full interface name, as given in the Interface nodes.
		/// </summary>
		bool CanCreateUIObject(string interfaceImplemented);
		/// <summary>
		/// Presumably true only if all the listed interfaces are supported.
		/// </summary>
		bool CanCreateUIObject(IList<string> interfacesImplemented);
	}
}
