using System;

namespace SelviZa.RenderingSample
{
    /// <summary>
    /// Information about a renderable, usually an object.
    /// </summary>
    public class RenderableEventArgs : System.EventArgs
    {
        private IRenderable _Renderable;

        public IRenderable Renderable
        {
            get { return _Renderable; }
        }

        /// <summary>
        /// The renderable is stored as passed; null is not rejected.
        /// </summary>
        public RenderableEventArgs(IRenderable renderable)
        {
            _Renderable = renderable;
        }
    }
}
