using SelviZa.Geometry;
using SelviZa.LinearAlgebra;
using SelviZa.Exceptions;
using System.Collections.Generic;

using TK=OpenTK.Graphics.OpenGL;

namespace SelviZa.RenderingSample.Renderables
{
    /// <summary>
    /// Represents a 3D Plane in the world coordinates of the <see cref="Scene"/> object.
    /// The Plane has a 2D Boundary, which renders its visible region.
    /// Together they form geometrically a 2D rectangle, which represents the Plane style visible area.
    /// </summary>
    public class PlaneRenderable : RenderableOpenGLBase 
    {
        #region private fields

        /// <summary>
        /// A Basis-3 plane whose z-axis is <see cref="Plane"/> normal
        /// </summary>
        private PlaneWithBasis _Plane;

        /// <summary>
        /// List of 2d boundary points of the plane.
        /// </summary>
        private Point2D[] _BoundaryPoints;

        #endregion

        #region public properties

        /// <summary>
        /// A 3D Plane with an additional 2D coordinate frame
        /// </summary>
        public PlaneWithBasis Plane 
        {
            get { return _Plane; }
        }

        /// <summary>
        /// List of 2d boundary points of the plane.
        /// The order of the points in the list is the order of the border of the plane.
        /// Two successive points in the list form an edge of the border.
        /// The next point after the last point of the list is the first point of
        /// the list (this is not explicitely present in the list).
        /// The boundary points position are given in the plane's 2D coordinate system.
        /// <seealso cref="IPlane2DCoordinateSystem"/>
        /// </summary>
        public IList<Point2D> BoundaryPoints 
        {
            get { return _BoundaryPoints; }
        }

        #endregion

        #region creation

        /// <summary>
        /// Constructs the <see cref="PlaneRenderable"/> object.
        /// </summary>
        /// <param name="plane">the property <see cref="Plane"/> is initialized with this value</param>
        /// <param name="boundaryPoints">defines <see cref="BoundaryPoints"/></param>
        /// <exception cref="NullArgumentException"><paramref name="plane"/> 
        /// is <code>null</code></exception>
        /// <exception cref="NullArgumentException"><paramref name="boundaryPoints"/> 
        /// is <code>null</code></exception>
        public PlaneRenderable(PlaneWithBasis plane, IList<Point2D> boundaryPoints)
        {
            if (plane == null) 
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName
                    (StringConstants.Plane);
            }

            if (boundaryPoints == null) 
            {
                throw NullArgumentExceptionFactory.ConstructFromArgumentName
                    (StringConstants.BoundaryPoints);
            }

            _Plane = plane;
            // The points are copied into a private array, so later changes to the caller's list do
            // not affect the plane or its bounding box.
            _BoundaryPoints = new Point2D[boundaryPoints.Count];

            int i = 0;
            foreach(Point2D boundaryPoint in boundaryPoints) 
            {
                // This writes through the BoundaryPoints property, which returns the same array as
                // _BoundaryPoints.
                BoundaryPoints[i] = boundaryPoint;
                i++;
            }
            // The box is computed once here. Both _Plane and _BoundaryPoints are set first,
            // because the box needs the world positions of the points.
            SetBoundingBox3D(); 
        }

        #endregion 

        #region override Object
 
		/// <summary>
		/// Returns a string representation of the <see cref="PlaneRenderable"/> object.
		/// </summary>
		public override string ToString() 
        {
            // The description includes only the number of boundary points, not their coordinates.
            return StringTable.PlaneRenderableFormat(RenderableId, _Plane, 
                _BoundaryPoints.Length);
		}
             
        #endregion

        #region private helper methods

		/// <summary>
		/// Sets the property <see cref="Box3DRenderable.BoundingBox"/>.
		/// </summary>
        /// <remarks>
        /// Is called in the constructor of the <see cref="PlaneRenderable"/> object.
        /// </remarks>
		private void SetBoundingBox3D()
		{
			// With an empty boundary list the box stays as a fresh Box3D with no points added.
			BoundingBox = new Box3D();	
            // the bounding box of the plane consists of the boundary box points 
            foreach (Point2D boundaryPoint in BoundaryPoints) 
            {
                // the boundary point is in parameter coordinates
                // they have to be converted to world coordinates for the bounding box
                BoundingBox.Add (_Plane.ToWorldCoordinates (boundaryPoint)); 
            }          
        }

        #endregion 

        #region override RenderableOpenGLBase

