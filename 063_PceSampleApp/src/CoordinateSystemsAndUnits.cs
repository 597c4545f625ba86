using System;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Utilities;
using WellKnownFields = SelviZa.PointCloudEngine.WellKnownFields;

/******************************************************************************
This code sample demonstrates how to use the point cloud engine use metadata to
change the coordinate systems and units for an input point cloud.
******************************************************************************/
namespace PceSampleApp
{
    /// <summary>
    /// Helper functions for determining and changing working units and coordinate systems for point clouds.
    /// </summary>
    /// <remarks>In general, "raw data" from a point cloud source will be in units and coordinate systems that
    /// the application may not want to work in. The point cloud engine therefore supplies an interface that
    /// can be monitored to make sure that the point cloud is in the desired units and coordinate system.
    /// The point clouds can be transformed simply by changing the metadata, or the point cloud can be
    /// rewritten to a new location in the desired units or coordinate systems.
    /// In general, point clouds do not have units assigned to them when acquired. Applications can usually
    /// assume that if units are not specified, they are in meters. However, point cloud writers are alerted to any 
    /// missing units and will prompt the end-user to specify units if they are not supplied. This usually occurs
    /// when the point clouds are exported to text files, which can then be brought back as points clouds into
    /// the application.
    /// Note that since point clouds are typically very large data sets, the metadata change approach is 
    /// used to avoid or at least deter being forced to having to apply the transformation to every point
    /// in the point cloud, which would be a very time consuming operation.</remarks>
    public static class CoordinateSystemsAndUnits
    {
        /// <summary>
        /// Change the working units of a point cloud.
        /// </summary>
        /// <param name="tempFileName">The name of the file that should be created. All files associated with the point cloud type will be created with this name.</param>
        /// <param name="pointCloud">The point cloud whose working units are to be changed.</param>
        /// <returns>A pointer to a new point cloud container, which has the new name and new working units.</returns>
        /// <exception cref="NullArgumentException"><paramref name="pointCloud"/> is null.</exception>
        /// <remarks>This sample changes the name of the point cloud to the central working units of the engine (feet).
        /// Thus, an application can know that any point cloud it is working with will have its points stored in feet.</remarks>
        public static IRProperties3D ChangeWorkingUnits(string tempFileName, IRProperties3D pointCloud)
        {
            // pointCloud must be non-null. The other parameters are passed through unchecked.
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }

            // read user-desired working units from metadata
            double unitsToMeters =
                pointCloud.IntrinsicMetadata.GetDoubleByName("PointCloudEngine.Metadata.UnitsToMeters", 1.0);

            // compute user working unit conversion: user wants to work in feet
            double outputUnitsToMeters;
            // This is an exact comparison. Only a units factor of exactly 1.0, which includes the
            // default used when the field is missing, is treated as meters and converted to feet.
            // Every other unit is converted to meters.
            if (unitsToMeters == 1.0)
            {
                outputUnitsToMeters = 0.3048;
            }
            else
            {
                outputUnitsToMeters = 1.0;
            }
            // unitScale multiplies the stored coordinates. From meters to feet it is 1/0.3048 ≈
            // 3.2808, so 10 m becomes 32.808 ft. From feet (0.3048) to meters it is 0.3048.
            double unitScale = unitsToMeters/outputUnitsToMeters;


            // apply working units
            var transformedPointCloud = ScalePointCloud(tempFileName, pointCloud, unitScale, outputUnitsToMeters);

            return transformedPointCloud;
        }

