namespace SelviZa.ApiFramework.Core
{
	/// <summary>
	/// The state of an operation watched through a progress monitor.
	/// </summary>
	/// <remarks>
	/// Some callers use other names for the same states: Idle, Unknown and Started for
	/// Initialized, InProgress for Running, Completed and Success for Done.
	/// </remarks>
	public enum ProgressState
	{
		/// <summary>The operation has not started yet (the default state).</summary>
		Initialized = 0,
		/// <summary>The operation is running.</summary>
		Running = 1,
		/// <summary>The operation has finished successfully; its result is available.</summary>
		Done = 2,
		/// <summary>The operation has failed; its result throws the failure.</summary>
		Failed = 3,
		/// <summary>The operation was canceled.</summary>
		Canceled = 4,

		/// <summary>Same as <see cref="Initialized"/>.</summary>
		Idle = Initialized,
		/// <summary>Same as <see cref="Initialized"/>.</summary>
		Unknown = Initialized,
		/// <summary>Same as <see cref="Initialized"/>.</summary>
		Started = Initialized,
		/// <summary>Same as <see cref="Running"/>.</summary>
		InProgress = Running,
		/// <summary>Same as <see cref="Done"/>.</summary>
		Completed = Done,
		/// <summary>Same as <see cref="Done"/>.</summary>
		Success = Done
	}
}
