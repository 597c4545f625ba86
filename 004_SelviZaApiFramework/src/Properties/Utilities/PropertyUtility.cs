using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Services.Utilities;
using SelviZa.Licensing;
using SelviZa.PrivateUtilities;

namespace SelviZa.ApiFramework.Properties.Utilities
{
    /// <summary>
    /// This class contains static methods for opening, saving, and querying prperty containers.
    /// </summary>
    public static class PropertyUtility
    {
        #region Old API
        /// <summary>
        /// Opens a container from the location and determines its type and return it as a container reference.
        /// </summary>
        /// <param name="location">A location string for opening a property container</param>
        /// <returns>An IRPropertyContainer typed container reference</returns>
        public static IRPropertyContainer Open(string location)
        {
            // The licence check runs before the policy is touched, so an unlicensed caller fails
            // here even when the location is invalid; Open, Delete and CreateQuery carry this
            // check, while the SaveAs, writer, extension, group and format-listing methods in this
            // class do not.
            LicenseUtilities.ValidateCaller();
            return _Policy.Open(location, null);
        }

        /// <summary>
        /// Deletes a container in non-prompting way.
        /// </summary>
        /// <param name="location">A location string for a container</param>
        public static void Delete(string location)
        {
            // Deletion is delegated without prompting, after the same caller licence check as
            // Open.
            LicenseUtilities.ValidateCaller();
            _Policy.Delete(location);
        }

        /// <summary>
        /// Opens a container from the location and determines its type and return it as a container reference.
        /// </summary>
        /// <param name="location">A location string for opening a property container</param>
        /// <param name="hints">reader hints in ordered named values</param>
        /// <returns>A IRPropertyContainer container reference. If the runtime type already loaded has a conforming type and the "typematch" hint 
        /// is set to <c>False</c>, a reference to an object of that type is returned. Otherwise a reference to an <c>Extensible</c> object of the same type
        /// as what is found in the specified file is returned </returns>
        /// <remarks>See <see cref="NVProperty"/> for a list of recognized hints. The hints pass on to format-specific readers to help them perform their jobs</remarks>
        public static IRPropertyContainer Open(string location, NVElementaryNamedValues hints)
        {
            // The hints are forwarded unchanged to the policy, which hands them to the
            // format-specific reader; a null hints value behaves exactly like the single-argument
            // Open.
            LicenseUtilities.ValidateCaller();
            return _Policy.Open(location, hints);
        }

        /// <summary>
        /// Copies an existing property container with all fields to a new file or DB element specified by the file name, while performing any necessary single conversions between formats. The file format is determined by the extension.
        /// </summary>
        /// <param name="source">A valid IRPropertyContainer reference</param>
        /// <param name="location">A location string for saving a property container</param>
        /// <returns>A dictionary that describes how the fields in the source are renamed and converted.</returns>
        /// <remarks>
        /// This method can be used to perform one-to-one conversion of properties. For one-to-many conversion, use <c>SaveAs</c> in <c>PropertyUtility</c>. For details of high-level conversion policy, see the auto-generated documentation of <c>IRPropertyContainer.SaveAs</c>.
        /// </remarks>
        public static NVRunningTranslation SaveAs(IRPropertyContainer source, string location)
        {
            // All fields of the source type are passed as the required fields, which is what makes
            // this overload a one-to-one copy; the options argument is null.
            return _Policy.SaveAs(source, source.PropertyType.Fields, location, null);
        }

        /// <summary>
        /// Copies an existing property container with all fields to a new file or DB element specified by the file name, while performing any necessary single conversions between formats. The file format is determined by the extension.
        /// </summary>
        /// <param name="source">A valid IRPropertyContainer reference</param>
        /// <param name="location">A location string for saving a property container</param>
        /// <param name="options">Writer-specific options in an ordered list of key/value pairs</param>
        /// <returns>A dictionary that describes how the fields in the source are renamed and converted.</returns>
        /// <remarks>
        /// This method can be used to perform one-to-one conversion of properties. For one-to-many conversion, use <c>SaveAs</c> in <c>PropertyUtility</c>. For details of high-level conversion policy, see the auto-generated documentation of <c>IRPropertyContainer.SaveAs</c>.
        /// </remarks>
        public static NVRunningTranslation SaveAs(IRPropertyContainer source, string location, NVNamedValues options)
        {
            // Same all-fields copy as the two-argument overload, but writer options are passed
            // through.
            return _Policy.SaveAs(source, source.PropertyType.Fields, location, options);
        }

