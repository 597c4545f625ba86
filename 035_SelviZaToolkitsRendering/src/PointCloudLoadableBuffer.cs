/*
 * Declares how point buffers are filled from a property stream with a colour generator and block
 * encoding, and how filled buffers are then drawn, returning point counts.
 */
using System;
using SelviZa.ApiFramework.Core;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PrivateUtilities;

namespace SelviZa.Toolkits.Rendering
{
    internal interface IPointLoadableBuffer : IDisposable
    {
        int Load(PropertyStream dataSource, IColorGenerator colorGen, ProcessedBlockHeaderInfo type);
    }

    internal interface IPointRenderableBuffer : IPointLoadableBuffer
    {
        int Draw(Viewport currentViewport, Point3D eyePoint, object shaderArg);
    }
}
