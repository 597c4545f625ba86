using SelviZa.UISample.Framework.Interfaces;
using SelviZa.ApiFramework.Services;
namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for IViewModelFactory.
	/// </summary>
	/// <version version="1.1.0">Moved IUIObjectFactory methods to common interface.</version>
	/// <version version="1.0.0">First Release</version>
	public interface IViewModelFactory : IUIObjectFactory, ILocalService
	{
		 /// <summary>
		 /// Created before the controller; Initialize comes later.
		 /// </summary>
		 IViewModel Create();
	}
}