        /// <summary>
        /// Copies an existing property container to the target specified by the file name, while performing any necessary conversions between formats. The file format is determined by the extension.
        /// </summary>
        /// <param name="source">A valid IRPropertyContainer reference</param>
        /// <param name="requiredFields">A list of field descriptions that are required and should exist in output properties</param>
        /// <param name="location">A location string for saving a property container</param>
        /// <returns>A dictionary that describes how the fields in the source are renamed and converted.</returns>
        /// <remarks>
        /// The <c>requiredFields</c> hint can be used to perform one-to-many conversion of properties. For details of high-level conversion policy, see the auto-generated documentation of <c>IRPropertyContainer.SaveAs</c>.
        /// </remarks>
        public static NVRunningTranslation SaveAs(IRPropertyContainer source, ICollection<FieldDescription> requiredFields, string location)
        {
            // The caller's field list replaces the source's own fields, allowing one-to-many
            // conversion; no writer options are passed.
            return _Policy.SaveAs(source, requiredFields, location, null);
        }

        /// <summary>
        /// Copies an existing property container to the target specified by the file name, while performing any necessary conversions between formats. The file format is determined by the extension.
        /// </summary>
        /// <param name="source">A valid IRPropertyContainer reference</param>
        /// <param name="requiredFields">A collection of field descriptions to specify the required details for all properties that are being converted.</param>
        /// <param name="location">A location string for saving a property container</param>
        /// <param name="options">Writer-specific options in an ordered list of key/value pairs</param>
        /// <returns>A dictionary that describes how the fields in the source are renamed and converted.</returns>
        /// <remarks>
        /// The <c>requiredFields</c> hint can be used to perform one-to-many conversion of properties. For details of high-level conversion policy, see the auto-generated documentation of <c>IRPropertyContainer.SaveAs</c>.
        /// </remarks>
        public static NVRunningTranslation SaveAs(IRPropertyContainer source, ICollection<FieldDescription> requiredFields, string location, NVNamedValues options)
        {
            // Both the required fields and the writer options go straight to the policy.
            return _Policy.SaveAs(source, requiredFields, location, options);
        }

        /// <summary>
        /// Return a query that is built on top of a source property container
        /// </summary>
        /// <param name="source">A valid IRPropertyContainer reference</param>
        /// <param name="filter">A filter builder object for the query to be created.</param>
        /// <param name="constraints">A constraint builder object for the query to be created.</param>
        /// <returns>IRQuery reference.</returns>
        public static IRQuery CreateQuery(IRPropertyContainer source, IFilterBuilder filter, IConstraintBuilder constraints)
        {
            // Licence is checked before the query is built; the filter and constraint builders are
            // passed through unchanged.
            LicenseUtilities.ValidateCaller();
            return _Policy.CreateQuery(source, filter, constraints);
        }

        /// <summary>
        /// Create a writer for writing out property container iteratively.
        /// </summary>
		/// <param name="location">data file location string.</param>
        /// <param name="sourceType">the type of all property containers to be written out by this writer.</param>
        /// <returns>An IRPropertyWriter reference</returns>
        public static IRPropertyWriter CreateWriter(string location, TypeInfo sourceType)
        {
            // No licence check is made here; the writer is created for containers of sourceType
            // only.
            return _Policy.CreateWriter(location, sourceType);
        }

        /// <summary>
        /// Copies an existing query that is created from PropertyUtility.CreateQuery to the target specified by the file name, 
        /// while performing any necessary conversions between formats. The file format is determined by the extension.
        /// </summary>
        /// <param name="query">A valid IRQuery reference created from PropertyUtility.CreateQuery</param>
        /// <param name="requiredFields">A list of field descriptions that are required and should exist in output properties</param>
        /// <param name="location">A location string for saving a property container</param>
        /// <returns>A dictionary that describes how the fields in the source are renamed and converted.</returns>
        /// <remarks>
        /// The <c>requiredFields</c> hint can be used to perform one-to-many conversion of properties. For details of high-level conversion policy, see the auto-generated documentation of <c>IRPropertyContainer.SaveAs</c>.
        /// </remarks>
        public static NVRunningTranslation SaveQueryAs(IRQuery query, ICollection<FieldDescription> requiredFields, string location)
        {
            // The query is expected to come from CreateQuery, since the policy receives it as
            // given.
            return _Policy.SaveQueryAs(query, requiredFields, location);
        }

