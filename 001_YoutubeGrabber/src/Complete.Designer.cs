namespace YoutubeGrabber
{
	partial class Complete
	{
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.LinkLabel openLink;
		private System.Windows.Forms.PictureBox startNewPicture;
		private System.Windows.Forms.LinkLabel reasonsLink;
		private System.Windows.Forms.LinkLabel tellFriendsLink;
		private System.Windows.Forms.LinkLabel linkLabelEmailVideo;
		private System.Windows.Forms.PictureBox makeRingtonePicture;
		private System.Windows.Forms.PictureBox openVideoPicture;
		private System.Windows.Forms.LinkLabel buyLink;
		private ClipExtractor.Business.Controls.BlinkableLinkLabel enterCodeLinkLabel;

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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Complete));
			this.openLink = new System.Windows.Forms.LinkLabel();
			this.reasonsLink = new System.Windows.Forms.LinkLabel();
			this.tellFriendsLink = new System.Windows.Forms.LinkLabel();
			this.linkLabelEmailVideo = new System.Windows.Forms.LinkLabel();
			this.makeRingtonePicture = new System.Windows.Forms.PictureBox();
			this.startNewPicture = new System.Windows.Forms.PictureBox();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.openVideoPicture = new System.Windows.Forms.PictureBox();
			this.buyLink = new System.Windows.Forms.LinkLabel();
			this.enterCodeLinkLabel = new ClipExtractor.Business.Controls.BlinkableLinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.makeRingtonePicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.startNewPicture)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.openVideoPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// openLink
			// 
			resources.ApplyResources(this.openLink, "openLink");
			this.openLink.BackColor = System.Drawing.Color.Transparent;
			this.openLink.LinkColor = System.Drawing.Color.White;
			this.openLink.Name = "openLink";
			this.openLink.TabStop = true;
			this.openLink.VisitedLinkColor = System.Drawing.Color.White;
			this.openLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.openLink_LinkClicked);
			// 
			// reasonsLink
			// 
			resources.ApplyResources(this.reasonsLink, "reasonsLink");
			this.reasonsLink.BackColor = System.Drawing.Color.Transparent;
			this.reasonsLink.DisabledLinkColor = System.Drawing.Color.Gray;
			this.reasonsLink.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.reasonsLink.LinkColor = System.Drawing.Color.White;
			this.reasonsLink.Name = "reasonsLink";
			this.reasonsLink.TabStop = true;
			// 
			// tellFriendsLink
			// 
			resources.ApplyResources(this.tellFriendsLink, "tellFriendsLink");
			this.tellFriendsLink.BackColor = System.Drawing.Color.Transparent;
			this.tellFriendsLink.DisabledLinkColor = System.Drawing.Color.Gray;
			this.tellFriendsLink.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.tellFriendsLink.LinkColor = System.Drawing.Color.White;
			this.tellFriendsLink.Name = "tellFriendsLink";
			this.tellFriendsLink.TabStop = true;
			this.tellFriendsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.TellAFriendHandler);
			// 
			// linkLabelEmailVideo
			// 
			resources.ApplyResources(this.linkLabelEmailVideo, "linkLabelEmailVideo");
			this.linkLabelEmailVideo.LinkColor = System.Drawing.Color.White;
			this.linkLabelEmailVideo.Name = "linkLabelEmailVideo";
			this.linkLabelEmailVideo.TabStop = true;
			this.linkLabelEmailVideo.VisitedLinkColor = System.Drawing.Color.White;
			this.linkLabelEmailVideo.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EmailVideoClickHandler);
			// 
			// makeRingtonePicture
			// 
			resources.ApplyResources(this.makeRingtonePicture, "makeRingtonePicture");
			this.makeRingtonePicture.BackColor = System.Drawing.Color.Transparent;
			this.makeRingtonePicture.Cursor = System.Windows.Forms.Cursors.Hand;
			this.makeRingtonePicture.Image = global::YoutubeGrabber.Properties.Resources.make_ringtone1;
			this.makeRingtonePicture.Name = "makeRingtonePicture";
			this.makeRingtonePicture.TabStop = false;
			this.makeRingtonePicture.Click += new System.EventHandler(this.MakeRingtoneClickHandler);
			// 
			// startNewPicture
			// 
			resources.ApplyResources(this.startNewPicture, "startNewPicture");
			this.startNewPicture.BackColor = System.Drawing.Color.Transparent;
			this.startNewPicture.Cursor = System.Windows.Forms.Cursors.Hand;
			this.startNewPicture.Image = global::YoutubeGrabber.Properties.Resources.start_new_download;
			this.startNewPicture.Name = "startNewPicture";
			this.startNewPicture.TabStop = false;
			this.startNewPicture.Click += new System.EventHandler(this.startNewPicture_Click);
			// 
			// pictureBox2
			// 
			resources.ApplyResources(this.pictureBox2, "pictureBox2");
			this.pictureBox2.Image = global::YoutubeGrabber.Properties.Resources.completed;
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.TabStop = false;
			// 
			// openVideoPicture
			// 
			resources.ApplyResources(this.openVideoPicture, "openVideoPicture");
			this.openVideoPicture.BackColor = System.Drawing.Color.Transparent;
			this.openVideoPicture.Cursor = System.Windows.Forms.Cursors.Hand;
			this.openVideoPicture.Image = global::YoutubeGrabber.Properties.Resources.open_video;
			this.openVideoPicture.Name = "openVideoPicture";
			this.openVideoPicture.TabStop = false;
			this.openVideoPicture.Click += new System.EventHandler(this.openLink_LinkClicked);
			// 
			// buyLink
			// 
			resources.ApplyResources(this.buyLink, "buyLink");
			this.buyLink.BackColor = System.Drawing.Color.Transparent;
			this.buyLink.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buyLink.DisabledLinkColor = System.Drawing.Color.Gray;
			this.buyLink.ForeColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.buyLink.LinkColor = System.Drawing.Color.White;
			this.buyLink.Name = "buyLink";
			this.buyLink.TabStop = true;
			this.buyLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.BuyClickHandler);
			// 
			// enterCodeLinkLabel
			// 
			resources.ApplyResources(this.enterCodeLinkLabel, "enterCodeLinkLabel");
			this.enterCodeLinkLabel.ActiveLinkColor = System.Drawing.Color.FromArgb(255, 153, 30);
			this.enterCodeLinkLabel.LinkColor = System.Drawing.Color.FromArgb(255, 153, 30);
			this.enterCodeLinkLabel.Name = "enterCodeLinkLabel";
			this.enterCodeLinkLabel.TabStop = true;
			this.enterCodeLinkLabel.VisitedLinkColor = System.Drawing.Color.FromArgb(255, 153, 30);
			this.enterCodeLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.EnterCodeClickHandler);
			// 
			// Complete
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(0, 0, 64);
			this.Controls.Add(this.enterCodeLinkLabel);
			this.Controls.Add(this.buyLink);
			this.Controls.Add(this.openVideoPicture);
			this.Controls.Add(this.makeRingtonePicture);
			this.Controls.Add(this.linkLabelEmailVideo);
			this.Controls.Add(this.reasonsLink);
			this.Controls.Add(this.tellFriendsLink);
			this.Controls.Add(this.startNewPicture);
			this.Controls.Add(this.openLink);
			this.Controls.Add(this.pictureBox2);
			this.Name = "Complete";
			this.Load += new System.EventHandler(this.Complete_Load);
			((System.ComponentModel.ISupportInitialize)(this.makeRingtonePicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.startNewPicture)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.openVideoPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
