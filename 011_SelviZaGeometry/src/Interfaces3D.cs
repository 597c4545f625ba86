/*
 * 3D counterparts of the 2D shape contracts, plus several more: a set of boundary planes, an
 * indexed point list with a long index and count, and a sphere test.
 */
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    public interface IBoundingBox
    {
        Box3D BoundingBox { get; }
    }
    public interface IBox3DIntersectable
    {
        bool Intersects(Box3D box);
        bool Contains(Box3D box);
        IntersectionType IntersectsBox(Box3D box);
    }

    public interface IConvexPlanarBound
    {
        IEnumerable<Plane> BoundaryPlanes { get; }
    }

    public interface IPoint3DContainment
    {
        bool Contains(Point3D point);
    }

    public interface IPointList
    {
        Point3D this[long index] { get; }
        IEnumerable<Point3D> Points { get; }
        long Count { get; }
    }
    public interface ISphereIntersectable
    {
        /// <summary>
        /// The sphere is given by its centre p and radius r, and the answer uses the same three-way
        /// IntersectionType as the box tests.
        /// </summary>
        IntersectionType SphereSatisfies(Point3D p, double r);
    }
}
