using System;
using System.Collections.Generic;
using SelviZa.LinearAlgebra;

namespace SelviZa.Geometry
{
    /// <summary>
    /// Area of interest in 3D space. 
    /// A Camera can produce truncated cones (Cone) and truncated pyramids (Frustum).
    /// With Camera.ConeThroughScreenPoint method you get the truncated cone through the current camera observation angle.
    /// With Camera.Frustum method you get the current camera's view frustum.
    /// For calculations concerning screen coordinates the resolution must be set.
    /// <example>
    /// An example in C# to get the Cone throught the current screen point
    /// is provided in the source code files of the control.
    /// </example>
    /// </summary>
    public class Camera : IConvexPlanarBound, IPoint3DContainment, IBox3DIntersectable, ICloneable
    {
        /// <summary>
        /// The camera's default field of view angle
        /// </summary>
        public const double DefaultFieldOfView = 40;

        #region Private Member Variables

        private Quaternion _CameraRotation;
        private Point3D _CameraOrigin;
        private double _FocalLength;  // camera distance from eye in world/object coordinates
        private double _FieldOfView = DefaultFieldOfView;  // in degrees
        private bool _HasNearClip;
        private bool _HasFarClip;
        private double _NearClip; // real value clip
        private double _FarClip;  // real value clip
        private bool _IsOrthographic;

        private int _HorizontalResolution;
        private int _VerticalResolution;

        private Frustum _Frustum;
        private Viewport _Viewport;
        #endregion

        #region Public Properties

        /// <summary>
        /// The camera's rotation.
        /// Provided as a Quaternion unit vector in the 3D right-handed world coordinates.
        /// </summary>
        public Quaternion CameraRotation
        {
            get { return _CameraRotation; }
            set
            {
                _CameraRotation = value.UnitVector();
                // Every setter that changes the view clears the cached frustum and viewport, so
                // they are rebuilt on next access.
                ResetCache();
            }
        }

        /// <summary>
        /// The screen area's width / height ratio in camera coordinates.
        /// </summary>
        public double AspectRatio
        {
            // The aspect ratio is always finite, because both resolution setters clamp to at least
            // 1. The constructor, however, stores the values as given.
            get { return 1.0 * _HorizontalResolution / _VerticalResolution; }
        }

        /// <summary>
        /// Camera's eyepoint in 3D right-handed world coordinates.
        /// Also known as the camera position.
        /// </summary>
        public Point3D EyePoint
        {
            get { return _CameraOrigin; }
            set
            {
                _CameraOrigin = value;
                ResetCache();
            }
        }

        /// <summary>
        /// Camera's target point in 3D right-handed world coordinates.
        /// Also known as the camera focus.
        /// </summary>
        public Point3D Target
        {
            get { return _CameraOrigin + FocalLength * ViewDir; }
        }

        /// <summary>
        /// The distance between the camera eye and the target in object coordinates.
        /// </summary>
        public double FocalLength
        {
            get { return _FocalLength; }
            set
            {
                if (value > 0 && value != _FocalLength)
                {
                    _FocalLength = value;
                    ResetCache();
                }
            }
        }

        /// <summary>
        /// The camera's central angle of view in degrees.
        /// Also known as the camera angle within the cone.
        /// </summary>
        public double FieldOfView
        {
            get { return _FieldOfView; }
            set
            {
                if (value > 0.0 && value < 175)
                {
                    _FieldOfView = value;
                    ResetCache();
                }
            }
        }

        /// <summary>
        /// Camera's current mode.
        /// If set to true, then camera is in orthographic projection mode, else it's in perspective.
        /// </summary>
        public bool IsOrthographic
        {
            get { return _IsOrthographic; }
            set
            {
                if (_IsOrthographic != value)
                {
                    _IsOrthographic = value;
                    ResetCache();
                }
            }
        }

        /// <summary>
        /// Camera's view direction in 3D world coordinates.
        /// Also known as the camera direction.
        /// </summary>
        public Vector3D ViewDir
        {
            get { return _CameraRotation * new Vector3D(0, 0, -1.0); }
        }

        /// <summary>
        /// Camera's up vector in 3D world coordinates.
        /// Also known as camera up.
        /// </summary>
        public Vector3D UpVector
        {
            get { return _CameraRotation * new Vector3D(0, 1.0, 0); }
        }

        /// <summary>
        /// Camera's current X-dir, in 3D world coordinates.
        /// Also known as camera right.
        /// </summary>
        public Vector3D XDir
        {
            get { return _CameraRotation * new Vector3D(1.0, 0, 0); }
        }

        /// <summary>
        /// The size of the rectangle in FocalLength's plane defining
        /// the region viewed by the camera.
        /// This is eye dependent.
        /// For an orthographic camera, aspect ratio will always be the screen's aspect ratio,
        /// and ImageSize will result in that many pixels across the screen.
        /// For a perspective camera, aspect ratio will be the actual region's aspect ratio.
        /// </summary>
        public virtual Vector2D ImageSize
        {
            get
            {
                double height = 2 * FocalLength * Math.Tan(_FieldOfView * Math.PI / 360);
                return new Vector2D(height * AspectRatio, height);
            }
        }

        /// <summary>
        /// Horizontal resolution of the view area.
        /// </summary>
        public int HorizontalResolution
        {
            get { return _HorizontalResolution; }
            set
            {
                _HorizontalResolution = Math.Max(1, value);
                ResetCache();
            }
        }

        /// <summary>
        /// Vertical resolution of the view area.
        /// </summary>
        public int VerticalResolution
        {
            get { return _VerticalResolution; }
            set
            {
                _VerticalResolution = Math.Max(1, value);
                ResetCache();
            }
        }

        /// <summary>
        /// Radius of pixel along view direction at focal distance.
        /// This is eye dependent.
        /// </summary>
        public double RadiusOfPixel
        {
            get { return XRadiusOfPixel; }
        }

        /// <summary>
        /// World height of a pixel at FocalLength.
        /// </summary>
        public double YRadiusOfPixel
        {
            // Half the world height of one pixel at the focal plane, despite the name; the X
            // version is the same for width.
            get { return ImageSize.Y / VerticalResolution / 2; }
        }

        /// <summary>
        /// World width of a pixel at FocalLength.
        /// </summary>
        public double XRadiusOfPixel
        {
            get { return ImageSize.X / HorizontalResolution / 2; }
        }

        /// <summary>
        /// The camera's near clipping plane is set if true.
        /// When true the camera will have the specific near clip distance, otherwise it'll be default.
        /// </summary>
        public bool HasNearClip
        {
            get { return _HasNearClip; }
            set
            {
                if (_HasNearClip != value)
                {
                    _HasNearClip = value;
                    ResetCache();
                }
            }
        }

        /// <summary>
        /// The camera's far clipping plane is set if true.
        /// When true the camera will have the specific far clip distance, otherwise it'll be default.
        /// </summary>
        public bool HasFarClip
        {
            get { return _HasFarClip; }
            set
            {
                if (_HasFarClip != value)
                {
                    _HasFarClip = value;
                    ResetCache();
                }
            }
        }

