using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelviZa.Controls.GraphingControl
{
    /// <summary>
    /// Type collecting points to be plotted on a plot control
    /// </summary>
    public class PlotDataSet
    {

        #region private Fields

        /// <summary>
        /// Created in the constructor and never replaced, so holders of the reference always see
        /// the current points.
        /// </summary>
        private List<PointF> _PlotPoints;
        private Color _Color;
        private String _PointSetName;
        /// <summary>
        /// Stays 0.0 until set; the type itself never compares the points against it.
        /// </summary>
        private double _OrdinateRange;

        private const int _PlotPointsInitCap = 100;
        #endregion

        #region Constuctors

        //Standard Constuctor
        public PlotDataSet()
        {
            // Starts empty with room for 100 points; adding a 101st only makes the list grow.
            _PlotPoints = new List<PointF>(_PlotPointsInitCap);
            // Black is used unless a caller sets another colour.
            _Color = Color.Black;    
        }
        #endregion

        #region Public Properties

        //readonly property
         
       public List<PointF> PlotPoints
       {
        // Read-only reference: points are added to or removed from this list, it cannot be
        // swapped.
        get
        {
        return _PlotPoints;
        }
       }
        
        //Point Colors of the PointSet
        
        public Color PointsColor
        {
            get
            {
                return _Color;
            }
            set
            {
                _Color = value;
            }
        }
        
        //Label for the PointSet

        public String PointSetName
        {
            get
            {
                return _PointSetName;
            }
            set
            {
                _PointSetName = value;
            }
        }

        /// <summary>
        /// Absolute maximum of ordinate axis of the data set 
        /// </summary>
        public double OrdinateRange
        {
            get
            {
                return _OrdinateRange;
            }
            set
            {
                _OrdinateRange = value;
            }
        }
        #endregion
    }
}
