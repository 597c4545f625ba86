/*
 * Reads a configuration section group and registers each service it describes with ServiceTracker;
 * it also builds the root remotable and local service managers when asked. Initialize takes Lock
 * and calls InnerReadPlugIns, which walks the group and its subgroups through
 * InnerReadPlugInGroup. InnerAdd checks each element's implementation type before passing it to
 * ServiceTracker.Add. A handler attached through Error is added both here and to ServiceTracker,
 * so failures raised in either place reach it. The members are virtual, so a subclass can change
 * how groups are read or how managers are built.
 */
using System;
using System.Collections.Generic;

using System.Threading;
using System.Configuration;
using System.Reflection;

using SelviZa.ApiFramework.Core;

using SelviZa.ApiFramework.Services;

namespace SelviZa.ApiFramework.Servers
{
    /// <summary>
    /// The built-in worker for AlrinorServices.
    /// </summary>
    public class AlrinorServicesWorker : LoggingObject, IAlrinorServicesWorker
    {

        private object _Lock = new object();

        /// <summary>
        /// The empty delegate lets _ErrorHandlers be invoked without a null check, even before any
        /// handler is added or after all of them are removed.
        /// </summary>
        private EventHandler _ErrorHandlers = delegate
                                              {
                                              };

        public AlrinorServicesWorker() : base("SelviZa.ApiFramework.Servers.AlrinorServicesWorker")
        {
        }

        public event EventHandler Error
        {
            add
            {
                lock (Lock)
                {
                    _ErrorHandlers += value;
                }
                // ServiceTracker.Error is static, so this subscription is shared by the process
                // and outlives this instance; ServiceTracker takes its own lock, so the call sits
                // outside Lock.
                ServiceTracker.Error += value;
            }
            remove
            {
                lock (Lock)
                {
                    _ErrorHandlers -= value;
                }
                ServiceTracker.Error -= value;
            }
        }

        /// <summary>
        /// Builds the service manager for this worker.
        /// </summary>
        public virtual IRRemotableServiceManager BuildServiceManager()
        {
            return new RemotableServiceManager();
        }

        /// <summary>
        /// Builds the local service manager for this worker.
        /// </summary>
        public virtual ILocalServiceManager BuildLocalServiceManager()
        {
            return new LocalServiceManager();
        }

        /// <summary>
        /// Initializes this instance.
        /// </summary>
        /// <param name="group">The group.</param>
        public virtual void Initialize(ConfigurationSectionGroup group, SharedServiceConfiguration sharedConfiguration)
        {
            lock (Lock)
            {
                InnerReadPlugIns(group, sharedConfiguration);
            }
        }

        /// <summary>
        /// Gets the config group.
        /// </summary>
        /// <value>The config group.</value>
        public virtual string ConfigGroup
        {
            get
            {
                return "SelviZa.Services";
            }
        }

        protected EventHandler ErrorHandlers
        {
            get
            {
                return _ErrorHandlers;
            }
        }

        protected object Lock
        {
            get
            {
                return _Lock;
            }
        }

        /// <summary>
        /// Gets a value indicating whether, given a type for a top-level section, it is known how to process the section.
        /// </summary>
        /// <param name="sectionType">Type of the section.</param>
        /// <returns></returns>
        protected virtual bool IsKnownTopLevelSection(Type sectionType)
        {
            // With this default, a section reaching the check has already failed the element and
            // collection casts, so in practice only ServersConfigurationSection or a subclass
            // passes.
            return typeof(ServersConfigurationSection).IsAssignableFrom(sectionType) || typeof(IServiceConfigurationElement).IsAssignableFrom(sectionType) || typeof(IEnumerable<IServiceConfigurationElement>).IsAssignableFrom(sectionType);
        }

        public virtual void Terminate()
        {
            // Only the tracker's maps are cleared. Error handlers stay attached here and in
            // ServiceTracker.
            ServiceTracker.Clear();
        }

        protected virtual void InnerReadPlugIns(ConfigurationSectionGroup group, SharedServiceConfiguration sharedConfiguration)
        {
            // A missing services group is not an error: it is logged at Info level, nothing is
            // registered and no Error event is raised.
            if (group != null)
            {
                InnerReadPlugInGroup(group, true, sharedConfiguration);
            }
            else
            {
                Logger.Info(StringTable.NoServicesGroupFormat(ConfigGroup));
            }
        }

