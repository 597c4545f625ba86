using System;
using System.Configuration;
using System.Reflection;
using log4net;

using SelviZa.ApiFramework.Services;

using SelviZa.Exceptions;

using SelviZa.PrivateUtilities;

namespace SelviZa.ApiFramework.Servers
{
    /// <summary>
    /// Provides methods to manage the Alrinor services framework.
    /// </summary>
    public static class AlrinorServices
    {
        private static IAlrinorServicesWorker mWorker;
        private static readonly object mLock;

        private static IRRemotableServiceManager mRootManager;
        private static ILocalServiceManager mRootLocalManager;

        static AlrinorServices()
        {
            mLock = new object();
            // The worker type may come from the settings section; AlrinorServicesWorker is the
            // default. It is fixed for the life of the process.
            mWorker = (IAlrinorServicesWorker)WorkerFinder.GetWorker(typeof(ServersConfigurationSection).GetProperty("AlrinorServicesWorker"), "SelviZa.Services/settings", typeof(AlrinorServicesWorker));
        }

        /// <summary>
        /// Registers the specified handler for all exceptions.
        /// </summary>
        /// <value>The error handlers.</value>
        public static event EventHandler Error
        {
            add
            {
                // Forwarded to the worker, so what the event covers depends on the chosen worker.
                mWorker.Error += value;
            }
            remove
            {
                mWorker.Error -= value;
            }
        }

        /// <summary>
        /// Gets the 'top-level' remotable service manager, constructs it if neccesary. All subsequent calls will retrieve the cached one.
        /// </summary>
        public static IRRemotableServiceManager GetRemotableServiceManager()
        {
            // Double-checked: the outer test avoids locking once the manager exists, and the inner
            // test stops two threads from both building it.
            if (mRootManager == null)
            {
                lock (mLock)
                {
                    if (mRootManager == null)
                    {
                        mRootManager = mWorker.BuildServiceManager();
                    }
                }
            }
            return mRootManager;
        }

        /// <summary>
        /// Gets the 'top-level' local service manager, constructs it if neccesary. All subsequent calls will retrieve the cached one.
        /// </summary>
        public static ILocalServiceManager GetLocalServiceManager()
        {
            if (mRootLocalManager == null)
            {
                lock (mLock)
                {
                    if (mRootLocalManager == null)
                    {
                        mRootLocalManager = mWorker.BuildLocalServiceManager();
                    }
                }
            }
            return mRootLocalManager;
        }

        /// <summary>
        /// Initializes the remotable service managers from the appropriate application configuration section: (group='SelviZa.Services')
        /// </summary>
        /// <remarks>
        /// <para>This opens the current application configuration and falls back to Initialize(config, sharedConfiguration) to initialize the service managers.</para>
        /// </remarks>
        public static void Initialize()
        {
            // Each overload ends up opening a configuration and reading the worker's ConfigGroup
            // section group; if that group is absent, a null group is passed on.
            Initialize(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None), null);
        }

        public static void Initialize(SharedServiceConfiguration sharedConfiguration)
        {
            Initialize(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None), sharedConfiguration);
        }

        /// <summary>
        /// Initializes the remotable service managers using the specified user configuration level.
        /// </summary>
        /// <param name="userLevel">The user level.</param>
        public static void Initialize(ConfigurationUserLevel userLevel)
        {
            Initialize(ConfigurationManager.OpenExeConfiguration(userLevel), null);
        }

        public static void Initialize(ConfigurationUserLevel userLevel, SharedServiceConfiguration sharedConfiguration)
        {
            Initialize(ConfigurationManager.OpenExeConfiguration(userLevel), sharedConfiguration);
        }

        /// <summary>
        /// Initializes the remotable service managers using the specified configuration.
        /// </summary>
        public static void Initialize(Configuration config)
        {
            Initialize(config.GetSectionGroup(mWorker.ConfigGroup), null);
        }

        /// <summary>
        /// Initializes the specified config.
        /// </summary>
        /// <param name="config">The config.</param>
        /// <param name="sharedConfiguration">The shared configuration.</param>
        public static void Initialize(Configuration config, SharedServiceConfiguration sharedConfiguration)
        {
            Initialize(config.GetSectionGroup(mWorker.ConfigGroup), sharedConfiguration);
        }

        /// <summary>
        /// Initializes the remotable service managers using the specified configuration section group.
        /// </summary>
        public static void Initialize(ConfigurationSectionGroup group)
        {
            Initialize(group, null);
        }

        public static void Initialize(ConfigurationSectionGroup group, SharedServiceConfiguration sharedConfiguration)
        {
            lock (mLock)
            {
                // Plug-ins must be registered before either root manager is built; after that,
                // Initialize throws until Terminate resets both managers.
                if (mRootManager != null || mRootLocalManager != null)
                {
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.ManagerAlreadyStarted, new object[0]);
                }

                mWorker.Initialize(group, sharedConfiguration);
            }
        }

        /// <summary>
        /// Terminates all plugins and releases all resources associated with this service loader.
        /// </summary>
        public static void Terminate()
        {
            lock (mLock)
            {
                // Service Managers may need explicit disposal to clean up, since as they may have worker threads
                if (mRootManager != null)
                {
                    IDisposable disposableManager = mRootManager as IDisposable;
                    if (disposableManager != null)
                    {
                        disposableManager.Dispose();
                    }
                    mRootManager = null;
                }

                if (mRootLocalManager != null)
                {
                    IDisposable localDisposableManager = mRootLocalManager as IDisposable;
                    if (localDisposableManager != null)
                    {
                        localDisposableManager.Dispose();
                    }
                    mRootLocalManager = null;
                }

                // Clears every registration and built instance in ServiceTracker.
                mWorker.Terminate();
            }
        }
    }
}
