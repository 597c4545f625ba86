using System.Reflection;
using TypeInfo = SelviZa.ApiFramework.Core.TypeInfo;
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Analyses; 

namespace SelviZa.PointCloudEngine.Mesh
{
    /// <summary>
    /// This algorithm is used to sort all the triangles of a mesh, to achieve the
    /// optimal cache hit ration for Vertex Caches with a size of 24.
    /// Hoppe, Hugues (1999). "Optimization of Mesh Locality for Transparent Vertex Caching"
    /// Siggraph99.
    /// </summary>
    [TypeInfo("com.SelviZa.PointCloudEngine.Mesh.TipsifyMesh", TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRTipsifyMesh: IRAlgorithm
    {
        /// <summary>
        /// Tipsify method
        /// </summary>
        /// <param name="mesh">The input mesh. Must reference a valid and open IRMesh.</param>
        /// <param name="options">
        /// A NVNamedValues with the following fields (optional) determining variations on the behavior of the algorithm.
		/// FieldDescription(TipsifyOption.SortOption, TypeInfoFactory.GetTypeInfo(typeof(Byte)) ),
		/// FieldDescription(TipsifyOption.MaxVertexCache, TypeInfoFactory.GetTypeInfo(typeof(UInt32)) ),
		/// FieldDescription(TipsifyOption.CacheThreshold, TypeInfoFactory.GetTypeInfo(typeof(Byte)) ),
		/// FieldDescription(TipsifyOption.CacheDecayPower, TypeInfoFactory.GetTypeInfo(typeof(float)) ),
		/// FieldDescription(TipsifyOption.LastTriScore, TypeInfoFactory.GetTypeInfo(typeof(float)) ),
		/// FieldDescription(TipsifyOption.ValenceBoostScale, TypeInfoFactory.GetTypeInfo(typeof(float)) ),
		/// FieldDescription(TipsifyOption.ValenceBoostPower, TypeInfoFactory.GetTypeInfo(typeof(float)) ),
		/// FieldDescription(TipsifyOption.AverageRadius, TypeInfoFactory.GetTypeInfo(typeof(float)) )
        /// </param>
        [ValueTypeInterfaceTypeInfo(ReturnTypeFieldName = "result", ClassPrefix = "com")]
        [return: FieldType("SelviZa.PointCloudEngine.Mesh.LocalTriangleStripIterator")]
        IVTriangleStripIterator Tipsify(IRMesh mesh, NVNamedValues options);

        /// <summary>
        /// TipsifyAsync method
        /// </summary>
        /// <param name="mesh">The input mesh. Must reference a valid and open IRMesh.</param>
        /// <param name="options">
        /// A NVNamedValues with the following fields (optional) determining variations on the behavior of the algorithm.
        /// FieldDescription(TipsifyOption.SortOption, TypeInfoFactory.GetTypeInfo(typeof(Byte)) ),
        /// FieldDescription(TipsifyOption.MaxVertexCache, TypeInfoFactory.GetTypeInfo(typeof(UInt32)) ),
        /// FieldDescription(TipsifyOption.CacheThreshold, TypeInfoFactory.GetTypeInfo(typeof(Byte)) ),
        /// FieldDescription(TipsifyOption.CacheDecayPower, TypeInfoFactory.GetTypeInfo(typeof(float)) ),
        /// FieldDescription(TipsifyOption.LastTriScore, TypeInfoFactory.GetTypeInfo(typeof(float)) ),
        /// FieldDescription(TipsifyOption.ValenceBoostScale, TypeInfoFactory.GetTypeInfo(typeof(float)) ),
        /// FieldDescription(TipsifyOption.ValenceBoostPower, TypeInfoFactory.GetTypeInfo(typeof(float)) ),
        /// FieldDescription(TipsifyOption.AverageRadius, TypeInfoFactory.GetTypeInfo(typeof(float)) )
        /// </param>
        [ValueTypeInterfaceTypeInfo(ReturnTypeFieldName = "progressMonitor", ClassPrefix = "com")]
        [return: FieldType("SelviZa.ApiFramework.Core.ProgressMonitor", "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.ProgressMonitor")]
        IVProgressMonitor TipsifyAsync(IRMesh mesh, NVNamedValues options);
    }
}
