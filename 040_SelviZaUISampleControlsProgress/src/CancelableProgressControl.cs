using System;
using System.ComponentModel;
using System.Windows.Forms;
using SelviZa.ApiFramework.Core;
using SelviZa.PointCloudEngine.PointClouds;
	

namespace SelviZa.UISample.Controls.Progress
{
	public class CancelableProgressControl : System.Windows.Forms.UserControl, 
		IDisplayProgress
	{
		// Required designer variable.
		private System.ComponentModel.IContainer components = null;

		#region Private Data

		private System.Windows.Forms.Label _ProgressText;

		private System.Windows.Forms.Button _CancelButton;

		private System.Windows.Forms.ProgressBar _ProgressBar;

		private IVProgressMonitor _ProgressMonitor;

		private string _TrackedTask;

		private int _PercentDone;

		private System.EventHandler _UpdateProgressDelegate;

		    
		#endregion

		#region Constructor\Destructor
		/// <summary> 
		/// Clean up any resources being used. 
		/// </summary> 
		protected override void Dispose(bool disposing) 
		{
			if(disposing && components != null)
			{   
				components.Dispose();
			}   

			base.Dispose(disposing);
		}
        #region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor. 
		/// </summary> 
		private void InitializeComponent() 
		{
            this._ProgressBar = new System.Windows.Forms.ProgressBar();
            this._ProgressText = new System.Windows.Forms.Label();
            this._CancelButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _ProgressBar
            // 
            this._ProgressBar.AccessibleName = "_ProgressBar";
            this._ProgressBar.Location = new System.Drawing.Point(0, 0);
            this._ProgressBar.Name = "_ProgressBar";
            this._ProgressBar.Size = new System.Drawing.Size(149, 16);
            this._ProgressBar.Step = 1;
            this._ProgressBar.TabIndex = 0;
            // 
            // _ProgressText
            // 
            this._ProgressText.AutoSize = true;
            this._ProgressText.Location = new System.Drawing.Point(209, 3);
            this._ProgressText.Name = "_ProgressText";
            this._ProgressText.Size = new System.Drawing.Size(90, 13);
            this._ProgressText.TabIndex = 1;
            this._ProgressText.Text = "Percent Done 0%";
            // 
            // _CancelButton
            // 
            this._CancelButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._CancelButton.Location = new System.Drawing.Point(156, -1);
            this._CancelButton.Name = "_CancelButton";
            this._CancelButton.Size = new System.Drawing.Size(51, 18);
            this._CancelButton.TabIndex = 2;
            this._CancelButton.Text = "Cancel";
            this._CancelButton.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this._CancelButton.UseVisualStyleBackColor = true;
            this._CancelButton.Click += new System.EventHandler(this._CancelButton_Click);
            // 
            // CancelableProgressControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this._CancelButton);
            this.Controls.Add(this._ProgressText);
            this.Controls.Add(this._ProgressBar);
            this.Name = "CancelableProgressControl";
            this.Size = new System.Drawing.Size(801, 18);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion

		/// <summary>
		/// Construct the component.
		/// </summary>
		public CancelableProgressControl()
		{
			InitializeComponent();

			_UpdateProgressDelegate += new System.EventHandler(UpdateProgressUI);
			_ProgressBar.Step = 1;
			// This range matches the 0 to 100 percent values passed to the bar.
			_ProgressBar.Maximum = 100;
			_ProgressBar.Minimum = 0;
		}
		#endregion

		#region \IDisplayProgress\

		///<summary>
		///Get and set the Progress Monitor.
		///</summary>
		public IVProgressMonitor ProgressMonitor
		{
			get { return _ProgressMonitor; }
			set
			{
				_ProgressMonitor = value;

				if (null != _ProgressMonitor)
				{
					// A null value clears the monitor and registers nothing.
					_ProgressMonitor.RegisterCallback(UpdateProgressCallback);
				}
			}
		}

		/// <summary>
		/// Get and set the task the progrss control is tracking.
		/// </summary>
		public string TrackedTask
		{
			get { return _TrackedTask; }
			set { _TrackedTask = value; }
		}

		/// <summary>
		/// Get and set percentage of completion
		/// </summary>
		public int PercentComplete
		{
			get { return _PercentDone; }
			set { _PercentDone = value; }
		}

		/// <summary>
		/// Updates the progress bar without any progress monitor callback.
		/// </summary>
		public void UpdateProgress()
		{
			string message;
			if (null != _ProgressMonitor)
			{
				ProgressState state = _ProgressMonitor.GetState();
				ProgressEventArgs eventArgs;
				if (state == ProgressState.Failed)
				{
					// Task failed. This failure message can and should be customized.
					try
					{
						// On failure, GetResult is expected to throw the task's exception, and its
						// message is passed to the message box. If it doesn't throw, a state-only
						// event is sent and the default failure text is used.
						_ProgressMonitor.GetResult();
					}
					catch (Exception e)
					{
						// If a progress exception occurred. (can e.g. be thrown if you cancel this task)
						message = e.Message;
						eventArgs = new ProgressEventArgs(state, message);

						// Invoke runs the UI update on the control's thread and blocks until it
						// finishes, since the monitor callback may arrive on another thread.
						this.Invoke(_UpdateProgressDelegate, new Object[] { this, eventArgs });
						return;
					}
                   
					eventArgs = new ProgressEventArgs(state);
                    
					this.Invoke(_UpdateProgressDelegate, new Object[] { this, eventArgs });
					return;
				}
				if (state == ProgressState.Unknown)
				{
					eventArgs = new ProgressEventArgs(state);
					this.Invoke(_UpdateProgressDelegate, new Object[] { this, eventArgs });
					return;
				}

				int percentDone;

				if (state == ProgressState.Completed)
				{
					percentDone = 100;
					// A completed result that is an IRProperties3D is disposed here, because this
					// control only reports progress and keeps no result.
					IRProperties3D r = _ProgressMonitor.GetResult() as IRProperties3D;
					if (r != null)
					{
						((IDisposable)r).Dispose();
					}
				}
				else
				{
					// The fraction is truncated, not rounded, so 0.457 shows as 45.
					percentDone = (int)(_ProgressMonitor.GetFractionDone() * 100);
				}

				eventArgs = new ProgressEventArgs(percentDone);
				this.Invoke(_UpdateProgressDelegate, new Object[] { this, eventArgs });
				return;
			}
			else
			{
				// Without a monitor, the control shows whatever value was last set through
				// PercentComplete.
				ProgressEventArgs eventArgs = new ProgressEventArgs(PercentComplete);
				this.Invoke(_UpdateProgressDelegate, new Object[] { this, eventArgs });
			}
		}

		/// <summary>
		/// Show the progress component.
		/// </summary>
		public void ShowProgressBar()
		{
			this.Show();
		}

		/// <summary>
		/// Hide the progress component.
		/// </summary>
		public void HideProgressBar()
		{
			this.Hide();
			// Clearing the monitor means Cancel does nothing until a new monitor is set or a
			// callback arrives.
			this._ProgressMonitor = null;
		}
		#endregion

		#region IProgressMonitorCallback
		/// <summary>
		/// This method is called when progress has occurred for updating
		/// progress ui components.
		/// </summary>
		/// <param name="monitor"></param>
		public void UpdateProgressCallback(IVProgressMonitor monitor)
		{
			// The monitor that raised the callback replaces the stored one before the update.
			this._ProgressMonitor = monitor;
			UpdateProgress();
		}
		#endregion

		#region Private Methods

		/// <summary>
		/// Update progress.
		/// </summary>
		/// <param name="sender">base class that sent the event.</param>
		/// <param name="e">args that contain any bundled data.</param>
		private void UpdateProgressUI(object sender, EventArgs e)
		{
		   
			if (e is ProgressEventArgs eventArg) 
			{
				if (eventArg.State == ProgressState.Unknown)
				{
					HideProgressBar();
					return;
				}

				if (eventArg.State == ProgressState.Failed)
				{
					HideProgressBar();

					// Task failed. This failure message can and should be customized.
					string messageBoxMessage;

					// If a progress exception occurred. Can e.g. be thrown if you cancel this task
					if (eventArg.Message.Length > 0)
					{
						messageBoxMessage = eventArg.Message;
					}
					else
					{
						messageBoxMessage = string.Format(StringTable.TrackedTaskFailedMessageFormat() + Environment.NewLine + _TrackedTask);
					}

					MessageBox.Show(
						messageBoxMessage,
						StringTable.TrackedTaskFailedErrorFormat(),
						MessageBoxButtons.OK,
						MessageBoxIcon.Hand,
						MessageBoxDefaultButton.Button1,
						MessageBoxOptions.DefaultDesktopOnly);

					return;
				}

				int dif = 0;
				// The bar moves by the change from its current value. For example, going from
				// 40 to 55 calls Increment(15), and a lower value moves the bar back.
				dif = eventArg.PercentComplete - _ProgressBar.Value;
				_ProgressBar.Increment(dif);
				_ProgressText.Text = _TrackedTask + StringTable.PercentDoneFormat(eventArg.PercentComplete);
				_PercentDone = eventArg.PercentComplete;

				// The control hides only on exactly 100.
				if (_PercentDone == 100)
				{
					HideProgressBar();
				}
			}
		}


		/// <summary>
		/// Sends the cancel request to the task.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _CancelButton_Click(object sender, EventArgs e)
		{
			if (null != _ProgressMonitor)
			{
				_ProgressMonitor.Cancel();
			}
		}
		#endregion
	}
}
