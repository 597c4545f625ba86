using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
	/// <summary>
	/// This class represents a polygon
	/// </summary>
	public class Polygon2D : ICloneable, IPoint2DContainment, IBoundingBox2D
	{
		private readonly List<Point2D> _Points = new List<Point2D>();
		private readonly Box2D _Bound = new Box2D();

		public IList<Point2D> Points
		{
			get { return _Points; }
		}

		public Point2D this[int i]
		{
			get { return _Points[i]; }
		}

		public Polygon2D()
		{
		}

		public Polygon2D(IList<Point2D> boundary)
		{
			foreach (Point2D point in boundary)
			{
				_Points.Add((Point2D) point.Clone());
			}
			// The bounding box is computed only at construction; changing Points afterwards leaves
			// it stale and Contains may reject points early.
			ComputeBound();
		}

		private Polygon2D(IList<Point2D> boundary, Box2D bd)
		{
			foreach (Point2D point in boundary)
			{
				_Points.Add((Point2D) point.Clone());
			}
			// The box is shared, not copied, between this polygon and the source it came from.
			_Bound = bd;
		}

		private void ComputeBound()
		{
			_Bound.SetEmpty();
			foreach (Point2D point in _Points)
			{
				_Bound.Add(point);
			}
		}

		#region IBoundingBox2D implementation
		public Box2D BoundingBox2D
		{
			get { return _Bound; }
		}
		#endregion

		#region IPoint2DContainment implementation
		/// <summary>
		/// Test whether a point lies inside the polygon or on its boundary, using a crossing count.
		/// </summary>
		/// <param name="point"></param>
		/// <returns></returns> 
		public bool Contains(Point2D point)
		{
			// bounding box test
			if (_Bound.Contains(point) == false)
				return false;

			// Odd crossing count means inside; edges are closed by starting from the last vertex.
			int nWinding = 0;
			int nnn;
			Point2D p2, p1 = Last();
			double d1 = point.Y - p1.Y;
			bool bBordeLine;

			for (nnn = 0; nnn < Size(); nnn++)
			{
				p2 = GetPoint(nnn);
				double d2 = point.Y - p2.Y;
				// Edge straddles the horizontal line through the point, using a half-open rule so
				// a vertex on that line counts once.
				if ((d2 < 0 && d1 >= 0) || (d1 < 0 && d2 >= 0))
				{
					bBordeLine = false;
					double x1 = point.X - p2.X;
					double x2 = point.X - p1.X;
					if (x1 < 0 && x2 < 0)
					{
						bBordeLine = true;
					}
					else if (x1 > 0 && x2 > 0)
					{
					}
					else
					{
						Vector2D vec = (p2 - p1);
						// Compares cross-product terms instead of dividing, to tell which side of
						// the edge the point lies on.
						double factor1 = vec.X * d1;
						double factor2 = x2 * vec.Y;
						if (vec.Y > 0 && factor1 > factor2)
							bBordeLine = true;
						else if (vec.Y < 0 && factor1 < factor2)
							bBordeLine = true;
						else if (factor1 == factor2)
							return true; // Direct hit into a vertex
					}

					if (bBordeLine)
					{
						if (d2 < 0)
							nWinding++;
						else
							nWinding--;
					}
				}
				else if (d2 == 0 && d1 == 0)
				{
					double x1 = point.X - p2.X;
					double x2 = point.X - p1.X;
					if ((x1 >= 0 && x2 <= 0) || (x1 <= 0 && x2 >= 0))
						return true;
				}
				p1 = p2;
				d1 = d2;
			}
			return (nWinding % 2) != 0;
		}
		#endregion

		public Point2D Last()
		{
			// Throws on an empty polygon.
			return _Points[_Points.Count - 1];
		}

		/// <summary>
		/// Returns point i
		/// </summary>
		/// <param name="i"></param>
		/// <returns></returns>
		public Point2D GetPoint(int i)
		{
			return _Points[i];
		}

		/// <summary>
		/// Returns size of the polygon
		/// </summary>
		/// <returns></returns>
		public int Size()
		{
			return _Points.Count;
		}

		/// <summary>
		/// Returns convex hull of the polygon
		/// The algorithm is Graham's scan.
		/// O(n*log(n))
		/// </summary>
		/// <returns></returns>
		public Polygon2D ConvexHull()
		{
			// size smaller than 4 is convex polygon
			if(Size() <= 3)
			{
				// Zero to three points are returned as is, only turned counter-clockwise;
				// duplicates or collinear points are not removed.
				Polygon2D poly = (Polygon2D) Clone();
				if(poly.IsCCW() == false)
					poly = poly.Reverse();
				return poly;
			}

			List<Point2D> points = new List<Point2D>();
			points.AddRange(_Points);

			// Pick the lowest point
			int nLowest = 0;
			Point2D lowestPt = points[nLowest];
			for (int i = 0; i < points.Count; i++ )
			{
				// Uses the point ordering to pick the starting pivot.
				if(points[i] < lowestPt)
				{
					nLowest = i;
					lowestPt = points[i];
				}
			}

			// Counter-clockwise
			List<Point2D> hullPts = new List<Point2D>();
			hullPts.Add(lowestPt);

			int hold = 1;

			points.RemoveAt(nLowest);
			// Q should get sorted cc.w.r.t. pt by angle
			points.Sort(new CcwAngleComparator(lowestPt));
			for (int i = 0; i < points.Count; i++ )
			{
				// Remove all equal points
				if (points[i] == hullPts[hullPts.Count - 1])
					continue;

				Point2D pt = points[i];
				Point2D top = hullPts[hullPts.Count - 1];

				// hold is one more than the hull count; pops the top while it does not make a
				// strict left turn, so collinear points are dropped.
				while(hold > 2)
				{
					Point2D hold2 = hullPts[hold - 2];
					Vector2D vector1 = top - hold2;
					Vector2D vector2 = pt - top;
					if(vector1.Cross(vector2) > 0)
						break;

					hold--;
					hullPts.RemoveAt(hullPts.Count - 1);
					top = hold2;
				}

				hold++;
				hullPts.Add(pt);
			}


			return new Polygon2D(hullPts);
		}

		/// <summary>
		/// Returns true if the polygon is cc.w. Works incorrectly if the polygon is concave
		/// </summary>
		/// <returns></returns>
		public bool IsCCW()
		{
			return (Area >= 0);
		}

		/// <summary>
		/// Returns area of the polygon
		/// </summary>
		/// <returns></returns>
		public double Area
		{
			get
			{
				if (Size() < 3) 
					return 0.0;

				int i=0;
				Point2D p1 = _Points[i];
				++i;
				Point2D p2 = _Points[i];
				++i;
				// Fan triangulation from the first vertex; signed sum gives positive area for
				// counter-clockwise order, e.g. unit square (0,0),(1,0),(1,1),(0,1) gives 1.
				Vector2D vec= p2 - p1;
				double area = 0.0;
				for(; i<_Points.Count; i++)
				{
					Point2D p3 = _Points[i];
					Vector2D vec1 = p3 - p1;
					area += vec.Cross(vec1);
					vec=vec1;
				}

				return area/2.0;
			}
		}

		/// <summary>
		/// return a polygon object which is a reverse of the input poly, 
		/// reverse order cc.w. to c.w. or vice versa
		/// </summary>
		/// <returns></returns>
		public Polygon2D Reverse()
		{
			List<Point2D> points = new List<Point2D>();
			points.AddRange(_Points);
			points.Reverse();
			return new Polygon2D(points, _Bound);
		}

		/// <summary>
		/// Clone this instance
		/// </summary>
		/// <returns></returns>
		//Return a cloned object with the value of our object
		public object Clone()
		{
			return new Polygon2D(_Points, _Bound);
		}

		/// <summary>
		/// This class is used to sort convex hull points
		/// </summary>
		private class CcwAngleComparator : IComparer<Point2D>
		{
			private readonly Point2D _Pivot;

			public CcwAngleComparator(Point2D pivot)
			{
				_Pivot = pivot;
			}
			public int Compare(Point2D pt1, Point2D pt2)
			{
				Vector2D vec1 = pt1 - _Pivot;
				Vector2D vec2 = pt2 - _Pivot;
				// The pivot itself sorts before every other point.
				if(vec1.IsZeroLength)
				{
					if (!vec2.IsZeroLength)
						return -1;
					else
						return 1;
				}
				else if (vec2.IsZeroLength)
					return 1;

				double ang = vec1.Cross(vec2);
				if (ang > 0)
					return -1;
				if (ang < 0)
					return 1;
				return 0;
			}
		}
	}
}