        /// <summary>
        /// Camera's near clipping plane position regardless of the camera mode.
        /// This will have effect when it's set with HasNearClip = true.
        /// </summary>
        public double NearClip
        {
            get
            {
                if (_HasNearClip)
                {
                    return _NearClip;
                }
                else if (IsOrthographic)
                {
                    // An orthographic camera sees behind the eye, so an unset near clip is
                    // unbounded; a perspective camera starts at the eye.
                    return double.MinValue;
                }
                else
                {
                    return 0;
                }
            }
            set
            {
                _NearClip = value;
                _HasNearClip = true;
                ResetCache();
            }
        }

        #region FarClip
        /// <summary>
        /// Camera's far clipping plane position regardless of the camera mode.
        /// This will have effect when it's set with HasFarClip = true.
        /// </summary>
        public double FarClip
        {
            get
            {
                if (_HasFarClip)
                {
                    return _FarClip;
                }
                else
                {
                    return double.MaxValue;
                }
            }
            set
            {
                _FarClip = value;
                _HasFarClip = true;
                ResetCache();
            }
        }
        #endregion

        #endregion

        #region Public Methods

        #region Equality and HashCode methods

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash uses only fields that Equals also compares, so equal cameras hash alike.
            // The derived view and up vectors stand in for the rotation.
            return _CameraOrigin.GetHashCode() ^
                   ViewDir.GetHashCode() ^
                   UpVector.GetHashCode() ^
                   _FocalLength.GetHashCode() ^
                   _FieldOfView.GetHashCode() ^
                   IsOrthographic.GetHashCode();
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            if (Object.ReferenceEquals(this, obj))
            {
                return true;
            }

            if (!this.GetType().Equals(obj.GetType()))
            {
                return false;
            }

            Camera camera = obj as Camera;
            if (camera == null)
            {
                return false;
            }

            if (camera.IsOrthographic != IsOrthographic ||
                camera._FieldOfView != _FieldOfView ||
                camera._HorizontalResolution != _HorizontalResolution ||
                camera._VerticalResolution != _VerticalResolution ||
                camera._FocalLength != _FocalLength ||

                camera._HasNearClip != _HasNearClip ||
                camera._HasFarClip != _HasFarClip ||
                (camera._HasNearClip && camera._NearClip != _NearClip) ||
                (camera._HasFarClip && camera._FarClip != _FarClip) ||

                camera._CameraOrigin != _CameraOrigin ||
                camera._CameraRotation != _CameraRotation)
            {
                return false;
            }
            return true;
        }

        #endregion

        #region Positioning

        /// <summary>
        /// Sets the camera position and orientation. 
        /// </summary>
        /// <remarks>
        /// Very fast implementation (12 multiplications, 4 additions, 4 sqrt). The camera's focal length
        /// is also updated with the distance between the specified target and eye points.
        /// </remarks>
        public virtual void SetViewpoint(Point3D eye, Point3D target, Vector3D up, double fieldOfView)
        {
            EyePoint = eye;
            // The focal length is set before the rotation because Target depends on it. A zero
            // distance is ignored by the FocalLength setter, so the previous focal length stays.
            FocalLength = (eye - target).Length;

            Vector3D vpn = (eye - target).UnitVector();
            // When up is parallel to the view normal, its cross product vanishes, so any
            // perpendicular vector is used instead; the roll in that case is arbitrary.
            Vector3D vpu = (up.IsParallel(vpn)) ? vpn.PerpendicularVector() : (up.Cross(vpn)).UnitVector();
            // vpn and vpu are orthonormal here, so their cross product is already unit length and
            // completes a right-handed basis.
            Vector3D vpv = vpn.Cross(vpu);

            Matrix3x3 matrix = new Matrix3x3(vpu, vpv, vpn);
            // The matrix columns are camera right, up and back (+Z away from the target), so the
            // camera looks along -Z. The quaternion is negated before use; it is assigned through
            // CameraRotation, which normalises it and clears the cached frustum and viewport.
            CameraRotation = -new Quaternion(matrix);

            // A field of view of zero or less switches to orthographic and leaves the stored angle
            // unchanged.
            if (fieldOfView > 0)
            {
                FieldOfView = fieldOfView;
                IsOrthographic = false;
            }
            else
            {
                IsOrthographic = true;
            }
        }

        /// <summary>
        /// Sets the camera's direction and up vector. 
        /// </summary>
        /// <remarks>
        /// Very fast implementation (12 multiplications, 4 additions, 4 sqrt).
        /// The target position is preserved.
        /// </remarks>
        public virtual void SetRotation(Vector3D direction, Vector3D up)
        {
            Vector3D vpn = -(direction.UnitVector());
            Vector3D vpu = (up.IsParallel(vpn)) ? vpn.PerpendicularVector() : (up.Cross(vpn)).UnitVector();
            Vector3D vpv = vpn.Cross(vpu);

            // The target is captured before the rotation changes, so the eye can be moved back to
            // the same target at the same focal length.
            Point3D target = Target;

            Matrix3x3 matrix = new Matrix3x3(vpu, vpv, vpn);
            CameraRotation = -new Quaternion(matrix);
            EyePoint = target - (ViewDir * FocalLength);
        }

        /// <summary>
        /// Changes the camera to standard views. This changes view direction, but target is unchanged.
        /// </summary>
        /// <example>
        /// The four standard front views are a projection onto one of the principal planes.
        /// The six viewpoints which look directly at one of the principal planes
        /// are "Top", "Bottom", "Left", "Right", "Front", and "Back".
        /// Viewpoints which look at a corner of the cube formed by the three principal planes
        /// are the two "isometric" viewpoints: "Isometric" and "RightIsometric".
        /// Double-buffered hardware could use, respectively: 
        /// GL.glDrawBuffer(GL.GL_FRONT_LEFT); GL.glDrawBuffer(GL.GL_FRONT_RIGHT);
        /// </example>
        public virtual void SetStandardRotation(StandardViews name)
        {
            switch (name)
            {
                case StandardViews.Top:
                    SetRotation(-Vector3D.ZAxis, Vector3D.YAxis);
                    break;
                case StandardViews.Bottom:
                    SetRotation(Vector3D.ZAxis, Vector3D.YAxis);
                    break;
                case StandardViews.Left:
                    SetRotation(Vector3D.XAxis, Vector3D.ZAxis);
                    break;
                case StandardViews.Right:
                    SetRotation(-Vector3D.XAxis, Vector3D.ZAxis);
                    break;
                case StandardViews.Front:
                    SetRotation(Vector3D.YAxis, Vector3D.ZAxis);
                    break;
                case StandardViews.Back:
                    SetRotation(-Vector3D.YAxis, Vector3D.ZAxis);
                    break;
                case StandardViews.Isometric:
                    SetRotation(new Vector3D(1, 1, -1), Vector3D.ZAxis);
                    break;
                case StandardViews.RightIsometric:
                    SetRotation(new Vector3D(-1, 1, -1), Vector3D.ZAxis);
                    break;
            }
        }

