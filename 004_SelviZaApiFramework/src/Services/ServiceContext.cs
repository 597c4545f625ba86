using SelviZa.ApiFramework.Core;
using SelviZa.PrivateUtilities;

namespace SelviZa.ApiFramework.Services
{
	/// <summary>
	/// Gives access to the service managers of the process that hosts the framework.
	/// </summary>
	/// <remarks>
	/// The managers come from the worker named by the "serviceContextWorker" setting of the section
	/// "SelviZa.ApiFramework/settings" (the service hosting names its worker there, e.g.
	/// SelviZa.ApiFramework.Servers.AlrinorServicesServiceContextWorker). Without that setting no
	/// component framework context is available and every access throws.
	/// </remarks>
	public static class ServiceContext
	{
		private static readonly IServiceContextWorker _Worker = (IServiceContextWorker)WorkerFinder.GetWorker(
			typeof(ApiFrameworkConfigurationSection).GetProperty("ServiceContextWorker"),
			typeof(NoServiceContextWorker));

		/// <summary>
		/// The manager of the services that can be reached remotely.
		/// </summary>
		public static IRRemotableServiceManager RemotableServiceManager
		{
			get { return _Worker.RemotableServiceManager; }
		}

		/// <summary>
		/// The manager of the services used only in this process.
		/// </summary>
		public static ILocalServiceManager LocalServiceManager
		{
			get { return _Worker.LocalServiceManager; }
		}
	}
}
