/*
 * Adapts a general property-container policy so that point-cloud callers can open, save, query,
 * wrap and visualize containers typed as IRProperties3D. Most public members cast their arguments
 * to IRPropertyContainer, forward to the wrapped IPropertyPolicy, and pass returned containers
 * through CheckPointy so callers always get the point-cloud type. When the wrapped policy also
 * implements IFilteredPropertyPolicy, query creation picks remote query services with a filter on
 * the IsVisualizationComponent flag: ordinary queries exclude visualization services, while
 * visualization queries try them first and then fall back. Visualization managers are built from
 * locally registered factories, which are filtered, ordered through an overridable hook, and tried
 * one by one until one succeeds.
 */
using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.ApiFramework.Properties.Utilities;
using SelviZa.ApiFramework.Services;
using SelviZa.ApiFramework.Services.Utilities;
using SelviZa.Exceptions;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace SelviZa.PointCloudEngine.PointClouds.Utilities
{
  /// <summary>
  /// Subclasses can change which policy is wrapped, reorder visualization factories, or supply
  /// their own filters through the protected static filter properties and the Policy and
  /// FilteredPolicy accessors.
  /// </summary>
  public class PointCloudPolicy : IPointCloudPolicy
  {
    /// <summary>
    /// Wrapped policy that does the actual work; the constructor guarantees it is never null.
    /// </summary>
    private IPropertyPolicy _Policy;

    /// <summary>
    /// Same object as _Policy when it supports service filters, otherwise null; a null value makes
    /// every query path use the unfiltered CreateQuery instead.
    /// </summary>
    private IFilteredPropertyPolicy _FilteredPolicy;

    /// <summary>
    /// Builds a query in two attempts: the first with firstPass as the service filter, and if that
    /// throws for any reason, a second with secondPass. CreateVisualizationQuery calls it with the
    /// visualization filter first and the non-visualization filter second.
    /// </summary>
    private IRQuery CreateQuery(
      IRProperties3D pointCloud,
      IFilterBuilder filter,
      IConstraintBuilder constraints,
      RemotableServiceFilter firstPass,
      RemotableServiceFilter secondPass)
    {
      if (pointCloud == null)
        throw NullArgumentExceptionFactory.ConstructFromArgumentName(PointCloudPolicy.StringConstants.PointCloud);
      // Without a filtering policy neither pass filter can be applied, so both are ignored and one
      // plain query is made.
      if (_FilteredPolicy == null)
        return _Policy.CreateQuery((IRPropertyContainer) pointCloud, filter, constraints);
      // Every exception from the first attempt is discarded; only a failure in the second attempt
      // reaches the caller.
      try
      {
        return _FilteredPolicy.CreateQuery((IRPropertyContainer) pointCloud, filter, constraints, firstPass);
      }
      catch (Exception)
      {
      }
      return _FilteredPolicy.CreateQuery((IRPropertyContainer) pointCloud, filter, constraints, secondPass);
    }

    /// <summary>
    /// Makes sure a container returned by the wrapped policy is a point cloud. A null input passes
    /// straight through and comes back as null. A non-null input of another type is disposed when
    /// it is IDisposable, with any error from Dispose ignored, before the cast below throws
    /// InvalidCastException, so the container opened on the caller's behalf is released before the
    /// failure is reported.
    /// </summary>
    protected IRProperties3D CheckPointy(IRLocated toCheck)
    {
      IRProperties3D irProperties3D = toCheck as IRProperties3D;
      if (irProperties3D == null)
      {
        if (toCheck is IDisposable disposable)
        {
          try
          {
            disposable.Dispose();
          }
          catch (Exception)
          {
          }
        }
        // Only reached when the soft cast above failed, so for a non-null object this explicit
        // cast throws.
        irProperties3D = (IRProperties3D) toCheck;
      }
      return irProperties3D;
    }

    /// <summary>
    /// Accepts remote services whose description sets the IsVisualizationComponent flag to true; a
    /// description that lacks the flag counts as false.
    /// </summary>
    private static readonly RemotableServiceFilter _VisualizationFilter = (RemotableServiceFilter) (toCheck =>
    {
      return toCheck.RemotableServiceDescription.GetBooleanByName((Identifier) "PointCloudEngine.ServiceDescription.IsVisualizationComponent", false);
    });

    /// <summary>
    /// Exact complement of _VisualizationFilter, so a service that does not declare the flag counts
    /// as non-visualization and passes here.
    /// </summary>
    private static readonly RemotableServiceFilter _NoVisualizationFilter = (RemotableServiceFilter) (toCheck =>
    {
      return !toCheck.RemotableServiceDescription.GetBooleanByName((Identifier) "PointCloudEngine.ServiceDescription.IsVisualizationComponent", false);
    });

    /// <summary>
    /// Remote filter that accepts every service; only reachable by subclasses through
    /// AllPassFilter.
    /// </summary>
    private static readonly RemotableServiceFilter _AllPass = (RemotableServiceFilter) (toCheck => true);

    /// <summary>
    /// Local filter that accepts every service; CreateVisualizationManager uses it when the caller
    /// passes no filter.
    /// </summary>
    private static readonly LocalServiceFilter _LocalAllPass = (LocalServiceFilter) (toCheck => true);

    protected static RemotableServiceFilter VisulaizationFilter
    {
      get
      {
        return _VisualizationFilter;
      }
    }

    protected static RemotableServiceFilter NoVisulaizationFilter
    {
      get
      {
        return _NoVisualizationFilter;
      }
    }

    protected static RemotableServiceFilter AllPassFilter
    {
      get
      {
        return _AllPass;
      }
    }

    protected IPropertyPolicy Policy
    {
      get
      {
        return _Policy;
      }
    }

    protected IFilteredPropertyPolicy FilteredPolicy
    {
      get
      {
        return _FilteredPolicy;
      }
    }

    /// <summary>
    /// A null policy is replaced by DefaultPropertyPolicy, which implements
    /// IFilteredPropertyPolicy, so in that case _FilteredPolicy is always set as well.
    /// </summary>
    public PointCloudPolicy(IPropertyPolicy policy)
    {
      this._Policy = policy;
      if (this._Policy == null)
        this._Policy = (IPropertyPolicy) new PointCloudPolicy.DefaultPropertyPolicy();
      // A caller-supplied policy that only implements IPropertyPolicy leaves this null, and the
      // filtered query paths fall back to plain queries.
      this._FilteredPolicy = this._Policy as IFilteredPropertyPolicy;
    }

    public PointCloudPolicy()
      : this((IPropertyPolicy) null)
    {
    }

    /// <summary>
    /// Opens without reader hints by passing null to the overload below.
    /// </summary>
    public virtual IRProperties3D Open(string location)
    {
      return this.Open(location, (NVElementaryNamedValues) null);
    }

    public virtual IRProperties3D Open(
      string location,
      NVElementaryNamedValues hints)
    {
      // The wrapped policy returns a general container; CheckPointy turns it into IRProperties3D
      // or disposes it and throws.
      return this.CheckPointy(this._Policy.Open(location, hints));
    }

    /// <summary>
    /// Returns a new container over source, either as a one-member group that carries a transform
    /// or a unit change, or as a plain clone when options ask for neither. The source itself is not
    /// modified in either case.
    /// </summary>
    public virtual IRProperties3D CreatePropertyContainerWrapper(
      string location,
      IRProperties3D source,
      NVNamedValues options)
    {
      NVTransformEx transform = (NVTransformEx) null;
      if (location == null)
        throw NullArgumentExceptionFactory.ConstructFromArgumentName(nameof (location));
      if (source == null)
        throw NullArgumentExceptionFactory.ConstructFromArgumentName(PointCloudPolicy.StringConstants.PointCloud);
      // With null options there is no transform and no unit option to apply, so the method goes
      // straight to the clone at the end.
      if (options != null)
      {
        // The general transform option is read from options and cast to NVTransformEx; null when
        // the option is absent.
        transform = (NVTransformEx) options.GetValueByName(SelviZa.ApiFramework.Properties.WellKnownFields.TransformGeneral.Name, (object) null);
        // The 1.0 default is only a placeholder: the test below reads this value only when the
        // option is actually present.
        double doubleByName = options.GetDoubleByName((Identifier) "PointCloudEngine.Option.UnitsToMeters", 1.0);
        // A group is needed when a transform is given, or when UnitsToMeters is given and the
        // source metadata either lacks it or holds a different value. Example: option 0.3048 with
        // source metadata 1.0 builds a group; option 1.0 with metadata 1.0 and no transform falls
        // through to Clone.
        if ((options.HasNamedField((Identifier) "PointCloudEngine.Option.UnitsToMeters") && (!source.IntrinsicMetadata.HasNamedField((Identifier) "PointCloudEngine.Metadata.UnitsToMeters") || source.IntrinsicMetadata.GetDoubleByName((Identifier) "PointCloudEngine.Metadata.UnitsToMeters") != doubleByName)) || transform != null)
        {
          List<NVAggregateMemberSpecification> aggregated = new List<NVAggregateMemberSpecification>();
          NVAggregateMemberSpecification aggregateMemberSpecification = new NVAggregateMemberSpecification();
          aggregateMemberSpecification.Container = (IRPropertyContainer) source;
          // The transform is attached as an aggregated property of the single member; a unit-only
          // change leaves AggregatedProperties unset and relies on options being forwarded.
          if (transform != null)
          {
            NVElementaryNamedValuesEx elementaryNamedValuesEx = new NVElementaryNamedValuesEx();
            elementaryNamedValuesEx.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.TransformGeneral, (object) transform);
            aggregateMemberSpecification.AggregatedProperties = (NVElementaryNamedValues) elementaryNamedValuesEx;
          }
          aggregated.Add(aggregateMemberSpecification);
          // The group requires all of the source's fields, adds no optional fields, and uses an
          // empty set of default values.
          IList<FieldDescription> optionalFields = (IList<FieldDescription>) new List<FieldDescription>();
          NVPrimitiveNamedValues primitiveNamedValues = (NVPrimitiveNamedValues) new NVPrimitiveNamedValuesEx();
          return PointCloudUtility.CreatePropertyContainerGroup(location, aggregated, source.PropertyType.Fields, optionalFields, (NVPrimitiveNamedValues) primitiveNamedValues, options);
        }
      }
      // Also reached when options are given but neither a transform nor a differing unit scale is
      // present.
      return (IRProperties3D) source.Clone();
    }

    /// <summary>
    /// Returns a field collection that is sure to contain Location3DProperty. When the field is
    /// missing, a new list is built instead of changing the caller's collection, e.g. {Intensity}
    /// becomes a new {Intensity, Location3D} and the input stays {Intensity}. A collection that
    /// already holds the field is returned as the same instance.
    /// </summary>
    protected static ICollection<FieldDescription> RequireLocation3DField(
      ICollection<FieldDescription> requiredFields)
    {
      if (requiredFields == null)
        throw NullArgumentExceptionFactory.ConstructFromArgumentName(nameof (requiredFields));
      if (!requiredFields.Contains(WellKnownFields.Location3DProperty))
      {
        IList<FieldDescription> fieldDescriptionList = (IList<FieldDescription>) new List<FieldDescription>((IEnumerable<FieldDescription>) requiredFields);
        fieldDescriptionList.Add(WellKnownFields.Location3DProperty);
        requiredFields = (ICollection<FieldDescription>) fieldDescriptionList;
      }
      return requiredFields;
    }

    /// <summary>
    /// Saves every field of the source when requiredFields is null, and in every case adds
    /// Location3DProperty before the wrapped policy writes the data.
    /// </summary>
    public virtual NVRunningTranslation SaveAs(
      IRProperties3D source,
      ICollection<FieldDescription> requiredFields,
      string location,
      NVNamedValues options)
    {
      IPropertyPolicy policy = this._Policy;
      IRProperties3D source1 = source;
      // The null case takes all fields declared by the source's property type, so source must not
      // be null when requiredFields is null.
      ICollection<FieldDescription> requiredFields1 = requiredFields ?? source.PropertyType.Fields;
      return policy.SaveAs((IRPropertyContainer) source1, PointCloudPolicy.RequireLocation3DField(requiredFields1), location, options);
    }

    /// <summary>
    /// The only field the query save requires is Location3DProperty; the wrapped policy decides
    /// what else to write.
    /// </summary>
    public virtual NVRunningTranslation SaveQueryAs(IRQuery query, string location)
    {
      IList<FieldDescription> requiredFields = (IList<FieldDescription>) new List<FieldDescription>();
      requiredFields.Add(WellKnownFields.Location3DProperty);
      return this._Policy.SaveQueryAs(query, (ICollection<FieldDescription>) requiredFields, location);
    }

    /// <summary>
    /// Unconstrained query: a null constraint object becomes both a null filter and null
    /// constraints, with the default result fields.
    /// </summary>
    public virtual IRQuery CreateQuery(IRProperties3D source)
    {
      return this.CreateQuery(source, (PointCloudQueryConstraint) null);
    }

    /// <summary>
    /// PointCloudQueryConstraint is used as both the filter builder and the constraint builder.
    /// </summary>
    public virtual IRQuery CreateQuery(
      IRProperties3D source,
      PointCloudQueryConstraint pointCloudConstraints)
    {
      return this.CreateQuery(source, (IFilterBuilder) pointCloudConstraints, (IConstraintBuilder) pointCloudConstraints, (IList<FieldDescription>) null);
    }

    /// <summary>
    /// Builds a non-visualization query and sets its result fields. Unlike CreateVisualizationQuery
    /// there is no retry: a failure from the filtered policy goes straight to the caller.
    /// </summary>
    public virtual IRQuery CreateQuery(
      IRProperties3D source,
      IFilterBuilder filter,
      IConstraintBuilder constraints,
      IList<FieldDescription> propertyFields)
    {
      // The filtered policy is limited to services that do not mark themselves as visualization
      // components; without a filtering policy any query service may answer.
      IRQuery irQuery = this._FilteredPolicy != null ? this._FilteredPolicy.CreateQuery((IRPropertyContainer) source, filter, constraints, PointCloudPolicy._NoVisualizationFilter) : this._Policy.CreateQuery((IRPropertyContainer) source, filter, constraints);
      if (propertyFields == null)
      {
        // The default result is just the 3D location of each point, in a list sized for that
        // single field.
        propertyFields = (IList<FieldDescription>) new List<FieldDescription>(1);
        propertyFields.Add(WellKnownFields.Location3DProperty);
      }
      irQuery.SetResultPropertyFields(propertyFields);
      return irQuery;
    }

    public virtual IRQuery CreateQuery(
      IRProperties3D source,
      PointCloudQueryConstraint pointCloudConstraints,
      IList<FieldDescription> propertyFields)
    {
      return this.CreateQuery(source, (IFilterBuilder) pointCloudConstraints, (IConstraintBuilder) pointCloudConstraints, propertyFields);
    }

    public virtual IRQuery CreateVisualizationQuery(
      IRProperties3D source,
      PointCloudQueryConstraint pointCloudConstraints)
    {
      return this.CreateVisualizationQuery(source, (IFilterBuilder) pointCloudConstraints, (IConstraintBuilder) pointCloudConstraints);
    }

    /// <summary>
    /// Prefers visualization query services and, if building the query with them throws, retries
    /// with the non-visualization ones. Unlike CreateQuery, the result fields are not set here.
    /// </summary>
    public virtual IRQuery CreateVisualizationQuery(
      IRProperties3D source,
      IFilterBuilder filter,
      IConstraintBuilder constraints)
    {
      return this.CreateQuery(source, filter, constraints, PointCloudPolicy._VisualizationFilter, PointCloudPolicy._NoVisualizationFilter);
    }

    public virtual IRPropertyWriter CreateWriter(string location, TypeInfo sourceType)
    {
      return this._Policy.CreateWriter(location, sourceType);
    }

    public virtual IVisualizationManager CreateVisualizationManager(IRProperties3D pointCloud)
    {
      return this.CreateVisualizationManager(pointCloud, (LocalServiceFilter) null);
    }

    /// <summary>
    /// Returns a visualization manager for the point cloud or throws. The caller's filter picks
    /// which registered factories are eligible, and the first one to produce a manager without
    /// throwing wins.
    /// </summary>
    public virtual IVisualizationManager CreateVisualizationManager(
      IRProperties3D pointCloud,
      LocalServiceFilter serviceFilter)
    {
      if (pointCloud == null)
        throw NullArgumentExceptionFactory.ConstructFromArgumentName(PointCloudPolicy.StringConstants.PointCloud);
      // A null filter means every registered factory is eligible.
      if (serviceFilter == null)
        serviceFilter = PointCloudPolicy._LocalAllPass;
      IList<IVisualizationManagerFactory> visualizationManagerFactories = this.GetVisualizationManagerFactories(pointCloud, serviceFilter);
      // No eligible factory, including the case where no factory service is registered at all, is
      // reported as NoServiceAvailableException.
      if (visualizationManagerFactories.Count == 0)
        throw SyroNo<NoServiceAvailableException>.ConstructFromResource(StringTable.NoVizManagerFactories, new object[0]);
      IVisualizationManager visMgr = this.CreateVisualizationManager(pointCloud, visualizationManagerFactories);
      // Null here means every factory threw, or the first one that did not throw returned null.
      if (visMgr == null)
        throw SyroNo<SelviZa.ApiFramework.DataManagement.DataManagementException>.ConstructFromResource(StringTable.NoVizManager, new object[0]);
      return visMgr;
    }

    /// <summary>
    /// Tries factories in list order and stops at the first call that does not throw, so the order
    /// from PrioritizeVisualManagerFactories decides which one is used. Exceptions from factories
    /// are dropped, and a null result still ends the loop.
    /// </summary>
    protected virtual IVisualizationManager CreateVisualizationManager(
      IRProperties3D pointCloud,
      IList<IVisualizationManagerFactory> factories)
    {
      IVisualizationManager visualizationManager = (IVisualizationManager) null;
      foreach (IVisualizationManagerFactory factory in (IEnumerable<IVisualizationManagerFactory>) factories)
      {
        try
        {
          visualizationManager = factory.CreateVisualizationManager(pointCloud);
          break;
        }
        catch (Exception)
        {
        }
      }
      return visualizationManager;
    }

    /// <summary>
    /// Collects the locally registered visualization manager factories that pass the filter, then
    /// hands them to the prioritizing hook.
    /// </summary>
    protected virtual IList<IVisualizationManagerFactory> GetVisualizationManagerFactories(
      IRProperties3D pointCloud,
      LocalServiceFilter visualizationManagerFactoryFilter)
    {
      IList<IVisualizationManagerFactory> visualizationManagerFactoryList = (IList<IVisualizationManagerFactory>) new List<IVisualizationManagerFactory>();
      ILocalServiceFactory localService = ServiceContext.LocalServiceManager.GetLocalServiceFactory(typeof (IVisualizationManagerFactory));
      // With no local service factory for this interface the empty list is returned, which the
      // public CreateVisualizationManager turns into NoServiceAvailableException.
      if (localService == null)
        return visualizationManagerFactoryList;
      foreach (SelviZa.ApiFramework.Services.ILocalServiceDescription availableLocalService in (IEnumerable<SelviZa.ApiFramework.Services.ILocalServiceDescription>) localService.AvailableLocalServices)
      {
        // Each description is resolved to its service instance by UniqueId, and the filter is
        // given that instance rather than the description.
        IVisualizationManagerFactory localServiceById = (IVisualizationManagerFactory) localService.GetLocalServiceById(availableLocalService.UniqueId);
        if (visualizationManagerFactoryFilter((ILocalService) localServiceById))
          visualizationManagerFactoryList.Add(localServiceById);
      }
      return this.PrioritizeVisualManagerFactories(pointCloud, visualizationManagerFactoryList);
    }

    /// <summary>
    /// Ordering hook for subclasses. The base version returns the list unchanged, so factories are
    /// tried in the order the service manager lists them.
    /// </summary>
    protected virtual IList<IVisualizationManagerFactory> PrioritizeVisualManagerFactories(
      IRProperties3D pointCloud,
      IList<IVisualizationManagerFactory> factories)
    {
      return factories;
    }

    /// <summary>
    /// Unlike Open and the container builders, the result is returned as given by the wrapped
    /// policy, with no CheckPointy conversion.
    /// </summary>
    public virtual IRMutablePropertyContainer CreateMutableExtension(
      string location,
      IRProperties3D pointCloud,
      TypeInfo extensionType,
      NVPrimitiveNamedValues defaultValues,
      NVNamedValues options)
    {
      return this.Policy.CreateMutableExtension(location, (IRPropertyContainer) pointCloud, extensionType, defaultValues, options);
    }

    /// <summary>
    /// Result goes through CheckPointy, so an augmented container that is not IRProperties3D is
    /// disposed and causes InvalidCastException.
    /// </summary>
    public IRProperties3D CreateAugmentedPropertyContainer(
      string location,
      IList<NVAggregateMemberSpecification> aggregated,
      NVNamedValues options)
    {
      return this.CheckPointy(this._Policy.CreateAugmentedPropertyContainer(location, aggregated, options));
    }

    /// <summary>
    /// Same conversion rule as CreateAugmentedPropertyContainer, applied to the group built by the
    /// wrapped policy.
    /// </summary>
    public IRProperties3D CreatePropertyContainerGroup(
      string location,
      IList<NVAggregateMemberSpecification> aggregated,
      IList<FieldDescription> requiredFields,
      IList<FieldDescription> optionalFields,
      NVPrimitiveNamedValues defaultValues,
      NVNamedValues options)
    {
      return this.CheckPointy(this._Policy.CreatePropertyContainerGroup(location, aggregated, requiredFields, optionalFields, defaultValues, options));
    }

    public string SupportedReadFileFormatsFilter()
    {
      return this._Policy.SupportedReadFileFormatsFilter();
    }

    public string SupportedWriteFileFormatsFilter(IRProperties3D pointCloud)
    {
      return this._Policy.SupportedWriteFileFormatsFilter((IRPropertyContainer) pointCloud);
    }

    public string SupportedExtensionFileFormatsFilter(
      IRProperties3D pointCloud,
      TypeInfo extensionType)
    {
      return this._Policy.SupportedExtensionFileFormatsFilter((IRPropertyContainer) pointCloud, extensionType);
    }

    /// <summary>
    /// Lazily casts each point cloud to its base container type; the enumeration runs when the list
    /// in SupportedGroupFileFormatsFilter is built.
    /// </summary>
    private static IEnumerable<IRPropertyContainer> EnumerateConvert(ICollection<IRProperties3D> props)
    {
      foreach (IRProperties3D prop in (IEnumerable<IRProperties3D>) props)
        yield return (IRPropertyContainer) prop;
    }

    public string SupportedAugmentedFileFormatsFilter(
      ICollection<IRPropertyContainer> containers)
    {
      return this._Policy.SupportedAugmentedFileFormatsFilter(containers);
    }

    /// <summary>
    /// The input is copied into a new List of base containers because the wrapped policy takes
    /// ICollection&lt;IRPropertyContainer&gt;, which ICollection&lt;IRProperties3D&gt; cannot be
    /// cast to.
    /// </summary>
    public string SupportedGroupFileFormatsFilter(ICollection<IRProperties3D> containers)
    {
      return this._Policy.SupportedGroupFileFormatsFilter((ICollection<IRPropertyContainer>) new List<IRPropertyContainer>((IEnumerable<IRPropertyContainer>) PointCloudPolicy.EnumerateConvert(containers)));
    }

    /// <summary>
    /// Fallback policy used when the constructor receives null. Each member forwards directly to
    /// the PropertyUtility overload with the same parameters, and the overloads that take a
    /// RemotableServiceFilter pass it along, which is what lets PointCloudPolicy filter query
    /// services.
    /// </summary>
    private class DefaultPropertyPolicy : IFilteredPropertyPolicy, IPropertyPolicy
    {
      public IRPropertyContainer Open(
        string location,
        NVElementaryNamedValues hints,
        RemotableServiceFilter readerFilter)
      {
        return PropertyUtility.Open(location, hints, readerFilter);
      }

      public NVRunningTranslation SaveAs(
        IRPropertyContainer source,
        ICollection<FieldDescription> requiredFields,
        string location,
        RemotableServiceFilter propertyWriterFactoryFilter)
      {
        return PropertyUtility.SaveAs(source, requiredFields, location, propertyWriterFactoryFilter);
      }

      public NVRunningTranslation SaveAs(
        IRPropertyContainer source,
        ICollection<FieldDescription> requiredFields,
        string location,
        NVNamedValues options,
        RemotableServiceFilter propertyWriterFactoryFilter)
      {
        return PropertyUtility.SaveAs(source, requiredFields, location, options, propertyWriterFactoryFilter);
      }

      public IRQuery CreateQuery(
        IRPropertyContainer source,
        IFilterBuilder filter,
        IConstraintBuilder constraints,
        RemotableServiceFilter queryFactoryFilter)
      {
        return PropertyUtility.CreateQuery(source, filter, constraints, queryFactoryFilter);
      }

      public IRPropertyWriter CreateWriter(
        string location,
        TypeInfo sourceType,
        RemotableServiceFilter propertyWriterFactoryFilter)
      {
        return PropertyUtility.CreateWriter(location, sourceType, propertyWriterFactoryFilter);
      }

      public NVRunningTranslation SaveQueryAs(
        IRQuery query,
        ICollection<FieldDescription> requiredFields,
        string location,
        RemotableServiceFilter propertyWriterFactoryFilter)
      {
        return PropertyUtility.SaveQueryAs(query, requiredFields, location, propertyWriterFactoryFilter);
      }

      public IRMutablePropertyContainer CreateMutableExtension(
        string location,
        IRPropertyContainer master,
        TypeInfo extensionType,
        NVPrimitiveNamedValues defaultValues,
        NVNamedValues options,
        RemotableServiceFilter factoryFilter)
      {
        return PropertyUtility.CreateMutableExtension(location, master, extensionType, defaultValues, options, factoryFilter);
      }

      public IRAugmentedPropertyContainer CreateAugmentedPropertyContainer(
        string location,
        IList<NVAggregateMemberSpecification> aggregated,
        NVNamedValues options,
        RemotableServiceFilter factoryFilter)
      {
        return PropertyUtility.CreateAugmentedPropertyContainer(location, aggregated, options, factoryFilter);
      }

      public IRPropertyContainerGroup CreatePropertyContainerGroup(
        string location,
        IList<NVAggregateMemberSpecification> aggregated,
        IList<FieldDescription> requiredFields,
        IList<FieldDescription> optionalFields,
        NVPrimitiveNamedValues defaultValues,
        NVNamedValues options,
        RemotableServiceFilter factoryFilter)
      {
        return PropertyUtility.CreatePropertyContainerGroup(location, aggregated, requiredFields, optionalFields, defaultValues, options, factoryFilter);
      }

      /// <summary>
      /// The unfiltered overloads from here on are the ones PointCloudPolicy calls for opening,
      /// saving, writing and building containers.
      /// </summary>
      public IRPropertyContainer Open(string location, NVElementaryNamedValues hints)
      {
        return PropertyUtility.Open(location, hints);
      }

      public NVRunningTranslation SaveAs(
        IRPropertyContainer source,
        ICollection<FieldDescription> requiredFields,
        string location)
      {
        return PropertyUtility.SaveAs(source, requiredFields, location);
      }

      public NVRunningTranslation SaveAs(
        IRPropertyContainer source,
        ICollection<FieldDescription> requiredFields,
        string location,
        NVNamedValues options)
      {
        return PropertyUtility.SaveAs(source, requiredFields, location, options);
      }

      public IRQuery CreateQuery(
        IRPropertyContainer source,
        IFilterBuilder filter,
        IConstraintBuilder constraints)
      {
        return PropertyUtility.CreateQuery(source, filter, constraints);
      }

      public IRPropertyWriter CreateWriter(string location, TypeInfo sourceType)
      {
        return PropertyUtility.CreateWriter(location, sourceType);
      }

      public NVRunningTranslation SaveQueryAs(
        IRQuery query,
        ICollection<FieldDescription> requiredFields,
        string location)
      {
        return PropertyUtility.SaveQueryAs(query, requiredFields, location);
      }

      public IRMutablePropertyContainer CreateMutableExtension(
        string location,
        IRPropertyContainer master,
        TypeInfo extensionType,
        NVPrimitiveNamedValues defaultValues,
        NVNamedValues options)
      {
        return PropertyUtility.CreateMutableExtension(location, master, extensionType, defaultValues, options);
      }

      public IRAugmentedPropertyContainer CreateAugmentedPropertyContainer(
        string location,
        IList<NVAggregateMemberSpecification> aggregated,
        NVNamedValues options)
      {
        return PropertyUtility.CreateAugmentedPropertyContainer(location, aggregated, options);
      }

      public IRPropertyContainerGroup CreatePropertyContainerGroup(
        string location,
        IList<NVAggregateMemberSpecification> aggregated,
        IList<FieldDescription> requiredFields,
        IList<FieldDescription> optionalFields,
        NVPrimitiveNamedValues defaultValues,
        NVNamedValues options)
      {
        return PropertyUtility.CreatePropertyContainerGroup(location, aggregated, requiredFields, optionalFields, defaultValues, options);
      }

      public string SupportedReadFileFormatsFilter()
      {
        return PropertyUtility.SupportedReadFileFormatsFilter();
      }

      public string SupportedWriteFileFormatsFilter(IRPropertyContainer container)
      {
        return PropertyUtility.SupportedWriteFileFormatsFilter(container);
      }

      public string SupportedExtensionFileFormatsFilter(
        IRPropertyContainer container,
        TypeInfo extensionType)
      {
        return PropertyUtility.SupportedExtensionFileFormatsFilter(container, extensionType);
      }

      public string SupportedAugmentedFileFormatsFilter(
        ICollection<IRPropertyContainer> containers)
      {
        return PropertyUtility.SupportedAugmentedFileFormatsFilter(containers);
      }

      public string SupportedGroupFileFormatsFilter(
        ICollection<IRPropertyContainer> containers)
      {
        return PropertyUtility.SupportedGroupFileFormatsFilter(containers);
      }

      public ICollection<LocationTemplatesAndExtensions> SupportedGroupLocations(
        ICollection<IRPropertyContainer> containers)
      {
        return PropertyUtility.SupportedGroupLocations(containers);
      }

      public ICollection<LocationTemplatesAndExtensions> SupportedAugmentedLocations(
        ICollection<IRPropertyContainer> containers)
      {
        return PropertyUtility.SupportedAugmentedLocations(containers);
      }

      public ICollection<LocationTemplatesAndExtensions> SupportedExtensionLocations(
        IRPropertyContainer container,
        TypeInfo extensionType)
      {
        return PropertyUtility.SupportedExtensionLocations(container, extensionType);
      }

      public ICollection<LocationTemplatesAndExtensions> SupportedWriteLocations(
        IRPropertyContainer container)
      {
        return PropertyUtility.SupportedWriteLocations(container);
      }

      public ICollection<LocationTemplatesAndExtensions> SupportedReadLocations()
      {
        return PropertyUtility.SupportedReadLocations();
      }

      public void Delete(string location)
      {
        PropertyUtility.Delete(location);
      }
    }

    /// <summary>
    /// Holds argument names used when throwing null-argument exceptions for point-cloud parameters.
    /// </summary>
    private static class StringConstants
    {
      public static string PointCloud
      {
        get
        {
          return "pointCloud";
        }
      }

      public static string MetaData
      {
        get
        {
          return "pointCloud";
        }
      }
    }
  }
}
