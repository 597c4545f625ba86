#if DEBUG
#else // !DEBUG
#pragma warning disable 1591
#endif
#region for publication

using SelviZa.Exceptions;

namespace SelviZa.ApiFramework.Services
{
	/// <summary>
	/// This worker is used when not running within component framework
	/// context. All method calls on this worker will throw 
	/// an illegal state exceptions, because no component framework 
	/// context is available that could provide access to hosted service
	/// or methods that perform remote method invocation.
	/// </summary>
	internal class NoServiceContextWorker : IServiceContextWorker
	{
		/// <summary>
		/// Default constructor.
		/// </summary>
		public NoServiceContextWorker()
		{
		}

		#region Implementation of IServiceContextWorker
		/// <summary>
		/// Must not be called, would result in an exception, because not running within
		/// component framework context.
		/// </summary>
		public IRRemotableServiceManager RemotableServiceManager
		{
			get
			{ 
				throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.NoComponentContext);
			}
		}
		
		/// <summary>
		/// Must not be called, would result in an exception, because not running within
		/// component framework context.
		/// </summary>
		public ILocalServiceManager LocalServiceManager
		{
			get
			{
				throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.NoComponentContext);
			}
		}
		#endregion
	}
}

#endregion //for publication
#pragma warning restore 1591