        /// <summary>
        /// Create an extension, initialize all elements in two ways, either with user-defined default values or with elements from a master,
        /// and then save to a file or database specified by the location string.
        /// </summary>
        /// <param name="location">A location string</param>
        /// <param name="master">the master property container, i.e. freq. mapper. optional.</param>
        /// <param name="extensionType">the type of the extension to be created</param>
        /// <param name="defaultValues">default values for this extension type.</param>
        /// <param name="options">a list of reader-specific options for opening the element in a database.</param>
        /// <returns>A mutable reference of an extension property</returns>
        public static IRMutablePropertyContainer CreateMutableExtension(string location, IRPropertyContainer master, TypeInfo extensionType, NVPrimitiveNamedValues defaultValues, NVNamedValues options)
        {
            // Master and defaultValues are the two ways of initialising the extension elements;
            // both are forwarded and the policy decides which applies.
            return _Policy.CreateMutableExtension(location, master, extensionType, defaultValues, options);
        }

        /// <summary>
        /// Create an augmented property container, and then save to a file or database specified by the location string.
        /// </summary>
        /// <param name="location">A location string</param>
        /// <param name="aggregated">A list of one base property
        /// and one ore more extension property specifications</param>
        /// <param name="options">a list of reader-specific options for saving the element in a database.</param>
        /// <returns>A mutable reference of an augmented property container</returns>
        public static IRAugmentedPropertyContainer CreateAugmentedPropertyContainer(string location, IList<NVAggregateMemberSpecification> aggregated, NVNamedValues options)
        {
            // The aggregated list is expected to hold one base specification followed by one or
            // more extension specifications.
            return _Policy.CreateAugmentedPropertyContainer(location, aggregated, options);
        }

        /// <summary>
        /// Create an extension group, and then save to a file or database specified by the location string.
        /// </summary>
        /// <param name="location">A location string</param>
        /// <param name="aggregated">Optional. List of extension specifications</param>
        /// <param name="requiredFields">List of fields which MUST be supported by ALL extensions</param>
        /// <param name="optionalFields">List of fields which MIGHT be supported by only some of the extensions</param>
        /// <param name="defaultValues">Optional. List of default values for extensions which implement a specific subset of the list of required and/or optional fields</param>
        /// <param name="options">Optional. Reader-specific options for opening/saving the information from/to a database</param>
        /// <returns>A mutable reference of a property container group</returns>
        public static IRPropertyContainerGroup CreatePropertyContainerGroup(string location, 
            IList<NVAggregateMemberSpecification> aggregated,
            IList<FieldDescription> requiredFields,
            IList<FieldDescription> optionalFields,
            NVPrimitiveNamedValues defaultValues,
            NVNamedValues options)
        {
            // Required fields must be supported by every extension in the group, optional fields
            // by only some.
            return _Policy.CreatePropertyContainerGroup(location, aggregated, requiredFields, optionalFields, defaultValues, options);
        }

        /// <summary>
		/// Creates a file filter string by searching for all registered reader/writer pairs
        /// </summary>
        public static string SupportedReadFileFormatsFilter()
        {
            // The result is a file-dialog filter string built from the registered reader and
            // writer pairs.
            return _Policy.SupportedReadFileFormatsFilter();
        }

        /// <summary>
		/// Creates a file filter string by searching for all registered reader/writer pairs
        /// </summary>
        public static string SupportedWriteFileFormatsFilter(IRPropertyContainer container)
        {
            // The container narrows the filter to formats that can write it.
            return _Policy.SupportedWriteFileFormatsFilter(container);
        }

        /// <summary>
        /// Lists the supported file formats found in the reader/writer registration database and specific to extensions
        /// </summary>
        /// <param name="container">A sample container to assist in identifying a type of extension or group to look for the supported extension formats</param>
        /// <param name="extensionType">An optional extension type reference to identify which extension we are working with</param>
        /// <returns>A formatted string that conforms to the standard format recognized by Windows file dialogs
        /// e.g. "Text files (*.txt)|*.txt|All files (*.*)|*.*"</returns>
        public static string SupportedExtensionFileFormatsFilter(IRPropertyContainer container, TypeInfo extensionType)
        {
            // The extension type is optional and narrows the filter to one extension kind.
            return _Policy.SupportedExtensionFileFormatsFilter(container,extensionType);
        }