        /// <summary>
        /// Sets a standard view based on the "click position" of a screen point.
        /// Top, Bottom, Left, Right, Front and Back viewpoints are supported.
        /// </summary>
        /// <remarks>
        /// A Isometric or RightIsometric viewpoint is provided when clicked on the margins,
        /// </remarks>
        /// <example>
        /// Maps the unified trackball radius to the window.
        /// <code>MathUtils::Vector2D motion( from.x, from.y );
        /// double clickRadius = 5;
        /// double radius = sqrt ( pow(resX,2) + pow(resY,2) );
        /// // click radius relationship with screen height
        /// clickRadius *= resY/radius;
        /// double unitRadius = 1 - clickRadius/(resY/2);
        /// motion = MathUtils::Vector2D( (motion.x - resX/2)/(resX/2), (resY/2 - motion.y)/(resY/2) );
        /// if( motion.x <= -unitRadius || motion.x >= unitRadius ||
        /// motion.y <= -unitRadius || motion.y >= unitRadius)
        /// {
        ///     pick = true; // picking
        /// }</code>
        /// </example>
        public virtual void PickViewpoint(Vector2D pick)
        {
            Vector3D motion = UnifiedMapping(pick);
            int sec = 0;

            // The unified point is split into a 3x3 grid with ±0.33 thresholds. X adds 1 for left
            // or 2 for right, Y adds 4 for bottom or 8 for top, so every cell gets a distinct
            // code. The centre cell (0) and the top corners 8+1 and 8+2 are mapped below.
            if (motion.X < -0.33)
            {
                sec += 1;
            }
            else if (motion.X > 0.33)
            {
                sec += 2;
            }

            if (motion.Y < -0.33)
            {
                sec += 4;
            }
            else if (motion.Y > 0.33)
            {
                sec += 8;
            }

            switch (sec)
            {
                case 1:
                    SetStandardRotation(StandardViews.Left);
                    break;
                case 2:
                    SetStandardRotation(StandardViews.Right);
                    break;
                case 4:
                    SetStandardRotation(StandardViews.Bottom);
                    break;
                case 5:
                    SetStandardRotation(StandardViews.Isometric);
                    break;
                case 6:
                    SetStandardRotation(StandardViews.RightIsometric);
                    break;
                case 8:
                    SetStandardRotation(StandardViews.Top);
                    break;
                case 9:
                    SetStandardRotation(StandardViews.Front);
                    break;
                case 10:
                    SetStandardRotation(StandardViews.Back);
                    break;
                // Codes with no entry, such as the centre 0, leave the camera unchanged.
                default:
                    break;
            }
        }

        #endregion

        #region Scaling

        /// <summary>
        /// Implements eyepoint-relative scaling, mouse wheel action.
        /// </summary>
        /// <remarks>
        /// Makes the camera image appear larger or smaller by reducing or increasing the field of view angle.
        /// Providing a greater than unit scale will "zoom" in, a scale of less than one will "zoom out".
        /// This method is achieved through field of view angledness.
        /// <example>
        /// Referring to mouse wheel action, forward rotation will translate into a scale value greater than 1.0, and backward 
        /// movement will translate into a fraction value smaller than 1.0.
        /// <code>
        /// if ( dir ) scale *= delta;
        /// else scale /= delta;
        /// </code>
        /// Tilting the mouse wheel will not provide a scale value.
        /// </example>
        /// </remarks>
        public virtual void ScaleAtEye(double scale)
        {
            // FocalLength * tan( ViewAngle / 2 ) * 2 = image height
            Vector2D imageSize = ImageSize;
            // The image height at the focal plane is divided by the scale, and the angle is solved
            // from height = 2·f·tan(fov/2). Example: fov 40 with scale 2 gives about 20.0 degrees.
            // Results outside 0–175 are rejected by the FieldOfView setter, so the zoom may
            // silently stop.
            double height = imageSize.Y / scale;
            FieldOfView = Math.Atan(height / 2 / FocalLength) * 360 / Math.PI;
        }

        /// <summary>
        /// Implements eyepoint-relative scaling, zoom-in/out.
        /// </summary>
        /// <remarks>
        /// Makes the camera image appear larger or smaller by reducing or increasing the field of view angle.
        /// Providing a greater than unit scale will "zoom" in, a scale of less than one will "zoom out".
        /// This method is achieved through field of view angledness.
        /// <para/>
        /// This implementation relies on a hardcoded trackball device, and does not require input parameters given
        /// a direction, such as the mouse wheel.
        /// <para/>
        /// Scale ranges from 0 to unit 1.
        /// </remarks>
        public virtual void ScaleAtEye(Vector2D from, Vector2D to)
        {
            // trackball radius
            Vector3D pFrom = UnifiedMapping(from);

            Vector3D pTo = UnifiedMapping(to);

            // Vertical drag in unified units, doubled. Dragging down (negative dY) gives a
            // positive delta and zooms in.
            double delta = -(pTo.Y - pFrom.Y) * 2;
            // The ratio is 1 + delta for positive values and 1 / (1 - delta) for negative ones, so
            // equal drags up and down cancel and the ratio always stays positive. Example: delta
            // 0.5 gives 1.5, delta -0.5 gives 1/1.5.
            double ratio = delta > 0 ? (1 + delta) : 1 / (1 - delta);
            ScaleAtEye(ratio);
        }

        /// <summary>
        /// Implements eyepoint-relative scaling, zooming in/out.
        /// </summary>
        /// <remarks>
        /// Makes the camera image appear larger or smaller by changing the camera position along
        /// the view direction axis. Scale is relative to the target point.
        /// Providing a greater than unit scale will "zoom" in, a scale of less than one will "zoom out".
        /// This method is achieved through FocalLength dependancy.
        /// <para/>
        /// This implementation relies on a hardcoded trackball device, and does not require input parameters given
        /// a direction, such as the mouse wheel.
        /// </remarks>
        /// <param name="scale">Zoom scale. EyePoint and target change relative to FocalLength unchanged.</param>
        public virtual void ScaleAtTarget(double scale)
        {
            double focalLength = FocalLength;
            // The eye moves toward the target by f - f/scale along camera -Z. With scale 2 and f
            // 10 it moves 5 units, so the target stays fixed.
            double dFocalLength = -(focalLength - (focalLength / scale));
            Vector3D vec = _CameraRotation * new Vector3D(0, 0, dFocalLength);
            EyePoint = EyePoint + vec;
            FocalLength = focalLength / scale;

            // In perspective mode the focal length is held at 0.001 or more so the eye never
            // reaches the target; the eye is placed back at that distance from the target.
            if (!IsOrthographic && FocalLength < 0.001)
            {
                FocalLength = 0.001;
                EyePoint = Target - 0.001 * ViewDir;
            }
        }

