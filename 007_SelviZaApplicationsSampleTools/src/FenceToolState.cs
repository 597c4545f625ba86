using System.Collections.Generic;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.UISample.PceControls.Interfaces;

namespace SelviZa.Applications.SampleTools
{
    /// <summary>
    /// The fence of a view: a polygon in screen coordinates. Seen through the camera it was drawn
    /// in, each polygon edge spans a plane whose inside holds the fenced points.
    /// </summary>
    public class FenceToolState : IFenceToolState
    {
        private readonly List<Point2D> _FencePoints = new List<Point2D>();

        /// <summary>
        /// The corners of the fence, in screen coordinates.
        /// </summary>
        public IList<Point2D> FencePoints
        {
            get { return _FencePoints; }
        }

        /// <summary>
        /// A fence needs at least three corners.
        /// </summary>
        public bool HasFilter
        {
            get { return _FencePoints.Count >= 3; }
        }

        /// <summary>
        /// The planes through the fence edges and the camera's viewing direction, oriented towards
        /// the inside of the fence; null when there is no fence.
        /// </summary>
        public Plane[] GetPlanes(Camera camera)
        {
            if (!HasFilter)
            {
                return null;
            }

            double x = 0.0, y = 0.0;
            foreach (Point2D p in _FencePoints)
            {
                x += p.X;
                y += p.Y;
            }
            Point3D inside = camera.ScreenToWorldCoordinates(new Point2D(x / _FencePoints.Count, y / _FencePoints.Count));

            Plane[] planes = new Plane[_FencePoints.Count];
            for (int i = 0; i < _FencePoints.Count; i++)
            {
                Point3D a = camera.ScreenToWorldCoordinates(_FencePoints[i]);
                Point3D b = camera.ScreenToWorldCoordinates(_FencePoints[(i + 1) % _FencePoints.Count]);
                // In perspective the edge's plane holds the eye; in orthographic it holds the
                // viewing direction.
                Point3D c = camera.IsOrthographic ? a + camera.ViewDir : camera.EyePoint;
                Plane plane = new Plane(a, b, c);
                if (plane.SignedDistanceTo(inside) < 0.0)
                {
                    plane = new Plane(b, a, c);
                }
                planes[i] = plane;
            }
            return planes;
        }

        /// <summary>
        /// Removes the fence.
        /// </summary>
        public void Clear()
        {
            _FencePoints.Clear();
        }
    }
}