        /// <summary>
        /// Lists the supported file formats found in the reader/writer registration database and specific to extensions
        /// </summary>
        /// <param name="containers">An enumerable list of sample containers to assist in identifying a type of extension or group to look for the supported extension formats</param>
        /// <returns>A formatted string that conforms to the standard format recognized by Windows file dialogs
        /// e.g. "Text files (*.txt)|*.txt|All files (*.*)|*.*"</returns>
        public static string SupportedAugmentedFileFormatsFilter(ICollection<IRPropertyContainer> containers)
        {
            // The sample containers identify which augmented formats are listed.
            return _Policy.SupportedAugmentedFileFormatsFilter(containers);
        }

        /// <summary>
        /// Lists the supported file formats found in the reader/writer registration database and specific to extensions
        /// </summary>
        /// <param name="containers">An enumerable list of sample containers to assist in identifying a type of extension or group to look for the supported groups formats</param>
        /// <returns>A formatted string that conforms to the standard format recognized by Windows file dialogs
        /// e.g. "Text files (*.txt)|*.txt|All files (*.*)|*.*"</returns>
        public static string SupportedGroupFileFormatsFilter(ICollection<IRPropertyContainer> containers)
        {
            // The sample containers identify which group formats are listed.
            return _Policy.SupportedGroupFileFormatsFilter(containers);
        }
        #endregion

        #region New API

        /// <summary>
        /// Opens a container from the location and determines its type and return it as a container reference.
        /// </summary>
        /// <param name="location">A location string for opening a property container</param>
        /// <param name="hints">reader hints in ordered named values</param>
        /// <param name="readerFilter">specifies what type of property reader instances to use</param>
        /// <returns>A IRPropertyContainer container reference. If the runtime type already loaded has a conforming type and the "typematch" hint 
        /// is set to <c>False</c>, a reference to an object of that type is returned. Otherwise a reference to an <c>Extensible</c> object of the same type
        /// as what is found in the specified file is returned </returns>
        /// <remarks>
        /// See <see cref="NVProperty"/> for a list of recognized hints. The hints pass on to format-specific readers to help them perform their jobs
        /// </remarks>
        public static IRPropertyContainer Open(string location, NVElementaryNamedValues hints, RemotableServiceFilter readerFilter)
        {
            // Filtered operations are an optional capability: only a policy that also implements
            // IFilteredPropertyPolicy honours readerFilter, and any other policy silently ignores
            // the filter and opens with the plain overload, so callers cannot assume the filter
            // was applied.
            IFilteredPropertyPolicy filteredPropertyPolicy = _Policy as IFilteredPropertyPolicy;
            if (filteredPropertyPolicy != null)
            {
                return filteredPropertyPolicy.Open(location, hints, readerFilter);
            }
            else
            {
                return _Policy.Open(location, hints);
            }
        }

        /// <summary>
        /// Copies an existing property container to the target specified by the file name, while performing any necessary conversions between formats. The file format is determined by the extension.
        /// </summary>
        /// <param name="source">A valid IRPropertyContainer reference</param>
        /// <param name="requiredFields">A list of field descriptions that are required and should exist in output properties</param>
        /// <param name="location">A location string for saving a property container</param>
        /// <param name="propertyWriterFactoryFilter">A filter for property writer services to use</param>
        /// <returns>A dictionary that describes how the fields in the source are renamed and converted.</returns>
        /// <remarks>
        /// The <c>requiredFields</c> hint can be used to perform one-to-many conversion of properties. For details of high-level conversion policy, see the auto-generated documentation of <c>IRPropertyContainer.SaveAs</c>.
        /// </remarks>
        public static NVRunningTranslation SaveAs(IRPropertyContainer source, ICollection<FieldDescription> requiredFields, string location, RemotableServiceFilter propertyWriterFactoryFilter)
        {
            // Without a filtering policy the writer filter is dropped and the plain SaveAs runs
            // with null options.
            IFilteredPropertyPolicy filteredPropertyPolicy = _Policy as IFilteredPropertyPolicy;
            if (filteredPropertyPolicy != null)
            {
                return filteredPropertyPolicy.SaveAs(source, requiredFields, location, null, propertyWriterFactoryFilter);
            }
            else
            {
                return _Policy.SaveAs(source, requiredFields, location, null);
            }
        }