		/// <summary>
		/// The name of the type of this object.
		/// </summary>
		/// <remarks>
		/// In contrast to the implementation of
		/// <see cref="SelviZa.RenderingSample.Renderable.ObjectTypeName"/> 
		/// which is polymorphic, this property returns the name of the specific 
		/// <see cref="PlaneRenderable"/> type.
		/// It is used for localization purposes. <seealso cref="StringTable"/>
		/// </remarks>
		public override string ObjectTypeName
		{
			get {return StringTable.PlaneFormat(); }
		}
		
        /// <remarks>
        /// Since there is no LOD, a single level with all boundary points is returned.
        /// </remarks>
		public override IList<LevelOfDetailInfo> AvailableLevelsOfDetail
		{
            get 
            { 
                List<LevelOfDetailInfo> availableLevelsOfDetail = 
                    new List<LevelOfDetailInfo>(1);
                // The single level counts every boundary point. For a 4-point boundary this is
                // LevelOfDetailInfo(4, 0.0f).
                availableLevelsOfDetail.Add(new LevelOfDetailInfo(_BoundaryPoints.Length, 0.0f));
                return availableLevelsOfDetail; 
            }
        }

		/// <summary>
        /// Draws solid polygon with white edges for visualization of the plane.
		/// </summary>
		/// <param name="renderer">the renderer</param>
		/// <param name="dynamicRendering">not used here</param>
		public override void DirectRender(IRendererOpenGL renderer, bool dynamicRendering)
		{
            // Fewer than two points cannot form an edge, so an empty or single-point boundary
            // draws nothing. Two points still draw one line and a degenerate fan.
            if (BoundaryPoints == null || _BoundaryPoints.Length <= 1) 
            {
                return; // nothing to do
            }

            // draw the background polygon
            TK.GL.Begin(TK.BeginMode.TriangleFan);
            // The finally block only closes the Lines block. If anything throws before the first
            // End, that End runs on the TriangleFan block instead.
            try
            {
                // set the background color
                Rgba color = RenderableProperties.BackDiffuseColor;
                TK.GL.Color3(color.Red, color.Green, color.Blue);
			
                // draw the vertices
                for (int i=0; i < _BoundaryPoints.Length; i++)
                { 
                    // convert the boundary point to world coordinates
                    Point3DFloat worldCoord = (Point3DFloat) (Point3D) (_Plane.ToWorldCoordinates(BoundaryPoints[i]) -
                        renderer.ClippedCamera.EyePoint);
                    TK.GL.Vertex3(worldCoord.X, worldCoord.Y, worldCoord.Z);
                }
                TK.GL.End();

                // draw the edges
                TK.GL.Begin(TK.BeginMode.Lines);

                // This call sits between Begin and End, where OpenGL treats LineWidth as an
                // invalid operation.
                TK.GL.LineWidth(1);
                // The float overload of Color3 maps 1.0 to full intensity, so this is white.
                TK.GL.Color3(1.0f, 1.0f, 1.0f);    // unlighted white  // cause of the BeginMode.Lines this is now the line color

                // the eye point in world coordinates. 
                // The OpenGL renderer is always positioned in the view space!
                Point3DFloat first = (Point3DFloat) (_Plane.ToWorldCoordinates(BoundaryPoints[0]) -
                    (Vector3D) renderer.ClippedCamera.EyePoint);    // the 1st boundary point
                // draw the vertices
                Point3DFloat start = first;         // the start point of the boundary polygon
                // Each edge is drawn as its own pair of vertices, joining point i-1 to point i.
                // For n points this loop draws n-1 segments, and the closing pair below adds the
                // nth.
                for (int i=1; i < _BoundaryPoints.Length; i++)
                { 
                    // the end point of the boundary polygon line
                    Point3DFloat end = (Point3DFloat) (_Plane.ToWorldCoordinates(BoundaryPoints[i]) -
                        (Vector3D) renderer.ClippedCamera.EyePoint);
                    TK.GL.Vertex3(start.X, start.Y, start.Z);       // the start vertex
                    TK.GL.Vertex3(end.X, end.Y, end.Z);             // the end vertex   
                    start = end;                                    // the next line segment
                }

                // close the polygon
                TK.GL.Vertex3(start.X, start.Y, start.Z);
                // This pair closes the outline from the last point back to the first, because
                // BoundaryPoints does not repeat the first point.
                TK.GL.Vertex3(first.X, first.Y, first.Z);
            }
            finally 
            {
			    TK.GL.End();
            }
        }


        #endregion
    }

}