        /// <summary>
        /// Implements eyepoint-relative scaling, zooming in/out.
        /// </summary>
        /// <remarks>
        /// Makes the camera image appear larger or smaller by changing the camera position along
        /// the view direction axis. Scale is relative to the target point.
        /// Providing a greater than unit scale will "zoom" in, a scale of less than one will "zoom out".
        /// This method is achieved through FocalLength dependancy.
        /// <para/>
        /// This implementation relies on a hardcoded trackball device, and does not require input parameters given
        /// a direction, such as the mouse wheel.
        /// <para/>
        /// Scale ranges from 0 to unit 1.
        /// </remarks>
        public virtual void ScaleAtTarget(Vector2D from, Vector2D to)
        {
            // trackball radius
            Vector3D pFrom = UnifiedMapping(from);

            Vector3D pTo = UnifiedMapping(to);

            double delta = -(pTo.Y - pFrom.Y) * 2;
            double ratio = delta > 0 ? (1 + delta) : 1 / (1 - delta);
            ScaleAtTarget(ratio);
        }

        /// <summary>
        /// Implements target- and eyepoint-relative zoom-in/zoom-out.
        /// </summary>
        /// <remarks>
        /// Implements ScaleAtEye(double scale) method about given point relative to camera.
        /// </remarks>
        /// <param name="scale">Scale factor. A scale value greater than unity will scale up (zoom-in), smaller than unity by scale down (zoom-out).</param>
        /// <param name="fixedPoint">Screen point in the cone about which zoom occurs.</param>
        /// <see cref="ScaleAtEye(double)"/>
        public virtual void ScaleAtPoint(double scale, Vector2D fixedPoint)
        {
            Vector3D fixedPointVec = UnifiedMapping(fixedPoint);
            // The fixed screen point stays in place: the eye shifts sideways by (1 - 1/scale) of
            // that point's offset in image units, while it also moves along the view direction as
            // in ScaleAtTarget.
            Vector3D vec = (1 - 1 / scale) * fixedPointVec;

            double focalLength = FocalLength;
            Vector2D imageSize = ImageSize;

            double dFocalLength = -(focalLength - (focalLength / scale));

            double vx = (imageSize.X / 2) * vec.X;
            double vy = (imageSize.Y / 2) * vec.Y;

            Vector3D vec1 = _CameraRotation * new Vector3D(vx, vy, dFocalLength);
            EyePoint = EyePoint + vec1;
            FocalLength = (focalLength / scale);
        }

        /// <summary>
        /// Implements target- and eyepoint-relative zoom-in/zoom-out.
        /// </summary>
        /// <remarks>
        /// Given two points in screen space, and their referential unified values, 
        /// will obtain scale value to zoom in or out accordingly from origin.
        /// </remarks>
        /// <see cref="ScaleAtPoint(double, Vector2D)"/>
        public virtual void ScaleAtPoint(Vector2D from, Vector2D to, Vector2D fixedPoint)
        {
            // trackball radius
            Vector3D pFrom = UnifiedMapping(from);
            Vector3D pTo = UnifiedMapping(to);

            double delta = -(pTo.Y - pFrom.Y) * 2;
            double ratio = delta > 0 ? (1 + delta) : 1 / (1 - delta);
            ScaleAtPoint(ratio, fixedPoint);
        }

        #endregion

        #region Panning and Rotating

        /// <summary>
        /// Rotation of the camera view about the target point.
        /// </summary>
        /// <remarks>
        /// If keepUpright is true then the camera roll angle will stay the same.
        /// (imagine a keyboard + mouse viewer app installed, pitch/yaw prevented then)
        /// If keepUpright is set to false, then rotation is done about view plane.
        /// </remarks>
        public virtual void RotateAroundTarget(Vector2D from, Vector2D to, Vector3D up, bool keepUpright)
        {
            if (keepUpright)
            {
                Vector3D pFrom, pTo;
                pFrom = UnifiedMapping(from);
                pTo = UnifiedMapping(to);

                // keepUpright forced via the given up vector

                Vector3D upDir = up;
                // A full drag across the unified range (width 2) rotates by π. The signs are
                // opposite to RotateAroundEye, so the scene follows the mouse when orbiting.
                double deltaR = -(pTo.X - pFrom.X) / 2 * Math.PI;
                double deltaU = -(pTo.Y - pFrom.Y) / 2 * Math.PI;

                // Limit rotation up/down
                // mind yourself that component dot already normalizes your vectors into 1
                // when checking against [+/-]PI
                double angle = Math.Acos((ViewDir.UnitVector()).Dot(upDir.UnitVector()));
                if (angle + deltaU < 0)
                {
                    deltaU = -angle;
                }
                else if (angle + deltaU > Math.PI)
                {
                    deltaU = Math.PI - angle;
                }

                // The yaw is about the fixed up vector and the pitch about the yawed right axis,
                // and pitch is applied after yaw. This keeps the horizon level relative to up.
                Quaternion qR = new Quaternion(upDir, deltaR);
                Vector3D rRotated = (qR * XDir);
                Quaternion qUR = new Quaternion(rRotated, -deltaU);
                Quaternion qUpR = qUR * qR;

                // Rotate with qUpR around target must be from right to left ( CG4 pg. 266 )
                Quaternion qFinal = qUpR * CameraRotation;

                // The target and focal length are read before the rotation changes, because Target
                // is derived from the rotation; the eye is then placed back at that distance from
                // the old target.
                Point3D target = Target;
                double tFocalLength = FocalLength;

                CameraRotation = qFinal;
                EyePoint = target - tFocalLength * ViewDir;
            }
            else
            {
                Vector3D pFrom = TrackballMapping(from);
                Vector3D pTo = TrackballMapping(to);

                // The rotation axis is perpendicular to both trackball points. If from and to
                // coincide, the axis is zero and its unit vector is not defined.
                if (pTo.IsParallel(pFrom))
                {
                    return;
                }
                Vector3D rotationAxis = (pTo.Cross(pFrom));
                Vector3D rotationAxisUnit = rotationAxis.UnitVector();

                double rotationAngle = Math.Acos((pTo.UnitVector()).Dot(pFrom.UnitVector()));
                Quaternion rotation = new Quaternion(rotationAxisUnit, rotationAngle);

                Quaternion cameraRotation = CameraRotation;
                Point3D target = Target;
                double fLength = FocalLength;

                // Here the trackball rotation is multiplied on the right, so it acts in camera
                // coordinates, unlike the keepUpright branch.
                Quaternion finalRotation = cameraRotation * rotation;

                CameraRotation = finalRotation;
                EyePoint = target - fLength * ViewDir;
            }
        }