        /// <summary>
        /// Copies an existing property container to the target specified by the file name, while performing any necessary conversions between formats. The file format is determined by the extension.
        /// </summary>
        /// <param name="source">A valid IRPropertyContainer reference</param>
        /// <param name="requiredFields">A collection of field descriptions to specify the required details for all properties that are being converted.</param>
        /// <param name="location">A location string for saving a property container</param>
        /// <param name="options">Writer-specific options in an ordered list of key/value pairs</param>
        /// <param name="propertyWriterFactoryFilter">A filter for property writer services to use</param>
        /// <returns>A dictionary that describes how the fields in the source are renamed and converted.</returns>
        /// <remarks>
        /// The <c>requiredFields</c> hint can be used to perform one-to-many conversion of properties. For details of high-level conversion policy, see the auto-generated documentation of <c>IRPropertyContainer.SaveAs</c>.
        /// </remarks>
        public static NVRunningTranslation SaveAs(IRPropertyContainer source, ICollection<FieldDescription> requiredFields, string location, NVNamedValues options, RemotableServiceFilter propertyWriterFactoryFilter)
        {
            // As above, but the options reach the writer on both paths; only the filter can be
            // lost.
            IFilteredPropertyPolicy filteredPropertyPolicy = _Policy as IFilteredPropertyPolicy;
            if (filteredPropertyPolicy != null)
            {
                return filteredPropertyPolicy.SaveAs(source, requiredFields, location, options, propertyWriterFactoryFilter);
            }
            else
            {
                return _Policy.SaveAs(source, requiredFields, location, options);
            }
        }

        /// <summary>
        /// Return a query that is built on top of a source property container
        /// </summary>
        /// <param name="source">A valid IRPropertyContainer reference</param>
        /// <param name="filter">A filter builder object for the query to be created.</param>
        /// <param name="constraints">A constraint builder object for the query to be created.</param>
        /// <param name="queryFactoryFilter">A preferences list for the query factory</param>
        /// <returns>A query object that matches the filter and constraints</returns>
        public static IRQuery CreateQuery(IRPropertyContainer source, IFilterBuilder filter, IConstraintBuilder constraints, RemotableServiceFilter queryFactoryFilter)
        {
            // The licence check comes before the capability test, so it applies whichever policy
            // path is taken.
            LicenseUtilities.ValidateCaller();
            IFilteredPropertyPolicy filteredPropertyPolicy = _Policy as IFilteredPropertyPolicy;
            if (filteredPropertyPolicy != null)
            {
                return filteredPropertyPolicy.CreateQuery(source, filter, constraints, queryFactoryFilter);
            }
            else
            {
                return _Policy.CreateQuery(source, filter, constraints);
            }
        }

        /// <summary>
        /// Create a writer for writing out property container iteratively.
        /// </summary>
		/// <param name="location">data file location string.</param>
        /// <param name="sourceType">the type of all property containers to be written out by this writer.</param>
        /// <param name="propertyWriterFactoryFilter">A filter for property writer services to use</param>
        /// <returns>An IRPropertyWriter reference</returns>
        public static IRPropertyWriter CreateWriter(string location, TypeInfo sourceType, RemotableServiceFilter propertyWriterFactoryFilter)
        {
            // Falls back to the unfiltered writer when the policy cannot filter.
            IFilteredPropertyPolicy filteredPropertyPolicy = _Policy as IFilteredPropertyPolicy;
            if (filteredPropertyPolicy != null)
            {
                return filteredPropertyPolicy.CreateWriter(location, sourceType, propertyWriterFactoryFilter);
            }
            else
            {
                return _Policy.CreateWriter(location, sourceType);
            }
        }

