/*
 * Extends the visualization manager with block-level access: it lists the blocks for a camera and
 * constraints, and fetches data for one block or several by byte-list ids.
 */
using System.Collections.Generic;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
    public interface IVisualizationManagerCacheable: IVisualizationManager
    {
        IVUniformIterator<NVBlockDescriptionEx> GetBlockList(ICamera camera, IVisualizationConstraints visualizationConstraints);
        NVBlockDataEx GetBlockData(IList<byte> blockId);
        IList<NVBlockDataEx> GetBlockDataList(IList<IList<byte>> blockIds);
    }
}
