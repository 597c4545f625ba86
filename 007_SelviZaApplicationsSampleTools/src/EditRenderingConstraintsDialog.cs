namespace SelviZa.Applications.SampleTools.Resources
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	using SelviZa.ApiFramework.Core;
	using SelviZa.Toolkits.Rendering;
	using SelviZa.Toolkits.Rendering.Splatting;

	/// <summary>
	/// Dialog to edit the rendering constraints. OK applies the values shown, Retry restores the
	/// defaults and Cancel leaves everything as it was.
	/// </summary>
	public class EditRenderingConstraintsDialog : Form
	{
		/// <summary>
		/// Creates the dialog showing the current constraints. The rendering options of the point
		/// cloud renderable, when given, show how fast rendering and splats are set on it.
		/// </summary>
		public EditRenderingConstraintsDialog(NVElementaryNamedValuesEx options, int displayLimit, int loadLimit,
			double renderError, double frameRate, bool lod, bool fast, bool splats)
		{
			// This must run first. It creates the controls and sets the Maximum values that the
			// clamping below reads.
			InitializeComponent();

			if (options != null)
			{
				// The caller's value is passed as the fallback, so an option missing from the
				// renderable keeps that value.
				fast = options.GetBooleanByName(PointCloudRendererOptions.UseHardwareAccelerationOptionName, fast);
				splats = options.GetBooleanByName(PointCloudRendererOptionsEx.DrawSplatsOptionName, splats);
			}

			// NumericUpDown.Value throws outside Minimum..Maximum, so each value is clamped first.
			// For example, a display limit of -5 shows as 0.
			_DisplayLimit.Value = Math.Min(Math.Max(displayLimit, 0), (int)_DisplayLimit.Maximum);
			_LoadLimit.Value = Math.Min(Math.Max(loadLimit, 0), (int)_LoadLimit.Maximum);
			// Clamping before the cast also keeps large doubles within decimal range. For example,
			// 5e30 becomes 1000000.
			_RenderError.Value = (decimal)Math.Min(Math.Max(renderError, 0.0), (double)_RenderError.Maximum);
			_FrameRate.Value = (decimal)Math.Min(Math.Max(frameRate, 0.0), (double)_FrameRate.Maximum);
			_UseLod.Checked = lod;
			_UseFastRendering.Checked = fast;
			_DrawSplats.Checked = splats;
		}

		/// <summary>The maximum render error.</summary>
		public double RenderError
		{
			get { return (double)_RenderError.Value; }
		}

		/// <summary>The maximum number of points displayed.</summary>
		public int DisplayLimit
		{
			// Maximum is int.MaxValue, so this cast cannot overflow.
			get { return (int)_DisplayLimit.Value; }
		}

		/// <summary>The maximum number of points loaded.</summary>
		public int LoadLimit
		{
			get { return (int)_LoadLimit.Value; }
		}

		/// <summary>The desired frame rate.</summary>
		public double FrameRate
		{
			get { return (double)_FrameRate.Value; }
		}

		/// <summary>Whether dynamic level-of-detail rendering is used.</summary>
		public bool UseLod
		{
			get { return _UseLod.Checked; }
		}

		/// <summary>Whether hardware accelerated (fast) rendering is used.</summary>
		public bool UseFastRendering
		{
			get { return _UseFastRendering.Checked; }
		}

		/// <summary>Whether points are drawn as splats.</summary>
		public bool DrawSplats
		{
			get { return _DrawSplats.Checked; }
		}

		private void InitializeComponent()
		{
			_RenderError = new NumericUpDown();
			_DisplayLimit = new NumericUpDown();
			_LoadLimit = new NumericUpDown();
			_FrameRate = new NumericUpDown();
			_UseLod = new CheckBox();
			_UseFastRendering = new CheckBox();
			_DrawSplats = new CheckBox();
			_OkButton = new Button();
			_DefaultsButton = new Button();
			_CancelButton = new Button();
			SuspendLayout();

			string[] labels = { "Render error:", "Display limit (points):", "Load limit (points):", "Frame rate (fps):" };
			Control[] fields = { _RenderError, _DisplayLimit, _LoadLimit, _FrameRate };
			for (int i = 0; i < labels.Length; i++)
			{
				Label label = new Label();
				label.Text = labels[i];
				label.Location = new Point(12, 15 + i * 28);
				label.Size = new Size(140, 20);
				Controls.Add(label);
				fields[i].Location = new Point(160, 12 + i * 28);
				fields[i].Size = new Size(120, 20);
				Controls.Add(fields[i]);
			}
			_DisplayLimit.Maximum = int.MaxValue;
			_LoadLimit.Maximum = int.MaxValue;
			_DisplayLimit.ThousandsSeparator = true;
			_RenderError.DecimalPlaces = 4;
			_RenderError.Increment = 0.001m;
			_RenderError.Maximum = 1000000;
			_FrameRate.DecimalPlaces = 1;
			_FrameRate.Maximum = 1000;
			_LoadLimit.ThousandsSeparator = true;

			_UseLod.Text = "Dynamic level-of-detail rendering";
			_UseFastRendering.Text = "Fast (hardware accelerated) rendering";
			_DrawSplats.Text = "Draw splats";
			CheckBox[] checks = { _UseLod, _UseFastRendering, _DrawSplats };
			for (int i = 0; i < checks.Length; i++)
			{
				checks[i].Location = new Point(12, 128 + i * 24);
				checks[i].Size = new Size(268, 20);
				Controls.Add(checks[i]);
			}

			_OkButton.Text = "OK";
			_OkButton.Location = new Point(12, 208);
			_OkButton.DialogResult = DialogResult.OK;
			_DefaultsButton.Text = "Defaults";
			_DefaultsButton.Location = new Point(104, 208);
			_DefaultsButton.DialogResult = DialogResult.Retry;
			_CancelButton.Text = "Cancel";
			_CancelButton.Location = new Point(196, 208);
			_CancelButton.DialogResult = DialogResult.Cancel;
			Controls.Add(_OkButton);
			Controls.Add(_DefaultsButton);
			Controls.Add(_CancelButton);

			AcceptButton = _OkButton;
			CancelButton = _CancelButton;
			ClientSize = new Size(292, 243);
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = false;
			MinimizeBox = false;
			ShowInTaskbar = false;
			StartPosition = FormStartPosition.CenterParent;
			Name = "EditRenderingConstraintsDialog";
			Text = "Rendering Constraints";
			ResumeLayout(false);
		}

		private NumericUpDown _RenderError;
		private NumericUpDown _DisplayLimit;
		private NumericUpDown _LoadLimit;
		private NumericUpDown _FrameRate;
		private CheckBox _UseLod;
		private CheckBox _UseFastRendering;
		private CheckBox _DrawSplats;
		private Button _OkButton;
		private Button _DefaultsButton;
		private Button _CancelButton;
	}
}