        /// <summary>
        /// Copies an existing query that is created from PropertyUtility.CreateQuery to the target specified by the file name, 
        /// while performing any necessary conversions between formats. The file format is determined by the extension.
        /// </summary>
        /// <param name="query">A valid IRQuery reference created from PropertyUtility.CreateQuery</param>
        /// <param name="requiredFields">A list of field descriptions that are required and should exist in output properties</param>
		/// <param name="location">A location string for saving a property container</param>
        /// <param name="propertyWriterFactoryFilter">A filter for property writer services to use</param>
        /// <returns>A dictionary that describes how the fields in the source are renamed and converted.</returns>
        /// <remarks>
        /// The <c>requiredFields</c> hint can be used to perform one-to-many conversion of properties. For details of high-level conversion policy, see the auto-generated documentation of <c>IRPropertyContainer.SaveAs</c>.
        /// </remarks>
        public static NVRunningTranslation SaveQueryAs(IRQuery query, ICollection<FieldDescription> requiredFields, string location, RemotableServiceFilter propertyWriterFactoryFilter)
        {
            // Falls back to the unfiltered SaveQueryAs, dropping the writer filter.
            IFilteredPropertyPolicy filteredPropertyPolicy = _Policy as IFilteredPropertyPolicy;
            if (filteredPropertyPolicy != null)
            {
                return filteredPropertyPolicy.SaveQueryAs(query, requiredFields, location, propertyWriterFactoryFilter);
            }
            else
            {
                return _Policy.SaveQueryAs(query, requiredFields, location);
            }
        }

        /// <summary>
        /// Create an extension, initialize all elements in two ways, either with user-defined default values or with elements from a master,
        /// and then save to a file or database specified by the location string.
        /// </summary>
        /// <param name="location">A location string</param>
        /// <param name="master">the master property container, i.e. freq. mapper. optional.</param>
        /// <param name="extensionType">the type of the extension to be created</param>
        /// <param name="defaultValues">default values for this extension type.</param>
        /// <param name="options">a list of reader-specific options for opening the element in a database.</param>
        /// <param name="factoryFilter">A filter for the property container factory</param>
        /// <returns>A mutable reference of an extension property</returns>
        public static IRMutablePropertyContainer CreateMutableExtension(string location, IRPropertyContainer master, TypeInfo extensionType, NVPrimitiveNamedValues defaultValues, NVNamedValues options, RemotableServiceFilter factoryFilter)
        {
            // Without a filtering policy the factory filter is ignored.
            IFilteredPropertyPolicy filteredPropertyPolicy = _Policy as IFilteredPropertyPolicy;
            if (filteredPropertyPolicy != null)
            {
                return filteredPropertyPolicy.CreateMutableExtension(location, master, extensionType, defaultValues, options, factoryFilter);
            }
            else
            {
                return _Policy.CreateMutableExtension(location, master, extensionType, defaultValues, options);
            }
        }

        /// <summary>
        /// Create an augmented property container, and then save to a file or database specified by the location string.
        /// </summary>
        /// <param name="location">A location string</param>
        /// <param name="aggregated">A list of one base property
        /// and one ore more extension property specifications</param>
        /// <param name="options">a list of reader-specific options for saving the element in a database.</param>
        /// <param name="factoryFilter">A filter for the property container factory</param>
        /// <returns>A mutable reference of an augmented property container</returns>
        public static IRAugmentedPropertyContainer CreateAugmentedPropertyContainer(string location, IList<NVAggregateMemberSpecification> aggregated, NVNamedValues options, RemotableServiceFilter factoryFilter)
        {
            // Without a filtering policy the factory filter is ignored.
            IFilteredPropertyPolicy filteredPropertyPolicy = _Policy as IFilteredPropertyPolicy;
            if (filteredPropertyPolicy != null)
            {
                return filteredPropertyPolicy.CreateAugmentedPropertyContainer(location, aggregated, options, factoryFilter);
            }
            else
            {
                return _Policy.CreateAugmentedPropertyContainer(location, aggregated, options);
            }
        }

