/*
 * Contracts for 2D shapes: exposing a Box2D bound, testing against a Box2D with a three-way
 * IntersectionType result, and containing a point.
 */
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    public interface IBoundingBox2D
    {
        Box2D BoundingBox2D { get; }
    }

    public interface IBox2DIntersectable
    {
        bool Intersects(Box2D box);
        bool Contains(Box2D box);

        IntersectionType IntersectsBox(Box2D box);
    }

    public interface IPoint2DContainment
    {
        bool Contains(Point2D point);
    }
}
