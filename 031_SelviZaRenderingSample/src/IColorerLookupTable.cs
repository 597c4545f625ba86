/*
 * Extends IColorer with a settable value range, a color-index lookup for an intensity, and an
 * index offset.
 */
using System;

using SelviZa.LinearAlgebra;

namespace SelviZa.RenderingSample
{
    public interface IColorerLookupTable
        : IColorer
    {
        void SetMappingRange(Int16 minValue, Int16 maxValue);
        int ColorIndex(Int16 intensity);
        int IntensityIndexOffset { get; }
    }
}
