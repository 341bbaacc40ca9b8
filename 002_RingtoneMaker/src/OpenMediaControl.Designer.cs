namespace RingtoneMaker {
    partial class OpenMediaControl {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent() {
            this.pictureBoxProgress = new System.Windows.Forms.PictureBox();
            this.panelProgress = new System.Windows.Forms.Panel();
            this.transparentLabel100 = new RingtoneMaker.Controls.TransparentLabel();
            this.transparentLabel0 = new RingtoneMaker.Controls.TransparentLabel();
            this.transparentLabelOpening = new RingtoneMaker.Controls.TransparentLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxProgress
            // 
            this.pictureBoxProgress.Image = rm_resources.progress_line;
            this.pictureBoxProgress.Location = new System.Drawing.Point(28, 83);
            this.pictureBoxProgress.Name = "pictureBoxProgress";
            this.pictureBoxProgress.Size = new System.Drawing.Size(247, 16);
            this.pictureBoxProgress.TabIndex = 2;
            this.pictureBoxProgress.TabStop = false;
            // 
            // panelProgress
            // 
            this.panelProgress.BackColor = System.Drawing.Color.White;
            this.panelProgress.Location = new System.Drawing.Point(28, 83);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(247, 16);
            this.panelProgress.TabIndex = 8;
            // 
            // transparentLabel100
            // 
            this.transparentLabel100.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.transparentLabel100.ForeColor = System.Drawing.Color.White;
            this.transparentLabel100.Location = new System.Drawing.Point(245, 106);
            this.transparentLabel100.Name = "transparentLabel100";
            this.transparentLabel100.Size = new System.Drawing.Size(35, 19);
            this.transparentLabel100.TabIndex = 7;
            this.transparentLabel100.Text = "100%";
            // 
            // transparentLabel0
            // 
            this.transparentLabel0.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.transparentLabel0.ForeColor = System.Drawing.Color.White;
            this.transparentLabel0.Location = new System.Drawing.Point(26, 106);
            this.transparentLabel0.Name = "transparentLabel0";
            this.transparentLabel0.Size = new System.Drawing.Size(24, 19);
            this.transparentLabel0.TabIndex = 6;
            this.transparentLabel0.Text = "0%";
            // 
            // transparentLabelOpening
            // 
            this.transparentLabelOpening.BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
            this.transparentLabelOpening.ForeColor = System.Drawing.Color.White;
            this.transparentLabelOpening.Location = new System.Drawing.Point(92, 61);
            this.transparentLabelOpening.Name = "transparentLabelOpening";
            this.transparentLabelOpening.Size = new System.Drawing.Size(128, 18);
            this.transparentLabelOpening.TabIndex = 3;
            this.transparentLabelOpening.Text = "Reading media file...";
            // 
            // OpenMediaControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = rm_resources.background_clear;
            this.Controls.Add(this.transparentLabel100);
            this.Controls.Add(this.transparentLabel0);
            this.Controls.Add(this.transparentLabelOpening);
            this.Controls.Add(this.pictureBoxProgress);
            this.Controls.Add(this.panelProgress);
            this.Name = "OpenMediaControl";
            this.Size = new System.Drawing.Size(300, 456);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProgress)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBoxProgress;
        private RingtoneMaker.Controls.TransparentLabel transparentLabelOpening;
        private RingtoneMaker.Controls.TransparentLabel transparentLabel100;
        private RingtoneMaker.Controls.TransparentLabel transparentLabel0;
        private System.Windows.Forms.Panel panelProgress;
    }
}
