using System;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    /// <summary>
    ///	Represents a line segment using 2 3D points: Start and EndPoint.
    /// </summary>
    public class LineSegment3D
    {
        private Point3D _StartPoint;
        private Point3D _EndPoint;
        public LineSegment3D(Point3D startPoint, Point3D endingPoint)
        {
            _StartPoint = startPoint;
            _EndPoint = endingPoint;
        }

        public Point3D StartPoint
        {
            get
            {
                return _StartPoint;
            }
            set
            {
                _StartPoint = value;
            }
        }

        public Point3D EndPoint
        {
            get
            {
                return _EndPoint;
            }
            set
            {
                _EndPoint = value;
            }
        }

        /// <summary>
        /// From Graphics Gems: A linesegment points is (1-T)*sp + T*ep.
        /// </summary>
        public bool IntersectsWith(Plane plane, ref Point3D intersectionPoint)
        {
            if (null == plane)
            {
                throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            }

            Vector3D norm = plane.Normal;
            // The normal component of the segment direction; zero means the segment is parallel to
            // the plane.
            double divisor = norm.Dot(_EndPoint - _StartPoint);

            if (divisor == 0)
            {
                // A parallel segment either lies in the plane, where its start is reported, or
                // never meets it.
                if (plane.Contains(_StartPoint))
                {
                    intersectionPoint = _StartPoint;
                    return true;
                }
                return false;
            }

            // Parameter along the segment: 0 is the start point, 1 is the end point, so only 0 to
            // 1 lies on the segment.
            double T = -plane.Normal.Dot(_StartPoint - plane.Point)/divisor;
            if (T > 1.0)
            {
                // The plane intersects outside the line segment
                return false;
            }
            if (T < 0.0)
            {
                // The plane intersects outside the line segment
                return false;
            }
            // Find the intersection point.
            intersectionPoint = _StartPoint + T*(_EndPoint - _StartPoint);
            return true;
        }
    }
}
