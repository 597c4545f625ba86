using System;

namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// Called when the state or the fraction done of a watched operation changes.
	/// </summary>
	/// <param name="monitor">The monitor of the operation.</param>
	public delegate void ProgressMonitorCallback(IVProgressMonitor monitor);

	/// <summary>
	/// Watches an operation that runs asynchronously: its state, how much of it is done, its
	/// result. The wait handle is set when the operation has completed (done, failed or canceled).
	/// </summary>
	[TypeInfo("SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ProgressMonitor", TypeCategory.ValueTypeInterface, null)]
	public interface IVProgressMonitor : IAsyncResult, IDisposable
	{
		/// <summary>
		/// Registers a callback for state and progress changes.
		/// </summary>
		void RegisterCallback(ProgressMonitorCallback callback);

		/// <summary>The current state of the operation.</summary>
		ProgressState GetState();

		/// <summary>The fraction of the operation that is done, from 0 to 1.</summary>
		float GetFractionDone();

		/// <summary>Asks the operation to stop.</summary>
		void Cancel();

		/// <summary>
		/// Waits for the operation to complete and returns its result; throws the failure of a
		/// failed or canceled operation.
		/// </summary>
		object GetResult();
	}
}
