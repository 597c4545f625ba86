using System;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;

namespace SelviZa.SDK.Registration
{
	/// <summary>
	/// Base class for 3D targets used during registration
	/// </summary>
	public class RegObj
	{
		/// <summary>
		/// Type codes for targets. Only points have a subclass with distance support here.
		/// </summary>
		public const int PointType = 0;
		public const int LineType  = 1;
		public const int PlaneType = 2;

		private int _Type;

		public int Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
			}
		}

		/// <summary>
		/// To be overwritten
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public virtual double GetDistanceToOther(RegObj obj)
		{
			// A result of -1 means "not defined for this pair". Real distances are never negative,
			// so callers can tell the two apart.
			return - 1.0 ;
		}

		/// <summary>
		/// To be overwritten
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public virtual double GetAngleToOther(RegObj obj)
		{
			return -1.0;
		}

	}

	/// <summary>
	/// Implementation of a RegObj for a 3D point
	/// </summary>
	public class RegPoint : RegObj
	{

		private Point3D _Point;

		public Point3D Point
		{
			get
			{
				return _Point;
			}
			set
			{
				_Point = value;
			}
		}

		public RegPoint(Point3D point)
		{
			Point = point;
			Type = PointType;
		}

		public RegPoint(double x, double y, double z)
		{
			Point = new Point3D(x, y, z);
			Type = PointType;
		}

		/// <summary>
		/// Implementation of virtual methods
		/// </summary>
		/// <param name="obj"></param>
		/// <returns></returns>
		public override double GetDistanceToOther(RegObj obj)
		{
			// Type codes are compared before the cast, so an object of another type yields -1
			// rather than a cast failure.
			if (obj.Type != Type)
			{
				return -1.0;
			}
			RegPoint pt = (RegPoint)obj;
			return Point.DistanceTo(pt.Point);
		}
	}
}