        /// <summary>
        /// Scale <paramref name="pointCloud"/> by the <paramref name="scaleFactor"/> and create the scaled point cloud at <paramref name="tempLocationName"/>.
        /// </summary>
        /// <param name="tempLocationName">Name of the temporary location.</param>
        /// <param name="scaleFactor">The scale factor.</param>
        /// <param name="unitsToMeters">The units to meters.</param>
        /// <returns>The scaled point cloud.</returns>
        private static IRProperties3D ScalePointCloud(string tempLocationName, IRProperties3D pointCloud,
                                                      double scaleFactor, double unitsToMeters)
        {
            // Only metadata is written here. The points are not rewritten; a wrapper container is
            // created under the new name, carrying the scale transform.
            NVTransformEx trans = new NVTransformEx();
            trans.AddField(WellKnownFields.ScaleTransform, scaleFactor);
            NVElementaryNamedValuesEx metadataNamedValues = new NVElementaryNamedValuesEx();
            metadataNamedValues.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.TransformGeneral, trans);
            // The new units factor is stored next to the scale so that the metadata matches the
            // scaled coordinates.
            metadataNamedValues.AddField(WellKnownFields.UnitsToMetersOption, unitsToMeters);
            var transformedPointCloud = PointCloudUtility.CreatePropertyContainerWrapper(tempLocationName, pointCloud, metadataNamedValues);