        /// <summary>
        /// Rotation of the camera view about the eye point.
        /// </summary>
        /// <remarks>
        /// If keepUpright is true then the camera roll angle will stay the same.
        /// (imagine a keyboard + mouse viewer app installed, pitch/yaw prevented then)
        /// If keepUpright is set to false, then rotation is done about view plane.
        /// </remarks>
        public virtual void RotateAroundEye(Vector2D from, Vector2D to, Vector3D up, bool keepUpright)
        {
            // if orthographic view, then simple panning
            if (IsOrthographic)
            {
                PanView(from, to);
                return;
            }

            if (keepUpright)
            {
                Vector3D pFrom, pTo;
                pFrom = UnifiedMapping(from);
                pTo = UnifiedMapping(to);

                // keepUpright forced via the given up vector

                Vector3D upDir = up;
                double deltaR = (pTo.X - pFrom.X) / 2 * Math.PI;
                double deltaU = (pTo.Y - pFrom.Y) / 2 * Math.PI;

                double angle = Math.Acos((ViewDir.UnitVector()).Dot(upDir.UnitVector()));
                if (angle + deltaU < 0)
                {
                    deltaU = -angle;
                }
                else if (angle + deltaU > Math.PI)
                {
                    deltaU = Math.PI - angle;
                }

                Quaternion qR = new Quaternion(upDir, deltaR);
                Vector3D rRotated = (qR * XDir);
                Quaternion qUR = new Quaternion(rRotated, -deltaU);
                Quaternion qUpR = qUR * qR;

                // Rotate with qUpR around target must be from right to left ( CG4 pg. 266 )
                Quaternion qFinal = qUpR * CameraRotation;

                CameraRotation = qFinal;
                // EyePoint stays the same
            }
            else
            {
                Vector3D pFrom = TrackballMapping(from);
                Vector3D pTo = TrackballMapping(to);

                if (pTo.IsParallel(pFrom))
                {
                    return;
                }
                // The axis is reversed from RotateAroundTarget, as the signs are in the keepUpright
                // branch, so the scene follows the mouse.
                Vector3D rotationAxis = (pFrom.Cross(pTo));
                Vector3D rotationAxisUnit = rotationAxis.UnitVector();

                double rotationAngle = Math.Acos((pTo.UnitVector()).Dot(pFrom.UnitVector()));
                Quaternion rotation = new Quaternion(rotationAxisUnit, rotationAngle);

                Quaternion cameraRotation = CameraRotation;

                Quaternion finalRotation = cameraRotation * rotation;

                CameraRotation = finalRotation;

                // EyePoint stays the same
            }
        }

        /// <summary>
        /// Panning in the view plane.
        /// </summary>
        public virtual void PanView(Vector2D from, Vector2D to)
        {
            Vector3D vFrom = UnifiedMapping(from);
            Vector3D vTo = UnifiedMapping(to);

            Vector2D imageSize = ImageSize;
            // From minus to pans so the scene follows the cursor. The unified offset is scaled by
            // the half image size, giving world units at the focal plane.
            double vx = (imageSize.X / 2) * (vFrom.X - vTo.X);
            double vy = (imageSize.Y / 2) * (vFrom.Y - vTo.Y);

            Vector3D vec = _CameraRotation * new Vector3D(vx, vy, 0);
            EyePoint = EyePoint + vec;
        }
        #endregion

        #region Retarget and ViewBox

        /// <summary>
        /// Compute new eyepoint so that target is in the center without changing rotation.
        /// </summary>
        public virtual void Retarget(Point3D target)
        {
            this.EyePoint = target - FocalLength * ViewDir;
        }

        /// <summary>
        /// Allows camera to focus its view on a given axis aligned box.
        /// </summary>
        public virtual void ViewBox(Box3D box, double paddingFraction)
        {
            if (box == null || box.IsEmpty)
            {
                return;
            }

            Vector3D diagonal = box.Diagonal;
            double radius = diagonal.Length;
            Point3D center = box.Center;

            // Only an eye at the world origin takes this branch. The field of view is widened so
            // the box fits around a fixed eye; when the eye is close to or inside the box, a 120
            // degree view is used.
            if (EyePoint == Point3D.Origin)
            {
                double distanceToCenter = (EyePoint - center).Length;
                if (distanceToCenter < radius * 0.3)
                {
                    FieldOfView = 120;
                    return;
                }
                else if (distanceToCenter < radius * 0.6)
                {
                    FieldOfView = 120;
                    SetViewpoint(EyePoint, center, UpVector, 120);
                    return;
                }

                // half field of view withheld since double angle for whole field of view
                FieldOfView = Math.Asin(radius / 2 / distanceToCenter) * 360 / Math.PI;

                SetViewpoint(EyePoint, center, UpVector, FieldOfView);
            }
            else
            {
                Vector3D viewDir = ViewDir;
                FieldOfView = DefaultFieldOfView;
                // The eye keeps its direction and moves back until the sphere fits a default 40
                // degree view. Example: diagonal 20 gives about 29.2.
                FocalLength = radius / 2 / Math.Sin(FieldOfView * Math.PI / 360);  // half FOV for sine
                EyePoint = center - FocalLength * viewDir;
            }
        }
        #endregion
        #endregion

        #region Private Methods
        private Vector3D TrackballMapping(Vector2D screenPoint)
        {
            double vpW = HorizontalResolution;
            double vpH = VerticalResolution;

            // The X and Y mapping matches UnifiedMapping: 0 to resolution maps to -1 to 1, with Y
            // flipped because screen Y grows downward. Example: 800 wide, x = 600 gives 0.5.
            Vector3D v = new Vector3D { X = (2.0 * screenPoint.X - vpW) / vpW, Y = (vpH - 2.0 * screenPoint.Y) / vpH, Z = 0.0 };
            double length = v.Length;
            length = length < 1.0 ? length : 1.0;
            // The point is lifted onto a unit hemisphere. The constant 1.001 instead of 1 keeps Z
            // above zero at and beyond the rim, so the later unit vector and cross products do not
            // degenerate. Screen lengths above 1 are clamped first, so the square root never
            // receives a negative value.
            v.Z = Math.Sqrt(1.001 - length * length);
            return v.UnitVector();
        }

        private Vector3D UnifiedMapping(Vector2D screenPoint)
        {
            double vpW = HorizontalResolution;
            double vpH = VerticalResolution;

            // mapping x-y ratios from { -1.0, 1.0 }
            return new Vector3D(){ X = (2.0 * screenPoint.X - vpW) / vpW, Y = (vpH - 2.0 * screenPoint.Y) / vpH, Z = 0.0 };
        }
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Constructor of a default camera.
        /// </summary>
        /// <param name="eye">Point of the eye of the camera into the world in SSI image processing system.</param>
        /// <param name="target">Point of the target of the camera in SSI image processing system.</param>
        /// <param name="up">Vector which stands upon the camera in SSI image processing system.</param>
        /// <param name="horizontalResolution">The screen width size in camera unit.</param>
        /// <param name="verticalResolution">The screen height size in camera unit.</param>
        public Camera(Point3D eye, Point3D target, Vector3D up, int horizontalResolution, int verticalResolution)
        {
            _HorizontalResolution = horizontalResolution;
            _VerticalResolution = verticalResolution;
            _HasFarClip = _HasNearClip = false;
            // The resolutions are stored directly, bypassing the clamp to 1, so zero values reach
            // AspectRatio and the screen mappings unchanged.
            SetViewpoint(eye, target, up, DefaultFieldOfView);
        }
        #endregion

        #region Protected Methods
        protected void ResetCache()
        {
            _Frustum = null;
            _Viewport = null;
        }
        #endregion


        #region Camera Implementation

