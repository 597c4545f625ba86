namespace CycloneSecurity
{
	partial class SetConfigs
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetConfigs));
			this.SetSecure = new System.Windows.Forms.Button();
			this.ClearSecure = new System.Windows.Forms.Button();
			this.textBox1 = new System.Windows.Forms.TextBox();
			this.ProgressBox = new System.Windows.Forms.TextBox();
			this.ProgressBar = new System.Windows.Forms.ProgressBar();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.SuspendLayout();
			// 
			// SetSecure
			// 
			this.SetSecure.Location = new System.Drawing.Point(12, 171);
			this.SetSecure.Name = "SetSecure";
			this.SetSecure.Size = new System.Drawing.Size(135, 23);
			this.SetSecure.TabIndex = 0;
			this.SetSecure.Text = "Use Secure Connections";
			this.SetSecure.UseVisualStyleBackColor = true;
			this.SetSecure.Click += new System.EventHandler(this.SetSecure_Click);
			// 
			// ClearSecure
			// 
			this.ClearSecure.Location = new System.Drawing.Point(182, 171);
			this.ClearSecure.Name = "ClearSecure";
			this.ClearSecure.Size = new System.Drawing.Size(206, 23);
			this.ClearSecure.TabIndex = 1;
			this.ClearSecure.Text = "Do Not Use Secure Connections";
			this.ClearSecure.UseVisualStyleBackColor = true;
			this.ClearSecure.Click += new System.EventHandler(this.ClearSecure_Click);
			// 
			// textBox1
			// 
			this.textBox1.BackColor = System.Drawing.SystemColors.Control;
			this.textBox1.Location = new System.Drawing.Point(13, 13);
			this.textBox1.Multiline = true;
			this.textBox1.Name = "textBox1";
			this.textBox1.Size = new System.Drawing.Size(375, 128);
			this.textBox1.TabIndex = 2;
			this.textBox1.Text = resources.GetString("textBox1.Text");
			// 
			// ProgressBox
			// 
			this.ProgressBox.Location = new System.Drawing.Point(12, 200);
			this.ProgressBox.Name = "ProgressBox";
			this.ProgressBox.Size = new System.Drawing.Size(376, 20);
			this.ProgressBox.TabIndex = 3;
			// 
			// ProgressBar
			// 
			this.ProgressBar.Location = new System.Drawing.Point(12, 226);
			this.ProgressBar.Name = "ProgressBar";
			this.ProgressBar.Size = new System.Drawing.Size(376, 23);
			this.ProgressBar.TabIndex = 4;
			// 
			// SetConfigs
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(400, 261);
			this.Controls.Add(this.ProgressBar);
			this.Controls.Add(this.ProgressBox);
			this.Controls.Add(this.textBox1);
			this.Controls.Add(this.ClearSecure);
			this.Controls.Add(this.SetSecure);
			this.Name = "SetConfigs";
			this.Text = "Change Cyclone Server Channel Security";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.Button SetSecure;
		private System.Windows.Forms.Button ClearSecure;
		private System.Windows.Forms.TextBox textBox1;
		private System.Windows.Forms.TextBox ProgressBox;
		private System.Windows.Forms.ProgressBar ProgressBar;
		private System.Windows.Forms.ToolTip toolTip1;
	}
}