        /// <summary>
        /// Create an extension group, and then save to a file or database specified by the location string.
        /// </summary>
        /// <param name="location">A location string</param>
        /// <param name="aggregated">Optional. List of extension specifications</param>
        /// <param name="requiredFields">List of fields which MUST be supported by ALL extensions</param>
        /// <param name="optionalFields">List of fields which MIGHT be supported by only some of the extensions</param>
        /// <param name="defaultValues">Optional. List of default values for extensions which implement a specific subset of the list of required and/or optional fields</param>
        /// <param name="options">Optional. Reader-specific options for opening/saving the information from/to a database</param>
        /// <param name="factoryFilter">A filter for the property container factory</param>
        /// <returns>A mutable reference of a property container group</returns>
        public static IRPropertyContainerGroup CreatePropertyContainerGroup(string location,
            IList<NVAggregateMemberSpecification> aggregated,
            IList<FieldDescription> requiredFields,
            IList<FieldDescription> optionalFields,
            NVPrimitiveNamedValues defaultValues,
            NVNamedValues options,
            RemotableServiceFilter factoryFilter)
        {
            // Without a filtering policy the factory filter is ignored.
            IFilteredPropertyPolicy filteredPropertyPolicy = _Policy as IFilteredPropertyPolicy;
            if (filteredPropertyPolicy != null)
            {
                return filteredPropertyPolicy.CreatePropertyContainerGroup(location, aggregated, requiredFields, optionalFields, defaultValues, options, factoryFilter);
            }
            else
            {
                return _Policy.CreatePropertyContainerGroup(location, aggregated, requiredFields, optionalFields, defaultValues, options);
            }
        }

        /// <summary>
        /// Creates an enumerable list of file formats and corresponding extensions for opening property container files.
        /// </summary>
        public static ICollection<LocationTemplatesAndExtensions> SupportedReadLocations()
        {
            // Structured counterpart of SupportedReadFileFormatsFilter.
            return _Policy.SupportedReadLocations();
        }

        /// <summary>
        /// Creates an enumerable list of file formats and corresponding extensions for saving property container files.
        /// </summary>
        public static ICollection<LocationTemplatesAndExtensions> SupportedWriteLocations(IRPropertyContainer container)
        {
            // Structured counterpart of SupportedWriteFileFormatsFilter.
            return _Policy.SupportedWriteLocations(container);
        }




        /// <summary>
        /// Lists the supported file formats found in the reader/writer registration database and specific to extensions
        /// </summary>
        /// <param name="container">A sample container to assist in identifying a type of extension or group to look for the supported extension formats</param>
        /// <param name="extensionType">An optional extension type reference to identify which extension we are working with</param>
        /// <returns>Enumerable list of file formats and corresponding extensions that are specific to extensions</returns>
        public static ICollection<LocationTemplatesAndExtensions> SupportedExtensionLocations(IRPropertyContainer container, TypeInfo extensionType)
        {
            // Structured counterpart of SupportedExtensionFileFormatsFilter.
            return _Policy.SupportedExtensionLocations(container, extensionType);
        }

        /// <summary>
        /// Lists the supported file formats found in the reader/writer registration database and specific to augmented containers
        /// </summary>
        /// <param name="containers">An enumerable list of sample containers to assist in identifying a type of extension or group to look for the supported extension formats</param>
        /// <returns>Enumerable list of file formats and corresponding extensions that are specific to augmented containers</returns>
        public static ICollection<LocationTemplatesAndExtensions> SupportedAugmentedLocations(ICollection<IRPropertyContainer> containers)
        {
            // Structured counterpart of SupportedAugmentedFileFormatsFilter.
            return _Policy.SupportedAugmentedLocations(containers);
        }

        /// <summary>
        /// Lists the supported file formats found in the reader/writer registration database and specific to group containers
        /// </summary>
        /// <param name="containers">An enumerable list of sample containers to assist in identifying a type of extension or group to look for the supported groups formats</param>
        /// <returns>Enumerable list of file formats and corresponding extensions that are specific to groups</returns>
        public static ICollection<LocationTemplatesAndExtensions> SupportedGroupLocations(ICollection<IRPropertyContainer> containers)
        {
            // Structured counterpart of SupportedGroupFileFormatsFilter.
            return _Policy.SupportedGroupLocations(containers);
        }
        #endregion


        /// <summary>
        /// The policy is resolved once, when the class is first used, from the
        /// PropertyUtilityWorker configuration property, with PropertyPolicy passed as the type to
        /// fall back on; every method here delegates to this single shared instance, so a policy
        /// chosen in configuration applies process-wide and cannot be swapped at runtime.
        /// </summary>
        private static readonly IPropertyPolicy _Policy = (IPropertyPolicy)WorkerFinder.GetWorker(typeof(ApiFrameworkConfigurationSection).GetProperty("PropertyUtilityWorker"), typeof(PropertyPolicy));
    }
}
