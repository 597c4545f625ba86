using System;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine;
using SelviZa.Exceptions;
using SelviZa.ApiFramework.Tuples;

namespace SelviZa.PointCloudEngine.Mesh
{
	/// <summary>
	/// Provides easy access to well-known field descriptions for the
	/// SelviZa.PointCloudEngine.Mesh plugin.
	/// </summary>
	/// <remarks>
	/// The fields represented by these <see cref="FieldDescription">field descriptions</see>
	/// are metadata, properties, parameters or results.
	/// </remarks>
	public static class WellKnownFields
	{
		/// <summary>
		/// Property name that represents the vertexes of a %Mesh triangle.
		/// </summary>
		public const string VertexesPropertyName = "PointCloudEngine.Mesh.Property.Vertexes";
		
		/// <summary>
		/// Metadata name that represents the total vertex count of a point cloud.
		/// </summary>
		public const string VertexCountMetadataName = "PointCloudEngine.Mesh.Metadata.VertexCount";

		/// <summary>
		/// Parameter name that represents the %Mesh Constraints to use for surface generation
		/// </summary>
		public const string MeshConstraintsParameterName = "PointCloudEngine.Mesh.Parameter.Constraints";

		/// <summary>
		/// Parameter name that represents the %Mesh to edit
		/// </summary>
		public const string MeshParameterName = "PointCloudEngine.Mesh.Parameter.Mesh";
		
		/// <summary>
		/// Parameter name that represents the up direction
		/// </summary>
		public const string UpDirectionParameterName = "PointCloudEngine.Mesh.Parameter.UpDirection";
		
		/// <summary>
		/// Result name that represents the resulting %Mesh
		/// </summary>
		public const string MeshResultName = "PointCloudEngine.Mesh.Result.Mesh";
		
		/// <summary>
		/// Result name that represents the resulting %Mesh's triangle strip iterator
		/// </summary>
		public const string TriangleStripIteratorResultName = "PointCloudEngine.Mesh.Result.TriangleStripIterator";

		/// <summary>
		/// Builds the vertexes property for a mesh triangle whose three vertices carry the fields
		/// of vertexType. Only an NVPrimitiveNamedValuesEx type that contains the 3D location
		/// property is accepted.
		/// </summary>
		public static FieldDescription GetVertexesProperty(TypeInfo vertexType)
		{
			if (!(vertexType.DotNetType.Equals(typeof(NVPrimitiveNamedValuesEx)) &&
			      vertexType.Fields.Contains(PointCloudEngine.WellKnownFields.Location3DProperty)))
			{
				// Throws an illegal argument exception naming vertexType when the type is wrong or
				// lacks the location field.
				throw IllegalArgumentExceptionFactory.ConstructFromArgumentName("vertexType");
			}
			
			TypeInfo curvedType = TypeInfoFactory.GetTypeInfo(typeof(NVMeshTriangle));
			// Each field description is cloned, so the triangle's vertex fields do not share
			// objects with the caller's vertexType.
			IList<FieldDescription> fields = new List<FieldDescription>(vertexType.Fields.Count);
			for (int i = 0; i < vertexType.Fields.Count; i++)
			{
				fields.Add((FieldDescription)vertexType.Fields[i].Clone());
			}
			
			// The first three fields of the triangle type are its vertices; all three are given
			// the same cloned field list.
			for (int j = 0; j < 3; j++)
			{
				curvedType.Fields[j].Type.Fields = fields;
			}
			return new FieldDescription(VertexesPropertyName, curvedType, false);
		}

		/// <summary>
		/// Gets the <see cref="FieldDescription">field description</see> for <see cref="VertexCountMetadataName">VertexCount</see>.
		/// </summary>
		public static FieldDescription VertexCountMetadata
		{
			get
			{
				// Every getter returns a fresh clone, so callers can change the description
				// without affecting the shared static copy.
				return (FieldDescription)_VertexCountMetadata.Clone();
			}
		}
		
		/// <summary>
		/// Gets the <see cref="FieldDescription">field description</see> for <see cref="MeshConstraintsParameterName">Constraints</see>.
		/// </summary>
		public static FieldDescription MeshConstraintsParameter
		{
			get
			{
				return (FieldDescription)_MeshConstraintsParameter.Clone();
			}
		}
		
		/// <summary>
		/// Gets the <see cref="FieldDescription">field description</see> for <see cref="MeshParameterName">Mesh</see>.
		/// </summary>
		public static FieldDescription MeshParameter
		{
			get
			{
				return (FieldDescription)_MeshParameter.Clone();
			}
		}
		
		/// <summary>
		/// Gets the <see cref="FieldDescription">field description</see> for <see cref="UpDirectionParameterName">UpDirection</see>.
		/// </summary>

		public static FieldDescription UpDirectionParameter
		{
			get
			{
				return (FieldDescription)_UpDirectionParameter.Clone();
			}
		}
		
		/// <summary>
		/// Gets the <see cref="FieldDescription">field description</see> for <see cref="MeshResultName">Mesh</see>.
		/// </summary>
		public static FieldDescription MeshResult
		{
			get
			{
				return (FieldDescription)_MeshResult.Clone();
			}
		}
		
		/// <summary>
		/// Gets the <see cref="FieldDescription">field description</see> for <see cref="TriangleStripIteratorResultName">TriangleStripIterator</see>.
		/// </summary>
		public static FieldDescription TriangleStripIteratorResult
		{
			get
			{
				return (FieldDescription)_TriangleStripIteratorResult.Clone();
			}
		}
		private static readonly FieldDescription _VertexCountMetadata = new FieldDescription(VertexCountMetadataName, TypeInfoFactory.GetTypeInfo(typeof(Int64)), false);
		/// <summary>
		/// Constraints and up direction are marked nullable and may be left unset; the mesh, count
		/// and result fields are not.
		/// </summary>
		private static readonly FieldDescription _MeshConstraintsParameter = new FieldDescription(MeshConstraintsParameterName, TypeInfoFactory.GetTypeInfo(typeof(NVMeshConstraints)), true);
		private static readonly FieldDescription _MeshParameter = new FieldDescription(MeshParameterName, TypeInfoFactory.GetTypeInfo(typeof(IRMesh)), false);
		private static readonly FieldDescription _UpDirectionParameter = new FieldDescription(UpDirectionParameterName, TypeInfoFactory.GetTypeInfo(typeof(NVDouble3D)), true);
		private static readonly FieldDescription _MeshResult = new FieldDescription(MeshResultName, TypeInfoFactory.GetTypeInfo(typeof(IRMesh)), false);
		private static readonly FieldDescription _TriangleStripIteratorResult = new FieldDescription(TriangleStripIteratorResultName, TypeInfoFactory.GetTypeInfo(typeof(IVTriangleStripIterator)), false);
	}
}
