using RingtoneMaker.Controls;
namespace RingtoneMaker
{
    partial class RingtoneMakerControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RingtoneMakerControl));
            this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
            this.saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.customTimePickerEnd = new RingtoneMaker.Controls.CustomTimePicker();
            this.customTimePickerStart = new RingtoneMaker.Controls.CustomTimePicker();
            this.customButtonStop = new RingtoneMaker.Controls.CustomButton();
            this.transparentLinkLabelStartTime = new RingtoneMaker.Controls.TransparentLinkLabel();
            this.transparentTrackBarVolume = new RingtoneMaker.Controls.TransparentTrackBar();
            this.transparentLinkLabelEndTime = new RingtoneMaker.Controls.TransparentLinkLabel();
            this.customButtonSaveAs = new RingtoneMaker.Controls.CustomButton();
            this.customButtonOpen = new RingtoneMaker.Controls.CustomButton();
            this.customProgressBarPosition = new RingtoneMaker.Controls.CustomProgressBar();
            this.customButtonPause = new RingtoneMaker.Controls.CustomButton();
            this.customButtonPlay = new RingtoneMaker.Controls.CustomButton();
            this.checkBoxRepeat = new RingtoneMaker.Controls.TransparentCheckBox();
            this.labelTitle = new RingtoneMaker.Controls.TransparentLabel();
            this.labelTotalTime = new RingtoneMaker.Controls.TransparentLabel();
            this.labelCurrentTime = new RingtoneMaker.Controls.TransparentLabel();
            ((System.ComponentModel.ISupportInitialize)(this.transparentTrackBarVolume)).BeginInit();
            this.SuspendLayout();
            // 
            // openFileDialog
            // 
            this.openFileDialog.Filter = "Media files (all types)|*.wav;*mp3;*.avi;*.wma;*.wmv;*.mp4;*.mpg;*.mpeg;*.flv;*.m4" +
                "r|All Files (*.*)|*.*";
            // 
            // saveFileDialog
            // 
            this.saveFileDialog.FileName = "my ringtone";
            this.saveFileDialog.Filter = "mp3|*.mp3|m4r (iPhone ringtone)|*.m4r|wav|*.wav";
            this.saveFileDialog.SupportMultiDottedExtensions = true;
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.Timer1Tick);
            // 
            // customTimePickerEnd
            // 
            this.customTimePickerEnd.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.customTimePickerEnd.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.customTimePickerEnd.Location = new System.Drawing.Point(152, 352);
            this.customTimePickerEnd.Name = "customTimePickerEnd";
            this.customTimePickerEnd.SecondsValue = 0;
            this.customTimePickerEnd.Size = new System.Drawing.Size(106, 23);
            this.customTimePickerEnd.TabIndex = 30;
            this.customTimePickerEnd.Text = "customTimePicker1";
            this.customTimePickerEnd.ValueChanged += new RingtoneMaker.Controls.CustomTimePicker.ValueChangeDelegate(this.CustomTimePickerEndValueChanged);
            // 
            // customTimePickerStart
            // 
            this.customTimePickerStart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.customTimePickerStart.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.customTimePickerStart.Location = new System.Drawing.Point(152, 323);
            this.customTimePickerStart.Name = "customTimePickerStart";
            this.customTimePickerStart.SecondsValue = 0;
            this.customTimePickerStart.Size = new System.Drawing.Size(106, 23);
            this.customTimePickerStart.TabIndex = 30;
            this.customTimePickerStart.Text = "customTimePicker1";
            this.customTimePickerStart.ValueChanged += new RingtoneMaker.Controls.CustomTimePicker.ValueChangeDelegate(this.CustomTimePickerStartValueChanged);
            // 
            // customButtonStop
            // 
            this.customButtonStop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.customButtonStop.ImageGray = global::RingtoneMaker.rm_resources.stop_button_gray;
            this.customButtonStop.ImageLight = global::RingtoneMaker.rm_resources.stop_button_light;
            this.customButtonStop.ImageNormal = global::RingtoneMaker.rm_resources.stop_button_normal;
            this.customButtonStop.Location = new System.Drawing.Point(64, 242);
            this.customButtonStop.Name = "customButtonStop";
            this.customButtonStop.Size = new System.Drawing.Size(41, 42);
            this.customButtonStop.TabIndex = 23;
            this.customButtonStop.Text = "Stop";
            this.customButtonStop.ToolTipString = "Stop";
            this.customButtonStop.Click += new System.EventHandler(this.ButtonStopClick);
            // 
            // transparentLinkLabelStartTime
            // 
            this.transparentLinkLabelStartTime.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.transparentLinkLabelStartTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLinkLabelStartTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.transparentLinkLabelStartTime.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.transparentLinkLabelStartTime.ForeColor = System.Drawing.Color.White;
            this.transparentLinkLabelStartTime.LinkColor = System.Drawing.Color.White;
            this.transparentLinkLabelStartTime.Location = new System.Drawing.Point(59, 323);
            this.transparentLinkLabelStartTime.Name = "transparentLinkLabelStartTime";
            this.transparentLinkLabelStartTime.Size = new System.Drawing.Size(75, 23);
            this.transparentLinkLabelStartTime.TabIndex = 28;
            this.transparentLinkLabelStartTime.Text = "Start Time:";
            this.transparentLinkLabelStartTime.Click += new System.EventHandler(this.TransparentLinkLabelStartTimeClick);
            // 
            // transparentTrackBarVolume
            // 
            this.transparentTrackBarVolume.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(91)))), ((int)(((byte)(97)))));
            this.transparentTrackBarVolume.Location = new System.Drawing.Point(16, 246);
            this.transparentTrackBarVolume.Maximum = 100;
            this.transparentTrackBarVolume.Name = "transparentTrackBarVolume";
            this.transparentTrackBarVolume.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.transparentTrackBarVolume.Size = new System.Drawing.Size(80, 100);
            this.transparentTrackBarVolume.TabIndex = 29;
            this.transparentTrackBarVolume.TickFrequency = 10;
            this.transparentTrackBarVolume.Value = 100;
            this.transparentTrackBarVolume.Visible = false;
            this.transparentTrackBarVolume.Scroll += new System.EventHandler(this.VolumeSliderScroll);
            // 
            // transparentLinkLabelEndTime
            // 
            this.transparentLinkLabelEndTime.ActiveLinkColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.transparentLinkLabelEndTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLinkLabelEndTime.Cursor = System.Windows.Forms.Cursors.Hand;
            this.transparentLinkLabelEndTime.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.transparentLinkLabelEndTime.ForeColor = System.Drawing.Color.White;
            this.transparentLinkLabelEndTime.LinkColor = System.Drawing.Color.White;
            this.transparentLinkLabelEndTime.Location = new System.Drawing.Point(59, 352);
            this.transparentLinkLabelEndTime.Name = "transparentLinkLabelEndTime";
            this.transparentLinkLabelEndTime.Size = new System.Drawing.Size(75, 23);
            this.transparentLinkLabelEndTime.TabIndex = 28;
            this.transparentLinkLabelEndTime.Text = "End Time:";
            this.transparentLinkLabelEndTime.Click += new System.EventHandler(this.TransparentLinkLabelEndTimeClick);
            // 
            // customButtonSaveAs
            // 
            this.customButtonSaveAs.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.customButtonSaveAs.ImageGray = global::RingtoneMaker.rm_resources.save_button_gray;
            this.customButtonSaveAs.ImageLight = global::RingtoneMaker.rm_resources.save_button_light;
            this.customButtonSaveAs.ImageNormal = global::RingtoneMaker.rm_resources.save_button_normal;
            this.customButtonSaveAs.Location = new System.Drawing.Point(194, 401);
            this.customButtonSaveAs.Name = "customButtonSaveAs";
            this.customButtonSaveAs.Size = new System.Drawing.Size(81, 35);
            this.customButtonSaveAs.TabIndex = 26;
            this.customButtonSaveAs.Text = "customButton2";
            this.customButtonSaveAs.ToolTipString = null;
            this.customButtonSaveAs.Click += new System.EventHandler(this.ButtonSaveClick);
            // 
            // customButtonOpen
            // 
            this.customButtonOpen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.customButtonOpen.ImageGray = global::RingtoneMaker.rm_resources.open_button_gray;
            this.customButtonOpen.ImageLight = global::RingtoneMaker.rm_resources.open_button_light;
            this.customButtonOpen.ImageNormal = global::RingtoneMaker.rm_resources.open_button_normal;
            this.customButtonOpen.Location = new System.Drawing.Point(19, 403);
            this.customButtonOpen.Name = "customButtonOpen";
            this.customButtonOpen.Size = new System.Drawing.Size(81, 35);
            this.customButtonOpen.TabIndex = 25;
            this.customButtonOpen.Text = "customButton1";
            this.customButtonOpen.ToolTipString = null;
            this.customButtonOpen.Click += new System.EventHandler(this.ButtonOpenClick);
            // 
            // customProgressBarPosition
            // 
            this.customProgressBarPosition.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("customProgressBarPosition.BackgroundImage")));
            this.customProgressBarPosition.CurrentPosition = 0;
            this.customProgressBarPosition.EndPosition = 0;
            this.customProgressBarPosition.Location = new System.Drawing.Point(11, 189);
            this.customProgressBarPosition.MaxPosition = 0;
            this.customProgressBarPosition.Name = "customProgressBarPosition";
            this.customProgressBarPosition.Size = new System.Drawing.Size(275, 24);
            this.customProgressBarPosition.StartPosition = 0;
            this.customProgressBarPosition.TabIndex = 24;
            this.customProgressBarPosition.Text = "customProgressBar1";
            this.customProgressBarPosition.EndSelectorMouseUp += new RingtoneMaker.Controls.CustomProgressBar.SelectorMouseUpDelegate(this.CustomProgressBarPositionEndSelectorMouseUp);
            this.customProgressBarPosition.CurrentPositionChanging += new RingtoneMaker.Controls.CustomProgressBar.CurrentPositionChangingDelegate(this.CustomProgressBarPositionCurrentPositionChanging);
            this.customProgressBarPosition.EndValueChanged += new RingtoneMaker.Controls.CustomProgressBar.ValueChangeDelegate(this.CustomProgressBarPositionEndValueChanged);
            this.customProgressBarPosition.StartValueChanged += new RingtoneMaker.Controls.CustomProgressBar.ValueChangeDelegate(this.CustomProgressBarPositionStartValueChanged);
            this.customProgressBarPosition.StartSelectorMouseUp += new RingtoneMaker.Controls.CustomProgressBar.SelectorMouseUpDelegate(this.CustomProgressBarPositionStartSelectorMouseUp);
            // 
            // customButtonPause
            // 
            this.customButtonPause.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.customButtonPause.ImageGray = global::RingtoneMaker.rm_resources.pause_button_gray;
            this.customButtonPause.ImageLight = global::RingtoneMaker.rm_resources.pause_button_light;
            this.customButtonPause.ImageNormal = global::RingtoneMaker.rm_resources.pause_button_normal;
            this.customButtonPause.Location = new System.Drawing.Point(191, 242);
            this.customButtonPause.Name = "customButtonPause";
            this.customButtonPause.Size = new System.Drawing.Size(41, 42);
            this.customButtonPause.TabIndex = 23;
            this.customButtonPause.Text = "Pause";
            this.customButtonPause.ToolTipString = "Pause";
            this.customButtonPause.Click += new System.EventHandler(this.ButtonPauseClick1);
            // 
            // customButtonPlay
            // 
            this.customButtonPlay.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.customButtonPlay.ImageGray = global::RingtoneMaker.rm_resources.play_button_gray;
            this.customButtonPlay.ImageLight = global::RingtoneMaker.rm_resources.play_button_light;
            this.customButtonPlay.ImageNormal = global::RingtoneMaker.rm_resources.play_button_normal;
            this.customButtonPlay.Location = new System.Drawing.Point(118, 229);
            this.customButtonPlay.Name = "customButtonPlay";
            this.customButtonPlay.Size = new System.Drawing.Size(64, 66);
            this.customButtonPlay.TabIndex = 22;
            this.customButtonPlay.Text = "Play";
            this.customButtonPlay.ToolTipString = "Play";
            this.customButtonPlay.Click += new System.EventHandler(this.ButtonPlayClick);
            // 
            // checkBoxRepeat
            // 
            this.checkBoxRepeat.AutoSize = true;
            this.checkBoxRepeat.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.checkBoxRepeat.Checked = true;
            this.checkBoxRepeat.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBoxRepeat.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.checkBoxRepeat.ForeColor = System.Drawing.Color.White;
            this.checkBoxRepeat.Location = new System.Drawing.Point(16, 224);
            this.checkBoxRepeat.Name = "checkBoxRepeat";
            this.checkBoxRepeat.Size = new System.Drawing.Size(66, 17);
            this.checkBoxRepeat.TabIndex = 21;
            this.checkBoxRepeat.Text = "Repeat";
            this.checkBoxRepeat.UseVisualStyleBackColor = true;
            // 
            // labelTitle
            // 
            this.labelTitle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTitle.ForeColor = System.Drawing.Color.White;
            this.labelTitle.Location = new System.Drawing.Point(58, 37);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.Size = new System.Drawing.Size(211, 23);
            this.labelTitle.TabIndex = 18;
            // 
            // labelTotalTime
            // 
            this.labelTotalTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelTotalTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelTotalTime.ForeColor = System.Drawing.Color.White;
            this.labelTotalTime.Location = new System.Drawing.Point(58, 71);
            this.labelTotalTime.Name = "labelTotalTime";
            this.labelTotalTime.Size = new System.Drawing.Size(66, 23);
            this.labelTotalTime.TabIndex = 18;
            this.labelTotalTime.Text = "00:00";
            // 
            // labelCurrentTime
            // 
            this.labelCurrentTime.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.labelCurrentTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 60F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelCurrentTime.ForeColor = System.Drawing.Color.White;
            this.labelCurrentTime.Location = new System.Drawing.Point(49, 92);
            this.labelCurrentTime.Name = "labelCurrentTime";
            this.labelCurrentTime.Size = new System.Drawing.Size(216, 83);
            this.labelCurrentTime.TabIndex = 18;
            this.labelCurrentTime.Text = "00:00";
            // 
            // RingtoneMakerControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.Controls.Add(this.customTimePickerEnd);
            this.Controls.Add(this.customTimePickerStart);
            this.Controls.Add(this.customButtonStop);
            this.Controls.Add(this.transparentLinkLabelStartTime);
            this.Controls.Add(this.transparentTrackBarVolume);
            this.Controls.Add(this.transparentLinkLabelEndTime);
            this.Controls.Add(this.customButtonSaveAs);
            this.Controls.Add(this.customButtonOpen);
            this.Controls.Add(this.customProgressBarPosition);
            this.Controls.Add(this.customButtonPause);
            this.Controls.Add(this.customButtonPlay);
            this.Controls.Add(this.checkBoxRepeat);
            this.Controls.Add(this.labelTitle);
            this.Controls.Add(this.labelTotalTime);
            this.Controls.Add(this.labelCurrentTime);
            this.Name = "RingtoneMakerControl";
            this.Size = new System.Drawing.Size(300, 468);
            ((System.ComponentModel.ISupportInitialize)(this.transparentTrackBarVolume)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelPlayTime;
        private System.Windows.Forms.Label labelPlayEnd;
        private System.Windows.Forms.Label labelPlayStart;
        private System.Windows.Forms.OpenFileDialog openFileDialog;
        private System.Windows.Forms.SaveFileDialog saveFileDialog;
        private TransparentLabel labelCurrentTime;
        private TransparentLabel labelTotalTime;
        private System.Windows.Forms.Timer timer1;
        private TransparentCheckBox checkBoxRepeat;
        private CustomButton customButtonPlay;
        private CustomButton customButtonStop;
        private CustomButton customButtonPause;
        private TransparentLabel labelTitle;
        private CustomProgressBar customProgressBarPosition;
        private CustomButton customButtonOpen;
        private CustomButton customButtonSaveAs;
        private TransparentLinkLabel transparentLinkLabelStartTime;
        private TransparentLinkLabel transparentLinkLabelEndTime;
        private TransparentTrackBar transparentTrackBarVolume;
        private CustomTimePicker customTimePickerStart;
        private CustomTimePicker customTimePickerEnd;
    }
}
