using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Globalization;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Services;

using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;


namespace SelviZa.ApiFramework.Servers
{
    /// <summary>
    /// Track the list of available RemotableServices.
    /// </summary>
    internal static class ServiceTracker
    {
        /// <summary>
        /// Guards every map and the handler delegate below; all reads and writes of the tracker's
        /// state go through it.
        /// </summary>
        private static object _Lock = new object();

        private static readonly ServiceTrackerLogger _Logger = new ServiceTrackerLogger();

        /// <summary>
        /// Subscriptions are taken under the lock because the delegate is rebuilt on each add or
        /// remove and raised from several methods.
        /// </summary>
        public static event EventHandler Error
        {
            add
            {
                lock (_Lock)
                {
                    _ErrorHandlers += value;
                }
            }
            remove
            {
                lock (_Lock)
                {
                    _ErrorHandlers -= value;
                }
            }
        }

        /// <summary>
        /// Return all of the Remotable service interfaces.
        /// </summary>
        public static System.Collections.Generic.ICollection<TypeInfo> RemoteServiceInterfaces
        {
            get
            {
                // Builds a new collection from the keys on each call, so callers cannot change the
                // map; like the getters below, it reads the map under the lock.
                lock (_Lock)
                {
                    return (System.Collections.Generic.ICollection<TypeInfo>)ValueTypeCollectionBuilder.CreateCollection(TypeInfoFactory.GetTypeInfo(typeof(System.Collections.Generic.ICollection<TypeInfo>)), _TypeInfoToUniqueIdMap.Keys);
                }
            }
        }

        /// <summary>
        /// Returns all of the local service interfaces.
        /// </summary>
        public static System.Collections.Generic.ICollection<Type> LocalServiceInterfaces
        {
            get
            {
                // Returns a copy of the keys; later registrations do not show up in a list already
                // handed out.
                lock (_Lock)
                {
                    return new List<Type>(_TypeToUniqueIdMap.Keys);
                }
            }
        }

        /// <summary>
        /// Return all of the unique ID strings which correspond to the specified remotable service interface.
        /// </summary>
        public static OrderedIdentifiers GetUniqueIdsOfTypeInfo(TypeInfo type)
        {
            OrderedIdentifiers ids = null;
            lock (_Lock)
            {
                // Returns null when the interface has no registered ids; a found list is cloned so
                // callers cannot change the tracker's own list.
                if (_TypeInfoToUniqueIdMap.TryGetValue(type, out ids))
                {
                    ids = (OrderedIdentifiers)(ids.Clone());
                }
                return ids;
            }
        }

        /// <summary>
        /// Return all of the unique ID strings which correspond to the specified local service interface.
        /// </summary>
        public static OrderedIdentifiers GetUniqueIdsOfType(Type type)
        {
            OrderedIdentifiers ids = null;
            lock (_Lock)
            {
                // Same rule as for remotable interfaces: null when unknown, otherwise a clone.
                if (_TypeToUniqueIdMap.TryGetValue(type, out ids))
                {
                    ids = (OrderedIdentifiers)(ids.Clone());
                }
                return ids;
            }
        }

        /// <summary>
        /// Return the plug-in implementation object with the specified unique ID.
        /// </summary>
        public static object GetServiceById(Identifier uniqueId)
        {
            object ans = null;
            lock (_Lock)
            {
                // Instances are built once per id and then reused from this map.
                if (_UniqueIdServiceMap.TryGetValue(uniqueId, out ans))
                {
                    return ans;
                }

                ConfigData config = null;
                // An id never passed to Add leaves ans null, so null means either an unknown id or
                // a failed construction.
                if (_UniqueIdConfigMap.TryGetValue(uniqueId, out config))
                {
                    // The config data holds the plugin ctor param, go make an instance and map its ID
                    ans = ConstructPlugIn(uniqueId, config.Config, config.Ctor);
                    _UniqueIdServiceMap[uniqueId] = ans;
                }
                return ans;
            }
        }

        private static readonly object[] _EmptyArgs = new object[0];

        /// <summary>
        /// Every plug-in must have a public constructor taking exactly (Identifier,
        /// ConfigurationElement); Add rejects types without one.
        /// </summary>
        private static readonly Type[] _CtorParams = new Type[]{typeof(Identifier), typeof(ConfigurationElement)};

