namespace SelviZa.RenderingSample
{
	/// <summary>
	/// This class contains static members only containing constant strings.
	/// </summary>
	internal static class StringConstants
	{
		#region Properties

		/// <summary>
		/// A string constant representing a renderer type.
		/// </summary>
		/// <value> The renderer. </value>
		public static string Renderer
		{
			// These values name the failing argument in null-argument exceptions, so they must
			// match the parameter names they refer to.
			get { return "renderer"; }
		}

		/// <summary>
		/// A string constant representing a plane.
		/// </summary>
		/// <value> The plane. </value>
		public static string Plane
		{
			get { return "plane"; }
		}

		/// <summary>
		/// A string constant representing plane boundary points.
		/// </summary>
		/// <value> The boundary points. </value>
		public static string BoundaryPoints
		{
			get { return "boundaryPoints"; }
		}

		/// <summary>
		/// A string constant representing points.
		/// </summary>
		/// <value>
		/// The points.
		/// </value>
		public static string Points
		{
			// Must match the points parameter of the PolylineRenderable constructor.
			get { return "points"; }
		}

		/// <summary>
		/// A string constant representing a box.
		/// </summary>
		/// <value>
		/// A box.
		/// </value>
		public static string Box
		{
			// Must match the box parameter of the BoxRenderable constructor.
			get { return "box"; }
		}

		#endregion // Properties
	}
}