        /// <summary>
        /// A viewport centered at the focal coordinates. Depending on if IsOrthographic is set or not,
        /// it can be a view with perspectivity or not.
        /// A PerspectiveViewport is returned if IsOrthographic is false.
        /// </summary>
        public virtual Viewport Viewport
        {
            get
            {
                if (_Viewport == null)
                {
                    // The viewport plane lies at the target, on the focal plane, with the view
                    // direction as its normal and XDir as its horizontal basis.
                    PlaneWithBasis plane = new PlaneWithBasis(ViewDir, Target, XDir);
                    if (IsOrthographic)
                    {
                        _Viewport = new Viewport(plane, ImageSize, HorizontalResolution, VerticalResolution);
                    }
                    else
                    {
                        _Viewport = new PerspectiveViewport(EyePoint, plane, XDir,
                                                            ImageSize, HorizontalResolution, VerticalResolution);
                    }
                }
                return _Viewport;
            }
        }

        /// <summary>
        /// The plane normal to the view plane on the near clip side.
        /// </summary>
        /// <remarks>
        /// Returns null if this.HasNearClip() is false, otherwise plane is built with the eyepoint.
        /// </remarks>
        public virtual Plane NearClipPlane
        {
            get
            {
                if (!_HasNearClip)
                {
                    return null;
                }
                return new Plane(EyePoint + NearClip * ViewDir, ViewDir);
            }
        }

        /// <summary>
        /// The plane normal to the view plane on the far clip side.
        /// </summary>
        /// <remarks>
        /// Returns null if this.HasFarClip() is false, otherwise plane is built with the eyepoint.
        /// </remarks>
        public virtual Plane FarClipPlane
        {
            get
            {
                if (!_HasFarClip)
                {
                    return null;
                }
                return new Plane(EyePoint + FarClip * ViewDir, -ViewDir);
            }
        }

        /// <summary>
        /// Frustum is a truncated pyramid, composed by N number of side planes and
        /// 1 to 2 clipping planes, which are the top and the bottom planes.
        /// 
        /// Frustum returned from a camera uses its near and far clips if any (HasNearClip() and HasFarClip()). 
        /// A camera can also return an orthographic frustum. The camera mode is determined by the IsOrthographic flag.
        /// </summary>
        public virtual Frustum Frustum
        {
            get
            {
                if (_Frustum == null)
                {
                    Plane[] planes = new Plane[4];
                    Point3D[] focalpoints = new Point3D[4];
                    Point3D eye = EyePoint;
                    Point3D target = Target;
                    // ImageSize / 2 gives the half-extent of the rectangle that the view frustum
                    // cuts out of the focal plane.
                    Vector2D focal = ImageSize / 2;
                    Vector3D v1 = XDir;
                    Vector3D v2 = UpVector;

                    // 1 -> 4 in the known coordinates system
                    // only corners of the square of interest
                    focalpoints[0] = target - focal.X * v1 - focal.Y * v2;
                    focalpoints[1] = target + focal.X * v1 - focal.Y * v2;
                    focalpoints[2] = target + focal.X * v1 + focal.Y * v2;
                    focalpoints[3] = target - focal.X * v1 + focal.Y * v2;

                    if (IsOrthographic)
                    {
                        // orthogonal frustum
                        planes[0] = new Plane(focalpoints[0], v2);
                        planes[1] = new Plane(focalpoints[1], -v1);
                        planes[2] = new Plane(focalpoints[2], -v2);
                        planes[3] = new Plane(focalpoints[3], v1);
                    }
                    else
                    {
                        // frustum that includes an eye factor
                        // so focalpoints are just the corners
                        // frustum includes distance factor from eye to focal point
                        for (int k = 0; k < planes.Length; k++)
                        {
                            // Each side plane passes through the eye and two neighbouring corners.
                            // The cross product of the edge with the eye-to-corner vector gives a
                            // unit normal, and the corner order 0..3 fixes which side that normal
                            // faces.
                            Vector3D temp = focalpoints[k] - focalpoints[(k + 1) % 4];
                            Vector3D normal = temp.Cross(eye - focalpoints[k]).UnitVector();
                            planes[k] = new Plane(eye, normal);
                        }
                    }

                    Plane nearPlane = HasNearClip ? NearClipPlane : null;
                    Plane farPlane = HasFarClip ? FarClipPlane : null;

                    _Frustum = new Frustum(ViewDir, nearPlane, farPlane, planes);
                }
                return _Frustum;
            }
        }

        /// <summary>
        /// Returns two values indicating the near and far distances along the bottom of this cone that an object
        /// will have. This can be useful for clipping the bottom of the frustum in setFrustum.
        /// </summary>
        /// <param name="objectRange">Cone boundary to clip coordinates</param>
        /// <returns>The near and far ranges from camera origin to boundary.</returns>
        public virtual Vector2D GetClipForBox(Box3D objectRange)
        {
            Point3D center = objectRange.Center;
            double radius;

            // distance between opposite parallel lines is similar to the distance of its diagonal
            Vector3D diagonal = objectRange.Diagonal;
            radius = diagonal.Length / 2;
            // The eye-to-centre vector projected on the view direction gives the depth of the box
            // centre. Half the diagonal bounds the box in any direction, so centre depth ± radius
            // encloses the whole box. Example: depth 50 with diagonal 20 gives 40 to 60.
            double dotProd = (center - EyePoint).Dot(ViewDir);

            return new Vector2D(dotProd - radius, dotProd + radius);
        }

        /// <summary>
        /// Returns the current near/far distances as an interval.
        /// If either the near or far distance is not set in this camera, that end of the interval will be at
        /// double.MaxValue.
        /// If near/far planes are not set in this camera, this will attempt to set them from objectRange, which can be
        /// null if box is unbounded.
        /// </summary>
        /// <remarks>
        /// This method guarantees an unsigned return. It's up to the nef/far users to employ computed values based
        /// on this method.
        ///
        /// Method is somewhat ambiguous since near/far parameters can be set automatically through Box3D, and
        /// no verification is provided. 
        /// </remarks>
        /// <param name="objectRange">Maximum boundaries obtained through GetClipForBox method.</param>
        /// <returns>Near and far plane coordinates.</returns>
        public virtual Vector2D GetBestClipForBox(Box3D objectRange)
        {
            // Get object dependant coordinates
            double near, far;

            if (objectRange == null || objectRange.IsEmpty)
            {
                near = NearClip;
                far = FarClip;
            }
            else
            {
                Point3D center = objectRange.Center;

                double radius;
                Vector3D diagonal = objectRange.Diagonal;
                radius = diagonal.Length / 2;

                // distance between opposite parallel lines is similar to the distance of its diagonal
                double dotProd = (center - this.EyePoint).Dot(ViewDir);

                if (_HasNearClip)
                {
                    near = _NearClip;
                }
                else
                {
                    // Half the length tolerance widens the range on each side so geometry lying
                    // exactly on the box surface is not clipped.
                    near = dotProd - radius - Tolerances.Length / 2;
                }

                if (_HasFarClip)
                {
                    far = _FarClip;
                }
                else
                {
                    far = dotProd + radius + Tolerances.Length / 2;
                }
            }

            if (!IsOrthographic)
            {
                // In perspective nothing behind the eye is visible, so negative distances are
                // clamped to 0. Orthographic views keep negative near values, since the parallel
                // projection also covers geometry behind the eye.
                near = Math.Max(0, near);
                far = Math.Max(0, far);
            }
            return new Vector2D(near, far);
        }

