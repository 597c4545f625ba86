using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.Queries.Utilities;
using SelviZa.Exceptions;
using SelviZa.Geometry;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Queries.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace PceSampleApp
{
    /// <summary>
    /// Methods related to categories (mapped to a color ramp in the visualization settings)
    /// </summary>
    public class Categories
    {
        /// <summary>
        /// Create a category container to hold the category value of the points.
        /// </summary>
        public static IRMutablePropertyContainer CreateCategoryField(
            IRProperties3D pointCloud,
            string extensionLocation,
            FieldDescription categoryField,
            ApiEnum defaultCategoryValue)
        {
            // Create a type to hold the category field we want and create a named value to hold the default value.
            TypeInfo extensionType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            // The extension type has exactly one field, so the default value is set at index 0
            // below.
            extensionType.AddField(categoryField);
            NVPrimitiveNamedValues defaultValues =
                NamedValuesBuilder.CreateDefaultPrimitiveNamedValues(extensionType);
            defaultValues.SetValueByIndex(0, defaultCategoryValue);

            // The final null argument leaves the optional settings of the extension at their
            // defaults.
            IRMutablePropertyContainer categoryContainer =
                PointCloudUtility.CreateMutableExtension(
                    extensionLocation,
                    pointCloud,
                    extensionType,
                    defaultValues,
                    null);

            return categoryContainer;
        }

        /// <summary>
        /// Merge the point container with a custom container in a virtual container.
        /// </summary>
        /// <param name="pointCloud">The point cloud to augment with a category field.</param>
        /// <param name="augmentedLocation">Location to store the augmented virtual container.</param>
        /// <param name="extension">Container which has to be add as an aggregation partner in the augmented container.</param>
        public static IRMutablePropertyContainer CreateAugmentedPropertyContainer(
            IRProperties3D pointCloud,
            string augmentedLocation,
            IRMutablePropertyContainer extension)
        {
            // The cloud is added before the extension, so the aggregate lists the cloud's own
            // fields first and then the category field.
            List<NVAggregateMemberSpecification> aggregatedContainer = new List<NVAggregateMemberSpecification>(2);
            NVAggregateMemberSpecification pointContainerSpec = new NVAggregateMemberSpecification();
            pointContainerSpec.Container = pointCloud;
            // An empty property list is given for each member.
            pointContainerSpec.AggregatedProperties = new NVElementaryNamedValues();
            aggregatedContainer.Add(pointContainerSpec);

            NVAggregateMemberSpecification categoryContainerSpec = new NVAggregateMemberSpecification();
            categoryContainerSpec.Container = extension;
            categoryContainerSpec.AggregatedProperties = new NVElementaryNamedValues();
            aggregatedContainer.Add(categoryContainerSpec);

            // Create a virtual container
            return
                (IRMutablePropertyContainer)
                PointCloudUtility.CreateAugmentedPropertyContainer(
                    augmentedLocation,
                    aggregatedContainer,
                    new NVElementaryNamedValues());
        }

        /// <summary>
        /// Get a file extension filter for creating a extension container.
        /// </summary>
        public static string GetExtensionFileFormatsFilter(
            IRProperties3D pointCloud,
            FieldDescription fieldDescription)
        {
            // A throw-away one-field type like the one in CreateCategoryField, used only to ask
            // which file formats can store it.
            TypeInfo extensionType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            extensionType.AddField(fieldDescription);
            return PointCloudUtility.SupportedExtensionFileFormatsFilter(pointCloud, extensionType);
        }
        
        /// <summary>
        /// Check if a container with the specified category field already exists.
        /// This container can only be instantiated if it exists in the cloud set or virtual container.
        /// </summary>
        public static bool HasCategoryField(IRPropertyContainer pointCloud, Identifier categoryFieldName)
        {
            // Only a mutable container can hold a writable category field, so a read-only one
            // reports false even if it has a field with that name.
            IRMutablePropertyContainer mutablePointCloud = pointCloud as IRMutablePropertyContainer;
            if (mutablePointCloud == null)
            {
                return false;
            }

            return pointCloud.PropertyType.GetIndexOfName(categoryFieldName) >= 0;
        }

        /// <summary>
        /// Determine the number of values the category field can take.
        /// A custom field can only hold a limited number of different values.
        /// </summary>
        public static int GetCategoryValuesCount(
            IRPropertyContainer pointCloud,
            Identifier categoryFieldName)
        {
            int categoryIndex =
                pointCloud.PropertyType.GetIndexOfName(categoryFieldName);

            // A field that is not found gives a count of zero instead of an exception.
            if (categoryIndex < 0)
            {
                return 0;
            }

            FieldDescription categoryField = pointCloud.PropertyType.Fields[categoryIndex];
            // Values run from 0 to MaxValue, so a MaxValue of 7 gives 8 values. A null MaxValue
            // gives 0.
            return (categoryField.Type.MaxValue + 1) ?? 0;
        }

        /// <summary>
        /// Set the category to the specified visible points (using the current filter).
        /// </summary>
        /// <param name="pointCloud">The point cloud to assign the categories to.</param>
        /// <param name="visualizationManager">The visualization manager holding the current filter.</param>
        /// <param name="categoryField">The category field to set the value for.</param>
        /// <param name="categoryValue">The value to assign to the points.</param>
        public static void SetCategoryValuesOfVisiblePoints(
            IRMutablePropertyContainer pointCloud,
            IVisualizationManager visualizationManager,
            FieldDescription categoryField,
            ApiEnum categoryValue)
        {
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }

            if (visualizationManager == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.VisualizationManager);
            }

            NVFilter visiblePointsFilter = null;
            // The current filter limits the tagging only while points outside it are hidden;
            // otherwise the filter stays null and every point is tagged.
            if (visualizationManager.HidePointsOutsideFilter)
            {
                visiblePointsFilter = visualizationManager.Filter.ToNVFilter();
            }

            SetCategoryValuesByFilter(pointCloud, categoryField, visiblePointsFilter, categoryValue);
        }

        /// <summary>
        /// Set the category to the points which are located inside a specific volume.
        /// </summary>
        /// <param name="pointCloud">The point cloud to assign the categories to.</param>
        /// <param name="visualizationManager">The visualization manager holding the current filter.</param>
        /// <param name="boundaryPlanes">Planes defining the volume.</param>
        /// <param name="categoryField">The category field to set the value for.</param>
        /// <param name="categoryValue">The value to assign to the points.</param>
        public static void SetCategoryValuesByFence(
            IRMutablePropertyContainer pointCloud,
            IVisualizationManager visualizationManager,
            Plane[] boundaryPlanes,
            FieldDescription categoryField,
            ApiEnum categoryValue)
        {
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }

            if (visualizationManager == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.VisualizationManager);
            }

            if (boundaryPlanes == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.FencePlanes);
            }

            FilterHalfspaces filterHalfspaces = new FilterHalfspaces();
            // Every plane becomes one half-space; points inside the fence must meet all of them.
            // An empty array gives a filter with no planes.
            foreach (Plane boundaryPlane in boundaryPlanes)
            {
                filterHalfspaces.Add(NamedValuesConverter.PlaneToNVPlane(boundaryPlane));
            }

            SetCategoryValuesByFilter(
                pointCloud,
                categoryField,
                filterHalfspaces.ToNVFilter(),
                categoryValue);
        }

        /// <summary>
        /// Set the category value of points to the category container.
        /// Only points inside the filter get a value assigned.
        /// A null filter means all points.
        /// </summary>
        /// <param name="pointCloud">The point cloud to assign the categories to.</param>
        /// <param name="categoryField">The category field to set the value for.</param>
        /// <param name="filter">A query which tell which points to operate on.</param>
        /// <param name="categoryValue">The value to assign to the points.</param>
        public static void SetCategoryValuesByFilter(
            IRMutablePropertyContainer pointCloud,
            FieldDescription categoryField,
            NVFilter filter,
            ApiEnum categoryValue)
        {
            // Update a mutable point container using a batch property mutator. This operation could take a while.
            using (IRBatchPropertyMutator batchPropertyMutator = pointCloud.GetBatchPropertyMutator())
            {
                // SyncBegin must come before queueing and SyncEnd after it; the using blocks
                // dispose the monitor and then the mutator even if a step throws.
                using (IVProgressMonitor progressMonitor = batchPropertyMutator.SyncBegin())
                {
                    // The field is looked up by description, so it must belong to this container's
                    // type; a field that is not found gives -1, and reading index -1 throws.
                    int indexOfCategoryField =
                        pointCloud.PropertyType.Fields.IndexOf(categoryField);

                    FieldDescription field = pointCloud.PropertyType.Fields[indexOfCategoryField];
                    IAnyProperty categoryProperty = AnyPropertyBuilder.CreateAnyProperty(
                                               categoryValue,
                                               field.Type);

                    // Queue the modification that sets the category value of the points.
                    batchPropertyMutator.QueueByFilter(filter, field, categoryProperty);

                    // SyncEnd applies the queued change, and GetState is then read from the
                    // monitor.
                    batchPropertyMutator.SyncEnd();
                    progressMonitor.GetState();
                }
            }
        }

        /// <summary>
        /// Hide points by category value.
        /// </summary>
        /// <param name="pointCloud">A mutable version of the container holding the category field</param>
        /// <param name="visualizationManager">The visualization manager</param>
        /// <param name="categoryField">The custom field holding the category</param>
        /// <param name="categoryValues">A collection of category values whose points should be hidden</param>
        public static void HidePointsByCategory(
             IRMutablePropertyContainer pointCloud,
             IVisualizationManager visualizationManager,
             FieldDescription categoryField,
             IList<ApiEnum> categoryValues)
        {
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }

            if (visualizationManager == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(
                    StringConstants.VisualizationManager);
            }

            if (categoryValues == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.CategoryValues);
            }

            // An empty list hides nothing and leaves the filters and their visibility setting
            // unchanged.
            if (categoryValues.Count <= 0)
            {
                return;
            }

            // First we create a filter with the first value of all possible categories to hide.
            // Note that this example only uses the first value of the collection.
            // This should be an integer value because our category fields holds integers.
            IFilterBuilder filter =
                new FilterByValue<int>(categoryField, categoryValues[0].Value);

            // Then we invert this filter and the previously visible points (which have the given category value)
            // are now invisible.
            FilterBooleanNegation invertedFilter = new FilterBooleanNegation(filter);
            // Points that match the negated filter are those whose category differs from the first
            // value, so once outside points are hidden, the points with that category disappear.
            visualizationManager.AddFilter(invertedFilter);

            // All points which do not fulfill the filter should be hidden.
            visualizationManager.HidePointsOutsideFilter = true;
        }

        internal static class StringConstants
        {
            /// <summary>
            /// Gets the value of the visualizationManager constant.
            /// </summary>
            internal static string VisualizationManager
            {
                get
                {
                    return "visualizationManager";
                }
            }

            /// <summary>
            /// Gets the value of the fencePlanes constant.
            /// </summary>
            internal static string FencePlanes
            {
                get
                {
                    return "fencePlanes";
                }
            }

            /// <summary>
            /// Gets the value of the pointCloud constant.
            /// </summary>
            internal static string PointCloud
            {
                get
                {
                    return "pointCloud";
                }
            }

            /// <summary>
            /// Gets the value of the categoryValues constant.
            /// </summary>
            internal static string CategoryValues
            {
                get
                {
                    return "categoryValues";
                }
            }

            /// <summary>
            /// Gets the value of the fileName constant.
            /// </summary>
            internal static string FileName
            {
                get
                {
                    return "fileName";
                }
            }
        }
    }
}
