using System.Collections.Generic;
using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Analyses;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.DataManagement;
using SelviZa.ApiFramework.Properties;
using SelviZa.ApiFramework.Properties.MutableTypes;
using SelviZa.ApiFramework.Properties.Queries;
using SelviZa.ApiFramework.Tuples;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.PointCloudEngine.Mesh
{
    /// <summary>
    /// Create a Mesh from a point cloud
    /// </summary>
    [TypeInfo("com.SelviZa.PointCloudEngine.Mesh.MeshBuilder", TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRMeshBuilder: IRAlgorithm
	{
        /// <summary>
        /// CreateMeshFromQuery method
        /// </summary>
        /// <param name="location">The location the mesh is to be created in.
        /// This must be an existing location with read/write permissions</param>
        /// <param name="query">The input point cloud. The IRMeshBuilder may decide
        /// to delete some properties in this point cloud not needed for building the mesh.
        /// If you provide a reference point cloud with many, many properties it might be beneficial
        /// to create a new point cludd proxy and a new query using the
        /// PointCloudProxyDataObject.CreateNew() static method.</param>
        /// <param name="tolerance">Determines how close two points need to be before
        /// they are considered the same. This is subtracted from all values in the cloud,
        /// so a point close to 0,0,0 will not become 0,0,0. Must be greater or equal zero.</param>
        /// <param name="constraints">Determine how the mesh builder deals with certain properties</param>
		/// <param name="upDirection">Determine the up direction of the "souble side" </param>
		/// <param name="requiredFields">Additional fields that are required (the name in the FieldDescription must
		/// match that of the mesh constraint, but the direction will be ignored.</param>
		/// <param name="optionalFields">Additional fields that are optional (the name in the FieldDescription must
		/// match that of the mesh constraint, but the direction will be ignored.</param>
		/// <param name="defaultValues">Default values for optional fields</param>
        /// <param name="options">
		/// PositionEpsilonName : Absolute position tolerance (in addition to reference identity),
		/// NormalsConstraintName : Normal constraint,
		///	ColorConstraintName : Deviation fraction constraint,
		///	IntensityContraintName : Deviation fraction constraint.
		/// UpDirectionName : Up direction for normal alignment
        /// </param>
        [return: FieldType("SelviZa.PointCloudEngine.Mesh.Mesh", "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Mesh.Mesh")]
		IRMesh CreateMeshFromQuery(
			Identifier location,
			IRQuery query,
			double tolerance,
			NVMeshConstraints constraints,
			NVDouble3D upDirection,
			ICollection<FieldDescription> requiredFields,
			ICollection<FieldDescription> optionalFields,
			NVPrimitiveNamedValues defaultValues,
			NVNamedValues options);

        /// <summary>
        /// CreateMeshFromQueryAsync method.
        /// CreateMeshFromQuery method
        /// </summary>
        /// <param name="location">The location the mesh is to be created in.
        /// This must be an existing location with read/write permissions</param>
        /// <param name="query">The input point cloud. The IRMeshBuilder may decide
        /// to delete some properties in this point cloud not needed for building the mesh.
        /// If you provide a reference point cloud with many, many properties it might be beneficial
        /// to create a new point cloud proxy and a new query using the
        /// PointCloudProxyDataObject.CreateNew() static method.</param>
        /// <param name="tolerance">Determines how close two points need to be before
        /// they are considered the same. This is subtracted from all values in the cloud,
        /// so a point close to 0,0,0 will not become 0,0,0. Must be greater or equal zero.</param>
        /// <param name="constraints">Determine how the mesh builder deals with certain properties</param>
		/// <param name="upDirection">Determine the up direction of the "souble side" </param>
        /// <param name="requiredFields">Additional fields that are required (the name in the FieldDescription must
        /// match that of the mesh constraint, but the direction will be ignored.</param>
        /// <param name="optionalFields">Additional fields that are optional (the name in the FieldDescription must
        /// match that of the mesh constraint, but the direction will be ignored.</param>
		/// <param name="defaultValues">Default values for optional fields</param>
        /// <param name="options">
		/// PositionEpsilonName : Absolute position tolerance (in addition to reference identity),
		/// NormalsConstraintName : Normal constraint,
		///	ColorConstraintName : Deviation fraction constraint,
		///	IntensityContraintName : Deviation fraction constraint.
		/// UpDirectionName : Up direction for normal alignment
        /// </param>
        [return: FieldType("SelviZa.ApiFramework.Properties.MutableTypes.RunningTranslation", "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.RunningTranslation")]
        NVRunningTranslation CreateMeshFromQueryAsync(
			Identifier location,
			IRQuery query,
			double tolerance,
			NVMeshConstraints constraints,
            NVDouble3D upDirection,
			ICollection<FieldDescription> requiredFields,
			ICollection<FieldDescription> optionalFields,
			NVPrimitiveNamedValues defaultValues,
			NVNamedValues options);

        /// <summary>
        /// CreateMeshFromPointCloudAsync method
        /// </summary>
        /// <param name="location">The location the mesh is to be created in.
        /// This must be an existing location with read/write permissions</param>
        /// <param name="pointCloud">The input point cloud.</param>
        /// <param name="tolerance">Determines how close two points need to be before
        /// they are considered the same. This is subtracted from all values in the cloud,
        /// so a point close to 0,0,0 will not become 0,0,0. Must be greater or equal zero.</param>
        /// <param name="constraints">Determine how the mesh builder deals with certain properties</param>
		/// <param name="upDirection">Determine the up direction of the "souble side" </param>
        /// <param name="requiredFields">Additional fields that are required (the name in the FieldDescription must
        /// match that of the mesh constraint, but the direction will be ignored.</param>
        /// <param name="optionalFields">Additional fields that are optional (the name in the FieldDescription must
        /// match that of the mesh constraint, but the direction will be ignored.</param>
		/// <param name="defaultValues">Default values for optional fields</param>
        /// <param name="options">
		/// PositionEpsilonName : Absolute position tolerance (in addition to reference identity),
		/// NormalsConstraintName : Normal constraint,
		///	ColorConstraintName : Deviation fraction constraint,
		///	IntensityContraintName : Deviation fraction constraint,
		/// UpConstraintName : Up direction for normal alignment
        /// </param>
        [return: FieldType("SelviZa.ApiFramework.Properties.MutableTypes.RunningTranslation", "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.MutableTypes.RunningTranslation")]
        NVRunningTranslation CreateMeshFromPointCloudAsync(
			Identifier location,
			IRProperties3D pointCloud,
			double tolerance,
			NVMeshConstraints constraints,
            NVDouble3D upDirection,
			ICollection<FieldDescription> requiredFields,
			ICollection<FieldDescription> optionalFields,
			NVPrimitiveNamedValues defaultValues,
			NVNamedValues options);

        /// <summary>
        /// CreateMeshFromPointCloud method
        /// </summary>
        /// <param name="location">The location the mesh is to be created in.
        /// This must be an existing location with read/write permissions</param>
        /// <param name="pointCloud">The input point cloud.</param>
        /// <param name="tolerance">Determines how close two points need to be before
        /// they are considered the same. This is subtracted from all values in the cloud,
        /// so a point close to 0,0,0 will not become 0,0,0. Must be greater or equal zero.</param>
        /// <param name="constraints">Determine how the mesh builder deals with certain properties</param>
		/// <param name="upDirection">Determine the up direction of the "souble side" </param>
        /// <param name="requiredFields">Additional fields that are required (the name in the FieldDescription must
        /// match that of the mesh constraint, but the direction will be ignored.</param>
        /// <param name="optionalFields">Additional fields that are optional (the name in the FieldDescription must
        /// match that of the mesh constraint, but the direction will be ignored.</param>
		/// <param name="defaultValues">Default values for optional fields</param>
        /// <param name="options">
		/// PositionEpsilonName : Absolute position tolerance (in addition to reference identity),
		/// NormalsConstraintName : Normal constraint,
		///	ColorConstraintName : Deviation fraction constraint,
		///	IntensityContraintName : Deviation fraction constraint,
		/// UpConstraintName : Up direction for normal alignment
        /// </param>
        [return: FieldType("SelviZa.PointCloudEngine.Mesh.Mesh", "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Mesh.Mesh")]
		IRMesh CreateMeshFromPointCloud(
			Identifier location,
			IRProperties3D pointCloud,
			double tolerance,
			NVMeshConstraints constraints,
			NVDouble3D upDirection,
			ICollection<FieldDescription> requiredFields,
			ICollection<FieldDescription> optionalFields,
			NVPrimitiveNamedValues defaultValues,
			NVNamedValues options);
	}
}
