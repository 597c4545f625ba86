using System;

using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
	/// <summary>
	/// A class that defines a bounded right cylinder.
	/// </summary>
	public class Cylinder : Cone
	{
		/// <summary>
		/// Gets or sets the radius of the cylinder.
		/// </summary>
		public double Radius
		{
			get { return RadiusOrigin; }
			set
			{
				// Both radii are set together so the cone stays a cylinder. Each assignment also
				// clears the plane cache.
				RadiusOrigin = RadiusEnd = value;
			}
		}

		/// <summary>
		/// Constructs a cylinder with the given radius, origin, axis, and height.
		/// </summary>
		/// <param name="radius">The radius of the cylinder.</param>
		/// <param name="height">The height along the axis, its sign is maintained.</param>
		/// <param name="origin">The origin of the cylinder.</param>
		/// <param name="axis">The direction of the cylinder.</param>
		public Cylinder(double radius, double height, Point3D origin, Vector3D axis)
			:base(radius, radius, height, origin, axis)
		{
		}
		/// <summary>
		/// Constructs a cylinder with the given radius, origin, axis, and height.
		/// </summary>
		/// <param name="radius">The radius of the cylinder.</param>
		/// <param name="height">The height along the axis, its sign is maintained.</param>
		/// <param name="line">Line defining origin and direction for the cylinder.</param>
		/// <exception cref="NullArgumentException">Thrown when the given line is a null reference.</exception>
		public Cylinder(double radius, double height, Line3D line)
		{
			if (null == line) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			// The base parameterless constructor leaves the axis zero; the property setters that
			// follow fill every field and normalize the axis.
			RadiusEnd = RadiusOrigin = radius;
			Height = height;
			Origin = line.Point;
			// The line's direction is already a unit vector, and the Axis setter normalizes it
			// again.
			Axis = line.Direction;
		}

		/// <summary>
		/// Constructs a copy of the given cylinder.
		/// </summary>
		/// <param name="cylinder">The cylinder being copied.</param>
		/// <exception cref="NullArgumentException">Thrown when the cylinder is a null reference.</exception>
		public Cylinder(Cylinder cylinder)
		{
			if (null == cylinder) throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
			RadiusEnd = RadiusOrigin = cylinder.Radius;
			Height = cylinder.Height;
			Origin = cylinder.Origin;
			Axis = cylinder.Axis;
		}

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to this cylinder.
		/// </summary>
		/// <param name="obj">The specified <see cref="Object"/> to compare to this <see cref="Cylinder"/>.</param>
		/// <returns>True if the specified <see cref="Object"/> is set and is equal to this <see cref="Cylinder"/>, false otherwise.</returns>
		public override bool Equals(object obj)
		{
			if (obj == null) return false;

			if (Object.ReferenceEquals(this, obj)) return true;

			Cylinder cylinder = (obj as Cylinder);
			// Only Radius, which is RadiusOrigin, is compared. A Cylinder whose RadiusEnd was
			// changed through the base property can still compare equal.
			return ((cylinder != null) && (cylinder.Origin == Origin) && (cylinder.Axis == Axis)
				&& (cylinder.Radius == Radius) && (cylinder.Height == Height));
		}

		/// <summary>
		/// Returns a <see cref="String"/> describing the cylinder.
		/// </summary>
		/// <returns>A  <see cref="String"/> describing the cylinder.</returns>
		public override string ToString()
		{
			return StringTable.CylinderFormat(Origin.ToString(), Axis.ToString(), Radius, Height);
		}
        
		/// <summary>
		/// Determines the hash code for the given cylinder.
		/// </summary>
		/// <returns>A hash code.</returns>
		public override int GetHashCode()
		{
			int result = Origin.GetHashCode() ^ Axis.GetHashCode() ^ Radius.GetHashCode() ^ Height.GetHashCode();
			return result;
		}

		/// <summary>
		/// Transforms this cylinder by the given <see cref="ITransform"/>.
		/// </summary>
		/// <param name="transform">The <see cref="ITransform"/> to transform by.</param>
		/// <returns>A transformed copy of this cylinder if <paramref name="transform"/> is a non-null reference, otherwise an identical copy of this cylinder.</returns>
		public override Cone TransformBy(ITransform transform)
		{
			// Clone comes from Cone and returns a MemberwiseClone of the runtime type, so the cast
			// to Cylinder holds.
			if (null == transform) return (Cylinder)Clone();

			// The radius and height are transformed as scalars and the axis is normalized again by
			// the base constructor.
			return new Cylinder(transform.ApplyTo(RadiusOrigin), transform.ApplyTo(Height)
				, transform.ApplyTo(Origin), transform.ApplyTo(Axis));
		}
	}
}
