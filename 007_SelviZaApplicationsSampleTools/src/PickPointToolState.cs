using System.Collections.Generic;
using SelviZa.UISample.PceControls.Interfaces;
using SelviZa.LinearAlgebra;

namespace SelviZa.Applications.SampleTools
{
    public class PickPointToolState:IPickPointToolState
    {
        private List<int> _PickPointRenderableIds;
        private List<Point3D> _PickPoints;

        public PickPointToolState()
        {
            Clear();
        }

        #region IToolState Members

        /// <summary>
        /// IDs of rendered points, if available.
        /// </summary>
        public IList<int> PickPointRenderableIds
        {
            get { return _PickPointRenderableIds; }
        }

        /// <summary>
        /// The last pick point.
        /// </summary>
        public Point3D LastPickPoint
        {
            get
            {
                if (_PickPoints != null && _PickPoints.Count > 0)
                {
                    return _PickPoints[_PickPoints.Count - 1];
                }
                // With no picks the origin is returned, the same value a pick at the origin would
                // give.
                return new Point3D(0.0);
            }
        }

        /// <summary>
        /// The pick points.
        /// </summary>
        public IList<Point3D> PickPoints
        {
            get { return _PickPoints; }
        }

        #endregion

        /// <summary>
        /// Adds a new point and an associated renderable id.
        /// </summary>
        /// <param name="renderableId">ID from Renderer. May be ignored by Converter/ToolState which doesn't support displaying data elements directly.</param>
        public void AddPoint(Point3D point, int renderableId)
        {
            // Both lists grow together, so index i in each refers to the same pick.
            _PickPoints.Add(point);
            _PickPointRenderableIds.Add(renderableId);
        }

        /// <summary>
        /// Clears the state.
        /// </summary>
        public void Clear()
        {
            // New lists are created rather than emptied, so lists earlier returned by PickPoints
            // or PickPointRenderableIds keep their old contents.
            _PickPointRenderableIds = new List<int>(50);
            _PickPoints = new List<Point3D>(50);
        }
    }
}
