/*
 * Declares a remotable query that lists point-cloud blocks and returns block data, either for one
 * block or for a batch. Blocks are addressed by ids given as byte lists.
 */
namespace SelviZa.PointCloudEngine
{
    using System.Collections.Generic;
    using SelviZa.ApiFramework.Core;
    using SelviZa.ApiFramework.Properties.Queries;
    using SelviZa.PointCloudEngine.Images;

    namespace PointClouds
    {
        [TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.PointClouds.BlockLoadingQuery", SelviZa.ApiFramework.Core.TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
        public interface IRBlockLoadingQuery : IRQuery
        {
            IVUniformIterator<NVBlockDescriptionEx> GetBlockList();

            NVBlockDataEx GetBlockData(IList<byte> blockId);

            /// <summary>
            /// Batch form of GetBlockData, taking one byte-list id per requested block.
            /// </summary>
            IList<NVBlockDataEx> GetBlockDataList(IList<IList<byte>> blockIds);
        }
    }
}
