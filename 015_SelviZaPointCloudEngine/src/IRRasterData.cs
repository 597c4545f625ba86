/*
 * Declares remotable raster data with integer width and height. It combines the data container,
 * releasable, cloneable, metadata and location contracts of its base interfaces.
 */
namespace SelviZa.PointCloudEngine
{
    using System;
    using SelviZa.ApiFramework.Core;

    namespace Images
    {
        [TypeInfoAttribute("SelviZa.PointCloudEngine:com.SelviZa.PointCloudEngine.Images.RasterData", SelviZa.ApiFramework.Core.TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
        public interface IRRasterData : IRDataContainer, IRReleasable, ICloneable, IRMetadataContainer, IRLocated
        {
            int Height { get; }
            int Width { get; }
        }
    }
}
