using SelviZa.UISample.Framework.Interfaces;
using SelviZa.ApiFramework.Services;

namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for IDataModelFactory.
	/// </summary>
	/// <version version="1.1.0">Moved IUIObjectFactory methods to common interface.</version>
	/// <version version="1.0.0">First Release</version>
	public interface IDataModelFactory : IUIObjectFactory, ILocalService
	{
		/// <summary>
		/// May return null; the helper then passes no model.
		/// </summary>
		IDataModel Create();
	}
}
