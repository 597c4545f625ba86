using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.PointCloudEngine.Mesh
{
	/// <summary>
	/// Remote meshfile object representing a mesh or set of meshes
	/// </summary>
	[TypeInfo("com.SelviZa.PointCloudEngine.Mesh.Mesh", TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
	public interface IRMesh : IRPropertyContainer
	{		
		/// <summary>
		/// Underlying pointcloud
		/// </summary>
		[return: FieldType("SelviZa.PointCloudEngine.PointClouds.PointEditor3D", "SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointEditor3D")]
		IRProperties3D Vertexes { get; }
	}
}
