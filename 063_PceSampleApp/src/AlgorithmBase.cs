namespace PceSampleApp
{
    using System.Configuration;
    using System.Threading;

    using SelviZa.ApiFramework.Analyses;
    using SelviZa.ApiFramework.Core;
    using SelviZa.ApiFramework.Core.Utilities;
    using SelviZa.ApiFramework.Core.Utilities.ServerSide;
    using SelviZa.ApiFramework.Services;

    using SelviZa.Exceptions;

    /// <summary>
    /// Defines minimal implementation for a SelviZa.ApiFramework.Analyses.IRAlgorithm
    /// </summary>
    public abstract class AlgorithmBase : IRAlgorithm
    {
        #region protected_member_variables
        /// <summary>
        /// UniqueId for this algorithm.
        /// </summary>
        private Identifier _UniqueId;
        #endregion protected_member_variables

        #region constructor
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="uniqueId">uniqueId</param>
        /// <param name="configuration">configuration</param>
        public AlgorithmBase(Identifier uniqueId, ConfigurationElement configuration)
        {
            _UniqueId = uniqueId;
        }
        #endregion constructor

        #region AlgorithmExecutor
        /// <summary>
        /// Used to execute algorithms.
        /// </summary>
        protected class AlgorithmExecutor
        {
            /// <summary>
            /// Constructor for Executor.
            /// </summary>
            /// <param name="options">Options used when calling Execute().</param>
            /// <param name="inputs">Inputs used when calling Execute().</param>
            /// <param name="algorithm">The algorithm associated with this Executor.</param>
            public AlgorithmExecutor(
                NVNamedValues options, 
                NVNamedValues inputs, 
                AlgorithmBase algorithm)
            {
                _Inputs = inputs;
                _Options = options;
                // The algorithm reports progress to the remote monitor, and the local monitor
                // wraps it, so callers watch results through LocalMonitor.
                _RemoteMonitor = new BasicRemoteProgressMonitor();
                _LocalMonitor = new LocalProgressMonitor(_RemoteMonitor);
                _Algorithm = algorithm;
            }

            /// <summary>
            /// Call the algorithme.
            /// </summary>
            public void Execute()
            {
                // An executor without an algorithm does nothing when run.
                if (_Algorithm != null)
                {
                    _Algorithm.Execute(_Options, _Inputs, RemoteMonitor);
                }
            }

            /// <summary>
            /// Call the algorithme.
            /// </summary>
            /// <param name="unusedArgument">Unused argument of ThreadPool.Execute parameter.</param>
            public void Execute(object unusedArgument)
            {
                // This overload matches the WaitCallback signature so it can be queued on the
                // thread pool.
                Execute();
            }

            /// <summary>
            /// Get the LocalMonitor.
            /// </summary>
            public IVProgressMonitor LocalMonitor
            {
                get
                {
                    return _LocalMonitor;
                }
            }

            /// <summary>
            /// Get the Inputs.
            /// </summary>
            public NVNamedValues Inputs
            {
                get
                {
                    return _Inputs;
                }
            }

            /// <summary>
            /// Get the Options.
            /// </summary>
            public NVNamedValues Options
            {
                get
                {
                    return _Options;
                }
            }

            /// <summary>
            /// Get the RemoteMonitor.
            /// </summary>
            public IProgressUpdater RemoteMonitor
            {
                get
                {
                    return _RemoteMonitor;
                }
            }

            /// <summary>
            /// Contains the inputs to the call to Execute().
            /// </summary>
            private NVNamedValues _Inputs;

            /// <summary>
            /// Contains the options to the call to Execute().
            /// </summary>
            private NVNamedValues _Options;

            /// <summary>
            /// Contains the RemoteProgressMonitor for a call to Execute().
            /// </summary>
            private BasicRemoteProgressMonitor _RemoteMonitor;

            /// <summary>
            /// Contains the LocalProgressMonitor for a call to Execute().
            /// </summary>
            private IVProgressMonitor _LocalMonitor;

            /// <summary>
            /// Contains a reference to this AlgorithmBase.
            /// </summary>
            private AlgorithmBase _Algorithm;
        }
        #endregion AlgorithmExecutor

        /// <summary>
        /// Execute the algorithm synchronously.
        /// </summary>
        /// <param name="inputs">Requires: The inputs to the algorithm.</param>
        /// <param name="options"> Requires: The options to the algorithm.</param>
        /// <returns>Ensures: Returns the results.</returns>
        public NVNamedValues Execute(NVNamedValues inputs, NVNamedValues options)
        {
            // Runs on the calling thread. The local monitor is disposed once the result has been
            // read.
            AlgorithmExecutor executor = CreateAlgorithmExecutor(options, inputs);
            executor.Execute();
            using (IVProgressMonitor resultMonitor = executor.LocalMonitor)
            {
                // the presumption is that the monitor will be NVNamedValuesEx
                // if not, the cast will throw this type of exception
                return (NVNamedValues)resultMonitor.GetResult();
            }
        }

        /// <summary>
        /// Execute the algorithm asynchronously.
        /// </summary>
        /// <param name="inputs">Requires: The inputs to the algorithm.</param>
        /// <param name="options"> Requires: The options to the algorithm.</param>
        /// <returns>Ensures: Returns the ProgressMonitor to be used for monitoring the progress.</returns>
        public IVProgressMonitor ExecuteAsync(NVNamedValues inputs, NVNamedValues options)
        {
            AlgorithmExecutor executor = CreateAlgorithmExecutor(options, inputs);
            // The monitor is taken before queueing so it can be returned right away. On success,
            // the caller owns it and must dispose it.
            IVProgressMonitor monitor = executor.LocalMonitor;
            try
            {
                ThreadPool.QueueUserWorkItem(executor.Execute);
            }
            catch
            {
                monitor.Dispose();

                throw;
            }

            return monitor;
        }

        /// <summary>
        /// Override this to providate the UI for your algorithm. 
        /// </summary>
        public abstract NVRemotableServiceDescription RemotableServiceDescription
        { 
            get; 
        }

        /// <summary>
        /// Invoke Algorithm logic.
        /// Synchronous implementation, see Execute() method to understand asynchronous behavior.
        /// This method should perform the actual work of the algorithm including reporting
        /// progress using the progress and reporting status using the progress updater, and setting
        /// the results.
        /// </summary>
        /// <param name="options">Requires: options Ensures: options are stored in some application specific way</param>
        /// <param name="inputs">Requires: inputs Ensures: inputs are stored in some application specific way</param>
        /// <param name="progressUpdater">Requires/Ensures: progressUpdater and its reporters have been configured</param>
        protected abstract void Execute(
            NVNamedValues options,
            NVNamedValues inputs,
            IProgressUpdater progressUpdater);

        /// <summary>
        /// Request: None
        /// Ensures: Returns an identifier that uniquely identifies this item or null if there is no such identifier.
        /// </summary>
        /// <returns>Id that identifies this item.</returns>
        protected Identifier UniqueId
        {
            get
            {
                return _UniqueId;
            }
        }

        /// <summary>
        /// Helper method used in the Execute() method to construct an AlgorithmExecutor.
        /// </summary>
        /// <param name="options">Options to be pass to the algorithm in the Execute() method.</param>
        /// <param name="inputs">Inputs to be pass to the algorithm in the Execute() method.</param>
        /// <returns>Ensures: Returns the created AlgorithmExecutor.</returns>
        protected virtual AlgorithmExecutor CreateAlgorithmExecutor(
            NVNamedValues options,
            NVNamedValues inputs)
        {
            // Subclasses may override this to supply a specialized executor for both Execute and
            // ExecuteAsync.
            return new AlgorithmExecutor(options, inputs, this);
        }
    }
}
