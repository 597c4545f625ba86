using System;
using System.Collections.Generic;

using SelviZa.Geometry;
using SelviZa.Exceptions;

namespace SelviZa.RenderingSample.Renderables
{
	/// <summary>
	/// A common base class for objects implementing the IRenderable interface of the point cloud engine.
	/// </summary>
	public abstract class RenderableOpenGLBase : IRenderableOpenGL
	{
		#region Fields

		/// <summary>
		/// Zero until the owner assigns an id; the base class never checks it for uniqueness.
		/// </summary>
		private Int32 _RenderableId = 0;

		/// <summary>
		/// Stays null until a derived constructor assigns it, so derived classes must set it before
		/// the renderable is used.
		/// </summary>
		private Box3D _BoundingBox3D;

		#endregion

		#region IRenderableOpenGL

		/// <summary>
		/// Gets the renderable's id.
		/// </summary>
		/// <returns>
		/// The renderable's id.
		/// </returns>
		public Int32 RenderableId
		{
			get { return _RenderableId; }
			// Setting the id also changes the text ToString produces in derived classes.
			set { _RenderableId = value; }
		}

		/// <summary>
		/// Gets the renderable's type name.
		/// </summary>
		/// <returns>
		/// The renderable's type name.
		/// </returns>
		public abstract String ObjectTypeName
		{
			get;
		}

		/// <summary>
		/// The axis aligned bounding box of the renderable in world space.
		/// </summary>
		/// <remarks>
		/// This box defines completely the renderable in the world.
		/// </remarks>
		public Box3D BoundingBox
		{
			get { return _BoundingBox3D; }
			// Only derived classes may set the box, which keeps it describing the geometry they
			// draw.
			protected set { _BoundingBox3D = value; }
		}

		/// <summary>
		/// The list of available levels of detail for rendering.
		/// </summary>
		/// <returns>
		/// The list of available levels of detail for rendering.
		/// </returns>
		public abstract IList<LevelOfDetailInfo> AvailableLevelsOfDetail
		{
			get;
		}

		/// <summary>
		/// Changes the current camera.
		/// </summary>
		/// <param name="camera">
		/// The new camera.
		/// </param>
		/// <param name="constraints">
		/// Visualization-related constraints to be explicitly considered.
		/// </param>
		/// <remarks>
		/// If desired, this method needs to be overridden in a derived renderable class.
		/// </remarks>
		public virtual void OnChangeCamera(SelviZa.Geometry.Camera camera, SelviZa.PointCloudEngine.PointClouds.Visualization.IVisualizationConstraints constraints)
		{
			// do nothing here
		}

		/// <summary>
		/// Renders the renderable.
		/// </summary>
		/// <param name="renderer">
		/// The renderer to deploy for rendering.
		/// </param>
		/// <param name="dynamicRendering">
		/// True in case of dynamic rendering.
		/// </param>
		public abstract void DirectRender(IRendererOpenGL renderer, Boolean dynamicRendering);

		#region RenderableProperties

		/// <summary>
		/// This struct handles how the renderable is supposed to be rendered.
		/// </summary>
		private RenderableProperties _RenderableProperties = new RenderableProperties();
		/// <summary>
		/// Replacing this object changes the colors used by the next DirectRender call; the
		/// renderables read it on every draw rather than caching it.
		/// </summary>
		public RenderableProperties RenderableProperties
		{
			get { return _RenderableProperties; }
			set { _RenderableProperties = value; }
		}

		#endregion // RenderableProperties

		#endregion // IRenderableOpenGL

		/// <summary>
		/// Constructor.
		/// </summary>
		public RenderableOpenGLBase()
		{
			// nothing to do here
		}

		#region IDisposable

		/// <summary>
		/// Disposes the renderable.
		/// </summary>
		public void Dispose()
		{
			// nothing to do in this simple sample
		}

		#endregion
	}
}
