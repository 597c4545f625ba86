using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelviZa.Controls.GraphingControl
	{
	public class GraphingControl : UserControl
		{
		#region Private fields and constants
		private const int _DefaultInitDataSets = 10;
		private List<PlotDataSet> _DataSets;
		private float _NormalizedOrdinateRange = 1000;
		private int _MaxDatasetDrawPoints = 100;
		private GraphicDataInputDelagate _InputDelegate;

		private double _MinX;
		private double _MinY;
		private double _MaxX;
		private double _MaxY;

		private double _DataRangeX;
		private double _DataRangeY;

		private float _MultipX = 1;
		private float _MultipY = 1;
		private float _TransX;
		private float _XAxisOffset = 30;
		private float _YAxisOffset = 30;
		private float _TickLength = 5;

		private bool _ShowLegend = true;
		#endregion

		#region Constructor
		public GraphingControl()
			{
			InitializeComponent();

			_InputDelegate += new GraphicDataInputDelagate(OnAddInput);

			_DataSets = new List<PlotDataSet>(_DefaultInitDataSets);

			this.VScroll = true;
			}
		#endregion

		#region Public Properties
		public Int32 MaxDatasetDrawPoints
			{
			get { return _MaxDatasetDrawPoints; }
			set { _MaxDatasetDrawPoints = value; }
			}

		public IList<PlotDataSet> DataSets
			{
			get { return _DataSets; }
			}

		public GraphicDataInputDelagate InputDelegate
			{
			get { return _InputDelegate; }
			}

		/// <summary>
		/// Sets or gets the value in the vertical range of +/-(NormalizedOrdinateRange) (roughly an order of magnitude greater)
		/// </summary>
		public Single NormalizedOrdinateRange
			{
			get { return _NormalizedOrdinateRange; }
			set { _NormalizedOrdinateRange = value; }
			}

		public Boolean ShowLegend
			{
			get { return _ShowLegend; }
			set { _ShowLegend = value; }
			}
		#endregion
		#region Private Methods
		#region Event Handlers
		/// <summary>
		/// Appends the incoming points to every data set whose name matches, or makes a new set
		/// when none does. Each set then keeps only its newest MaxDatasetDrawPoints points.
		/// </summary>
		void OnAddInput(object sender, GraphicDataEventArgs e)
			{
			Boolean isNewSet = true;
			Int32 dataCount;
			foreach (PlotDataSet set in DataSets)
				{
				if (set.PointSetName == e.PointSetName)
					{
					set.PlotPoints.AddRange(e.PlotPoints);
					isNewSet = false;
					dataCount = set.PlotPoints.Count;
					if (set.PlotPoints.Count > _MaxDatasetDrawPoints)
						{
						// This drops the oldest points. With a limit of 100, a set holding 95 that
						// receives 10 reaches 105, and its first 5 are removed.
						set.PlotPoints.RemoveRange(0, dataCount - _MaxDatasetDrawPoints);
						_TransX = (set.PlotPoints[0].X > _TransX) ? set.PlotPoints[0].X : _TransX;
						}
					}
				}

			if (isNewSet)
				{
				PlotDataSet dataSet = new PlotDataSet();
				dataSet.PointSetName = e.PointSetName;
				dataSet.PlotPoints.AddRange(e.PlotPoints);
				dataSet.PointsColor = e.PointsColor;
				dataCount = dataSet.PlotPoints.Count;
				if (dataSet.PlotPoints.Count > _MaxDatasetDrawPoints)
					{
					dataSet.PlotPoints.RemoveRange(0, dataCount - _MaxDatasetDrawPoints);
					}

				DataSets.Add(dataSet);
				}
			}
		#endregion

		#region Draw Functions
		public void UpdateFromDataSets()
			{
			// This draws straight to the screen rather than through OnPaint, so the image is lost
			// on the next repaint until this method runs again.
			Graphics grfx = this.CreateGraphics();

			grfx.ResetTransform();
			grfx.ResetClip();
			grfx.Clear(Color.White);

			//1) Determine the range of the entire data set
			foreach (PlotDataSet set in DataSets)
				{
				// The bounds restart at zero for each set, so every measured range includes zero.
				_MinX = _MaxX = _MinY = _MaxY = 0;
				foreach (PointF p in set.PlotPoints)
					{
					if (_MinX > p.X)
						_MinX = p.X;
					if (_MaxX < p.X)
						_MaxX = p.X;

					if (_MinY > p.Y)
						_MinY = p.Y;
					if (_MaxY < p.Y)
						_MaxY = p.Y;
					}

				//Aglomerate the maximum range found for all datasets
				_DataRangeX = (_MaxX - _MinX > _DataRangeX)
					? _MaxX - _MinX
					: _DataRangeX;

				if (set.OrdinateRange != 0)
					{
					_DataRangeY = set.OrdinateRange;
					}
				else
					{
					_DataRangeY = (_MaxY - _MinY > _DataRangeY)
						? _MaxY - _MinY
						: _DataRangeY;
					}
				}

			grfx.PageUnit = GraphicsUnit.Pixel;
			SizeF client = (SizeF)this.ClientSize;

			grfx.PageUnit = GraphicsUnit.Inch;

			//Avoid divide by zero exception, if datarange somehow got to be zero, use what we've got to work with here
			if (_DataRangeX == 0)
				{
				_DataRangeX = client.Width;
				}

			if (_DataRangeY == 0)
				{
				_DataRangeY = client.Height;
				}

			float scaleX = (float)(client.Width / grfx.DpiX / (_DataRangeX * 1.1));
			// This maps NormalizedOrdinateRange plus 10% headroom onto the client height. At 440
			// px, 96 dpi and a range of 1000, that gives 440 / 96 / 1100 ≈ 0.00417 in per unit,
			// and 1100 units fill the 440 px.
			float scaleY = (float)(client.Height / grfx.DpiY / (_NormalizedOrdinateRange * 1.1F));
			grfx.PageScale = scaleY;

			//Calculate the X-Y origin location
			_XAxisOffset = Math.Max(_XAxisOffset, _NormalizedOrdinateRange * .075F);
			_YAxisOffset = Math.Max(_YAxisOffset, _NormalizedOrdinateRange * .075F);
			// Flipping Y after the translation makes positive values point upward. The origin sits
			// YAxisOffset units above the bottom, which leaves room for the labels. With a range
			// of 1000, the offset is max(30, 75) = 75, so the origin is 1025 units from the top.
			grfx.TranslateTransform(_XAxisOffset, (float)(_NormalizedOrdinateRange * 1.1F - _YAxisOffset));
			grfx.ScaleTransform(1, -1);
			// This is re-read in page units, so the width below is in the same units as the
			// offsets.
			client = grfx.VisibleClipBounds.Size;

			//X axis data points should be determined on each dataset
			_MultipX = (client.Width - _XAxisOffset) / (float)_MaxDatasetDrawPoints;

			//Draw the visible axes
			DrawAxes(grfx);

			foreach (PlotDataSet set in _DataSets)
				{
				DrawDataset(set, grfx);
				}

			if (ShowLegend)
				{
				DrawLegend(grfx);
				}

			grfx.Dispose();
			}

		private void DrawDataset(PlotDataSet d, Graphics grfx)
			{
			_MultipY = 1;
			// A zero-width pen always draws one device pixel, whatever the page scale.
			Pen pen = new Pen(d.PointsColor, 0);
			Int32 count = d.PlotPoints.Count;

			if (d.PlotPoints.Count > 0)
				{
				PointF[] p = new PointF[d.PlotPoints.Count];
				Byte[] t = new Byte[d.PlotPoints.Count];
				Int32 i = 0;

				if (d.OrdinateRange != 0)
					{
					// With OrdinateRange 50 and NormalizedOrdinateRange 1000, values are
					// multiplied by 20, so 50 plots at the full range. A range of 0 leaves values
					// unscaled.
					_MultipY = (float)(_NormalizedOrdinateRange / d.OrdinateRange);
					}

				foreach (PointF pt in d.PlotPoints)
					{
					p[i].X = (pt.X - _TransX) * _MultipX;
					p[i].Y = pt.Y * _MultipY;
					// Type 1 marks each point as a line point, so the path joins the points in
					// list order.
					t[i] = 1;
					i++;
					}
				GraphicsPath path = new GraphicsPath(p, t);

				grfx.DrawPath(pen, path);

				pen.Dispose();
				}
			}

		private void DrawLegend(Graphics grfx)
			{
			// Entries start at 94% of the range and each one sits 10% below the previous one: 940,
			// 846, 761.4.
			float y = 0.94F * this._NormalizedOrdinateRange;
			Brush b = new SolidBrush(Color.Black);
			Font f = this.Font;

			foreach (PlotDataSet ds in _DataSets)
				{
				Pen p = new Pen(ds.PointsColor, 0);
				grfx.DrawLine(p, 50 * _MultipX, y, 73 * _MultipX, y);

				String note = String.Format("{0}(x{1})", ds.PointSetName, (float)(_NormalizedOrdinateRange / ds.OrdinateRange));
				GraphicsState cState = grfx.Save();
				// Flipping Y back keeps the text upright, which means the Y position must be
				// negated.
				grfx.ScaleTransform(1, -1);
				grfx.DrawString(note, f, b, 50 * _MultipX, -y - 3);
				grfx.Restore(cState);

				y -= 0.1F * y;
				}
			}

		private void Draw()
			{
			Graphics grfx = this.CreateGraphics();
			grfx.Clear(Color.White);
			grfx.PageUnit = GraphicsUnit.Pixel;
			SizeF size = grfx.VisibleClipBounds.Size;

			grfx.PageUnit = GraphicsUnit.Inch;
			float dpuX = (float)(_MaxX - _MinX);
			float dpuY = (float)(_MaxY - _MinY);
			//Avoid divide by zero exceptions, if datarange somehow got to be zero, use what we've got to work with here
			if (dpuX == 0)
				{
				dpuX = (float)(size.Width);
				}

			if (dpuY == 0)
				{
				dpuY = (float)(size.Height);
				}

			float scaleX = (float)(size.Width / grfx.DpiX / dpuX);
			float scaleY = (float)(size.Height / grfx.DpiY / dpuY);
			grfx.PageScale = scaleY;

			foreach (PlotDataSet d in _DataSets)
				{
				Pen pen = new Pen(d.PointsColor, 0);
				Int32 count = d.PlotPoints.Count;

				if (d.PlotPoints.Count > 0)
					{
					PointF[] p = new PointF[d.PlotPoints.Count];
					Byte[] t = new Byte[d.PlotPoints.Count];
					Int32 i = 0;
					foreach (PointF pt in d.PlotPoints)
						{
						p[i] = pt;
						t[i] = 1;
						i++;
						}
					GraphicsPath path = new GraphicsPath(p, t);
					grfx.DrawPath(pen, path);

					pen.Dispose();
					}
				}

			grfx.Dispose();
			}

		private void DrawAxes(Graphics grfx)
			{
			Pen p = new Pen(Color.Black);
			p.Width = 0;
			p.EndCap = LineCap.ArrowAnchor;
			p.LineJoin = LineJoin.Miter;
			//Draw axes
			grfx.DrawLine(p, 0, 0, this._MaxDatasetDrawPoints * _MultipX, 0);
			grfx.DrawLine(p, 0, 0, 0, (float)(_NormalizedOrdinateRange * 1.1F - _YAxisOffset));

			Brush b = new SolidBrush(Color.Black);
			float xTickDist = _MaxDatasetDrawPoints / 10F;
			// The ticks are never shorter than a tenth of the X axis offset.
			_TickLength = Math.Max(_TickLength, _XAxisOffset / 10);
			// Ten ticks are drawn on each axis. X ticks fall every MaxDatasetDrawPoints / 10
			// points. Y labels are fixed at 100 through 1000, so they match the tick heights only
			// when NormalizedOrdinateRange is 1000.
			for (int i = 0; i < _DefaultInitDataSets; i++)
				{
				p.EndCap = LineCap.NoAnchor;
				grfx.DrawLine(p, (xTickDist + i * xTickDist) * _MultipX, 0, (xTickDist + i * xTickDist) * _MultipX, _TickLength);
				grfx.DrawLine(p, 0, _NormalizedOrdinateRange / _DefaultInitDataSets * (i + 1), _TickLength, _NormalizedOrdinateRange / _DefaultInitDataSets * (i + 1));

				Font f = this.Font;
				GraphicsState gs = grfx.Save();
				grfx.ScaleTransform(1, -1);
				grfx.DrawString(((Int32)xTickDist + i * (Int32)xTickDist).ToString(), f, b, (xTickDist + i * xTickDist) * _MultipX - xTickDist, 0);
				SizeF textSize = grfx.MeasureString(((i + 1) * 100).ToString(), f);
				// The measured width right-aligns each label against the Y axis.
				grfx.DrawString(((i + 1) * 100).ToString(), f, b, -textSize.Width, -(_NormalizedOrdinateRange / _DefaultInitDataSets) * (i + 1));
				grfx.Restore(gs);
				}
			b.Dispose();

			p.Dispose();
			}

		private void DrawPoint(Graphics grfx, PointF p, Pen pen)
			{
			SizeF size = grfx.VisibleClipBounds.Size;
			float xoff = size.Width / 100;

			grfx.DrawLine(pen, p.X - xoff, p.Y - xoff, p.X + xoff, p.Y + xoff);
			grfx.DrawLine(pen, p.X - xoff, p.Y + xoff, p.X + xoff, p.Y - xoff);
			}
		#endregion
		#endregion

		protected override void Dispose(bool disposing)
			{
			if (disposing && (components != null))
				{
				components.Dispose();
				}
			base.Dispose(disposing);
			}

		#region Windows Form Designer generated code

		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			}

		#endregion

		}
	}
