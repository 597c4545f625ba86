namespace SelviZa.Geometry
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using SelviZa.LinearAlgebra;

    /// <summary>
    /// Circle represents a circle in 2D space.
    /// </summary>
    [SuppressMessage( "Microsoft.Maintainability", "CA1501:AvoidExcessiveInheritance" )]
    public class Circle : ICloneable, IBoundingBox2D, IPoint2DContainment
    {
        private readonly Point2D _Center;
        private readonly double _Radius;

        /// <summary>
        /// Circle from center and radius.
        /// </summary>
        /// <param name="center">Circle's center.</param>
        /// <param name="radius">Circle's radius.</param>
        public Circle( Point2D center, double radius )
        {
            // The center is cloned so that later changes to the caller's point cannot move this
            // circle.
            _Center = (Point2D)center.Clone();
            _Radius = radius;
        }

        /// <summary>
        /// Circles's center.
        /// </summary>
        public Point2D Center
        {
            get
            {
                return _Center;
            }
        }

        /// <summary>
        /// Circle's radius.
        /// </summary>
        public double Radius
        {
            get
            {
                return _Radius;
            }
        }

        /// <summary>
        /// Returns the circle's bounding box.
        /// </summary>
        public Box2D BoundingBox2D
        {
            get
            {
                // Subtracting and adding the radius shifts both coordinates by it. For example,
                // center (1, 2) with radius 3 gives a box from (-2, -1) to (4, 5).
                return new Box2D( Center - Radius, Center + Radius );
            }
        }

        /// <summary>
        /// Clones the circle.
        /// </summary>
        /// <returns>New circle.</returns>
        public Object Clone()
        {  
            return new Circle( Center, Radius );
        }

        /// <summary>
        /// Returns <c>true</c> if point lies within this circle.
        /// </summary>
        /// <param name="point">Point to check.</param>
        /// <returns><c>true</c> if point lies within this circle, <c>false</c> otherwise.</returns>
        public bool Contains( Point2D point )
        {           
             // Squared lengths avoid a square root. Points on the boundary count as inside.
             return ( point - Center ).LengthSquared <= Radius * Radius;
        }
    }
}
