using OpenTK.Graphics.OpenGL;
using SelviZa.ApiFramework.Core;
using SelviZa.ApiFramework.Properties;
using SelviZa.PointCloudEngine;
using SelviZa.Exceptions;
using SelviZa.Toolkits.Rendering;
using SelviZa.Toolkits.Rendering.OpenGL;
using SelviZa.LinearAlgebra;


namespace CsUtility
{
    /// <summary>
    /// Help to draw graphics with OpenGL, in particular if the client code uses array formats for vertices.
    /// </summary>
    public class OpenGlVertexArraysDrawGraphicsHelper : IRenderGraphicsBuffers
    {
        /// <summary>
        /// Creates a new instance of helper <see cref="OpenGlVertexArraysDrawGraphicsHelper"/>.
        /// </summary>
        public OpenGlVertexArraysDrawGraphicsHelper()
        {
        }
    }
}
