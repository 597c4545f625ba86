/*
 * Maps 16-bit values to Rgb colors and exposes the whole color table.
 */
using System;

using SelviZa.LinearAlgebra;

namespace SelviZa.RenderingSample
{
    public interface IColorer
    {
        Rgb Color(Int16 value);
        Rgb[] GetColorTable();
    }
}
