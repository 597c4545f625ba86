namespace SelviZa.Geometry
{
	using System;

	using SelviZa.Exceptions;
	using SelviZa.LinearAlgebra;

	/// <summary>
	/// A class that defines a region in 3-dimensional space inside a slice of an infinite volume.
	/// </summary>
	/// <remarks>
	/// This class acts as a <see cref="Plane"/> tolerance volume. The defined region 
	/// will contain the plane's point and any points within a user-provided 
	/// distance as defined by the provided normal.
	/// </remarks>
	public class SlicePlane : IBox3DIntersectable, IPoint3DContainment
	{
        /// <summary>
        /// The sandwiched plane.
        /// </summary>
        private Plane _Plane;

        /// <summary>
        /// The half-thickness of the plane at its normal.
        /// </summary>
        private double _HalfThickness;

        /// <summary>
        /// Gets the <see cref="Plane"/> in the middle of the slice plane.
        /// </summary>
        public Plane Plane
        {
            get { return _Plane; }
        }

        /// <summary>
        /// Gets the half-thickness of the plane, which is its extent along the plane's normal.
        /// </summary>
        public double HalfThickness
        {
            get { return _HalfThickness; }
        }

        /// <summary>
        /// Creates a new instance of <see cref="SlicePlane"/>, based on a plane and tolerance distance.
        /// </summary>
        /// <param name="plane">The <see cref="Plane"/> in the middle of the slice plane.</param>
        /// <param name="halfThickness">The half of the thickness at the plane's normal; its magnitude is taken.</param>
        public SlicePlane(Plane plane, double halfThickness)
        {
            _Plane = plane;
            // Storing the magnitude keeps the slab symmetric about the plane, whatever sign is
            // passed.
            _HalfThickness = Math.Abs(halfThickness);
        }

        #region IBox3DIntersectable Members
        /// <summary>
        /// Determines whether this region intersects the provided <see cref="Box3D"/>.
        /// </summary>
        /// <param name="box">The provided <see cref="Box3D"/> to which the specified <see cref="Plane"/> is tested for intersection.</param>
        /// <returns>True if slice plane intersects the given box, false otherwise</returns>
        /// <exception cref="NullArgumentException">Thrown when the provided <paramref name="box"/> is a null reference.</exception>
        public bool Intersects(Box3D box)
		{
			if(null == box) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

            // find low and high plane heights
			double heightHigh = box.HighDistance(_Plane);
            double heightLow = box.LowDistance(_Plane);

			// An extreme corner within the half-thickness puts part of the box in the slab.
			if(Math.Abs(heightLow) <= _HalfThickness || Math.Abs(heightHigh) <= _HalfThickness)
			{
				return true;
			}

			// Extremes on opposite sides mean the box straddles the plane and so crosses the slab,
			// even when both corners are farther away than the half-thickness.
			if (Math.Sign(heightLow) != Math.Sign(heightHigh))
			{
				return true;
			}

			return false;
		}
		#endregion

		#region IBox3DContainment Members
		/// <summary>
		/// Determines whether this <see cref="SlicePlane"/> completely contains the given <see cref="Box3D"/>.
		/// </summary>
		/// <param name="box">The box to test for containment in this <see cref="SlicePlane"/>.</param>
		/// <returns>True if <paramref name="box"/> is completely contained by this <see cref="SlicePlane"/>.</returns>
		/// <exception cref="NullArgumentException">Thrown when the provided <paramref name="box"/> is a null reference.</exception>
		public bool Contains(Box3D box)
		{
			if(null == box) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);

			// find low and high plane heights
            if (Math.Abs(box.LowDistance(_Plane)) <= _HalfThickness && Math.Abs(box.HighDistance(_Plane)) <= _HalfThickness)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Determines whether this <see cref="SlicePlane"/> intersects or is contained by the given <see cref="Box3D"/>.
		/// </summary>
		/// <param name="box">The box to determine position relative to this <see cref="SlicePlane"/>.</param>
		/// <returns>An <see cref="IntersectionType"/> enumeration value indicating the containment of <paramref name="box"/>.</returns>
		/// <exception cref="NullArgumentException">Thrown when the provided <paramref name="box"/> is a null reference.</exception>
		public IntersectionType IntersectsBox(Box3D box)
		{
			if(null == box) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
            
            double heightHigh = box.HighDistance(_Plane);
            double heightLow = box.LowDistance(_Plane);

			// Both extremes are beyond the slab. The box still spans the slab when they lie on
			// opposite sides.
			if (Math.Abs(heightLow) > _HalfThickness && Math.Abs(heightHigh) > _HalfThickness)
			{
				if ( Math.Sign(heightLow) != Math.Sign(heightHigh) )
				{
					return IntersectionType.Overlaps;
				}
				return IntersectionType.Outside;
			}
			else if (Math.Abs(heightLow) <= _HalfThickness && Math.Abs(heightHigh) <= _HalfThickness)
			{
				return IntersectionType.Inside;
			}
			// Here one extreme is inside the slab and one is outside.
			return IntersectionType.Overlaps;

		}
		#endregion

		#region IPoint3DContainment Members

		/// <summary>
		/// Determines whether this slice plane contains the given <see cref="Point3D"/>.
		/// </summary>
		/// <param name="point">The point to determine containment of.</param>
		/// <returns>True if this object contains <paramref name="point"/>, false otherwise.</returns>
		public bool Contains(Point3D point)
		{
			// This uses a strict less-than, so a point exactly half the thickness away counts as
			// outside, while the box tests accept such a point as inside.
			return(_Plane.DistanceTo(point) < _HalfThickness);
		}

		#endregion

		#region ITransformable Members

		/// <summary>
		/// Transforms this slice plane by the given <see cref="ITransform"/>.
		/// </summary>
		/// <param name="transform">The <see cref="ITransform"/> to transform by.</param>
		/// <returns>A transformed copy of this <see cref="SlicePlane"/> if <paramref name="transform"/> is a non-null reference, otherwise an identical copy of this <see cref="SlicePlane"/>.</returns>
        public SlicePlane TransformBy(ITransform transform)
        {
            // The memberwise clone shares the same Plane instance with this slice.
            if (null == transform) return (SlicePlane)MemberwiseClone();

            // The half-thickness goes through the scalar transform, and the constructor takes its
            // magnitude.
            return new SlicePlane(this.Plane.TransformBy(transform), transform.ApplyTo(HalfThickness));

        }

		#endregion

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to this slice plane.
		/// </summary>
		/// <param name="obj">The specified <see cref="Object"/> to compare to this  <see cref="SlicePlane"/>.</param>
		/// <returns>True if the specified <see cref="Object"/> is set and is equal to this <see cref="SlicePlane"/>, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if(obj == null) return false;

			if(Object.ReferenceEquals(this, obj)) return true;

			SlicePlane tol = (obj as SlicePlane);

			if(tol != null)
			{
				if(!_Plane.Equals(tol.Plane)) return false;
                if (_HalfThickness != tol.HalfThickness) return false;

				return true;
			}
			return false;
		}
        /// <summary>
        /// Gets the normal vector for the slice plane.
        /// </summary>
        private Vector3D Normal
        {
            get { return _Plane.Normal; }
        }

        /// <summary>
        /// Gets the plane that bounds the low end of the slice plane.
        /// </summary>
        public Plane LowPlane
        {
            // The low plane lies one half-thickness behind the centre plane and its normal points
            // inward. The high plane mirrors it with the normal reversed, so both bounding planes
            // face into the slab.
            get { return new Plane(_Plane.Point - _HalfThickness * Normal, Normal); }
        }

        /// <summary>
        /// Gets the plane that bounds the high end of the slice plane.
        /// </summary>
        public Plane HighPlane
        {
            get { return new Plane(_Plane.Point  + _HalfThickness * Normal, -Normal); }
        }
	}
}
