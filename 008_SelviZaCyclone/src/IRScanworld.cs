using System;
using System.Collections.Generic;

using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;

namespace SelviZa.Cyclone
{
    /// <summary>
    /// The scan world data that relates to one scan world and one referenced station in it: its
    /// location, settings, point cloud and posed images.
    /// </summary>
    [TypeInfo("SelviZa.Cyclone:com.SelviZa.Cyclone.Scanworld", TypeCategory.RemotableInterface, "SelviZa.ApiFramework:com.SelviZa.ApiFramework.Core.RemotableInterface")]
    public interface IRScanworld : IRRemotableInterface, IDisposable, ICloneable
    {
        /// <summary>
        /// The scan world location.
        /// </summary>
        Identifier Location { get; }

        /// <summary>
        /// Whether transactions are open, copy or unsupported in this scan world.
        /// </summary>
        TransactionSupportType TransactionSupportType { get; }

        /// <summary>
        /// The instrument measurement settings used to acquire the point cloud.
        /// </summary>
        NVElementaryNamedValues IntrinsicMetadata { get; }

        /// <summary>
        /// The point cloud of the scan world.
        /// </summary>
        IRProperties3D PointCloud { get; }

        /// <summary>
        /// The images taken at the station, grouped by posed sensor.
        /// </summary>
        ICollection<NVPosedImages> Images { get; }

        /// <summary>
        /// The chosen name of the scan world.
        /// </summary>
        string Name { get; }
    }
}