        /// <summary>
        /// Add an implementation object of the specified type to the tracker and assign it the specified unique ID string.
        /// </summary>
        /// <param name="uniqueId">the unique ID string to assign</param>
        /// <param name="config">the config to pass to the constructor</param>
        /// <param name="implementationType">the service implementation object type</param>
        public static void Add(Identifier uniqueId, ConfigurationElement config, Type implementationType)
        {
            // Registration only records the constructor and config; the instance is built on first
            // GetServiceById.
            Logger.Info(StringTable.RegisteringServiceFormat(uniqueId, implementationType));

            // Record type to ID key mappings
            ConstructorInfo ctor = implementationType.GetConstructor(_CtorParams);

            // Checked before taking the lock, so a type without the required constructor is
            // reported and never registered under any id.
            if (ctor == null)
            {
                Logger.Error(StringTable.ConstructorNotFoundFormat(Logger.Culture, uniqueId, implementationType.FullName));
                _ErrorHandlers(typeof(ServiceTracker), new ServicesErrorEventArgs(StringTable.ConstructorNotFound, uniqueId, implementationType.FullName));
                return;
            }

            lock (_Lock)
            {
                // Only allow one entry per ID
                if (_UniqueIdConfigMap.ContainsKey(uniqueId))
                {
                    Logger.Error(StringTable.MultiplePlugInsWithNameFormat(Logger.Culture, uniqueId));
                    _ErrorHandlers(typeof(ServiceTracker), new ServicesErrorEventArgs(StringTable.MultiplePlugInsWithName, uniqueId));
                    return;
                }

                _UniqueIdConfigMap[uniqueId] = new ConfigData(config, ctor);

                Type[] interfaces = implementationType.GetInterfaces();
                for (int i = 0; i < interfaces.Length; i++)
                {
                    // An interface that derives from both service kinds is mapped only as local.
                    if (typeof(IRRemotableService).IsAssignableFrom(interfaces[i]) && !typeof(ILocalService).IsAssignableFrom(interfaces[i]))
                    {
                        OrderedIdentifiers ids = null;
                        // If no TypeInfo can be made for an interface, that interface is skipped
                        // without a report; the id stays registered through its other interfaces.
                        try
                        {
                            TypeInfo ifaceTypeInfo = TypeInfoFactory.GetTypeInfo(interfaces[i]);

                            if (!_TypeInfoToUniqueIdMap.TryGetValue(ifaceTypeInfo, out ids))
                            {
                                ids = new OrderedIdentifiers();
                                _TypeInfoToUniqueIdMap[ifaceTypeInfo] = ids;
                            }
                            // Ids are appended in registration order, so the first plug-in added
                            // for an interface comes first in its list.
                            ids.Add(uniqueId);
                        }
                        catch (Exception) {}
                    }
                    else if (typeof(ILocalService).IsAssignableFrom(interfaces[i]))
                    {
                        OrderedIdentifiers ids = null;
                        if (!_TypeToUniqueIdMap.TryGetValue(interfaces[i], out ids))
                        {
                            ids = new OrderedIdentifiers();
                            _TypeToUniqueIdMap[interfaces[i]] = ids;
                        }
                        ids.Add(uniqueId);
                    }
                }
            }
        }

        /// <summary>
        /// Asks for the plug-in by type and unique config ID.
        /// </summary>
        private static object ConstructPlugIn(Identifier uniqueId, ConfigurationElement configData, ConstructorInfo ctor)
        {
            // If this fails, message an error
            object plugIn = null;
            try
            {
                // The argument order must match _CtorParams.
                plugIn = ctor.Invoke(new object[]{uniqueId, configData});
                Logger.Info(StringTable.ConstructedServiceFormat(uniqueId));
            }
            catch (Exception e)
            {
                Logger.Error(StringTable.PlugInConstructionFailedFormat(uniqueId), e);
                _ErrorHandlers(typeof(ServiceTracker), new ServicesErrorEventArgs(StringTable.PlugInConstructionFailed, uniqueId));
            }
            return plugIn;
        }

        /// <summary>
        /// Clear all registered data.
        /// </summary>
        public static void Clear()
        {
            // Drops built instances as well without disposing them; after this, ids can be
            // registered again.
            lock (_Lock)
            {
                _TypeInfoToUniqueIdMap.Clear();
                _TypeToUniqueIdMap.Clear();
                _UniqueIdServiceMap.Clear();
                _UniqueIdConfigMap.Clear();
            }
        }

        /// <summary>
        /// Map of unique IDs to plugin objects, set on constructing a plugin.
        /// </summary>
        private static IDictionary<Identifier, object> _UniqueIdServiceMap = new Dictionary<Identifier, object>();

        /// <summary>
        /// Starts as an empty delegate so raising it with no subscribers does not throw.
        /// </summary>
        private static EventHandler _ErrorHandlers = delegate
                                                     {
                                                     };

        private static IDictionary<TypeInfo, OrderedIdentifiers> _TypeInfoToUniqueIdMap = new Dictionary<TypeInfo, OrderedIdentifiers>();

        private static IDictionary<Type, OrderedIdentifiers> _TypeToUniqueIdMap = new Dictionary<Type, OrderedIdentifiers>();

        private static IDictionary<Identifier, ConfigData> _UniqueIdConfigMap = new Dictionary<Identifier, ConfigData>();

        private static ServiceTrackerLogger Logger
        {
            get
            {
                return _Logger;
            }
        }

        /// <summary>
        /// Logger facade for ServiceTracker.
        /// </summary>
        private class ServiceTrackerLogger : LoggingObject
        {
            /// <summary>
            /// The log4net logger name is fixed here, independent of the namespace this class lives
            /// in.
            /// </summary>
            public ServiceTrackerLogger() : base("SelviZa.ApiFramework.PlugIns.Servers.ServiceTracker")
            {
            }

            /// <summary>
            /// Culture used to format the error messages passed to log4net.
            /// </summary>
            public CultureInfo Culture
            {
                get
                {
                    return LogCulture;
                }
            }

            public void Info(string message)
            {
                Logger.Info(message);
            }

            public void Error(string message)
            {
                Logger.Error(message);
            }

            public void Error(string message, Exception e)
            {
                Logger.Error(message, e);
            }
        }

        /// <summary>
        /// Simple data for map entry for plugins
        /// </summary>
        private class ConfigData
        {
            /// <summary>
            /// Holds what is needed to build a plug-in later: its config element and the
            /// constructor checked during Add.
            /// </summary>
            public ConfigData(ConfigurationElement config, ConstructorInfo ctor)
            {
                _Config = config;
                _Ctor = ctor;
            }

            public ConfigurationElement Config
            {
                get
                {
                    return _Config;
                }
            }

            public ConstructorInfo Ctor
            {
                get
                {
                    return _Ctor;
                }
            }

            private ConfigurationElement _Config;

            private ConstructorInfo _Ctor;
        }
    }
}
