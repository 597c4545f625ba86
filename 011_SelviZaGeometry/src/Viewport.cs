/*
 * Describes a rectangular window on an image plane together with its pixel resolution, and derives
 * from these the world-space corners, frustum side planes, clip planes, pixel sizes and a
 * screen-to-world mapping. The window is centred on the origin of the plane basis and sized in
 * world units by ViewportWidth, whose X and Y hold width and height. The base class projects
 * orthographically, and its virtual members let a perspective subclass replace the frustum and
 * projection formulas. The radius of one pixel is cached, and every setter that changes the plane,
 * the size or the resolution clears that cache through ResetCache.
 */
using System;
using SelviZa.Exceptions;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
  public class Viewport : System.ICloneable, System.IEquatable<Viewport>
  {
    /// <summary>
    /// Constructors and Clone store a clone of the basis, so later changes to the caller's object
    /// do not reach this viewport.
    /// </summary>
    private PlaneWithBasis _ImagePlane;
    private Vector2D _ViewportWidth;
    private int _HorizontalResolution;
    private int _VerticalResolution;

    /// <summary>
    /// Leaves the image plane null, so members that read it need a plane assigned first; the
    /// perspective constructor sets it through the ImagePlane property.
    /// </summary>
    public Viewport()
    {
    }

    /// <summary>
    /// This class embodies both orthographic and perspective viewing (by having zero eye point distance).
    /// </summary>
    /// <param name="imagePlaneBasis"></param>
    /// <param name="viewportWidth"></param>
    /// <param name="horizontalResolution"></param>
    /// <param name="verticalResolution"></param>
    public Viewport(PlaneWithBasis imagePlaneBasis, Vector2D viewportWidth, int horizontalResolution, int verticalResolution)
    {
      if (null == imagePlaneBasis)
      {
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      }

      _ImagePlane = (PlaneWithBasis)imagePlaneBasis.Clone();
      _ViewportWidth = viewportWidth;
      _HorizontalResolution = horizontalResolution;
      _VerticalResolution = verticalResolution;
    }

    /// <summary>
    /// This class embodies both orthographic and perspective viewing (by having zero eye point distance).
    /// </summary>
    /// <param name="viewDirection"></param>
    /// <param name="viewBox"></param>
    /// <param name="horizontalResolution"></param>
    /// <param name="verticalResolution"></param>
    public Viewport(Vector3D viewDirection, Box3D viewBox, int horizontalResolution, int verticalResolution)
    {
      if (viewBox == null)
      {
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      }

      // Fits a viewport around a 3D box: a plane through the box centre facing viewDirection gets
      // a major axis perpendicular to that direction, and every box corner is projected into plane
      // coordinates. The Box2D starts empty, so the first corner sets both of its corners.
      var imagePlane = new Plane(viewBox.Center, viewDirection);
      var imagePlaneBasis = new PlaneWithBasis(imagePlane, imagePlane.ClosestPointTo(viewBox.Center), viewDirection.PerpendicularVector());
      var viewPlaneBox = new Box2D();
      foreach (Point3D corner in viewBox.Corners)
      {
        Point2D cornerRelativeToOrigin = imagePlaneBasis.FromWorldCoordinates(corner);
        viewPlaneBox.Add(cornerRelativeToOrigin);
      }
      // The projected rectangle need not be centred on the plane origin, so its centre is mapped
      // back to world space and becomes the new basis origin, with the rectangle's diagonal as the
      // viewport size.
      Point3D center = imagePlaneBasis.ToWorldCoordinates(viewPlaneBox.Center);
      Vector2D size = viewPlaneBox.Diagonal;
      _ImagePlane = new PlaneWithBasis(viewDirection, center, imagePlaneBasis.MajorAxis);
      _ViewportWidth = size;
      _HorizontalResolution = horizontalResolution;
      _VerticalResolution = verticalResolution;
    }

    /// <summary>
    /// A negative value means no radius is cached, since a real radius is zero or positive.
    /// </summary>
    private double _CachedPixelRadius = -1.0;

    public PlaneWithBasis ImagePlane
    {
      get { return _ImagePlane; }
      set
      {
        _ImagePlane = value;
        ResetCache();
      }
    }

    public Vector2D ViewportWidth
    {
      get { return _ViewportWidth; }
      set
      {
        _ViewportWidth = value;
        ResetCache();
      }
    }

    public Vector2D ImageSize
    {
      get { return new Vector2D(_HorizontalResolution, _VerticalResolution); }

      set
      {
        // The cast truncates: 640.7 becomes 640.
        _HorizontalResolution = (int)value[0];
        _VerticalResolution = (int)value[1];
        ResetCache();
      }
    }

    public int HorizontalResolution
    {
      get { return _HorizontalResolution; }
      set
      {
        _HorizontalResolution = value;
        ResetCache();
      }
    }

    public int VerticalResolution
    {
      get { return _VerticalResolution; }
      set
      {
        _VerticalResolution = value;
        ResetCache();
      }
    }

    public double AspectRatio
    {
      get { return (double)_HorizontalResolution / (double)_VerticalResolution; }
    }

    public Vector3D ViewDirection
    {
      get { return _ImagePlane.Normal; }
    }

    public Box2D ViewportOnImagePlane
    {
      get
      {
        Vector2D vpWidth = ViewportWidth;

        double semiWidth = vpWidth.X / 2.0;
        double semiHeight = vpWidth.Y / 2.0;

        // Centred on the basis origin: a size of (4,3) gives (-2,-1.5) to (2,1.5).
        return new Box2D(new Point2D(-semiWidth, -semiHeight), new Point2D(semiWidth, semiHeight));
      }
    }

    public double RadiusOfPixel
    {
      get
      {
        // Half the diagonal of one pixel in world units. Example: width 4 over 400 pixels and
        // height 3 over 300 pixels make a 0.01 by 0.01 pixel, whose diagonal of about 0.01414
        // halves to about 0.00707.
        if (_CachedPixelRadius < 0.0)
        {
          Vector2D vec = new Vector2D(_ViewportWidth.X / _HorizontalResolution, _ViewportWidth.Y / _VerticalResolution);
          _CachedPixelRadius = vec.Length / 2.0;
        }

        return _CachedPixelRadius;
      }
    }

    public virtual bool IsOrthographic
    {
      get { return true; }
    }

    public virtual double ClipPlaneDistanceToPoint(Point3D toPoint)
    {
      Vector3D toPointVector = toPoint - ImagePlane.Origin;
      Vector3D normal = ImagePlane.Normal;

      // Projection of the offset from the plane origin onto the normal; it equals the signed
      // distance when the normal has unit length, positive on the side the normal points to.
      return toPointVector.Dot(normal);
    }

    public virtual Plane NearPlaneAtDistance(double distance)
    {
      return new Plane(ImagePlane.Origin + (ImagePlane.Normal * distance), ImagePlane.Normal);
    }

    public virtual Plane FarPlaneAtDistance(double distance)
    {
      return new Plane(ImagePlane.Origin + (ImagePlane.Normal * distance), -ImagePlane.Normal);
    }

    public Point3D[] ImagePortCornersInWorldCoordinates()
    {
      Box2D imagePort = ViewportOnImagePlane;

      Point3D[] corners = new Point3D[4];
      // The corners run around the rectangle (lower left, lower right, upper right, upper left),
      // and FrustumSides relies on this order to form edges from consecutive entries.
      corners[0] = _ImagePlane.ToWorldCoordinates(imagePort.Min);
      corners[1] = _ImagePlane.ToWorldCoordinates(imagePort.LowerRightCorner);
      corners[2] = _ImagePlane.ToWorldCoordinates(imagePort.Max);
      corners[3] = _ImagePlane.ToWorldCoordinates(imagePort.UpperLeftCorner);

      return corners;
    }
    
    /// <summary>
    /// Screen coordinates are in pixels with the origin at the lower-left corner. Example: width
    /// (4,3), resolution 400 by 300 and screen point (200,150) give u = (-2,-1.5) + (2,1.5) =
    /// (0,0), the basis origin.
    /// </summary>
    public Point3D ScreenToWorldCoordinates(Point2D screenCoordinate)
    {
      // translate origin from lower left hand corner to center
      var u = (Point2D)ViewportWidth / -2.0;

      // scale and translate
      u.X += screenCoordinate.X * ViewportWidth.X / HorizontalResolution;
      u.Y += screenCoordinate.Y * ViewportWidth.Y / VerticalResolution;

      return _ImagePlane.ToWorldCoordinates(u);
    }

    public virtual double ProjectedPixelRadius(Box3D box)
    {
      if (box == null)
      {
        throw SyroNo<NullArgumentException>.ConstructFromResource(StringTable.NullArgument);
      }

      double boxRadius = box.Diagonal.Length / 2.0;

      // Orthographic case: the box's half-diagonal is converted to pixels with no scaling by
      // distance.
      return boxRadius / RadiusOfPixel;
    }

    public virtual Plane[] FrustumSides()
    {
      Plane[] result = new Plane[4];
      Point3D[] cornersInWorldCoordinates = ImagePortCornersInWorldCoordinates();

      //
      //   The cross product of the edge direction and the view direction is the normal of the
      //   plane containing the edge.  We base the plane at the corner and pass it through the edge.
      //
      for (int i = 0; i < 4; i++)
      {
        Vector3D edgeDirection = cornersInWorldCoordinates[(i + 1) % 4] - cornersInWorldCoordinates[i];
        Vector3D viewDirection = ViewDirection;
        Point3D basePoint = cornersInWorldCoordinates[i];
        // Each normal is perpendicular to the view direction, so every side plane contains that
        // direction and the four planes bound a straight prism around the viewport rather than a
        // pyramid.
        Vector3D normalVector = viewDirection.Cross(edgeDirection).UnitVector();
        result[i] = new Plane(basePoint, normalVector);
      }

      return result;
    }

    public void ResetCache()
    {
      _CachedPixelRadius = -1.0;
    }

    #region Implementation of ICloneable

    public virtual object Clone()
    {
      // MemberwiseClone copies every field, including the cached radius; the plane is cloned
      // separately so the copy does not share it.
      Viewport result = (Viewport)MemberwiseClone();
      result._ImagePlane = (PlaneWithBasis)_ImagePlane.Clone();
      return result;
    }

    #endregion


    public virtual double FastProjectedPixelArea(Box3D box3D)
    {
      double radiusOfProjection = ProjectedPixelRadius(box3D);
      // Area of a disk with the projected radius: a radius of 20 pixels gives about 1256.6.
      return radiusOfProjection * radiusOfProjection * Math.PI;
    }

    #region Implementation of IEquatable<Viewport>

    public override bool Equals(object obj)
    {
      var comparand = obj as Viewport;
      return comparand != null && Equals(comparand);
    }


    public bool Equals(Viewport other)
    {
      if (ReferenceEquals(this, other))
      {
        return true;
      }

      if (ReferenceEquals(other, null))
      {
        return false;
      }

      // The cached pixel radius is not compared, because it is derived from the fields that are.
      if (!_ImagePlane.Equals(other._ImagePlane))
      {
        return false;
      }

      if (!_ViewportWidth.Equals(other._ViewportWidth))
      {
        return false;
      }

      if (!_HorizontalResolution.Equals(other._HorizontalResolution))
      {
        return false;
      }

      if (!_VerticalResolution.Equals(other._VerticalResolution))
      {
        return false;
      }

      return true;
    }

    #endregion

    public virtual Viewport TransformBy(ITransform transform)
    {
      if (transform == null)
      {
        return (Viewport)Clone();
      }

      // Resolution is kept, the plane basis is transformed, and each width component passes
      // through ApplyTo on its own; the constructor then clones the transformed plane.
      return new Viewport(
        (PlaneWithBasis)_ImagePlane.TransformBy(transform),
        new Vector2D(transform.ApplyTo(_ViewportWidth.X), transform.ApplyTo(_ViewportWidth.Y)),
        _HorizontalResolution, _VerticalResolution);
    }
  }
}
