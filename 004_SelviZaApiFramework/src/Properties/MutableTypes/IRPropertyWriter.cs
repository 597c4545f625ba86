using System;
using SelviZa.ApiFramework.Core;

namespace SelviZa.ApiFramework.Properties.MutableTypes
{
	/// <summary>
	/// A batch of changes that is begun and ended synchronously.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.SyncBatcher", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
	public interface IRSyncBatcher : IRRemotableInterface, IDisposable
	{
		/// <summary>
		/// Begins the batch; the returned monitor completes when the batch has been ended.
		/// </summary>
		IVProgressMonitor SyncBegin();

		/// <summary>Ends the batch and applies it.</summary>
		void SyncEnd();
	}

	/// <summary>
	/// Writes properties to a new property container at its location: set the types, begin, add
	/// or stream the items, end.
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.PropertyWriter", TypeCategory.RemotableInterface,
		"SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
	public interface IRPropertyWriter : IRPropertyBuilder, IRSyncBatcher
	{
		/// <summary>Begins writing.</summary>
		void Begin();

		/// <summary>Stops writing and discards what was written.</summary>
		void Cancel();

		/// <summary>
		/// Ends writing; the returned monitor completes when the container has been written.
		/// </summary>
		IVProgressMonitor End();

		/// <summary>Sets the options of the writer.</summary>
		void SetOptions(NVNamedValues options);
	}
}
