using System;

using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.PointCloudEngine.Images;

namespace SelviZa.Cyclone
{
    /// <summary>
    /// Raster data containing a regular grid of RGB colours.
    /// </summary>
    [TypeInfo("SelviZa.Cyclone:com.SelviZa.Cyclone.RgbImage", TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Properties.PropertyContainer")]
    public interface IRRgbImage : IRPropertyContainer, IDisposable
    {
        /// <summary>
        /// Number of columns of pixels.
        /// </summary>
        Int32 Width { get; }

        /// <summary>
        /// Number of rows of pixels.
        /// </summary>
        Int32 Height { get; }

        /// <summary>
        /// An iterator over the pixel colours, row after row.
        /// </summary>
        IVUniformIterator<NVRgb> GetRowMajorRgb();
    }
}