            return transformedPointCloud;
        }

        /// <summary>
        /// Check whether a point cloud has units declared.
        /// </summary>
        /// <param name="pointCloud">The point cloud whose working units are to be tested.</param>
        /// <returns>True, if the point cloud has working units, otherwise False.</returns>
        /// <exception cref="NullArgumentException"><paramref name="pointCloud"/> is null.</exception>
        public static bool IsWorkingUnitsSpecified(IRProperties3D pointCloud)
        {
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }

            // read user-desired working units from metadata
            return pointCloud.IntrinsicMetadata.HasNamedField("PointCloudEngine.Metadata.UnitsToMeters");
        }

        /// <summary>
        /// Set the working units for the point cloud.
        /// </summary>
        /// <param name="tempFileName">The name of the file that should be created. All files associated with the point cloud type will be created with this name.</param>
        /// <param name="pointCloud">The point cloud whose metadata are to be updated with new working units.</param>
        /// <param name="userSpecifiedUnitsToMeters">The factor to be multiplied to a coordinate to get meters.</param>
        /// <returns>A pointer to a new point cloud container, which has the new name and new working units.</returns>
        /// <exception cref="NullArgumentException"><paramref name="pointCloud"/> is null.</exception>
        /// <exception cref="System.Exception">Working units already specified</exception>
        public static IRProperties3D SetWorkingUnits(string tempFileName, IRProperties3D pointCloud, double userSpecifiedUnitsToMeters)
        {
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }

            // Existing units are never overwritten here. Use ChangeWorkingUnits to convert a cloud
            // that already declares its units.
            if (IsWorkingUnitsSpecified(pointCloud))
            {
                throw SyroNo<System.Exception>.ConstructFromResource(
                    PceSampleApp.SampleCode.ResourceUtility.ResourceInfoTuple("UnitsAlreadySpecified"));
            }

            NVElementaryNamedValuesEx metadataNamedValues = new NVElementaryNamedValuesEx();
            metadataNamedValues.AddField(WellKnownFields.UnitsToMetersOption, userSpecifiedUnitsToMeters);
            return PointCloudUtility.CreatePropertyContainerWrapper(tempFileName, pointCloud, metadataNamedValues);
        }

        /// <summary>
        /// Change the origin of a point cloud ("move" the point cloud).
        /// </summary>
        /// <param name="tempFileName">The name of the file that should be created. All files associated with the point cloud type will be created with this name.</param>
        /// <param name="pointCloud">The point cloud that is to have its origin changed.</param>
        /// <param name="points">The points that are used for the transformation.</param>
        /// <returns>A pointer to a new point cloud container, which has the new name and the points transformed by the new origin.</returns>
        /// <exception cref="NullArgumentException"><paramref name="pointCloud"/> is null.</exception>
        /// <remarks>This sample rewrites the point cloud to a new location with new transformation information.</remarks>
        public static IRProperties3D ChangeOrigin(string tempFileName, IRProperties3D pointCloud, IList<Point3D> points)
        {
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }

            // Only the first point is used. With no points, or when that point is already the
            // origin, the same cloud instance is returned and no file is created.
            if (points == null || points.Count == 0 || ((Vector3D)points[0]).LengthSquared == 0.0)
            {
                return pointCloud;
            }
            // define a translation transformation and add it to the tempName
            NVTransformEx trans = new NVTransformEx();
            NVDouble3D translation = new NVDouble3D();
            // The translation is negated so that the picked point becomes the new origin. For
            // example, the point (5,2,1) gives the translation (-5,-2,-1).
            translation.X = -points[0].X;
            translation.Y = -points[0].Y;
            translation.Z = -points[0].Z;
            trans.AddField(WellKnownFields.TranslationTransform, translation);
            NVElementaryNamedValuesEx metadataNamedValues = new NVElementaryNamedValuesEx();
            metadataNamedValues.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.TransformGeneral, trans);
            var transformedPointCloud = PointCloudUtility.CreatePropertyContainerWrapper(tempFileName, pointCloud, metadataNamedValues);
            return transformedPointCloud;
        }

        /// <summary>
        /// Change the "vertical" axis of a point cloud ("rotate" the point cloud).
        /// </summary>
        /// <param name="tempFileName">The name of the file that should be created. All files associated with the point cloud type will be created with this name.</param>
        /// <param name="pointCloud">The point cloud that is to have its main axis changed.</param>
        /// <param name="points">The points used for the transformation.</param>
        /// <returns>A pointer to a new point cloud container, which has the new name and the points transformed by the new axis.</returns>
        /// <exception cref="NullArgumentException"><paramref name="pointCloud"/> is null.</exception>
        /// <remarks>This sample rewrites the point cloud to a new location with new transformation information.
        /// Using the PCE viewer, pick the "up" direction to have changed.</remarks>
        public static IRProperties3D ChangeZAxis(string tempFileName, IRProperties3D pointCloud, IList<Point3D> points)
        {
            if (pointCloud == null)
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName(StringConstants.PointCloud);
            }

            // Two points are needed to define the new vertical axis. With fewer, the input cloud
            // is returned unchanged.
            if (points == null || points.Count < 2)
            {
                return pointCloud;
            }
            Vector3D newAxis = points[1] - points[0];
            Vector3D newAxisUnit = newAxis.UnitVector();

            // This guards against coincident picked points, which give no direction. In that case
            // the input cloud is returned unchanged.
            if (newAxisUnit.LengthSquared == 0)
            {
                return pointCloud;
            }

            // The rotation axis is perpendicular to both Z and the new axis, and the angle comes
            // from their dot product. For example, a new axis along X gives the axis Z × X = Y and
            // the angle acos(0) = π/2.
            Vector3D axis = Vector3D.ZAxis.Cross(newAxisUnit);
            double angle = Math.Acos(Vector3D.ZAxis.Dot(newAxisUnit));
            Quaternion rotation = new Quaternion(axis, angle);
            NVTransformEx trans = new NVTransformEx();
            NVQuaternion newRot = new NVQuaternion();
            newRot.S = rotation.Scalar;
            newRot.U = rotation.Uvw.X;
            newRot.V = rotation.Uvw.Y;
            newRot.W = rotation.Uvw.Z;

            // The quaternion is stored as metadata, in the same way as the scale and translation
            // above, so the points themselves are not rewritten.
            trans.AddField(WellKnownFields.RotationQuaternionTransform, newRot);

            NVElementaryNamedValuesEx metadataNamedValues = new NVElementaryNamedValuesEx();
            metadataNamedValues.AddField(SelviZa.ApiFramework.Properties.WellKnownFields.TransformGeneral, trans);

            var transformedPointCloud = PointCloudUtility.CreatePropertyContainerWrapper(tempFileName, pointCloud, metadataNamedValues);

            return transformedPointCloud;
        }

        /// <summary>
        /// This key names the pointCloud argument in the null-argument exceptions raised by this
        /// class.
        /// </summary>
        internal static class StringConstants
        {
            internal static string PointCloud
            {
                get { return "pointCloud"; }
            }
        }
    }
}