        /// <summary>
        /// Returns a 3D representation of a cylinder or cone though the current camera observation angle through the
        /// viewport at a specific point.
        /// </summary>
        /// <param name="viewportPickPoint">The origin of the cone.</param>
        /// <param name="pixelTolerance">The screen point in viewport coordinates.</param>
        /// <returns>A Cone object.</returns>
        public virtual Cone ConeThroughScreenPoint(Point2D viewportPickPoint, double pixelTolerance)
        {
            return ConeThroughScreenPoint(viewportPickPoint, pixelTolerance, null);
        }

        /// <summary>
        /// Returns a 3D representation of a cylinder or cone though the current camera observation angle through the
        /// viewport at a specific point.
        /// </summary>
        /// <param name="viewportPickPoint">The origin of the cone.</param>
        /// <param name="pixelTolerance">The screen point in viewport coordinates.</param>
        /// <param name="boundingBox">The cone will be adjusted to the boundingBox</param>
        /// <returns>A Cone object.</returns>
        public virtual Cone ConeThroughScreenPoint(Point2D viewportPickPoint, double pixelTolerance, Box3D boundingBox)
        {
            Point3D apex = ScreenToWorldCoordinates(viewportPickPoint);
            // The world distance between the pick point and a point pixelTolerance pixels to its
            // right, both on the focal plane, gives the pick radius at FocalLength.
            Point3D test = ScreenToWorldCoordinates(viewportPickPoint + new Vector2D(pixelTolerance, 0));
            double pixelScale = (test - apex).Length;

            double far = FarClip;
            double near = NearClip;

            Cone cone;

            if (IsOrthographic)
            {
                // orthographic Scenario

                // Achieving a dimensionless ortho cone, with landmarks "near" and "far" defining the cylinder shape,
                // and an ortho cylinder view direction (see below)

                if (boundingBox != null)
                {
                    // With a box the cylinder is bounded by the box's depth range, so missing clip
                    // planes do not matter in this branch.
                    Vector2D bestClip = GetBestClipForBox(boundingBox);

                    near = bestClip[0];
                    far = bestClip[1];
                }
                else
                {
                    // Without a box an orthographic cylinder needs both ends, since the unset
                    // NearClip is double.MinValue and the unset FarClip is double.MaxValue.
                    if (!HasNearClip || !HasFarClip)
                    {
                        throw SelviZa.Exceptions.SyroNo<Exception>.
                            ConstructFromResource(StringTable.UnboundedConesNotImplemented, new object[0]);
                    }
                }

                Vector3D direction = ViewDir;
                // The apex lies on the focal plane, FocalLength ahead of the eye, so shifting it
                // by (near - FocalLength) along the view direction puts the cylinder start at the
                // near distance. Example: FocalLength 10, near 2 moves the apex 8 units back
                // toward the eye.
                Point3D origin = apex + (near - FocalLength) * direction;
                double height = far - near;
                double radius = pixelScale;

                cone = new Cylinder(radius, height, origin, direction);

                if (boundingBox != null)
                {
                    cone.HasOriginCap = true;
                    cone.HasEndCap = true;
                }
                else
                {
                    cone.HasOriginCap = HasNearClip;
                    cone.HasEndCap = HasFarClip;
                }
            }
            else
            {
                // perspective projection scenario
                Vector3D direction = apex - EyePoint;

                if (boundingBox != null)
                {
                    Vector2D bestClip = GetBestClipForBox(boundingBox);
                    far = bestClip[1];
                }
                else
                {
                    // Without a box only the far end must be set, because the unset perspective
                    // near clip is 0, which is a finite start at the eye.
                    if (!HasFarClip)
                    {
                        throw SelviZa.Exceptions.SyroNo<Exception>.
                            ConstructFromResource(StringTable.UnboundedConesNotImplemented, new object[0]);
                    }
                }

                // Direction runs from the eye to the apex, so its length is FocalLength at the
                // centre and longer off-axis; dividing by FocalLength scales the ray so near and
                // far become points at that multiple of the apex ray. Example: near 5 with
                // FocalLength 10 lands halfway to the apex.
                Point3D startPoint = EyePoint + near / FocalLength * direction;
                Point3D endPoint = EyePoint + far / FocalLength * direction;
                double height = (endPoint - startPoint).Length;
                // The radius grows linearly with distance because the pixel footprint was measured
                // at the focal plane. Example: pixelScale 0.02 at FocalLength 10 gives 0.01 at
                // near 5 and 0.2 at far 100.
                double startRadius = pixelScale * near / FocalLength;
                double endRadius = pixelScale * far / FocalLength;
                cone = new Cone(startRadius, endRadius, height, startPoint, direction.UnitVector());
                cone.HasOriginCap = true;
                if (boundingBox != null)
                {
                    cone.HasEndCap = true;
                }
                else
                {
                    cone.HasEndCap = HasFarClip;
                }
            }

            return cone;
        }

        /// <summary>
        /// Translates a screen point in normalized screen coordinates [-1, 1] to 3D-world coordinates. Clipping 
        /// is not the concern of this function. Accounts for the current target, but not the distance of the eye to
        /// the target.
        /// </summary>
        public virtual Point3D ScreenToWorldCoordinates(Point2D screenCoordinate)
        {
            // Maps pixels to [-1, 1] with Y flipped, then spans half the image size, so the result
            // lies on the focal plane through the target.
            Point2D normScreenCoord = new Point2D(2.0 * screenCoordinate.X / HorizontalResolution - 1.0,
                                                 1.0 - 2.0 * screenCoordinate.Y / VerticalResolution);

            Vector2D imageSize = ImageSize;

            return Target + (normScreenCoord.X * imageSize.X / 2 * XDir) + (normScreenCoord.Y * imageSize.Y / 2 * UpVector);
        }

        /// <summary>
        /// Converts screen coordinates into camera image coordinates.
        /// </summary>
        public virtual Point2D ScreenToImageCoordinates(Point2D screenCoordinates)
        {
            Point2D imageCoordinates = new Point2D(
                ((2.0 * screenCoordinates.X / HorizontalResolution) -1.0)*(ImageSize.X/2),
                (1.0 - (2.0 * screenCoordinates.Y / VerticalResolution)) * (ImageSize.Y / 2));

            return imageCoordinates;
        }

        /// <summary>
        /// Converts screen coordinates into a point in camera coordinates.
        /// </summary>
        public Point3D ScreenToCameraCoordinates(Point2D screenCoordinates)
        {
            return ImageToCameraCoordinates(ScreenToImageCoordinates(screenCoordinates));
        }

