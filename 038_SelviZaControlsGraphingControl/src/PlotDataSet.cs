using System;
using System.Collections.Generic;
using System.Drawing;

namespace SelviZa.Controls.GraphingControl
	{
	[Serializable]
	public class PlotDataSet
		{
		#region Private fields
		private double _OrdinateRange;
		#endregion

		#region Constructor
		public PlotDataSet()
			{
			PlotPoints = new List<PointF>();
			StatusPoints = new List<PointF>();
			}

		/// <summary>
		/// Fills the set with count points at consecutive X values starting from initialX, each
		/// with Y 0. Passing (5, 10) gives X values 10 to 14.
		/// </summary>
		public PlotDataSet(Int32 count, Single initialX)
			{
			PlotPoints = new List<PointF>();
			for (int i = 0; i < count; ++i)
				{
				PlotPoints.Add(new PointF(initialX + i, 0));
				}

			StatusPoints = new List<PointF>();
			}
		#endregion

		#region Public Properties
		public Color PointsColor { get; set; }

		public List<PointF> PlotPoints { get; set; }

		public List<PointF> StatusPoints { get; set; }

		public String PointSetName { get; set; }

		/// <summary>
		/// A value of 0 means the values are plotted unscaled. Any other value scales them by
		/// NormalizedOrdinateRange / OrdinateRange.
		/// </summary>
		public Double OrdinateRange
			{
			get { return _OrdinateRange; }
			set { _OrdinateRange = value; }
			}
		#endregion
		}
	}
