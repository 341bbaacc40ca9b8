namespace YoutubeGrabber
{
	partial class Download
	{
		private System.Windows.Forms.Label labelStatus;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.LinkLabel cancelLink;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Download));
			this.labelStatus = new System.Windows.Forms.Label();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.cancelLink = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// labelStatus
			// 
			resources.ApplyResources(this.labelStatus, "labelStatus");
			this.labelStatus.BackColor = System.Drawing.Color.Transparent;
			this.labelStatus.ForeColor = System.Drawing.Color.White;
			this.labelStatus.Name = "labelStatus";
			// 
			// progressBar
			// 
			resources.ApplyResources(this.progressBar, "progressBar");
			this.progressBar.Name = "progressBar";
			// 
			// cancelLink
			// 
			resources.ApplyResources(this.cancelLink, "cancelLink");
			this.cancelLink.BackColor = System.Drawing.Color.Transparent;
			this.cancelLink.LinkColor = System.Drawing.Color.FromArgb(255, 153, 30);
			this.cancelLink.Name = "cancelLink";
			this.cancelLink.TabStop = true;
			this.cancelLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.CancelClickHandler);
			// 
			// Download
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.Controls.Add(this.cancelLink);
			this.Controls.Add(this.progressBar);
			this.Controls.Add(this.labelStatus);
			this.Name = "Download";
			this.Load += new System.EventHandler(this.Download_Load);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
