using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.DataManagement.Utilities;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Services.Utilities;
using SelviZa.Exceptions;
using SelviZa.PrivateUtilities;

using FormatLocationPattern = SelviZa.PrivateUtilities.FormatLocationPattern;

namespace SelviZa.ApiFramework.Properties.Utilities
{
	/// <summary>
	/// Policies for choosing components for resources.
	/// </summary>
	public class PropertyPolicy : IFilteredPropertyPolicy
	{
		/// <summary>
		/// Used wherever a caller passes no filter, so every matching service is accepted and the
		/// filter delegates can be called without null checks.
		/// </summary>
		private static readonly RemotableServiceFilter								_PassThrough	=
			delegate(IRRemotableService toCheck)
				{
					return true;
				};

		/// <summary>
		/// Fixed at construction; every method that tries a list of services goes through it.
		/// </summary>
		private readonly DataManagementServicesCaller								_ServicesCaller;

		/// <summary>
		/// Constructs a default protocol.
		/// </summary>
		public PropertyPolicy()
			: this(new DataManagementServicesCaller()) {
		}

		/// <summary>
		/// Constructs a default protocol.
		/// </summary>
		protected PropertyPolicy(DataManagementServicesCaller servicesCaller) {
			_ServicesCaller =
				servicesCaller;
		}

		/// <summary>
		/// Derives the location url from the location string.
		/// </summary>
		protected virtual Identifier ToLocationUrl(string location) {
			return (Identifier) UrlFileName.FileNameToAbsoluteUrl(location);
		}

		/// <summary>
		/// Opens a file from a named location.
		/// </summary>
		/// <exception cref="FileMissingException">Thrown because the location was not found on disk.</exception>
		public virtual IRPropertyContainer Open(string location) {
			return Open(location, null, null);
		}

		/// <summary>
		/// Opens a file from a named location.
		/// </summary>
		/// <exception cref="FileMissingException">Thrown because the location was not found on disk.</exception>
		public virtual IRPropertyContainer Open(string location, NVElementaryNamedValues hints) {
			return Open(location, hints, null);
		}

		/// <summary>
		/// Deletes the container(s) known by this location identifier.
		/// </summary>
		/// <remarks>The persistent storage <i>may</i> contain more than one container if there are
		/// multiple components that can read from or write to this location.</remarks>
		/// <exception cref="FileMissingException">Thrown because the deleter was not able to delete the
		/// file it was intended to delete.</exception>
        public virtual void Delete(string location)
        {
            // Checked before conversion, since the URL helper would otherwise receive null.
            if (location == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "location");
            }

            Identifier locationUrl =
                ToLocationUrl(location);

            IList<IRLocatedDeleter> deleters =
                GetDeleters(locationUrl);

            // With no deleter able to write the location, the open-failure resource text is reused
            // for the error.
            if (deleters.Count == 0)
            {
                throw SyroNo<NoServiceAvailableException>.ConstructFromResource(
                    StringTable.NoComponentForOpen, location);
            }

			// The deleters are called through the services caller, which tries them in list order.
			Delete(locationUrl, deleters);
        }

		/// <summary>
		/// Opens a file from a named location.
		/// </summary>
		/// <exception cref="FileMissingException">Thrown because the location was not found on disk.</exception>
		public virtual IRPropertyContainer Open(string location, NVElementaryNamedValues hints, RemotableServiceFilter readerFilter) {
            if (location == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "location");
			}

			// A null filter means no filtering, so the pass-through filter is put in its place.
			if (readerFilter == null) {
				readerFilter =
					_PassThrough;
			}

			Identifier locationUrl =
				ToLocationUrl(location);

			IList<IRReader>	readers =
				GetReaders(locationUrl, readerFilter);

            // Every reader was either unmatched for the URL or rejected by the filter; the
            // location is included in the message.
            if (readers.Count == 0)
            {
                throw SyroNo<NoServiceAvailableException>.ConstructFromResource(
                    StringTable.NoComponentForOpen, location);
            }

