using System;
using SelviZa.ApiFramework.Core;
using System.Collections.Generic;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;


namespace SelviZa.PointCloudEngine.PointClouds.Utilities
{
    /// <summary>
    /// Opens, creates, saves and queries point clouds, and reports which file formats each
    /// operation supports.
    /// </summary>
    public interface IPointCloudPolicy
    {
        #region Methods

        IRProperties3D Open(string location);

        /// <summary>
        /// The hints are passed on to the open step.
        /// </summary>
        IRProperties3D Open(string location, NVElementaryNamedValues hints);

        /// <summary>
        /// Creates a writable container of fields of extensionType at location, tied to the given
        /// point cloud. Fields with no other value take theirs from defaultValues.
        /// </summary>
        IRMutablePropertyContainer CreateMutableExtension(string location,
                IRProperties3D pointCloud,
                TypeInfo extensionType,
                NVPrimitiveNamedValues defaultValues,
                NVNamedValues options);

        /// <summary>
        /// Wraps an existing point cloud in a new container at location.
        /// </summary>
        IRProperties3D CreatePropertyContainerWrapper(string location, IRProperties3D source, NVNamedValues options);

        /// <summary>
        /// Only the required fields of source are saved, and the returned object tracks the save
        /// while it runs.
        /// </summary>
        NVRunningTranslation SaveAs(IRProperties3D source, ICollection<FieldDescription> requiredFields, string location, NVNamedValues options);

        /// <summary>
        /// Saves the result of the query as a new point cloud file at the given location.
        /// Only the fields selected in the query will be saved.
        /// </summary>
        /// <param name="query">The query to determine which fields will be saved.</param>
        /// <param name="location">The location of where to save the query results.</param>
        /// <returns>A running translation object representing the actual saving.</returns>
        NVRunningTranslation SaveQueryAs(IRQuery query, string location);

        /// <summary>
        /// Creates a query on a point cloud using the standard query constraints.
        /// </summary>
        /// <param name="source">The point cloud.</param>
        /// <param name="pointCloudConstraints">The constraints object.</param>
        /// <returns>The query object.</returns>
        IRQuery CreateQuery(IRProperties3D source, PointCloudQueryConstraint pointCloudConstraints);

        /// <summary>
        /// Create a query of a point cloud using a filter, constraints and a specification of the
        /// returned data fileds.
        /// </summary>
        /// <param name="source">The point cloud.</param>
        /// <param name="filter">The filter to be applied.</param>
        /// <param name="constraints">The constraints to be applied.</param>
        /// <param name="propertyFields">The property fields.</param>
        /// <returns>The query object.</returns>
        IRQuery CreateQuery(IRProperties3D source, IFilterBuilder filter, IConstraintBuilder constraints, IList<FieldDescription> propertyFields);

        /// <summary>
        /// These variants are used for visualization instead of plain data queries.
        /// </summary>
        IRQuery CreateVisualizationQuery(IRProperties3D source, PointCloudQueryConstraint pointCloudConstraints);

        IRQuery CreateVisualizationQuery(IRProperties3D source, IFilterBuilder filter, IConstraintBuilder constraints);

        IRPropertyWriter CreateWriter(string location, TypeInfo sourceType);

        Visualization.IVisualizationManager CreateVisualizationManager(IRProperties3D pointCloud);

        /// <summary>
        /// Combines several member specifications into one container at location.
        /// </summary>
        IRProperties3D CreateAugmentedPropertyContainer(string location, IList<NVAggregateMemberSpecification> aggregated, NVNamedValues options);

        /// <summary>
        /// The group must provide requiredFields, while optionalFields may be missing and then take
        /// defaultValues.
        /// </summary>
        IRProperties3D CreatePropertyContainerGroup(
            string location,
            IList<NVAggregateMemberSpecification> aggregated,
            IList<FieldDescription> requiredFields,
            IList<FieldDescription> optionalFields,
            NVPrimitiveNamedValues defaultValues,
            NVNamedValues options);

        #endregion

        #region SupportedFileFormats

        /// <summary>
        /// Each filter lists the formats usable for that operation; the write, extension, augmented
        /// and group filters depend on the containers passed in.
        /// </summary>
        String SupportedReadFileFormatsFilter();

        String SupportedWriteFileFormatsFilter(IRProperties3D pointCloud);

        String SupportedExtensionFileFormatsFilter(IRProperties3D pointCloud, TypeInfo extensionType);

        String SupportedAugmentedFileFormatsFilter(ICollection<IRPropertyContainer> containers);

        String SupportedGroupFileFormatsFilter(ICollection<IRProperties3D> containers);

        #endregion
    }
}
