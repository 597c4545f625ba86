using SelviZa.UISample.Framework.Interfaces;
using SelviZa.ApiFramework.Services;
namespace SelviZa.UISample.Framework
{
	/// <summary>
	/// Summary description for IViewFactory.
	/// </summary>
	/// <version version="1.1.0">Moved IUIObjectFactory methods to common interface.</version>
	/// <version version="1.0.0">First Release</version>
	public interface IViewFactory : IUIObjectFactory, ILocalService
	{
		 /// <summary>
		 /// Each call should return a new view, because every child entry adds its result.
		 /// </summary>
		 IView Create();
	}
}