        /// <summary>
        /// Converts screen coordinates into a point in camera coordinates at a specified depth.
        /// In this context the focal depth is the distance along the projector vector that the with the
        /// screen point lies in the focal plane. This is always a positive depth.
        /// </summary>
        public Point3D ScreenToCameraCoordinatesAtDepth(Point2D screenCoordinates, double focalDepth)
        {
            return ImageToCameraCoordinatesAtDepth(ScreenToImageCoordinates(screenCoordinates), focalDepth);
        }

        /// <summary>
        /// Converts image coordinates into screen coordinates.
        /// </summary>
        public virtual Point2D ImageToScreenCoordinates(Point2D imageCoordinates)
        {
            Point2D screenCoordinates = new Point2D(
                ((((imageCoordinates.X / (ImageSize.X / 2)) + 1.0) / 2.0) * HorizontalResolution),
                (((1.0 - (imageCoordinates.Y / (ImageSize.Y / 2))) / 2.0) * VerticalResolution));

            return screenCoordinates;
        }

        /// <summary>
        /// image z-coordinate mapped to focal length (-d). We call this the image focal plane.
        /// </summary>
        public virtual Point3D ImageToCameraCoordinates(Point2D imageCoordinates)
        {
            // The image plane sits at the focal length in front of the eye, at camera Z =
            // -FocalLength.
            Point3D worldCoordinates = new Point3D(imageCoordinates.X, imageCoordinates.Y, -FocalLength);

            return worldCoordinates;
        }

        /// <summary>
        /// image mapped to z-coordinate of camera at some positive distance along projector
        /// from the camera's focal point. We call this the focal plane.
        /// </summary>
        public virtual Point3D ImageToCameraCoordinatesAtDepth(Point2D imageCoordinates, double focalDepth)
        {
            // in the perspective case,
            double scale = 1;
            if (!IsOrthographic)
            {
                // it's the ratio with which we can scale {0, FocdalLength} --axis into {0, focalDepth} --axis
                // and therefore project the image coordinate onto a plane along the axis at "focalDepth" distance of camera
                scale = focalDepth / FocalLength;
            }

            Point3D worldCoordinates = new Point3D(imageCoordinates.X * scale, imageCoordinates.Y * scale, -focalDepth);

            return worldCoordinates;
        }

        /// <summary>
        /// Converts image coordinates to world coordinates.
        /// </summary>
        public virtual Point3D ImageToWorldCoordinates(Point2D imageCoordinates)
        {
            return CameraToWorldCoordinates(ImageToCameraCoordinates(imageCoordinates));
        }

        /// <summary>
        /// Converts world coordinates to camera coordinates.
        /// </summary>
        public virtual Point3D WorldToCameraCoordinates(Point3D worldCoordinates)
        {
            // Applying the negated rotation is taken as the inverse of the camera rotation, so
            // this undoes CameraToWorldCoordinates: subtract the eye, then rotate world axes back
            // into camera axes, where the view looks along -Z.
            Point3D cameraCoordinates = -CameraRotation * (Point3D)(worldCoordinates - EyePoint);
            return cameraCoordinates;
        }

        /// <summary>
        /// Converts world coordinates to image coordinates.
        /// </summary>
        public virtual Point2D WorldToImageCoordinates(Point3D worldCoordinates)
        {
            return CameraToImageCoordinates(WorldToCameraCoordinates(worldCoordinates));
        }

        /// <summary>
        /// Converts world coordinates to screen coordinates.
        /// </summary>
        public virtual Point2D WorldToScreenCoordinates(Point3D worldCoordinates)
        {
            Point3D cameraWorldCoords = WorldToCameraCoordinates(worldCoordinates);
            Point2D imageCoordinates = CameraToImageCoordinates(cameraWorldCoords);
            return ImageToScreenCoordinates(imageCoordinates);
        }

        /// <summary>
        /// Converts camera coordinates to world coordinates.
        /// </summary>
        public virtual Point3D CameraToWorldCoordinates(Point3D cameraCoordinates)
        {
            Point3D worldCoordinates = _CameraRotation * cameraCoordinates + EyePoint;
            return worldCoordinates;
        }

        /// <summary>
        /// Converts camera coordinates to image coordinates.
        /// In the orthographic case, the camera image coordinates give the world image.
        /// </summary>
        public virtual Point2D CameraToImageCoordinates(Point3D cameraCoordinates)
        {
            if (IsOrthographic)
            {
                Point2D imageCoordinates = new Point2D(cameraCoordinates.X, cameraCoordinates.Y);
                return imageCoordinates;
            }
            else // perspective projection also possible for non-stereo
            {
                Point2D imageCoordinates = new Point2D(
                    cameraCoordinates.X / -cameraCoordinates.Z * FocalLength,
                    cameraCoordinates.Y / -cameraCoordinates.Z * FocalLength);

                return imageCoordinates;
            }
        }

        /// <summary>
        /// Converts camera coordinates to screen coordinates.
        /// </summary>
        public virtual Point2D CameraToScreenCoordinates(Point3D cameraCoordinates)
        {
            Point2D imageCoordinates = CameraToImageCoordinates(cameraCoordinates);
            return ImageToScreenCoordinates(imageCoordinates);
        }
        #endregion

        #region Bounds and Containment

        /// <summary>
        /// The boundary planes of the camera's view frustum.
        /// </summary>
        public virtual IEnumerable<Plane> BoundaryPlanes
        {
            get { return this.Frustum.BoundaryPlanes; }
        }

        /// <summary>
        /// Returns true if the box intersects the camera's view frustum.
        /// </summary>
        public virtual bool Intersects(Box3D box)
        {
            return this.Frustum.Intersects(box);
        }

        /// <summary>
        /// Returns true if the box lies inside the camera's view frustum.
        /// </summary>
        public virtual bool Contains(Box3D box)
        {
            return this.Frustum.Contains(box);
        }

        /// <summary>
        /// Classifies the box as outside, inside or overlapping the camera's view frustum.
        /// </summary>
        public virtual IntersectionType IntersectsBox(Box3D box)
        {
            // The intersection test runs first, so a box that fails it is never tested for
            // containment.
            if (!Intersects(box))
            {
                return IntersectionType.Outside;
            }
            if (Contains(box))
            {
                return IntersectionType.Inside;
            }
            return IntersectionType.Overlaps;
        }

        /// <summary>
        /// Returns true if the point lies inside the camera's view frustum.
        /// </summary>
        public virtual bool Contains(Point3D point)
        {
            return this.Frustum.Contains(point);
        }

        #endregion

        #region ICloneable

        /// <inheritdoc />
        public virtual object Clone()
        {
            Camera camera = (Camera)MemberwiseClone();
            // The rotation is cloned explicitly and the cache is cleared, so the copy does not
            // share its rotation or a frustum or viewport built for the original.
            camera._CameraRotation = (Quaternion)_CameraRotation.Clone();
            camera.ResetCache();
            return camera;
        }

        #endregion

        /// <summary>
        /// The standard viewpoints of a camera.
        /// </summary>
        public enum StandardViews
        {
            Top = 0,
            Bottom = 1,
            Left = 2,
            Right = 3,
            Front = 4,
            Back = 5,
            Isometric = 6,
            RightIsometric = 7,
        }
    }
}
