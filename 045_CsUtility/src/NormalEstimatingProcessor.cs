using System;
using System.Collections.Generic;

using SelviZa.ApiFramework;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Servers;



using SelviZa.Exceptions;
using SelviZa.ApiFramework.Analyses;
using SelviZa.ApiFramework.Services;

using SelviZa.Exceptions;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Properties.MutableTypes;

#pragma warning restore 1591
using SelviZa.PointCloudEngine.Codecs.Pcs.Client;
using SelviZa.PointCloudEngine.Analyses.NormalGenerator.Client;

namespace CsUtility
{
    /// <summary>
    /// This class performs normal estimation on all of the points in an PointCloudProperties3d using SelviZa.PointCloudEngine.Analyses.NormalGenerator.Client
    /// and shows how to view progress of the operation.
    /// </summary>
    public class NormalEstimatingProcessor
    {
        /// <summary>
        /// Type information holding only the well-known normal field; it is built once in the
        /// static constructor and shared through NormalTypeInfo.
        /// </summary>
        private static readonly TypeInfo _NormalType;

        /// <summary>
        /// Type information holding the normal field cloned under NormalExtensionFieldTempName, so
        /// normals can be stored without clashing with the well-known field name.
        /// </summary>
        private static readonly TypeInfo _NormalExtensionType;

        /// <summary>
        /// The normal extension name used to contain information about the original field name.
        /// </summary>
        public static String NormalExtensionFieldTempName = "SelviZa.Cyclone.NormalExtension";

        /// <summary>
        /// The normal options.
        /// </summary>
        public static NVElementaryNamedValuesEx NormalOptions;

        static NormalEstimatingProcessor()
        {

            // The static constructor runs before any static member is used, so NormalTypeInfo,
            // NormalExtensionTypeInfo and NormalOptions are always filled in before callers see
            // them.
            _NormalType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            _NormalType.AddField(SelviZa.PointCloudEngine.WellKnownFields.NormalProperty);

            _NormalExtensionType = TypeInfoFactory.GetTypeInfo(typeof(NVPrimitiveNamedValuesEx));
            // RenameClone keeps the normal field's description but gives it the extension name;
            // this same instance is both added to the extension type and used as OriginalField
            // below, so the two refer to one field.
            FieldDescription NormalExtensionField = SelviZa.PointCloudEngine.WellKnownFields.NormalProperty.RenameClone(NormalExtensionFieldTempName);
            _NormalExtensionType.AddField(NormalExtensionField);

            // NormalOptions tells a consumer that the renamed extension field acts like the
            // well-known normal field, so data stored under the extension name can be read as
            // normals.
            NormalOptions = new NVElementaryNamedValuesEx();
            List<NVFieldActsLike> actsLikes = new List<NVFieldActsLike>();
            NVFieldActsLike normalProperty = new NVFieldActsLike();
            normalProperty.OriginalField = NormalExtensionField;
            normalProperty.SimilarField = SelviZa.PointCloudEngine.WellKnownFields.NormalProperty;
            actsLikes.Add(normalProperty);
            NormalOptions.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.FieldsActLikeOption, actsLikes);
        }

        /// <summary>
        /// Gets the type information for the normals.
        /// </summary>
        /// <value>
        /// The normal Type information.
        /// </value>
        public static TypeInfo NormalTypeInfo
        {
            get
            {
                return _NormalType;
            }
        }

        /// <summary>
        /// Gets the type information for the normal extensions.
        /// </summary>
        /// <value>
        /// The extension type information.
        /// </value>
        public static TypeInfo NormalExtensionTypeInfo
        {
            get
            {
                return _NormalExtensionType;
            }
        }


