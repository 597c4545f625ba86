/*
 * Three-way result of a region test: outside, inside or overlapping.
 */
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    public enum IntersectionType
    {
        Outside = 0,
        Inside = 1,
        Overlaps = 2
    }
}
