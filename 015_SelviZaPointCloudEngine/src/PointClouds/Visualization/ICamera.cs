/*
 * Describes a cloneable camera for point-cloud visualization: its view frustum as boundary planes,
 * an image plane with origin and major axis, the eye point, and integer horizontal and vertical
 * resolutions.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using SelviZa.ApiFramework.Tuples;

#endregion

namespace SelviZa.PointCloudEngine.PointClouds.Visualization
{
    public interface ICamera : ICloneable
    {
        ICollection<NVPlane> FrustumBoundaryPlanes { get; }

        NVDouble2D ViewportWidth { get; }

        int HorizontalResolution { get; }

        int VerticalResolution { get; }

        NVPlane ImagePlane { get; }

        NVDouble3D ImageOrigin { get; }

        NVDouble3D ImageMajorAxis { get; }

        NVDouble3D EyePoint { get; }
    }
}
