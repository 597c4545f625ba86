using SelviZa.UISample.Framework.Interfaces;
using SelviZa.ApiFramework.Services;
namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for IControllerFactory.
	/// </summary>
	/// <version version="1.1.0">Moved IUIObjectFactory methods to common interface.</version>
	/// <version version="1.0.0">First Release</version>
	public interface IControllerFactory : IUIObjectFactory, ILocalService
	{
        /// <summary>
        /// Returns null or a new controller; the helper treats null as no controller.
        /// </summary>
        IController Create();
	}
}
