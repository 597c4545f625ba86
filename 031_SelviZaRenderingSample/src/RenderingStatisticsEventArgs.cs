/*
 * Event data reporting a count of rendered objects of one renderable type and a count of elements
 * of one primitive kind. The constructor sets all four values, and each stays writable through its
 * property, so a handler can change them after the event is raised.
 */
using System;

namespace SelviZa.RenderingSample
{
    /// <summary>
    /// Informs about rendered elements.
    /// </summary>
    public class RenderingStatisticsEventArgs : System.EventArgs
    {
        private int _ObjectCount = 0;
        private int _ElementCount = 0;
        private string _RenderableObjectTypeName = null;
        private RenderableElement _RenderableElementType;

        public RenderingStatisticsEventArgs(string objectTypeName, int objectCount, RenderableElement element, int elementCount)
        {
            _ObjectCount = objectCount;
            _ElementCount = elementCount;
            _RenderableObjectTypeName = objectTypeName;
            _RenderableElementType = element;
        }

        /// <summary>
        /// Element kinds that ElementCount can refer to; because the enum is nested, outside code
        /// names it RenderingStatisticsEventArgs.RenderableElement.
        /// </summary>
        public enum RenderableElement
        {
            Vertex, Triangle, Line, Quad, Text, Points
        }

        public int ObjectCount
        {
            get { return _ObjectCount; }
            set { _ObjectCount = value; }
        }

        public int ElementCount
        {
            get { return _ElementCount; }
            set { _ElementCount = value; }
        }

        public string RenderableObjectTypeName
        {
            get { return _RenderableObjectTypeName; }
            set { _RenderableObjectTypeName = value; }
        }

        public RenderableElement RenderableElementType
        {
            get { return _RenderableElementType; }
            set { _RenderableElementType = value; }
        }
    }
}
