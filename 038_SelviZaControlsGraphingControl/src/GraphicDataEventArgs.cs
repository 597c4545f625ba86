/*
 * Carries one named, colored set of 2D points as event data. The constructor creates the point
 * list once, and the getter hands out that same list, so callers fill it in place.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelviZa.Controls.GraphingControl
{
    public class GraphicDataEventArgs : EventArgs
    {
        #region private Fields

        private List<PointF> _PlotPoints;

        private Color _Color;
        
        /// <summary>
        /// Stays null until PointSetName is set, because the constructor leaves it unassigned.
        /// </summary>
        private String _PointSetName;

        /// <summary>
        /// Only the starting capacity, so the list still grows past 100 points.
        /// </summary>
        private const int _PlotPointsInitCap = 100; 
        #endregion

        #region Constuctors

        //Standard Constuctor
        public GraphicDataEventArgs()
        {
            _PlotPoints = new List<PointF>(_PlotPointsInitCap);
            // Points stay black unless PointsColor is assigned.
            _Color = Color.Black;    
        }
        #endregion

        #region Public Properties

        //readonly property
         
       public List<PointF> PlotPoints
       {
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
        #endregion
    }
}
