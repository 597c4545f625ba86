/*
 * Exposes URL path aliases remotely by forwarding every list, lookup, add and remove call to a
 * local IUrlPathAliasService. That local service is looked up through the local service manager
 * each time it is used, and nothing is cached. The class adds its own alias synthesis, which
 * builds names from a per-instance random prefix and a locked counter, then registers each name
 * through the same forwarded Add.
 */
using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Servers;
using SelviZa.ApiFramework.Services;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.Codecs.Framework;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Net.Sockets;

namespace SelviZa.CycloneServerExtensions
{
    /// <summary>
    /// A data management service that allows remoting of the <see cref="IUrlPathAliasService"/>
    /// </summary>
    public class RemoteUrlPathAliasService : DataManagementService, IRRemoteUrlPathAliasService
    {
        #region Remotable Local Service Meta Data
        private static readonly ICollection<IGenericFormatDescription> _Formats = new List<IGenericFormatDescription>();
        private static readonly NVImplementationIdentifier _ImplementationId =
            new NVImplementationIdentifier()
            {
                ImplementationTypeName = (Identifier)"SelviZa.ObjectDatabase.Remote.Server.RemoteUrlPathAliasService",
                ImplementationVersion = (Identifier)"7.4.1.3087"
            };
        #endregion

        /// <summary>
        /// Drawn once in the constructor and placed in every synthesized alias, so aliases from
        /// different instances differ unless their random values happen to match.
        /// </summary>
        private readonly int _RandomAliasPrefix;

        /// <summary>
        /// Takes the first service the factory lists. It throws IllegalStateException when there is
        /// no factory for IUrlPathAliasService or the factory lists no services.
        /// </summary>
        private static IUrlPathAliasService LocalUrlPathAliasService
        {
            get
            {
                var localServiceFactory = AlrinorServices.GetLocalServiceManager().GetLocalServiceFactory(typeof(IUrlPathAliasService));
                if (localServiceFactory == null)
                    throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.FailedToFindLocalMgr);
                // The loop body returns on its first pass, so execution reaches the final throw
                // only when the factory lists no services.
                foreach (var localSvc in localServiceFactory.AvailableLocalServices)
                {
                    return (IUrlPathAliasService)localServiceFactory.GetLocalServiceById(localSvc.UniqueId);
                }
                throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.FailedToFindLocalMgr);
            }
        }

        public RemoteUrlPathAliasService(Identifier uniqueId, ConfigurationElement configuration) :
            base(uniqueId, configuration, _Formats, _ImplementationId, describer)
        {
            _RandomAliasPrefix = new Random().Next();
        }

        /// <summary>
        /// Counter for synthesized aliases; it is instance state guarded by _SyntheticAliasLock.
        /// </summary>
        private int _NextSyntheticAliasNumber = 1;
        /// <summary>
        /// Makes the read-and-increment of the counter and the free-check-then-Add step atomic
        /// among SynthesizeAlias calls on this instance. Direct Add and Remove calls do not take
        /// this lock.
        /// </summary>
        private readonly object _SyntheticAliasLock = new object();

        #region IUrlPathAliasService Members

        public IEnumerable<KeyValuePair<Identifier, string>> PathAliases
        {
            get { return LocalUrlPathAliasService.PathAliases; }
        }

        public string PathFor(Identifier alias)
        {
            return LocalUrlPathAliasService.PathFor(alias);
        }

        #endregion

        #region IUrlPathAliasClientSideService Members

        public void Add(Identifier alias, string path)
        {
            LocalUrlPathAliasService.Add(alias, path);
        }

        public void Remove(Identifier alias)
        {
            LocalUrlPathAliasService.Remove(alias);
        }

        /// <summary>
        /// With prefix 12345 and counter 1, this tries "Synthetic12345_1" and leaves the counter at
        /// 2. If PathFor already returns a path for that name, it throws and does not try another
        /// number.
        /// </summary>
        public Identifier SynthesizeAlias(string path)
        {
            lock (_SyntheticAliasLock)
            {
                // The counter advances even when the name turns out to be taken, so the next call
                // tries the following number.
                var alias = (Identifier)("Synthetic" + _RandomAliasPrefix + "_" + (_NextSyntheticAliasNumber++));
                if (PathFor(alias) == null)
                {
                    Add(alias, path);
                    return alias;
                }
                throw SyroNo<IllegalStateException>.ConstructFromResource(StringTable.FailedToAllocateAlias);
            }
        }
        #endregion

        #region ImplementationDescriber

        /// <summary>
        /// A static field, so it is already set when the constructor passes it to the base class.
        /// </summary>
        private static ImplementationDescriber describer = () => "SelviZa Server URL Alias Manager";

        #endregion
    }
}