        /// <summary>
        /// This function returns whether or not the <see cref="SelviZa.PointCloudEngine.PointClouds.IRProperties3D"/>
        /// parameter has all the requisite properties and fields.
        /// </summary>
        /// <param name="props">The point cloud.</param>
        /// <returns><c>true</c> if the point cloud properties have all of the requisite properties and 
        /// fields to perform normal estimation; <c>false</c> otherwise.</returns>
        public static bool IsValidSet(SelviZa.PointCloudEngine.PointClouds.IRProperties3D props)
        {
            // Normal estimation needs all three: raster order metadata, a 2D grid index per point,
            // and a grid range in the metadata. Any one missing returns false.
            NVElementaryNamedValues metaData = props.IntrinsicMetadata;

            if (!metaData.TypeInfo.Fields.Contains(SelviZa.PointCloudEngine.WellKnownFields.RasterOrderMetadata))
            {
                return false;
            }

            if (!props.PropertyType.Fields.Contains(SelviZa.PointCloudEngine.WellKnownFields.GridIndex2DProperty))
            {
                return false;
            }

            // The grid range is looked up by its field name string rather than a well-known field
            // constant.
            if (!metaData.HasNamedField("PointCloudEngine.Metadata.GridRange"))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// This function returns whether or not the <see cref="SelviZa.PointCloudEngine.PointClouds.IRProperties3D"/>
        /// parameter has mutable normal fields.
        /// </summary>
        /// <param name="props">The point cloud.</param>
        /// <returns><c>true</c> if the point cloud properties include mutable normal fields; <c>false</c> otherwise.</returns>
        public static bool HasMutableNormalField(SelviZa.PointCloudEngine.PointClouds.IRProperties3D props)
        {
            // Having a normal field is not enough; the container must also be mutable and a query
            // on it must expose the normal field as a mutation target.
            if (!props.PropertyType.Fields.Contains(SelviZa.PointCloudEngine.WellKnownFields.NormalProperty))
            {
                return false;
            }
            IRMutablePropertyContainer mutableProps = props as IRMutablePropertyContainer;
            if (mutableProps == null)
            {
                return false;
            }

            // Only the normal field is requested, so the query's mutable fields come from that
            // field alone.
            FieldDescription[] requestedFields = { SelviZa.PointCloudEngine.WellKnownFields.NormalProperty };

            // The query is only used for inspection and is disposed on every return path by the
            // using block.
            using (IRQuery blockTransform = SelviZa.PointCloudEngine.PointClouds.Utilities.PointCloudUtility.CreateQuery(props, null, null, requestedFields))
            {
                IRMutatingQuery mutatingQuery = blockTransform as IRMutatingQuery;
                if (mutatingQuery == null)
                {
                    return false;
                }
                foreach (NVMutationTarget target in mutatingQuery.MutableFields)
                {
                    // Equality with the well-known field is required; a differently named normal
                    // field does not count.
                    if (target.Mutated.Equals(SelviZa.PointCloudEngine.WellKnownFields.NormalProperty))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// This function uses the <see cref="SelviZa.PointCloudEngine.Analyses.NormalGenerator.Client.NormalGenerator"/>
        /// client to estimate the normals for a point cloud's <see cref="SelviZa.PointCloudEngine.WellKnownFields.NormalProperty"/>.
        /// </summary>
        /// <param name="props">The <see cref="SelviZa.PointCloudEngine.PointClouds.IRProperties3D"/> for the point cloud.</param>
        /// <param name="adapter">The adapter used for status and progress event notification.</param>
        /// <param name="flushInterval">The number of input blocks processed before flushing the accumulators. A value of -1 indicates leaving the parameter default in place.
        /// Larger values result in faster computation, but more memory consumption.</param>
        /// <param name="windowWidth">An upper bound on the diameter of the neighborhood of points used for normal estimation. A value of -1 indicates leaving the parameter default in place.</param>
        /// <returns><c>true</c> if the method completed succesfully; <c>false</c> if the normals could not be calculated.</returns>
        public static bool EstimateNormals(SelviZa.PointCloudEngine.PointClouds.IRProperties3D props, IProgressMonitorAdapter adapter, int flushInterval, int windowWidth)
        {
            // Unlike IsValidSet and HasMutableNormalField, which return false, a container without
            // a writable normal field makes this method throw.
            if (!HasMutableNormalField(props))
            {
                throw SelviZa.Exceptions.IllegalArgumentExceptionFactory.ConstructFromArgumentName("Property Container");
            }

            NVNamedValuesEx input = new NVNamedValuesEx();
            input.AddField(SelviZa.PointCloudEngine.Analyses.WellKnownFields.PointCloudParameter, props);
            NVNamedValuesEx options = new NVNamedValuesEx();

            // -1 is the sentinel for "keep the service default"; any other value, including 0 or a
            // negative number, is passed to the service unchanged.
            if (flushInterval != -1)
            {
                options.AddField(SelviZa.ApiFramework.Analyses.WellKnownFields.FlushIntervalOption, flushInterval);
            }

            if (windowWidth != -1)
            {
                options.AddField(NormalGeneratorOptions.SearchRadiusOption, windowWidth);
            }

            // The estimator is found by looking up the remotable algorithm factory and then the
            // service registered under the id "NormalGenerator".
            IRRemotableServiceFactory remoteFactory = AlrinorServices.GetRemotableServiceManager().GetRemotableServiceFactory(TypeInfoFactory.GetTypeInfo(typeof(IRAlgorithm)));

            IRAlgorithm normalEstimator = (IRAlgorithm)remoteFactory.GetRemotableServiceById("NormalGenerator");

            // ExecuteAsync starts the work; the monitor is disposed only after GetResult returns
            // or throws.
            using (IVProgressMonitor monitor = normalEstimator.ExecuteAsync(input, options))
            {
                // The callback is attached after execution has started, so progress reported
                // before registration may not reach the adapter.
                monitor.RegisterCallback(new SelviZa.ApiFramework.Core.ProgressMonitorCallback(new ProgressMonitorCallback(adapter).Callback));
                // Block until completion or failure
                monitor.GetResult();
            }

            // This point is reached only after GetResult has returned.
            return true;
        }
    }
}
