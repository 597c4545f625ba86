using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Tuples;
using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.PointCloudEngine.PointClouds;
using SelviZa.PointCloudEngine.PointClouds.Visualization;

namespace PceSampleApp
{
    /// <summary>
    /// A class implementing several conversions between types provided as part of the .NET
    /// framework and the NamedValues equivalents as used by the ApiFramework and PointCloudEngine.
    /// </summary>
    public static class NamedValuesConverter
    {
        /// <summary>Converts an NamedValues point object to a .NET framework point object.</summary>
        public static Point2D NVDouble2DToPoint2D(NVDouble2D point)
        {
            // Only X and Y are copied, so the result has the same two coordinates and nothing
            // else.
            return new Point2D(point.X, point.Y);
        }

        /// <summary>Converts an .NET framework Point2D object to an NamedValues point object.</summary>
        public static NVDouble2D Point2DToNvDouble2D(Point2D point)
        {
            // The engine value type is filled field by field with an object initializer, so no
            // other member of NVDouble2D is set.
            var result = new NVDouble2D {X = point.X, Y = point.Y};
            return result;
        }

        /// <summary>Converts an .NET framework Vector2D object to an NamedValues point object.</summary>
        public static NVDouble2D Vector2DToNVDouble2D(ref Vector2D vector)
        {
            // The vector is passed by ref only to avoid a copy; neither of its fields is written.
            var result = new NVDouble2D {X = vector.X, Y = vector.Y};
            return result;
        }

        /// <summary>Converts a NamedValues form object to a .NET framework Vector2D object.</summary>
        public static Vector2D NVDouble2DToVector2D(NVDouble2D nvdouble2D)
        {
            // The conversion treats the pair as a direction; use NVDouble2DToPoint2D when the
            // value is a position.
            return new Vector2D(nvdouble2D.X, nvdouble2D.Y);
        }

        /// <summary>Converts an .NET framework Point3D object to an NamedValues point object.</summary>
        public static NVDouble3D Point3DToNVDouble3D(Point3D point)
        {
            // This overload lets callers pass a value that cannot be taken by ref, such as a
            // property result, and forwards to the ref overload.
            return Point3DToNVDouble3D(ref point);
        }

        /// <summary>Converts an .NET framework Point3D object to an NamedValues point object.</summary>
        public static NVDouble3D Point3DToNVDouble3D(ref Point3D point)
        {
            // Only X, Y and Z are copied; the point passed by ref is only read, never changed.
            var result = new NVDouble3D {X = point.X, Y = point.Y, Z = point.Z};
            return result;
        }

        /// <summary>Converts an NamedValues point object to a .NET framework point object.</summary>
        public static Point3D NVDouble3DToPoint3D(NVDouble3D point)
        {
            // The inverse of Point3DToNVDouble3D, so a round trip keeps all three coordinates.
            return new Point3D(point.X, point.Y, point.Z);
        }

        /// <summary>Converts an .NET framework Vector3D object to an NamedValues point object.</summary>
        public static NVDouble3D Vector3DToNVDouble3D(Vector3D vector)
        {
            // Points and vectors share the NVDouble3D shape, so the engine value alone does not
            // say whether it is a position or a direction.
            var result = new NVDouble3D {X = vector.X, Y = vector.Y, Z = vector.Z};
            return result;
        }

        /// <summary>Converts a NamedValues form object to a .NET framework Vector3D object.</summary>
        public static Vector3D NVDouble3DToVector3D(NVDouble3D point)
        {
            // Use NVDouble3DToPoint3D instead when the value is a position rather than a
            // direction.
            return new Vector3D(point.X, point.Y, point.Z);
        }

        /// <summary>Converts a .NET Cone to an NVCone.</summary>
        public static NVCone ConeToNVCone(Cone cone)
        {
            // Axis and Origin go through the vector and point converters separately, so the axis
            // stays a direction and the origin a position.
            var nvCone = new NVCone
            {
                Axis = Vector3DToNVDouble3D(cone.Axis),
                Height = cone.Height,
                Origin = Point3DToNVDouble3D(cone.Origin),
                RadiusEnd = cone.RadiusEnd,
                RadiusOrigin = cone.RadiusOrigin
            };

            return nvCone;
        }

        /// <summary>Converts an NVCone to a .NET Cone.</summary>
        public static Cone NVConeToCone(NVCone nvCone)
        {
            // The Cone constructor takes radius at origin, radius at end, height, origin and axis
            // in that order; swapping the two radii would flip the taper.
            return new Cone(nvCone.RadiusOrigin, nvCone.RadiusEnd, nvCone.Height,
                NVDouble3DToPoint3D(nvCone.Origin), NVDouble3DToVector3D(nvCone.Axis));
        }

        /// <summary>Converts a .NET Plane to an NVPlane.</summary>
        public static NVPlane PlaneToNVPlane(Plane plane)
        {
            // The plane is carried only as a normal and an offset; the offset is copied as is, so
            // its scale depends on the normal the caller gave.
            var nvPlane = new NVPlane
            {
                Normal = Vector3DToNVDouble3D(plane.Normal),
                Offset = plane.Offset
            };

            return nvPlane;
        }

        /// <summary>Converts an NVPlane to a .NET Plane.</summary>
        public static Plane NVPlaneToPlane(NVPlane nvPlane)
        {
            // The inverse of PlaneToNVPlane, taking the same normal and offset without rescaling.
            return new Plane(NVDouble3DToVector3D(nvPlane.Normal), nvPlane.Offset);
        }

        /// <summary>Converts a .NET Box3D to an NVBox3D.</summary>
        public static NVBox3D Box3DToNVBox3D(Box3D box)
        {
            // Min and Max are copied without reordering, so a box whose Min is greater than its
            // Max on some axis is passed on unchanged.
            var nvBox = new NVBox3D
            {
                Min = Point3DToNVDouble3D(box.Min),
                Max = Point3DToNVDouble3D(box.Max)
            };

            return nvBox;
        }

        /// <summary>Converts an NVBox3D to a .NET Box3D.</summary>
        public static Box3D NVBox3DToBox3D(NVBox3D box)
        {
            // Like Box3DToNVBox3D, the corners keep their order and are not checked.
            return new Box3D(NVDouble3DToPoint3D(box.Min), NVDouble3DToPoint3D(box.Max));
        }

        /// <summary>Converts a .NET Camera to the interface <see cref="CameraNamedValues"/>.</summary>
        public static ICamera CameraToICamera(SelviZa.Geometry.Camera camera)
        {
            // A new wrapper is created on every call; nothing is cached.
            return new CameraNamedValues(camera);
        }
    }
}