			// Readers are tried in the order PrioritizeReaders returned, and the first successful
			// read gives the result.
			return Read(locationUrl, readers, hints);
		}

		/// <summary>
		/// Saves the container's contents to a file.
		/// </summary>
		/// <returns>A container representing the aysynchronously running or completely finished translation task
		/// that is storing the contents.</returns>
		/// <exception cref="NotSupportedException">Thrown because the writers that this policy selected
		/// did not support this operation.</exception>
		/// <exception cref="InvalidOperationException">Thrown because the writers had a problem at the time
		/// this operation was requested of them.</exception>
		/// <exception cref="NotSupportedException">Thrown because none of the available writer
		/// services could write to the requested location.</exception>
		public MutableTypes.NVRunningTranslation SaveAs(IRPropertyContainer source, ICollection<FieldDescription> requiredFields, string location, NVNamedValues options) {
			return SaveAs(source, requiredFields, location, options, null);
		}

		/// <summary>
		/// Saves the container's contents to a file.
		/// </summary>
		/// <param name="source">The container to translate.</param>
		/// <param name="requiredFields">The fields of primitive values that must be present in the
		/// output <c>IRMutablePropertyContainer</c>.  The translator will try to fill in these fields as best it
		/// can based on the input container.</param>
		/// <param name="location">A representation of how to find and store the file.</param>
		/// <param name="options">The named value options used to control this operation.  This may be null.</param>
		/// <param name="propertyWriterFactoryFilter">A delegate that can control the operation of attached services.
		/// The translation policy will only consider the property writer factories that make it past this filter.  If no
		/// filter is specified, no filtering will be applied.</param>
		/// <exception cref="ArgumentException">Thrown if the type field type variety fields for the required fields of
		/// the destination container are not used according to the conditions of the container.</exception>
		/// <exception cref="ServiceStateException">Thrown because one of the translators had problems at 
		/// the time this operation was requested of it.</exception>
		/// <returns>A container representing the aysynchronously running or completely finished translation task
		/// that is storing the contents.</returns>
		/// <exception cref="NotSupportedException">Thrown because the writers that this policy selected
		/// did not support this operation.</exception>
		/// <exception cref="InvalidOperationException">Thrown because the writers had a problem at the time
		/// this operation was requested of them.</exception>
		/// <exception cref="NotSupportedException">Thrown because none of the available writer
		/// services could write to the requested location.</exception>
		/// <exception cref="FileMissingException">Thrown because the writer could not find the underlying
		/// file to which it intended to write.</exception>
		public virtual MutableTypes.NVRunningTranslation SaveAs(IRPropertyContainer source,
			ICollection<FieldDescription> requiredFields, string location,
			NVNamedValues options,
			RemotableServiceFilter propertyWriterFactoryFilter) {
            if (location == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "location");
            }

			if (source == null) {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "source");
			}

			// A null filter is replaced so that GetPropertyTranslators can call it directly.
			if (propertyWriterFactoryFilter == null) {
				propertyWriterFactoryFilter		= _PassThrough;
			}

			Identifier locationUrl =
				ToLocationUrl(location);
			
			// Translators, not writer factories, are selected for a save, matched on the source
			// type and the location.
			IList<IRPropertyTranslator>	translators =
				GetPropertyTranslators(source.PropertyType, locationUrl, propertyWriterFactoryFilter);

            // No translator could write this type to this location, so nothing is attempted.
            if (translators.Count == 0)
            {
                throw SyroNo<NoServiceAvailableException>.ConstructFromResource(
                    StringTable.NoComponentForSave);
            }

			MutableTypes.NVRunningTranslation	result
				= Translate(source, locationUrl, requiredFields, options, translators);

			return result;
		}

		/// <summary>
		/// Creates an output container of the desired type for the output location.
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown because the writers that this policy
		/// selected did not support this operation.</exception>
		/// <exception cref="InvalidOperationException">Thrown because the writers had a problem at
		/// the time this operation was requested of them."</exception>
		/// <exception cref="NotSupportedException">Thrown because none of the available writer
		/// services could write to the requested location.</exception>
		/// <exception cref="ArgumentException">Thrown because the types and field type
		/// variety fields assigned to this instance were not used according to the conditions
		/// of the container.</exception>
		public virtual MutableTypes.IRPropertyWriter CreateWriter(string location, TypeInfo sourceType) {
			return CreateWriter(location, sourceType, null);
		}

		/// <summary>
		/// Creates an output container of the desired type for the output location.
		/// </summary>
		/// <exception cref="NotSupportedException">Thrown because the writers that this policy
		/// selected did not support this operation.</exception>
		/// <exception cref="InvalidOperationException">Thrown because the writers had a problem at
		/// the time this operation was requested of them."</exception>
		/// <exception cref="NotSupportedException">Thrown because none of the available writer
		/// services could write to the requested location.</exception>
		/// <exception cref="ArgumentException">Thrown because the types and field type
		/// variety fields assigned to this instance were not used according to the conditions
		/// of the container.</exception>
		public virtual MutableTypes.IRPropertyWriter CreateWriter(string location, TypeInfo sourceType,
			RemotableServiceFilter propertyWriterFactoryFilter) {
			// location and sourceType are both needed: the first to match services, the second for
			// the type check and for the writer's fields.
			if (location == null) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("location");
			}

			if (sourceType == null) {
				throw NullArgumentExceptionFactory.ConstructFromArgumentName("sourceType");
			}

			if (propertyWriterFactoryFilter == null) {
				propertyWriterFactoryFilter = _PassThrough;
			}

			Identifier locationUrl =
				ToLocationUrl(location);
			
			IList<IRPropertyWriterFactory>	factories
				= GetPropertyWriterFactories(sourceType, locationUrl, propertyWriterFactoryFilter);

            // No writer factory accepted the type and location after filtering.
            if (factories.Count == 0)
            {
                throw SyroNo<NoServiceAvailableException>.ConstructFromResource(
                    StringTable.NoComponentForSave);
            }
			
			// The writer is set up to need every field of sourceType.
			return CreateWriter(locationUrl, sourceType, factories);
		}

		/// <summary>
		/// Creates a new query based on a source container, optional filter, and optional constraints.
		/// </summary>
		/// <param name="source">The container to query against.</param>
		/// <param name="filter">The filter to apply to the query, or null if no filter is to be applied.</param>
		/// <param name="constraints">The runtime constraints to apply to the query, or null if no such
		/// constraints are to be applied.</param>
		/// <exception cref="NotSupportedException">Thrown if there is no service aavailable that can process these inputs.</exception>
		/// <exception cref="ArgumentException">Thrown if the source container is not valid,
		/// or if a filter member is not valid for the container, or if an external
		/// constraint member is bound to the queried container or non of its group peers.</exception>
		/// <returns>A query.</returns>
		/// <remarks>
		/// <para>After creating the query, you may refine it with additional 
		/// filtering or constraints by calling the associated methods on <see cref="IRQuery"/>, 
		/// or chose to invoke it as is.  If you need more control over the result container,
		/// you may call <see cref="IRQueryFactory.Create(IRPropertyContainer,NVVarArray,NVNamedValues,NVNamedValues)" /> on
		/// one of the query factories that this implementation generates in an attempt to
		/// service a query request.</para>
		/// </remarks>
		public virtual IRQuery CreateQuery(IRPropertyContainer source, IFilterBuilder filter, IConstraintBuilder constraints) {
			return CreateQuery(source, filter, constraints, null);
		}

		/// <summary>
		/// Creates a new query based on a source container, optional filter, and optional constraints.
		/// </summary>
		/// <param name="source">The container to query against.</param>
		/// <param name="filter">The filter to apply to the query, or null if no filter is to be applied.</param>
		/// <param name="constraints">The runtime constraints to apply to the query, or null if no such
		/// constraints are to be applied.</param>
		/// <param name="queryFactoryFilter">A delegate that can control the operation of attached services.
		/// The query policy will only consider the query factories that make it past this filter.  If no
		/// filter is specified, no filtering will be applied.</param>
		/// <exception cref="NotSupportedException">Thrown if there is no service aavailable that can process these inputs.</exception>
		/// <exception cref="ArgumentException">Thrown if the source container is not valid,
		/// or if a filter member is not valid for the container, or if an external
		/// constraint member is bound to the queried container or non of its group peers.</exception>
		/// <returns>A query.</returns>
		/// <remarks>
		/// <para>After creating the query, you may refine it with additional 
		/// filtering or constraints by calling the associated methods on <see cref="IRQuery"/>, 
		/// or chose to invoke it as is.  If you need more control over the result container,
		/// you may call <see cref="IRQueryFactory.Create(IRPropertyContainer,NVVarArray,NVNamedValues,NVNamedValues)" /> on
		/// one of the query factories that this implementation generates in an attempt to
		/// service a query request.</para>
		/// </remarks>
		public virtual IRQuery CreateQuery(IRPropertyContainer source, IFilterBuilder filter,
			IConstraintBuilder constraints, RemotableServiceFilter queryFactoryFilter) {
            // Only the source is required; filter and constraints may be null and are then not
            // applied.
            if (source == null) {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName("source");
            }

			if (queryFactoryFilter == null) {
				queryFactoryFilter = _PassThrough;
			}

			IList<IRQueryFactory> factories
				= GetQueryFactories(source, queryFactoryFilter);

            // Covers both a source with no implementation type and one whose implementation no
            // factory supports.
            if (factories.Count == 0)
            {
                throw SyroNo<NoServiceAvailableException>.ConstructFromResource(
                    StringTable.NoComponentForQuery);
			}

			// The builders are turned into values only when given, so a null builder leaves the
			// query unfiltered or unconstrained.
			NVFilter						externalFilter		= null;

			if (filter != null) {
				externalFilter		= filter.ToNVFilter();
			}

			NVElementaryNamedValues			externalConstraints	= null;

			if (constraints != null) {
				externalConstraints	= constraints.ToNVConstraint();
			}

			// The result fields are always every field of the source's type.
			return CreateQuery(source, source.PropertyType.Fields, externalFilter, externalConstraints, factories);
		}

		/// <summary>
		/// Selects all possible readers.
		/// </summary>
		/// <param name="locationUrl"></param>
		/// <param name="readerFilter"></param>
		protected virtual IList<IRReader> GetReaders(Identifier locationUrl, RemotableServiceFilter readerFilter) {
			List<IRReader>				result			= new List<IRReader>();

			// A null factory means no reader service is registered, and the empty list leads to
			// the no-component error in Open.
			IRRemotableServiceFactory	readerFactory =
                ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(
                    TypeInfoFactory.GetTypeInfo(typeof(IRReader)));

            if (readerFactory == null)
            {
                return result;
            }

            IList<NVRemotableServiceDescription> readerDescriptions =
                readerFactory.AvailableRemotableServices;

            foreach (NVRemotableServiceDescription rDescript in readerDescriptions)
			{
				NVDataManagementServiceDescription	dm	=
					rDescript as NVDataManagementServiceDescription;

				// Only data management descriptions carry the format data the read match needs;
				// others are skipped.
				if (dm != null
					&& ServiceStringMatcher.IsComponentReadMatch(locationUrl, dm)
					) {
					// The reader is fetched before the filter runs, because the filter inspects
					// the service itself.
					IRReader				reader	= (IRReader) readerFactory.GetRemotableServiceById(dm.UniqueId);

					if (readerFilter(reader)) {
						result.Add(reader);
					}
				}
			}

			// Filtering comes before prioritizing, so the prioritizer sees only accepted readers.
			return PrioritizeReaders(locationUrl, result);
		}

        /// <summary>
        /// Selects deleters that can write the location. No type is checked and no filter is
        /// applied, so every matching deleter is called.
        /// </summary>
        protected virtual IList<IRLocatedDeleter> GetDeleters(Identifier locationUrl)
        {
            List<IRLocatedDeleter> result = new List<IRLocatedDeleter>();

            IRRemotableServiceFactory deleterFactory =
                ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(
                    TypeInfoFactory.GetTypeInfo(typeof(IRLocatedDeleter)));

            if (deleterFactory == null)
            {
                return result;
            }

            IList<NVRemotableServiceDescription> writerDescriptions =
                deleterFactory.AvailableRemotableServices;

            foreach (NVRemotableServiceDescription wDescript in writerDescriptions)
            {
                NVDataManagementServiceDescription dm =
                    wDescript as NVDataManagementServiceDescription;

                // The write match is used, because removing a file needs the same access as
                // writing it.
                if (dm != null
                   && ServiceStringMatcher.IsComponentWriteMatch(locationUrl, dm, null)
                   )
                {
                    IRLocatedDeleter deleter = (IRLocatedDeleter)deleterFactory.GetRemotableServiceById(dm.UniqueId);

                    result.Add(deleter);
                }
            }

            return result;
        }

		/// <summary>
		/// Selects all possible writers.
		/// </summary>
		/// <param name="sourceType"></param>
		/// <param name="locationUrl"></param>
		/// <param name="propertyWriterFactoryFilter"></param>
		protected virtual IList<IRPropertyWriterFactory> GetPropertyWriterFactories(TypeInfo sourceType,
			Identifier locationUrl, RemotableServiceFilter propertyWriterFactoryFilter) {
			// Writer factories that can write sourceType to the location, filtered and then
			// prioritized.
			List<IRPropertyWriterFactory>
				result									= new List<IRPropertyWriterFactory>();

			IRRemotableServiceFactory	propertyWriterFactory	=
				ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRPropertyWriterFactory)));

			if (propertyWriterFactory == null) {
				return result;
			}
			
			IList<NVRemotableServiceDescription> descriptions =
				propertyWriterFactory.AvailableRemotableServices;

			foreach (NVRemotableServiceDescription description in descriptions) {
				NVDataManagementServiceDescription	dm	=
					description as NVDataManagementServiceDescription;

				if (dm != null) {
					// The type argument makes the match depend on the stored type as well as the
					// location.
					if (ServiceStringMatcher.IsComponentWriteMatch(locationUrl, dm, sourceType)) {
						IRPropertyWriterFactory	factory = (IRPropertyWriterFactory) propertyWriterFactory.GetRemotableServiceById(dm.UniqueId);

						if (propertyWriterFactoryFilter(factory)) {
							result.Add(factory);
						}
					}
				}
			}

			return PrioritizeWriters(sourceType, locationUrl, result);
		}

		/// <summary>
		/// Selects all possible translators.
		/// </summary>
		/// <param name="sourceType"></param>
		/// <param name="locationUrl"></param>
		/// <param name="propertyTranslatorFilter"></param>
		protected virtual IList<IRPropertyTranslator> GetPropertyTranslators(TypeInfo sourceType,
			Identifier locationUrl, RemotableServiceFilter propertyTranslatorFilter) {
			// Same selection as the writer factories, for translators.
			List<IRPropertyTranslator>
				result									= new List<IRPropertyTranslator>();

			IRRemotableServiceFactory	propertyTranslatorFactory	=
				ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRPropertyTranslator)));

			if (propertyTranslatorFactory == null) {
				return result;
			}
			
			IList<NVRemotableServiceDescription> descriptions =
				propertyTranslatorFactory.AvailableRemotableServices;

			foreach (NVRemotableServiceDescription description in descriptions) {
				NVDataManagementServiceDescription	dm	=
					description as NVDataManagementServiceDescription;

				if (dm != null) {
					if (ServiceStringMatcher.IsComponentWriteMatch(locationUrl, dm, sourceType)) {
						IRPropertyTranslator	translator	= (IRPropertyTranslator) propertyTranslatorFactory.GetRemotableServiceById(dm.UniqueId);

						if (propertyTranslatorFilter(translator)) {
							result.Add(translator);
						}
					}
				}
			}

			return PrioritizeTranslators(sourceType, locationUrl, result);
		}

		/// <summary>
		/// Selects all possible query factories.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="queryFactoryFilter"></param>
		protected virtual IList<IRQueryFactory> GetQueryFactories(IRPropertyContainer source, RemotableServiceFilter queryFactoryFilter) {
			List<IRQueryFactory>					result								= new List<IRQueryFactory>();

			IRRemotableServiceFactory				queryFactoryFactory					=
				ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRQueryFactory)));

			if (queryFactoryFactory == null) {
				return result;
			}
			
			// Query factories are chosen by the container's implementation type, which comes from
			// its intrinsic metadata.
			NVElementaryNamedValues mdNVs = source.IntrinsicMetadata;

			NVImplementationIdentifier implementationType = null;

			// The implementation type is read only when the metadata declares that field;
			// otherwise it stays null.
			if (mdNVs != null && mdNVs.TypeInfo.Fields.Contains(WellKnownFields.ImplementationTypeMetadata))
			{
				implementationType = (NVImplementationIdentifier)mdNVs.GetValueByName(
					(Identifier) "Standard.Metadata.ImplementationType");
			}

			// Without an implementation type no factory can be matched to the container, so the
			// result stays empty and CreateQuery reports no component for the query.
			if (implementationType == null)
			{
				return result;
			}

			IList<NVRemotableServiceDescription>	descriptions			=
				queryFactoryFactory.AvailableRemotableServices;

			// Matching uses NVQueryFactoryDescription, so a description of any other kind is
			// skipped.
			for (int i = 0; i < descriptions.Count; ++i) {
				NVQueryFactoryDescription	dm	=
					descriptions[i] as NVQueryFactoryDescription;

				if (dm != null) {
					// Query factories are matched on the containers they support, not on location
					// or formats.
					if (ServiceStringMatcher.IsContainerMatch(dm.SupportedContainers, implementationType)) {
						IRQueryFactory	queryFactory	= (IRQueryFactory) queryFactoryFactory.GetRemotableServiceById(descriptions[i].UniqueId);

						if (queryFactoryFilter(queryFactory)) {
							result.Add(queryFactory);
						}
					}
				}
			}

			return PrioritizeQueryFactories(source, result);
		}

		/// <summary>
		/// By default returns the list as given; may be overridden by subclasses to reprioritize readers.
		/// </summary>
		/// <param name="location"></param>
		/// <param name="readers"></param>
		protected virtual IList<IRReader> PrioritizeReaders(Identifier location, IList<IRReader> readers) {
			return readers;
		}

		/// <summary>
		/// By default returns the list as given; may be overridden by subclasses to reprioritize writers.
		/// </summary>
		/// <param name="sourceType"></param>
		/// <param name="location"></param>
		/// <param name="factories"></param>
		protected virtual IList<IRPropertyWriterFactory> PrioritizeWriters(TypeInfo sourceType, Identifier location,
			IList<IRPropertyWriterFactory> factories) {
			return factories;
		}

		/// <summary>
		/// By default returns the list as given; may be overridden by subclasses to reprioritize translators.
		/// </summary>
		/// <param name="sourceType"></param>
		/// <param name="location"></param>
		/// <param name="factories"></param>
		protected virtual IList<IRPropertyTranslator> PrioritizeTranslators(TypeInfo sourceType, Identifier location,
			IList<IRPropertyTranslator> factories) {
			return factories;
		}

		/// <summary>
		/// By default returns the list as given. This may be overridden by subclasses
		/// to reprioritize mutable extension factories, should the need for such a reprioritization
		/// be nailed down one day.
		/// </summary>
		/// <param name="extensionType"></param>
		/// <param name="location"></param>
		/// <param name="factories"></param>
		protected virtual IList<IRExtensionMutablePropertyContainerFactory>
			PrioritizeMutableExtensionFactories(TypeInfo extensionType, Identifier location,
			IList<IRExtensionMutablePropertyContainerFactory> factories) {
			return factories;
		}

		/// <summary>
		/// By default returns the list as given; may be overridden by subclasses to reprioritize augmenting factories.
		/// </summary>
		/// <param name="location"></param>
		/// <param name="factories"></param>
		protected virtual IList<IRAugmentedPropertyContainerFactory> PrioritizeAugmentingFactories(
			Identifier location,
			IList<IRAugmentedPropertyContainerFactory> factories) {
			return factories;
		}

		/// <summary>
		/// By default returns the list as given; may be overridden by subclasses to reprioritize group factories.
		/// </summary>
		/// <param name="location"></param>
		/// <param name="factories"></param>
		protected virtual IList<IRPropertyContainerGroupFactory>
			PrioritizeGroupFactories(Identifier location, IList<IRPropertyContainerGroupFactory> factories) {
			return factories;
		}

		/// <summary>
		/// By default returns the list as given, but may be overridden by subclasses to reprioritize query factories.
		/// </summary>
		/// <param name="source"></param>
		/// <param name="factories"></param>
		protected virtual IList<IRQueryFactory> PrioritizeQueryFactories(IRPropertyContainer source, IList<IRQueryFactory> factories) {
			return factories;
		}

		/// <summary>
		/// Calls a list of deleters.  Can be overridden by subclasses to control service invocation.
		/// </summary>
		/// <remarks>The default implementation simply uses <see cref="DataManagementServicesCaller"/>.</remarks>
        protected virtual void Delete(Identifier location, IList<IRLocatedDeleter> deleters)
        {
            // The delegate returns null because deleting gives no result; success is only that no
            // exception was thrown.
            ServiceCallDelegate<IRLocatedDeleter> deleter =
                delegate(IRLocatedDeleter service)
                {
					service.Delete(location);
						
					return null;
				};

            // The resource names the failure reported when no deleter succeeds.
            ServicesCaller.CallServices(deleters, deleter, StringTable.DeleterFailedToDelete);
        }

		/// <summary>
		/// Calls a list of readers.  Can be overridden by subclasses to control service invocation.
		/// </summary>
		/// <remarks>The default implementation simply uses <see cref="DataManagementServicesCaller"/>.</remarks>
		protected virtual IRPropertyContainer Read(Identifier location, IList<IRReader> readers, NVElementaryNamedValues hints) {
			// Captures the location and hints, so each reader is called with the same arguments.
			ServiceCallDelegate<IRReader>
															reader
				= delegate(IRReader service) {
					return service.Read(location, hints);
				};

			return
				(IRPropertyContainer)ServicesCaller.CallServices(readers, reader,
				StringTable.ReaderFailedToRead);
		}

		/// <summary>
		/// Calls a list of translators.  Can be overridden by subclasses to control service invocation.
		/// </summary>
		/// <remarks>The default implementation simply uses <see cref="DataManagementServicesCaller"/>.</remarks>
		protected virtual MutableTypes.NVRunningTranslation Translate(IRPropertyContainer source,
			Identifier location, ICollection<FieldDescription> requiredFields, NVNamedValues options,
			IList<IRPropertyTranslator> translators) {
			// With no required fields given, the output must hold every field of the source, which
			// also lets the copy path below apply.
			if (requiredFields == null) {
				requiredFields	= source.PropertyType.Fields;
			}

			// A copy is used only when no options were given and the required fields are exactly
			// the source's fields; any option, or any added, dropped or different field, forces a
			// full translation.
			bool	noChangeTranslation										= (options == null || options.TypeInfo.Fields.Count == 0);
			
			if (noChangeTranslation) {
				// Verify that fields are the same as in the source
				IList<FieldDescription>				fields			= source.PropertyType.Fields;

				// The counts must match before the membership test, because Contains alone would
				// accept a required set that is a strict superset of the source fields. For
				// example, source fields {A, B} against required {A, B, C} fail here on 2 != 3.
				noChangeTranslation										= (fields.Count == requiredFields.Count);

				// The loop stops at the first source field missing from the required set, so
				// noChangeTranslation stays false from then on.
				for (int i = 0; noChangeTranslation && i < fields.Count; ++i) {
					noChangeTranslation									= requiredFields.Contains(fields[i]);
				}

			}

			ServiceCallDelegate<IRPropertyTranslator>
															copier
				= delegate(IRPropertyTranslator service) {
					return CopyProperties(source, location, service);
				};

			ServiceCallDelegate<IRPropertyTranslator>
															translator					= 
				delegate(IRPropertyTranslator service) {
					return Translate(source, location, requiredFields, options, service);
				};

			// Only one of the two delegates is handed to the caller, so every translator in the
			// list is asked to do the same kind of work: either all copy or all translate.
			return
				(MutableTypes.NVRunningTranslation)ServicesCaller.CallServices(translators,
				noChangeTranslation
				? copier
				: translator, StringTable.TranslatorFailedToTranslate);
		}

		/// <summary>
		/// Translates a single translator.
		/// </summary>
		/// <remarks>Callable for both copying and format translations.</remarks>
		protected virtual MutableTypes.NVRunningTranslation Translate(IRPropertyContainer source,
			Identifier location, ICollection<FieldDescription> requiredFields,
			NVNamedValues options, IRPropertyTranslator translator) {
			// The source's full field list is the available set; the null argument leaves it
			// unset.
			return
				translator.Translate(source, location, requiredFields, source.PropertyType.Fields,
				null, options);
		}

		/// <summary>
		/// Translates a single translator for use when the result container is to contain
		/// all the fields of the source container.
		/// </summary>
		/// <remarks>Callable for straight copies.</remarks>
		protected virtual MutableTypes.NVRunningTranslation CopyProperties(IRPropertyContainer source,
			Identifier location, IRPropertyTranslator translator) {
			return translator.CopyProperties(source, location);
		}

		/// <summary>
		/// Calls a list of query factories.  Can be overridden by subclasses to control service invocation.
		/// </summary>
		/// <remarks>The default implementation simply uses <see cref="DataManagementServicesCaller"/>.</remarks>
		protected virtual IRQuery CreateQuery(
			IRPropertyContainer											source,
			IList<FieldDescription>										resultFields,
			NVFilter													filter,
			NVElementaryNamedValues										constraints,
			IList<IRQueryFactory>										factories
			) {
			ServiceCallDelegate<IRQueryFactory>
				queryCreator			= delegate(IRQueryFactory service) {
											return
												CreateQuery(source, resultFields, filter,
												constraints, service);
										  };

			// Factories are tried in order; the first query built is returned.
			object	o	= ServicesCaller.CallServices(factories, queryCreator, StringTable.QueryCouldNotBeCreated);

			return (IRQuery) o;
		}

		/// <summary>
		/// Calls a list of property writer factories.  Can be overridden by subclasses to control service invocation.
		/// </summary>
		/// <remarks>The default implementation simply uses <see cref="DataManagementServicesCaller"/>.</remarks>
		protected virtual IRPropertyWriter CreateWriter(
			Identifier													location,
			TypeInfo													sourceType,
			IList<IRPropertyWriterFactory>								writerFactories
			) {
			// Needs every field of the source type.
			return CreateWriter(location, sourceType, sourceType.Fields, writerFactories);
		}

		/// <summary>
		/// Calls a list of property writer factories.  Can be overridden by subclasses to control service invocation.
		/// </summary>
		/// <remarks>The default implementation simply uses <see cref="DataManagementServicesCaller"/>.</remarks>
		protected virtual IRPropertyWriter CreateWriter(
			Identifier													locationUrl,
			TypeInfo													sourceType,
			ICollection<FieldDescription>								requiredFields,
			IList<IRPropertyWriterFactory>								writerFactories
			) {
			ServiceCallDelegate<IRPropertyWriterFactory>
				writerCreator			= delegate(IRPropertyWriterFactory service) {
					// No options are passed at this level, so the writer keeps its defaults.
					return
						CreateWriter(locationUrl, sourceType, requiredFields, null,
						service);
				};

			object	o	= ServicesCaller.CallServices(writerFactories, writerCreator, StringTable.WriterFailedToWrite);

			return (IRPropertyWriter) o;
		}

		/// <summary>
		/// Calls a single query factory.
		/// </summary>
		/// <remarks>Callable for both query factory derivations and regular query constructions.</remarks>
		protected virtual IRQuery CreateQuery(
			IRPropertyContainer											source,
			IList<FieldDescription>										resultFields,
			NVFilter													filter,
			NVElementaryNamedValues										constraints,
			IRQueryFactory												factory
			) {
			IRQuery					queryDerivation = null;

			// The query is built in steps, and a failure at any step disposes the partly built
			// query before the exception is rethrown. The caller then never receives, and never
			// has to release, a half-configured query.
			try {
				queryDerivation		= factory.CreateQuery(source);
				
				// Filter, result fields and constraints are each applied only when given, so a
				// null leaves the factory's own setting in place.
				if (filter != null) {
					queryDerivation.SetFilter(filter);
				}

				if (resultFields != null) {
					queryDerivation.SetResultPropertyFields(resultFields);
				}

				if (constraints != null) {
					queryDerivation.SetConstraints(constraints);
				}

				return queryDerivation;
			}
			catch (Exception) {
				// queryDerivation is still null if CreateQuery itself threw, so there is nothing
				// to dispose.
				if (queryDerivation != null) {
					try {
						queryDerivation.Dispose();
					}
					catch (Exception) {
						// Ignore child errors
					}
				}

				// The original exception is rethrown unchanged; any error from Dispose is dropped
				// so that it cannot hide it.
				throw;
			}
		}

		/// <summary>
		/// Calls a single property writer.
		/// </summary>
		/// <remarks>Callable for both writer factories and other derivations, if you can dream
		/// one up.</remarks>
		protected virtual IRPropertyWriter CreateWriter(
			Identifier													location,
			TypeInfo													sourceType,
			ICollection<FieldDescription>								requiredFields,
			NVNamedValues												options,
			IRPropertyWriterFactory										factory
			) {
			IRPropertyWriter		writerDerivation = null;

			// Same pattern as the query builder: a writer that fails during option or type setup
			// is disposed before the exception is passed on.
			try {
				writerDerivation	= factory.CreatePropertyWriter(location);

				if (options != null) {
					writerDerivation.SetOptions(options);
				}
				
				// Both the required and the available fields are taken from sourceType, apart from
				// an explicit requiredFields list. The source type must be known before any field
				// is written.
				writerDerivation.SetTypes(sourceType, requiredFields, sourceType.Fields, null);
				
				return writerDerivation;
			}
			catch (Exception) {
				if (writerDerivation != null) {
					try {
						writerDerivation.Dispose();
					}
					catch (Exception) {
						// Ignore child errors
					}
				}

				throw;
			}
		}

		/// <summary>
		/// Saves the results of a query to a file.
		/// </summary>
		/// <returns>A container representing the asynchronously executing or finished translation
		/// on the server side.</returns>
		/// <exception cref="NotSupportedException">Thrown because the writers that this policy
		/// selected did not support this operation.</exception>
		/// <exception cref="InvalidOperationException">Thrown because the writers had a problem at
		/// the time this operation was requested of them.</exception>
		/// <exception cref="NotSupportedException">Thrown because none of the available writer
		/// services could write to the requested location.</exception>
		/// <exception cref="ArgumentException">Thrown because the result property type
		/// required fields are not of the types required by the all container.</exception>
		public virtual MutableTypes.NVRunningTranslation SaveQueryAs(IRQuery query,
			ICollection<FieldDescription> requiredFields, string location) {
			return SaveQueryAs(query, requiredFields, location, null);
		}

		/// <summary>
		/// Saves the results of a query to a file.
		/// </summary>
		/// <returns>A container representing the asynchronously executing or finished translation
		/// on the server side.</returns>
		/// <exception cref="NotSupportedException">Thrown because the writers that this policy
		/// selected did not support this operation.</exception>
		/// <exception cref="InvalidOperationException">Thrown because the writers had a problem at
		/// the time this operation was requested of them.</exception>
		/// <exception cref="NotSupportedException">Thrown because none of the available writer
		/// services could write to the requested location.</exception>
		/// <exception cref="ArgumentException">Thrown because the result property type
		/// required fields are not of the types required by the all container.</exception>
		public virtual MutableTypes.NVRunningTranslation SaveQueryAs(IRQuery query,
			ICollection<FieldDescription> requiredFields, string location,
			RemotableServiceFilter propertyWriterFactoryFilter) {
            // location and query are checked before the filter default, so a null argument fails
            // before any service lookup.
            if (location == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "location");
            }

			if (query == null) {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "query");
			}

			if (propertyWriterFactoryFilter == null) {
				propertyWriterFactoryFilter		= _PassThrough;
			}

			// The writer is chosen for the query's result type, not for the type of the container
			// being queried.
			TypeInfo				sourceType	= query.ResultPropertyTypeInfo;

			Identifier				locationUrl = ToLocationUrl(location);
			
			IList<IRPropertyWriterFactory>
									factories	=
					GetPropertyWriterFactories(sourceType, locationUrl, propertyWriterFactoryFilter);

            if (factories.Count == 0)
            {
                throw SyroNo<NoServiceAvailableException>.ConstructFromResource(
                    StringTable.NoComponentForSave);
            }

			// The writer is created before the query runs, so a location that no writer can accept
			// fails without executing the query.
			IRPropertyWriter		writer		= CreateWriter(locationUrl, sourceType, requiredFields, factories);

			NVRunningQuery runningQuery;

			// If the query fails, the writer already created would otherwise be left open, so it
			// is disposed here and the query's exception is rethrown.
			try {
				runningQuery			= query.Execute();
			}
			catch (Exception) {
				// Error during query; so destroy the writer
				try {
					writer.Dispose();
				}
				catch (Exception) {
					// Ignore child errors
				}

				throw;
			}

			// The running query's iterator and monitor are fed into the writer; the returned
			// translation reports progress for that work.
			return PropertyWriterUtilities.WriteIterator(runningQuery.Iterator,
				runningQuery.Monitor, writer);
		}

		/// <summary>
		/// Attempts to discover services that have repertoire that would allow them to 
		/// return content that aggregates all components specified by aggregated.
		/// </summary>
		/// <param name="factoryType">The type of factory to search.  This has to derive
		/// from <see cref="IRDataManagementService" />.</param>
		/// <param name="locationUrl">The absolute location url request thus far.</param>
		/// <param name="aggregated">The aggregated components.</param>
		/// <param name="factoryFilter">A filter to apply to all matching services.  May be null,
		/// which implies a pass-through filter.</param>
		/// <returns>A potentially empty list of factories for this service type and aggregated
		/// components combination.</returns>
		protected virtual IList<IRDataManagementService> GetAggregtatingFactory(Type factoryType,
			Identifier locationUrl, IList<NVAggregateMemberSpecification> aggregated,
			RemotableServiceFilter factoryFilter) {
			List<IRDataManagementService>
														result									= new List<IRDataManagementService>();

			IRRemotableServiceFactory	augmentedPropertyContainerFactoryFactory	=
					ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(factoryType));

			if (augmentedPropertyContainerFactoryFactory == null) {
				return result;
			}

			// Keys and values are the same identifier; only the keys are read below.
			Dictionary<NVImplementationIdentifier, NVImplementationIdentifier> aggregates = new Dictionary<NVImplementationIdentifier, NVImplementationIdentifier>();
			
			foreach (NVAggregateMemberSpecification aggregate in aggregated) {
				NVElementaryNamedValues metadata = aggregate.Container.IntrinsicMetadata;

				NVImplementationIdentifier implementation = null;

				if (metadata != null && metadata.TypeInfo.Fields.Contains(WellKnownFields.ImplementationTypeMetadata)) {
					implementation = (NVImplementationIdentifier) metadata.GetValueByName((Identifier) "Standard.Metadata.ImplementationType");
				}

				// If any member has no implementation type the whole search returns an empty list,
				// since no service could be shown to aggregate that member.
				if (implementation == null) {
					return result;
				}

				// The dictionary is used as a set, so members that share an implementation are
				// checked against each version only once.
				aggregates[implementation] = implementation;
			}

			IList<NVRemotableServiceDescription>
														apcfDescriptions					=
				augmentedPropertyContainerFactoryFactory.AvailableRemotableServices;

			foreach (NVRemotableServiceDescription description in apcfDescriptions) {
				// foundMatch makes each service description count at most once. Without it, a
				// service whose formats had several matching versions would be added to the result
				// several times.
				bool						foundMatch	= false;

				NVDataManagementServiceDescription	dm			=
					description as NVDataManagementServiceDescription;

				// The location must be writable by the service before its formats are examined.
				// The null type argument means no stored-type check is made here.
				if (dm != null && ServiceStringMatcher.IsComponentWriteMatch(locationUrl, dm, null)) {
					foreach (NVPersistentFormatType format in dm.WritableFormats)
					{
						foreach (NVPersistentFormatVersion version in format.SupportedVersions)
						{
							// A version qualifies only if every distinct implementation among the
							// aggregated members is listed in its Aggregates. One mismatch is
							// enough to reject it.
							bool allAggregatesMatch = true;
							
							foreach (NVImplementationIdentifier aggregateIdentifier in aggregates.Keys)
							{
								if (!ServiceStringMatcher.IsContainerMatch(version.Aggregates, aggregateIdentifier))
								{
									allAggregatesMatch	= false;
									break;
								}
							}

							// The first qualifying version decides for the whole service. The
							// filter is consulted only then, and a service the filter rejects is
							// still marked as matched, so its later versions are not tried.
							if (allAggregatesMatch) {
								IRDataManagementService dmService =
									(IRDataManagementService) augmentedPropertyContainerFactoryFactory.GetRemotableServiceById(dm.UniqueId);

								if (factoryFilter(dmService)) {
									result.Add(dmService);
								}

								foundMatch = true;

								break;
							}
						}

						if (foundMatch) {
							break;
						}
					}
				}
			}

			return result;
		}

		/// <summary>
		/// Selects all possible augmented property container factories.
		/// </summary>
		/// <param name="locationUrl"></param>
		/// <param name="aggregated"></param>
		/// <param name="factoryFilter"></param>
		protected virtual IList<IRAugmentedPropertyContainerFactory>
			GetAugmentedPropertyContainerFactory(Identifier locationUrl, IList<NVAggregateMemberSpecification> aggregated,
			RemotableServiceFilter factoryFilter) {
			// Shared aggregation search, restricted to augmented container factories.
			IList<IRDataManagementService>
														serviceList									= GetAggregtatingFactory(typeof(IRAugmentedPropertyContainerFactory), locationUrl, aggregated, factoryFilter);

			List<IRAugmentedPropertyContainerFactory>
														result										=
				new List<IRAugmentedPropertyContainerFactory>();

			// Returns early so that an empty list is not prioritized.
			if (serviceList.Count == 0) {
				return result;
			}

			// Each service came from the augmented factory and is cast back to that interface.
			foreach (IRAugmentedPropertyContainerFactory temp in serviceList) {
					result.Add(temp);
			}

			return PrioritizeAugmentingFactories(locationUrl, result);
		}

		/// <summary>
		/// Selects all possible property container group factories.
		/// </summary>
		/// <param name="locationUrl"></param>
		/// <param name="aggregated"></param>
		/// <param name="factoryFilter"></param>
		protected virtual IList<IRPropertyContainerGroupFactory>
			GetPropertyContainerGroupFactory(Identifier locationUrl,
			IList<NVAggregateMemberSpecification> aggregated, RemotableServiceFilter factoryFilter) {
			IList<IRDataManagementService>
														serviceList						= GetAggregtatingFactory(typeof(IRPropertyContainerGroupFactory), locationUrl, aggregated, factoryFilter);

			List<IRPropertyContainerGroupFactory>
														result							=
				new List<IRPropertyContainerGroupFactory>();

			if (serviceList.Count == 0) {
				return result;
			}

			// Services came from the group factory and are cast back to that interface.
			foreach (IRPropertyContainerGroupFactory temp in serviceList) {
					result.Add(temp);
			}

			return PrioritizeGroupFactories(locationUrl, result);
		}

		/// <summary>
		/// Selects all possible mutable extension factories.
		/// </summary>
		/// <param name="master"></param>
		/// <param name="locationUrl"></param>
		/// <param name="extensionType"></param>
		/// <param name="factoryFilter"></param>
		protected virtual IList<IRExtensionMutablePropertyContainerFactory>
			GetExtensionMutablePropertyContainerFactory(IRPropertyContainer master,
			Identifier locationUrl, TypeInfo extensionType, RemotableServiceFilter factoryFilter) {
			List<IRExtensionMutablePropertyContainerFactory>
														result									= new List<IRExtensionMutablePropertyContainerFactory>();

			IRRemotableServiceFactory	apcf		=
				ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRExtensionMutablePropertyContainerFactory)));

			if (apcf == null) {
				return result;
			}

			NVElementaryNamedValues		md			= master.IntrinsicMetadata;

			NVImplementationIdentifier	implementationType	= null;

			if (md != null && md.TypeInfo.Fields.Contains(WellKnownFields.ImplementationTypeMetadata)) {
				implementationType = (NVImplementationIdentifier) md.GetValueByName((Identifier) "Standard.Metadata.ImplementationType");
			}

			// A master with no implementation type can be extended by no service, so an empty list
			// is returned and the public caller reports that no component is available.
			if (implementationType == null) {
				return result;
			}

			IList<NVRemotableServiceDescription>	apcfDescriptions			= apcf.AvailableRemotableServices;

			foreach (NVRemotableServiceDescription description in apcfDescriptions) {
				bool						foundMatch	= false;
				
				NVDataManagementServiceDescription	dm			=
					description as NVDataManagementServiceDescription;

				// Unlike the aggregating search, the extension type is passed here, so the service
				// must also be able to write that type.
				if (dm != null && ServiceStringMatcher.IsComponentWriteMatch(locationUrl, dm, extensionType)) {
					foreach (NVPersistentFormatType format in dm.WritableFormats)
					{
						foreach (NVPersistentFormatVersion version in format.SupportedVersions)
						{
							// The first version whose Extends matches the master's implementation
							// decides for the service; a service that fails the filter is still
							// counted as matched.
							if (ServiceStringMatcher.IsContainerMatch(version.Extends, implementationType)) {
								IRExtensionMutablePropertyContainerFactory apcfService	=
									(IRExtensionMutablePropertyContainerFactory) apcf.GetRemotableServiceById(dm.UniqueId);

								if (factoryFilter(apcfService)) {
									result.Add(apcfService);
								}

								foundMatch = true;

								break;
							}
						}

						if (foundMatch) {
							break;
						}
					}
				}
			}

			return PrioritizeMutableExtensionFactories(extensionType, locationUrl, result);
		}

		/// <summary>
		/// Creates a <see cref="IRMutablePropertyContainer"/> representing an extension to the
		/// master property container/file.
		/// </summary>
		/// <param name="location">The location of the master container/file.</param>
		/// <param name="master">The context to which this extension container belongs.  This may be another
		/// an <see cref="IRMutablePropertyContainer"/>, <see cref="IRExtensionPropertyContainer"/>,
		/// <see cref="IRPropertyContainerGroup"/>, or <see cref="IRPropertyContainer"/>.</param>
		/// <param name="extensionType">The descriptor for the type that this container should be.
		/// The <b>IsExtension</b> field of this instance <b>must</b> be true.</param>
		/// <param name="defaultValues">A collection of primitive values suitable to the type field
		/// of this instance.  May be null if there are no default values.</param>
		/// <param name="options">An unsorted collection of identifier/value pairs descriptive of the
		/// primitive values in this extension.  May be null if there are no options.</param>
		/// <exception cref="NotSupportedException">Thrown because no service was able to meet
		/// the requirements that the given parameters define.</exception>
		public virtual MutableTypes.IRMutablePropertyContainer CreateMutableExtension(string location, IRPropertyContainer master,
			TypeInfo extensionType, NVPrimitiveNamedValues defaultValues, NVNamedValues options) {
			return CreateMutableExtension(location, master, extensionType, defaultValues, options, null);
		}

		/// <summary>
		/// Creates a <see cref="IRMutablePropertyContainer"/> representing an extension to the
		/// master property container/file.
		/// </summary>
		/// <param name="location">The location of the master container/file.</param>
		/// <param name="master">The context to which this extension container belongs.  This may be another
		/// an <see cref="IRMutablePropertyContainer"/>, <see cref="IRExtensionPropertyContainer"/>,
		/// <see cref="IRPropertyContainerGroup"/>, or <see cref="IRPropertyContainer"/>.</param>
		/// <param name="extensionType">The descriptor for the type that this container should be.
		/// The <b>IsExtension</b> field of this instance <b>must</b> be true.</param>
		/// <param name="defaultValues">A collection of primitive values suitable to the type field
		/// of this instance.  May be null if there are no default values.</param>
		/// <param name="options">An unsorted collection of identifier/value pairs descriptive of the
		/// primitive values in this extension.  May be null if there are no options.</param>
		/// <param name="factoryFilter">A delegate that can control the operation of attached services.
		/// This policy will only consider the services that make it past this filter.  If no
		/// filter is specified, no filtering will be applied.</param>
		/// <exception cref="NotSupportedException">Thrown because no service was able to meet
		/// the requirements that the given parameters define.</exception>
		public virtual MutableTypes.IRMutablePropertyContainer CreateMutableExtension(string location, IRPropertyContainer master,
			TypeInfo extensionType, NVPrimitiveNamedValues defaultValues, NVNamedValues options, RemotableServiceFilter factoryFilter) {
            // master, location and extensionType are required; defaultValues, options and the
            // filter are optional.
            if (master == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "master");
            }
            if (location == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "location");
            }
			
			if (extensionType == null) {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "extensionType");
			}

			// Missing defaults are built from the extension type, so the factory always receives a
			// value for each field.
			if (defaultValues == null) {
				defaultValues	= NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(extensionType);
			}

			if (factoryFilter == null) {
				factoryFilter		= _PassThrough;
			}

			Identifier								locationUrl = ToLocationUrl(location);

			IList<IRExtensionMutablePropertyContainerFactory>
													factories		=
				GetExtensionMutablePropertyContainerFactory(master, locationUrl,
				extensionType, factoryFilter);

            // No service both writes the extension type here and extends the master's
            // implementation.
            if (factories.Count == 0)
            {
                throw SyroNo<NoServiceAvailableException>.ConstructFromResource(
                    StringTable.NoComponentForExtension);
            }
			
			return CreateMutableExtension(locationUrl, master, extensionType, defaultValues, options, factories);
		}

		/// <summary>
		/// Asks all services to construct a mutable extension.
		/// </summary>
		/// <param name="locationUrl"></param>
		/// <param name="master"></param>
		/// <param name="extensionType"></param>
		/// <param name="defaultValues"></param>
		/// <param name="options"></param>
		/// <param name="factories"></param>
		protected virtual MutableTypes.IRMutablePropertyContainer
			CreateMutableExtension(Identifier locationUrl, IRPropertyContainer master,
			TypeInfo extensionType, NVPrimitiveNamedValues defaultValues, NVNamedValues options,
			IList<IRExtensionMutablePropertyContainerFactory> factories) {
			// The first factory that creates the extension wins.
			ServiceCallDelegate<IRExtensionMutablePropertyContainerFactory>
				mutableExtensionConstructor		= delegate(IRExtensionMutablePropertyContainerFactory service) {
									return
										service.CreateMutableExtension(locationUrl, master,
										extensionType, defaultValues, options);
							  };

			return (MutableTypes.IRMutablePropertyContainer)ServicesCaller.CallServices(factories,
				mutableExtensionConstructor, StringTable.ExtensionCouldNotBeCreated);
		}
		
		/// <summary>
		/// Creates an <see cref="IRAugmentedPropertyContainer"/> from multiple components based on the
		/// strategies available, if any.
		/// </summary>
		/// <param name="location">An abstract representation of the location where the host
		/// can go to retrieve the augmented property container.</param>
		/// <param name="aggregated">As a collection, these aggregated elements derive one and only one
		/// augmented property container, if they are indeed augmentable.  An element that
		/// is not augmentable will cause the overall expression to fail.</param>
		/// <param name="options">An unsorted collection of identifier/value pairs descriptive of the
		/// primitive values in this extension.  May be null if there are no options.</param>
		/// <exception cref="NotSupportedException">Thrown because no service was able to meet
		/// the requirements that the given parameters define.</exception>
		/// <exception cref="ArgumentException">Thrown because the one of the required fields
		/// in the type of the constructed object did not share its type variety with its
		/// similarly-named required fields in the augmentable components..</exception>
		public virtual IRAugmentedPropertyContainer
			CreateAugmentedPropertyContainer(string location, IList<NVAggregateMemberSpecification> aggregated, NVNamedValues options) {
			return CreateAugmentedPropertyContainer(location, aggregated, options, null);
		}

		/// <summary>
		/// Creates an <see cref="IRAugmentedPropertyContainer"/> from multiple components based on the
		/// strategies available, if any.
		/// </summary>
		/// <param name="location">An abstract representation of the location where the host
		/// can go to retrieve the augmented property container.</param>
		/// <param name="aggregated">As a collection, these aggregated elements derive one and only one
		/// augmented property container, if they are indeed augmentable.  An element that
		/// is not augmentable will cause the overall expression to fail.</param>
		/// <param name="options">An unsorted collection of identifier/value pairs descriptive of the
		/// primitive values in this extension.  May be null if there are no options.</param>
		/// <param name="factoryFilter">A delegate that can control the operation of attached services.
		/// This policy will only consider the services that make it past this filter.  If no
		/// filter is specified, no filtering will be applied.</param>
		/// <exception cref="NotSupportedException">Thrown because no service was able to meet
		/// the requirements that the given parameters define.</exception>
		/// <exception cref="ArgumentException">Thrown because the one of the required fields
		/// in the type of the constructed object did not share its type variety with its
		/// similarly-named required fields in the augmentable components..</exception>
		public virtual IRAugmentedPropertyContainer
			CreateAugmentedPropertyContainer(string location, IList<NVAggregateMemberSpecification> aggregated, NVNamedValues options, RemotableServiceFilter factoryFilter) {
            // aggregated is required, since every member's implementation must be read.
            if (aggregated == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "aggregated");
            }
            if (location == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "location");
            }

            if (factoryFilter == null)
            {
				factoryFilter			= _PassThrough;
			}

			Identifier								locationUrl			= ToLocationUrl(location);

			IList<IRAugmentedPropertyContainerFactory>
													factories			=
				GetAugmentedPropertyContainerFactory(locationUrl, aggregated, factoryFilter);

            // The extension resource text is reused when no augmenting service is found.
            if (factories.Count == 0)
            {
                throw SyroNo<NoServiceAvailableException>.ConstructFromResource(
                    StringTable.NoComponentForExtension);
            }

			return CreateAugmentedPropertyContainer(locationUrl, aggregated, options, factories);
		}

		/// <summary>
		/// Asks all services to construct an augmented property container.
		/// </summary>
		/// <param name="locationUrl"></param>
		/// <param name="aggregated"></param>
		/// <param name="options"></param>
		/// <param name="factories"></param>
		protected virtual IRAugmentedPropertyContainer
			CreateAugmentedPropertyContainer(Identifier locationUrl,
			IList<NVAggregateMemberSpecification> aggregated, NVNamedValues options,
			IList<IRAugmentedPropertyContainerFactory> factories) {
			// Every factory receives the same member list and options.
			ServiceCallDelegate<IRAugmentedPropertyContainerFactory>
				augmentedPropertyConstructor		= delegate(IRAugmentedPropertyContainerFactory service) {
									return
										service.CreateAugmentedProperties(locationUrl, aggregated, options);
							  };

			return (IRAugmentedPropertyContainer)ServicesCaller.CallServices(factories,
				augmentedPropertyConstructor, StringTable.AugmentationCouldNotBeCreated);
		}

		/// <summary>
		/// Creates an <see cref="IRPropertyContainerGroup"/> from multiple components based on the
		/// strategies available, if any.
		/// </summary>
		/// <param name="location">An abstract representation of the location where the host
		/// can go to retrieve the group.</param>
		/// <param name="aggregated">The members of this group.  The initial collection will
		/// contain assigned types for each component.  Each participant will be informed of the nature
		/// of this collection through its <see cref="IRPropertyContainer.Indices"/> property and
		/// its <see cref="IRPropertyContainerGroup.GetTypeVarieties"/> methods.</param>
		/// <param name="requiredFields">The required fields and their type varieties that the
		/// all container must have.</param>
		/// <param name="optionalFields">The optional fields that the all container
		/// may have.</param>
		/// <param name="defaultValues">A collection of primitive values suitable to the type field
		/// of this instance.  May be null if there are no default values.</param>
		/// <param name="options">An unsorted collection of identifier/value pairs descriptive of the
		/// primitive values in this extension.  May be null if there are no options.</param>
		/// <exception cref="NotSupportedException">Thrown because no service was able to meet
		/// the requirements that the given parameters define.</exception>
		/// <exception cref="ArgumentException">Thrown because one the required fields 
		/// in the type of the constructed object did not share its type variety with its
		/// similarly-named required fields in the group components.</exception>
		public virtual IRPropertyContainerGroup CreatePropertyContainerGroup(string location,
			IList<NVAggregateMemberSpecification> aggregated,
			IList<FieldDescription> requiredFields, IList<FieldDescription> optionalFields,
			NVPrimitiveNamedValues defaultValues, NVNamedValues options) {
			return
				CreatePropertyContainerGroup(location, aggregated, requiredFields, optionalFields,
				defaultValues, options, null);
		}

		/// <summary>
		/// Creates an <see cref="IRPropertyContainerGroup"/> from multiple components based on the
		/// strategies available, if any.
		/// </summary>
		/// <param name="location">An abstract representation of the location where the host
		/// can go to retrieve the group.</param>
		/// <param name="aggregated">The members of this group.  The initial collection will
		/// contain assigned types for each component.  Each participant will be informed of the nature
		/// of this collection through its <see cref="IRPropertyContainer.Indices"/> property and
		/// its <see cref="IRPropertyContainerGroup.GetTypeVarieties"/> methods.</param>
		/// <param name="requiredFields">The required fields and their type varieties that the
		/// all container must have.</param>
		/// <param name="optionalFields">The optional fields that the all container
		/// may have.</param>
		/// <param name="defaultValues">A collection of primitive values suitable to the type field
		/// of this instance.  May be null if there are no default values.</param>
		/// <param name="options">An unsorted collection of identifier/value pairs descriptive of the
		/// primitive values in this extension.  May be null if there are no options.</param>
		/// <param name="factoryFilter">A delegate that can control the operation of attached services.
		/// This policy will only consider the services that make it past this filter.  If no
		/// filter is specified, no filtering will be applied.</param>
		/// <exception cref="NotSupportedException">Thrown because no service was able to meet
		/// the requirements that the given parameters define.</exception>
		/// <exception cref="ArgumentException">Thrown because one the required fields
		/// in the type of the constructed object did not share its type variety with its
		/// similarly-named required fields in the group components.</exception>
		public virtual IRPropertyContainerGroup CreatePropertyContainerGroup(string location,
			IList<NVAggregateMemberSpecification> aggregated,
			IList<FieldDescription> requiredFields, IList<FieldDescription> optionalFields,
			NVPrimitiveNamedValues defaultValues, NVNamedValues options,
			RemotableServiceFilter factoryFilter) {
            // aggregated and location are required; field lists, defaults and options pass through
            // unchanged.
            if (aggregated == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "aggregated");
            }

            if (location == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "location");
            }

            if (factoryFilter == null)
            {
				factoryFilter			= _PassThrough;
			}

			Identifier							locationUrl	= ToLocationUrl(location);

			IList<IRPropertyContainerGroupFactory>
													factories	=
				GetPropertyContainerGroupFactory(locationUrl, aggregated, factoryFilter);

            // No group service aggregates every member's implementation at this location.
            if (factories.Count == 0)
            {
                throw SyroNo<NoServiceAvailableException>.ConstructFromResource(
                    StringTable.NoComponentForGroup);
            }
			
			return
				CreatePropertyContainerGroup(locationUrl, aggregated, requiredFields,
				optionalFields, defaultValues, options, factories);
		}

		/// <summary>
		/// Asks all services to construct a property container group.
		/// </summary>
		/// <param name="location"></param>
		/// <param name="aggregated"></param>
		/// <param name="requiredFields"></param>
		/// <param name="optionalFields"></param>
		/// <param name="defaultValues"></param>
		/// <param name="options"></param>
		/// <param name="factories"></param>
		protected virtual IRPropertyContainerGroup
			CreatePropertyContainerGroup(Identifier location,
			IList<NVAggregateMemberSpecification> aggregated,
			IList<FieldDescription> requiredFields, IList<FieldDescription> optionalFields,
			NVPrimitiveNamedValues defaultValues, NVNamedValues options,
			IList<IRPropertyContainerGroupFactory> factories) {
			// Each group factory gets the full argument set; the first success is returned.
			ServiceCallDelegate<IRPropertyContainerGroupFactory>
				groupConstructor		= delegate(IRPropertyContainerGroupFactory service) {
									return
										service.CreateGroupedProperties(location, aggregated,
										requiredFields, optionalFields, defaultValues,
										options);
							  };

			return (IRPropertyContainerGroup)ServicesCaller.CallServices(factories,
				groupConstructor, StringTable.GroupCouldNotBeCreated);
		}

		/// <summary>
		/// Converts a version's location templates and extensions to strings for the file filter
		/// builders.
		/// </summary>
		private static LocationPattern LocationPatternFrom(NVPersistentFormatVersion version) {
			return
				new LocationPattern(IdentifiersToStrings.StringListFrom(version.LocationTemplates),
				IdentifiersToStrings.StringListFrom(version.Extensions));
		}

		private static List<LocationPattern> LocationPatternListFrom(IEnumerable<NVPersistentFormatVersion> versions) {
			List<LocationPattern>	result			= new List<LocationPattern>();
			
			foreach (NVPersistentFormatVersion version in versions) {
				result.Add(LocationPatternFrom(version));
			}

			return result;
		}

		private static FormatLocationPattern FormatLocationPatternFrom(IdentifierVersionListPair pair) {
			return
				new FormatLocationPattern(pair._Id.ToString(),
					LocationPatternListFrom(pair._Versions));
		}

		private static List<FormatLocationPattern>
			FormatLocationPatternListFrom(IEnumerable<IdentifierVersionListPair> pairs) {
			List<FormatLocationPattern>
										result		= new List<FormatLocationPattern>();
			
			foreach (IdentifierVersionListPair pair in pairs) {
				result.Add(FormatLocationPatternFrom(pair));
			}

			return result;
		}

		/// <summary>
		/// Copies into a new list so the returned collection is not the working list built above.
		/// </summary>
		private static ICollection<LocationPattern> ToCollection(IEnumerable<NVPersistentFormatVersion> versions) {
			return
				new List<LocationPattern>(LocationPatternListFrom(versions));
		}

		/// <summary>
		/// Constructs a file filter from a format type and its list of format versions.
		/// </summary>
		protected static string FormatVersionsToFileFilter(Identifier formatType, ICollection<NVPersistentFormatVersion> versions) {
			return
				LocationServices.LocationPatternsToFileFilter(
					new FormatLocationPattern(formatType.ToString(),
					LocationPatternListFrom(versions)));
		}

		/// <summary>
		/// Constructs a file filter from the allowed format types and available versions.
		/// </summary>
		/// <remarks>This will not be very informative if the format type/version pairs are for
		/// write-only or restricted types or if the form type indicates storage of miscellaneous or
		/// auxiliary data.</remarks>
		protected static string SupportedFileFilter(ICollection<string> formatTypes,
			ICollection<NVPersistentFormatVersion> allVersions) {
			// Builds one combined entry from all versions, under the allowed format types.
			return
				LocationServices.AllSupportedTypesFileFilter(formatTypes,
					ToCollection(allVersions));
		}

		/// <summary>
		/// Builds the dialog filter string from every format and version that passed a checker.
		/// </summary>
		private static string SupportedFileFilter(List<IdentifierVersionListPair> ilist) {
			return
				LocationServices.AllSupportedTypesFileFilter(
					FormatLocationPatternListFrom(ilist));
		}

		private ICollection<LocationTemplatesAndExtensions>
			SupportedLocations(List<IdentifierVersionListPair> ipair) {
			// An empty input returns a new empty list, so callers never get null.
			if (ipair.Count == 0) {
				return new List<LocationTemplatesAndExtensions>();
			}

			ICollection<LocationTemplatesAndExtensions>
							result		= new List<LocationTemplatesAndExtensions>();

			// One entry per accepted version, holding its location templates and extensions.
			// Versions from different services are not merged, so the same pattern can appear more
			// than once.
			foreach (IdentifierVersionListPair pair in ipair) {
				foreach (NVPersistentFormatVersion version in pair._Versions) {
					result.Add(
						new LocationTemplatesAndExtensions(version.LocationTemplates,
							version.Extensions));
				}
			}

			return result;
		}

		/// <summary>
		/// Lets one scan serve reading, writing, extension and aggregation: each checker picks
		/// which formats to scan, which versions qualify, and whether any result is possible.
		/// </summary>
		private interface IVersionChecker {
			ICollection<NVPersistentFormatType> GetFormats(NVDataManagementServiceDescription desc);
			bool AllowAnyReturns { get; }

			bool CheckVersion(NVPersistentFormatVersion ver);
		}
		
		private class ReadChecker : IVersionChecker {
			#region IVersionChecker Members

			public bool AllowAnyReturns {
				get {
					// Reading has no object context, so every readable version of every format is
					// offered.
					return true;
				}
			}

			public bool CheckVersion(NVPersistentFormatVersion ver) {
				return true;
			}
			
			public ICollection<NVPersistentFormatType> GetFormats(NVDataManagementServiceDescription desc) {
				return desc.ReadableFormats;
			}

			#endregion
		}

		private class WriteChecker : IVersionChecker {
			private readonly TypeInfo _SourceType;

			/// <summary>
			/// The source type is captured once at construction, so later changes to the
			/// container's type are not seen by this checker.
			/// </summary>
			public WriteChecker(IRPropertyContainer container) {
				_SourceType = container.PropertyType;
			}

			#region IVersionChecker Members

			public bool CheckVersion(NVPersistentFormatVersion ver) {
				// A version is offered for writing only if its stored type matches the container's
				// property type.
				return ServiceStringMatcher.IsTypeMatch(ver.StoredType, _SourceType);
			}

			public bool AllowAnyReturns {
				get {
					return true;
				}
			}
			
			public ICollection<NVPersistentFormatType> GetFormats(NVDataManagementServiceDescription desc) {
				return desc.WritableFormats;
			}

			#endregion
		}

		private class ExtensionChecker : IVersionChecker {
			private readonly NVImplementationIdentifier	_ContainerImp;
			private readonly TypeInfo					_ExtensionType;
			/// <summary>
			/// Starts true and is cleared only when the container has no implementation type,
			/// because then no version's Extends can be matched.
			/// </summary>
			private readonly bool						_AllowReturns	= true;

			public ExtensionChecker(IRPropertyContainer container, TypeInfo extensionType) {
				_ExtensionType				= extensionType;

				NVElementaryNamedValues metadata =
					container.IntrinsicMetadata;

				if (metadata != null && metadata.TypeInfo.Fields.Contains(WellKnownFields.ImplementationTypeMetadata)) {
					_ContainerImp	= (NVImplementationIdentifier) metadata.GetValueByName((Identifier) "Standard.Metadata.ImplementationType");
				}

				if (_ContainerImp == null) {
					_AllowReturns	= false;
				}
			}

			#region IVersionChecker Members
			
			public bool CheckVersion(NVPersistentFormatVersion v) {
				// A version qualifies only when it stores the extension type and also extends this
				// container's implementation.
				return ServiceStringMatcher.IsTypeMatch(v.StoredType, _ExtensionType) && ServiceStringMatcher.IsContainerMatch(v.Extends, _ContainerImp);
			}

			public bool AllowAnyReturns {
				get {
					return _AllowReturns;
				}
			}	
			
			public ICollection<NVPersistentFormatType> GetFormats(NVDataManagementServiceDescription desc) {
				return desc.WritableFormats;
			}

			#endregion
		}

		private class AggregationChecker : IVersionChecker {
			/// <summary>
			/// Holds each distinct implementation once, so containers sharing an implementation are
			/// checked once.
			/// </summary>
			private readonly List<NVImplementationIdentifier> _Implementations = new List<NVImplementationIdentifier>();
			private readonly bool						_AllowReturns	= true;

			public AggregationChecker(ICollection<IRPropertyContainer> containerList) {
				foreach (IRPropertyContainer container in containerList) {
					NVElementaryNamedValues
												metadata =
						container.IntrinsicMetadata;

					NVImplementationIdentifier	implementation = null;

					if (metadata != null && metadata.TypeInfo.Fields.Contains(WellKnownFields.ImplementationTypeMetadata)) {
						implementation = (NVImplementationIdentifier) metadata.GetValueByName((Identifier) "Standard.Metadata.ImplementationType");
					}

					// One container without an implementation type turns off every result for the
					// whole set.
					if (implementation == null) {
						_AllowReturns	= false;
					}

					if (!_Implementations.Contains(implementation)) {
						_Implementations.Add(implementation);
					}
				}
			}

			#region IVersionChecker Members
			
			/// <summary>
			/// Every collected implementation must appear in the version's Aggregates. For example,
			/// with implementations X and Y, a version whose Aggregates lists only X fails.
			/// </summary>
			public bool CheckVersion(NVPersistentFormatVersion v) {
				bool	result					= true;

				foreach (NVImplementationIdentifier i in _Implementations) {
					if (!ServiceStringMatcher.IsContainerMatch(v.Aggregates, i)) {
						result					= false;
					}
				}

				return result;
			}

			public bool AllowAnyReturns {
				get {
					return _AllowReturns;
				}
			}	

			public ICollection<NVPersistentFormatType> GetFormats(NVDataManagementServiceDescription desc) {
				return desc.WritableFormats;
			}

			#endregion
		}

		/// <summary>
		/// A format identifier paired with the versions of that format that passed a checker.
		/// </summary>
		private class IdentifierVersionListPair {
			public readonly Identifier							_Id;
			public readonly IList<NVPersistentFormatVersion>	_Versions;

			public IdentifierVersionListPair(Identifier i, IList<NVPersistentFormatVersion> versions) {
				_Id						= i;
				_Versions				= versions;
			}
		}

		/// <summary>
		/// Walks every data management description of the factory and collects, per format, the
		/// versions the checker accepts. A null factory, meaning no service of that kind is
		/// registered, gives an empty list.
		/// </summary>
		private static List<IdentifierVersionListPair>
		SupportedImplementationsBase(IRRemotableServiceFactory factory, IVersionChecker checker) {
			if (factory == null) {
				return new List<IdentifierVersionListPair>();
			}

			IList<NVRemotableServiceDescription>	apcfDescriptions			=
					factory.AvailableRemotableServices;

			// An empty description list gives an empty result, and so an empty file filter or
			// location list.
			if (apcfDescriptions.Count == 0) {
				return new List<IdentifierVersionListPair>();
			}

			// A checker that cannot match anything (a container with no implementation type) gives
			// an empty list at once, so no descriptions are scanned.
			if (!checker.AllowAnyReturns) {
				return new List<IdentifierVersionListPair>();
			}

			List<IdentifierVersionListPair>	result	= new List<IdentifierVersionListPair>();

			foreach (NVRemotableServiceDescription description in apcfDescriptions) {
				NVDataManagementServiceDescription	dm			=
					description as NVDataManagementServiceDescription;

				if (dm != null) {
					ICollection<NVPersistentFormatType>
													readFormats = checker.GetFormats(dm);

					// Each format contributes one pair holding only its versions that pass the
					// checker; a format with no passing version is left out.
					foreach (NVPersistentFormatType format in readFormats) {
						// The list is sized to the version count because it can hold at most every
						// version of the format.
						List<NVPersistentFormatVersion>
													aimedAtUs = new List<NVPersistentFormatVersion>(format.SupportedVersions.Count);

						foreach (NVPersistentFormatVersion version in format.SupportedVersions) {
							if (checker.CheckVersion(version)) {
								aimedAtUs.Add(version);
							}
						}

						if (aimedAtUs.Count != 0) {
							// The format description becomes the identifier of the pair, and later
							// the name used in the file filter.
							result.Add(new IdentifierVersionListPair((Identifier) format.FormatDescription, aimedAtUs));
						}
					}
				}
			}

			return result;
		}
		
		private List<IdentifierVersionListPair> SupportedReadImplementations() {
			IRRemotableServiceFactory		readerFactory =
				ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRReader)));

			return SupportedImplementationsBase(readerFactory, new ReadChecker());
		}

		private List<IdentifierVersionListPair>
		SupportedWriteImplementations(IRPropertyContainer container) {
            // The checker reads the container's property type, so a null container is rejected
            // before any service is looked up.
            if (container == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "container");
            }

            IRRemotableServiceFactory propertyWriterFactory =
                ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(
                    TypeInfoFactory.GetTypeInfo(typeof(IRPropertyWriterFactory)));

            return SupportedImplementationsBase(propertyWriterFactory, new WriteChecker(container));
		}

		private List<IdentifierVersionListPair>
		SupportedExtensionImplementations(IRPropertyContainer container, TypeInfo extensionType) {
            if (container == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "container");
            }

			if (extensionType == null) {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "extensionType");
			}

            IRRemotableServiceFactory mutableExtensionFactory =
                ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(
                    TypeInfoFactory.GetTypeInfo(typeof(IRExtensionMutablePropertyContainerFactory)));
            
		    return SupportedImplementationsBase(mutableExtensionFactory,
				new ExtensionChecker(container, extensionType));
		}

		private static List<IdentifierVersionListPair>
		SupportedAggregatingImplmentations(ICollection<IRPropertyContainer> containerList, IRRemotableServiceFactory factory) {
			return SupportedImplementationsBase(factory, new AggregationChecker(containerList));
		}

		/// <summary>
		/// Constructs a filter string for use by the File Dialog of Win32 FileDialog.
		/// </summary>
		/// <remarks>This method is specialized for read operations.  
		/// Read-only operations have no object context.</remarks>
		public virtual string SupportedReadFileFormatsFilter() {
			// Read filters cover every readable format, since reading has no object context.
			return SupportedFileFilter(SupportedReadImplementations());
		}

		/// <summary>
		/// Constructs a filter string for use by the File Dialog of Win32 FileDialog.
		/// </summary>
		public virtual string SupportedWriteFileFormatsFilter(IRPropertyContainer container) {
			// Write filters depend on the container's type.
			return SupportedFileFilter(SupportedWriteImplementations(container));
		}

		/// <summary>
		/// Constructs a filter string for use by the File Dialog of Win32 FileDialog.
		/// </summary>
		/// <remarks>This method is for mutable extensions; it is object specific, as are possibilities
		/// for mutable extensions.  That is, the host object, through its
		/// <see cref="NVImplementationIdentifier"/>, determines a service's ability to extend the
		/// host.  Read/write controls whether or not the service can read and write, or possibly create
		/// and destroy, the same. </remarks>
		public virtual string SupportedExtensionFileFormatsFilter(IRPropertyContainer container, TypeInfo extensionType) {
			return
					SupportedFileFilter(SupportedExtensionImplementations(container,
					extensionType));
		}
		
		/// <summary>
		/// Constructs a filter string for use by the File Dialog of Win32 FileDialog.
		/// </summary>
		/// <remarks>This method is for augmentable property.  It delegates all
		/// responsibility for file navigation to <see cref="SupportedAggregatingFileFormatsFilter" />,
		/// but provides the correct context.</remarks>
		public virtual string SupportedAugmentedFileFormatsFilter(ICollection<IRPropertyContainer> containers) {
            // Rejected here, because the aggregation checker enumerates the collection.
            if (containers == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "containers");
            }

			// A null factory is passed on as is and results in an empty filter.
			IRRemotableServiceFactory		augmentedPropertyContainerFactoryFactory =
				ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRAugmentedPropertyContainerFactory)));
		
			return
					SupportedAggregatingFileFormatsFilter(containers,
					augmentedPropertyContainerFactoryFactory);
		}

		private string
			SupportedAggregatingFileFormatsFilter(ICollection<IRPropertyContainer> containerList,
			IRRemotableServiceFactory factory) {
			return SupportedFileFilter(SupportedAggregatingImplmentations(containerList, factory));
		}

		private ICollection<LocationTemplatesAndExtensions>
		SupportedAggregatingLocations(ICollection<IRPropertyContainer> containerList,
			IRRemotableServiceFactory factory) {
			return SupportedLocations(SupportedAggregatingImplmentations(containerList, factory));
		}

		/// <summary>
		/// Constructs a filter string for use by the File Dialog of Win32 FileDialog.
		/// </summary>
		/// <remarks>This method is for groups.  It delegates all
		/// responsibility for file navigation to <see cref="SupportedAggregatingFileFormatsFilter" />,
		/// but provides the correct context.</remarks>
		public virtual string SupportedGroupFileFormatsFilter(ICollection<IRPropertyContainer> containers) {
            if (containers == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "containers");
            }

			IRRemotableServiceFactory		groupFactoryFactory =
				ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRPropertyContainerGroupFactory)));

			return SupportedAggregatingFileFormatsFilter(containers, groupFactoryFactory);
		}

		/// <summary>
		/// Gets a collection of file locations that the service can generate, given the
		/// containers.
		/// </summary>
		public virtual ICollection<LocationTemplatesAndExtensions>
			SupportedGroupLocations(ICollection<IRPropertyContainer> containers) {
            if (containers == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "containers");
            }

			// Group locations use the group factory's services; the augmented variant below uses
			// the augmented factory's.
			IRRemotableServiceFactory		groupFactoryFactory =
				ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(
                    TypeInfoFactory.GetTypeInfo(typeof(IRPropertyContainerGroupFactory)));

			return SupportedAggregatingLocations(containers, groupFactoryFactory);
		}

		/// <summary>
		/// Gets a collection of file locations that the service can generate, given the
		/// containers.
		/// </summary>
		public virtual ICollection<LocationTemplatesAndExtensions>
			SupportedAugmentedLocations(ICollection<IRPropertyContainer> containers) {
			if (containers == null) {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    "containers");
            }

			IRRemotableServiceFactory		augmentedPropertyContainerFactoryFactory =
				ServiceContext.RemotableServiceManager.GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRAugmentedPropertyContainerFactory)));

			return
					SupportedAggregatingLocations(containers,
					augmentedPropertyContainerFactoryFactory);
		}
		/// <summary>
		/// Argument checks for this method happen in SupportedExtensionImplementations, which
		/// throws for a null container or extension type.
		/// </summary>
		[SuppressMessage("Microsoft.Design", "CA1062:Validate arguments of public methods", MessageId = "1")]
		public virtual ICollection<LocationTemplatesAndExtensions>
			SupportedExtensionLocations(IRPropertyContainer container, TypeInfo extensionType) {
			return
				SupportedLocations(SupportedExtensionImplementations(container,
								   extensionType));
		}

		/// <summary>
		/// Gets a collection of locations that may be passed to <see cref="SaveAs" />.
		/// </summary>
		public virtual ICollection<LocationTemplatesAndExtensions>
			SupportedWriteLocations(IRPropertyContainer container) {
			// Locations are offered only for formats whose stored type matches the container.
			return SupportedLocations(SupportedWriteImplementations(container));
		}

		/// <summary>
		/// Gets a collection of locations that may be passed to
		/// <see cref="Open(string)" /> or <see cref="Open(string,NVElementaryNamedValues)" />.
		/// </summary>
		public virtual ICollection<LocationTemplatesAndExtensions>
			SupportedReadLocations() {
			// One entry for each readable version of each reader service.
			return SupportedLocations(SupportedReadImplementations());
		}

		/// <summary>
		/// The services caller to be used to call services.
		/// </summary>
		protected DataManagementServicesCaller ServicesCaller
		{
			// Gives subclasses the caller without letting them replace it.
			[SuppressMessage("Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate")]
			get	{
				return _ServicesCaller;
			}
		}
	}
}