        /// <summary>
        /// Inner reader of plug-in groups.
        /// </summary>
        protected virtual void InnerReadPlugInGroup(ConfigurationSectionGroup group, bool isTopLevel, SharedServiceConfiguration sharedConfiguration)
        {
            Logger.Info(StringTable.LoadingServicesGroupFormat(group.SectionGroupName));
            // A section is either added as one element or enumerated and added element by element.
            // Anything else raises an error unless it sits in the top-level group and
            // IsKnownTopLevelSection accepts it. For example, a ServersConfigurationSection inside
            // a subgroup is reported as a bad section.
            foreach (ConfigurationSection section in group.Sections)
            {
                IServiceConfigurationElement plugInConfig = section as IServiceConfigurationElement;
                if (plugInConfig != null)
                {
                    InnerAdd(plugInConfig, sharedConfiguration);
                    continue;
                }

                IEnumerable<IServiceConfigurationElement> plugInConfigCollection = section as IEnumerable<IServiceConfigurationElement>;
                if (plugInConfigCollection != null)
                {
                    Logger.Info(StringTable.LoadingServicesCollectionFormat(section.SectionInformation.Name));
                    foreach (IServiceConfigurationElement config in plugInConfigCollection)
                    {
                        InnerAdd(config, sharedConfiguration);
                    }
                    continue;
                }

                // If not top-level or not a special node, log an error.
                if (!isTopLevel || !IsKnownTopLevelSection(section.GetType()))
                {
                    Logger.Error(StringTable.BadConfigSectionFormat(section.SectionInformation.Name, section.GetType().AssemblyQualifiedName));
                    _ErrorHandlers(this, new ServicesErrorEventArgs(StringTable.BadConfigSection, section.SectionInformation.Name, section.GetType().AssemblyQualifiedName));
                }
            }

            // Load all subgroups (by name: Mono's collection enumerates the names, not the groups)
            foreach (string childGroupName in group.SectionGroups.Keys)
            {
                // Subgroups are read depth-first, after the parent's own sections, with isTopLevel
                // false, so registration order follows that walk.
                InnerReadPlugInGroup(group.SectionGroups[childGroupName], false, sharedConfiguration);
            }

            Logger.Info(StringTable.DoneLoadingServicesGroupFormat(group.SectionGroupName));
        }

        /// <summary>
        /// Inner adder of plug-in.
        /// </summary>
        protected virtual void InnerAdd(IServiceConfigurationElement config, SharedServiceConfiguration sharedConfiguration)
        {
            // Get the implementation type, can we load it?
            Type implementationType = null;
            try
            {
                // Type.GetType returns null for a name it cannot find, which is handled below; the
                // catch covers names or assemblies that make it throw.
                implementationType = Type.GetType(config.ClassName);
            }
            catch (Exception e)
            {
                Logger.Error(StringTable.AssemblyLoadFailedFormat(config.UniqueId, config.ClassName), e);
                _ErrorHandlers(this, new ServicesErrorEventArgs(StringTable.AssemblyLoadFailed, config.UniqueId, config.ClassName));
                return;
            }

            if (implementationType == null)
            {
                Logger.Error(StringTable.PlugInTypeNotFoundFormat(config.UniqueId, config.ClassName));
                _ErrorHandlers(this, new ServicesErrorEventArgs(StringTable.PlugInTypeNotFound, config.UniqueId, config.ClassName));
                return;
            }

            // Do we have a proper interface supported
            if (!(typeof(IRRemotableService).IsAssignableFrom(implementationType)) && !(typeof(ILocalService).IsAssignableFrom(implementationType)))
            {
                // A type that implements neither service interface is rejected here and never
                // reaches ServiceTracker.
                Logger.Error(StringTable.NoServiceInterfaceFormat(config.ClassName, config.UniqueId));
                _ErrorHandlers(this, new ServicesErrorEventArgs(StringTable.NoServiceInterface, config.ClassName, config.UniqueId));
                return;
            }

            string id = config.UniqueId;
            // The suffix applies only to remotable types. A type that implements both interfaces
            // also gets the suffixed id, and ServiceTracker then maps its local interfaces to that
            // id as well.
            if (sharedConfiguration != null && sharedConfiguration.RemotableServiceIdSuffix != null && typeof(IRRemotableService).IsAssignableFrom(implementationType))
            {
                // The id is built from the escaped UniqueId, then the separator constant, then the
                // escaped suffix, so equal UniqueIds with different suffixes register as different
                // ids.
                id = new Identifier(config.UniqueId).EscapedForm + ServersConstants.RemotableIdSuffixSeparator + sharedConfiguration.RemotableServiceIdSuffix.EscapedForm;
            }

            // This is set on the element before registration because ServiceTracker later passes
            // the same element to the service constructor.
            config.SharedConfiguration = sharedConfiguration;
            // Add can still reject the entry (no (Identifier, ConfigurationElement) constructor,
            // or a duplicate id). Duplicates are detected using the final, possibly suffixed, id.
            ServiceTracker.Add((Identifier)id, (ConfigurationElement)config, implementationType);
        }
    }
}
