using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Core.Utilities;
using System.Collections.Generic;

namespace SelviZa.PointCloudEngine.Mesh
{
    /// <summary>
    /// See IVTriangleStripIterator.
    /// </summary>
    public interface IRemoteTriangleStripIterator: IRemoteCloseable, IRemoteValueTypeInterface
	{
        /// <summary>
        /// See IVTriangleStripIterator.HasNext.
        /// </summary>
        bool HasNext { get; }

        /// <summary>
        /// See IVTriangleStripIterator.GetNext().
        /// </summary>
        /// <param name="triangleCount">See IVTriangleStripIterator.GetNext().</param>
        /// <returns>See IVTriangleStripIterator.GetNext().</returns>
        IList<byte[]> GetNext(int triangleCount);
	}
}
