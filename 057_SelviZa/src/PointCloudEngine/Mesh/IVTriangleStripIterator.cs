using SelviZa.ApiFramework.Core;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace SelviZa.PointCloudEngine.Mesh
{
    /// <summary>
    /// Interface to iterate a sequence of triangle strips.
    /// </summary>
    [TypeInfoAttribute("SelviZa.PointCloudEngine.Mesh:com.SelviZa.PointCloudEngine.Mesh", TypeCategory.ValueTypeInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.IteratorBase")]
    public interface IVTriangleStripIterator : IVIteratorBase, IVCloseable, IVValueTypeInterface, ITruncatable, ISerializable, IDisposable
    {
        /// <summary>
        /// Gets the next objects in the iteration. 
        /// </summary>
        /// <param name="triangleCount">The number of Triangles to return each iteration</param>
        /// <returns>A <see cref="NVTriangleStrip"/> object containing the next data.</returns>
        NVTriangleStrip GetNext(int triangleCount);

        /// <summary>
        /// Gets the next objects as buffers in the iteration. 
        /// </summary>
        /// <param name="triangleCount">The number of Triangles to return each iteration</param>
        /// <returns>Next data as buffers.</returns>
        IList<byte[]> StreamNext(int triangleCount);
    }
}
