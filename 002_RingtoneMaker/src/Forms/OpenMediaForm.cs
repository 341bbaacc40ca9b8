/*
 * Shows a small progress dialog that reads a media file's audio info and, unless the audio is
 * already PCM, converts it to a temporary wave file. Load starts an FFMpegManager info query; its
 * completion handler stores the AudioInfo and calls DoOpenMedia, which either closes at once or
 * starts a second manager whose progress drives the bar width. Manager callbacks are marshalled
 * onto the UI thread with BeginInvoke. The form ends with DialogResult OK on success or Cancel
 * after an error message, and callers then read TempWaveFilename and CurentAudioInfo.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using RingtoneMaker.Tools;
using RingtoneMaker.Managers;
using RingtoneMaker.Data;

namespace RingtoneMaker.Forms
{
	/// <summary>
	/// Open media form
	/// </summary>
    public class OpenMediaForm : System.Windows.Forms.Form
    {
		#region Form controls
        private System.Windows.Forms.PictureBox pictureBoxProgress;
        private RingtoneMaker.Controls.TransparentLabel transparentLabelOpening;
        private RingtoneMaker.Controls.TransparentLabel transparentLabel100;
        private RingtoneMaker.Controls.TransparentLabel transparentLabel0;
        private System.Windows.Forms.Panel panelProgress;
		#endregion

        private string sourceFilename = null;

        /// <summary>
        /// Stays null when the source is already PCM, since DoOpenMedia assigns it only on the
        /// conversion path.
        /// </summary>
        private string tempWaveFilename;
		/// <summary>
		/// Wave filename (empty filename - source file is alredy
		/// in wave format)
		/// </summary>
		public string TempWaveFilename
		{
			get { return this.tempWaveFilename; }
			set { this.tempWaveFilename = value; }
		}

        private AudioInfo curentAudioInfo;
		/// <summary>
		/// Media file info (result of -i ffmpeg commend execution)
		/// </summary>
		public AudioInfo CurentAudioInfo
		{
			get { return this.curentAudioInfo; }
			set { this.curentAudioInfo = value; }
		}


		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="fileName">Filename of opening media file</param>
		public OpenMediaForm(string fileName)
        {
            InitializeComponent();
            // The bar starts empty; its width grows with conversion progress up to the 247-pixel
            // panel it sits over.
            pictureBoxProgress.Width = 0;
            sourceFilename = fileName;
        }

        private void OpenMediaForm_Load(object sender, EventArgs e)
        {
            // Work starts on Load rather than in the constructor, so the window handle exists when
            // callbacks call BeginInvoke on the form.
            DoGetInfo(sourceFilename);
        }

		/// <summary>
		/// Gets media file info
		/// </summary>
		/// <param name="fileName">Media file filename</param>
        private void DoGetInfo(string fileName)
        {
			FFMpegManager ffmpegManagerGetInfo = new FFMpegManager();
			ffmpegManagerGetInfo.AsyncTaskCompleate +=
				new FFMpegManager.AsyncTaskCompleateHandler(ffmpegManagerGetInfo_AsyncTaskCompleate);
			// The file name is wrapped in quotes so a path with spaces stays one argument.
			ffmpegManagerGetInfo.GetMediaInfoAsync("\"" + fileName + "\"");
        }

        private void ffmpegManagerGetInfo_AsyncTaskCompleate(object sender, bool success, object result)
        {
            // The manager may raise this from another thread; BeginInvoke re-enters this same
            // method on the UI thread, where the else branch runs.
            if (this.InvokeRequired)
                this.BeginInvoke(new TaskCompleateDelegate(ffmpegManagerGetInfo_AsyncTaskCompleate),
                    new object[] { sender, success, result });
            else
            {
                if (!success)       //an error occured
                {
                    ProcessError((string)result);
                }
                else
                {
                    curentAudioInfo = (AudioInfo)result;
                    DoOpenMedia(sourceFilename, curentAudioInfo);
                }
            }
        }

		/// <summary>
		/// Converts a media file into wave format
		/// </summary>
		/// <param name="fileName">Media filename</param>
		/// <param name="info">Media file info</param>
        private void DoOpenMedia(string fileName, AudioInfo info)
        {
            // A format name starting with "pcm" counts as wave already, so no temporary file is
            // made and the dialog closes with OK straight away.
            if (!info.FormatString.StartsWith("pcm"))     //if not wav file
            {
                FFMpegManager ffmpegManagerConvert = new FFMpegManager();
                ffmpegManagerConvert.ProgressChanged +=
                    new FFMpegManager.ProgressChangedHandler(ffmpegManagerConvert_ProgressChanged);
                ffmpegManagerConvert.AsyncTaskCompleate +=
                    new FFMpegManager.AsyncTaskCompleateHandler(ffmpegManagerConvert_AsyncTaskCompleate);

                // A fresh GUID in the name keeps each opened file's temporary wave separate; the
                // name is stored before conversion so the caller can find it afterwards.
                tempWaveFilename = FileTools.GetAppCommonFolder(true) + "\\~temp-" + Guid.NewGuid().ToString() + ".wav";

                // The conversion keeps the source sample rate and channel count, e.g. 44100 Hz
                // stereo gives " -ar 44100 -ac 2" between the quoted input and output names.
                ffmpegManagerConvert.ConvertAsync(
                    "-i \"" + fileName + "\"" +
                    string.Format(" -ar {0} -ac {1}", info.Frequency, info.Stereo ? "2" : "1")
                    + " \"" + tempWaveFilename + "\"");
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private void ffmpegManagerConvert_ProgressChanged(object sender, int percents,
            string[] args)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new ProgressChangedDelegate(ffmpegManagerConvert_ProgressChanged),
                    new object[] { sender, percents, args });
            else
            {
                // Multiplying before dividing keeps integer precision: 50 percent gives 247 * 50 /
                // 100 = 123 pixels, while dividing first would give 0 for anything under 100.
                pictureBoxProgress.Width =
                   247 * percents / 100;
            }
        }

        private delegate void ProgressChangedDelegate(object sender, int percents, string[] args);
        private delegate void TaskCompleateDelegate(object sender, bool success, object result);

        /// <summary>
        /// Shared failure path for both the info query and the conversion.
        /// </summary>
        private void ProcessError(string errorMessage)
        {
            MessageBox.Show(errorMessage, "Error opening media");
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void ffmpegManagerConvert_AsyncTaskCompleate(object sender, bool success, object result)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new TaskCompleateDelegate(ffmpegManagerConvert_AsyncTaskCompleate),
                    new object[] { sender, success, result });
            else
            {
                if (!success)       //an error occured
                {
                    ProcessError((string)result);
                }
                else
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }



		#region Window Form generated code

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

        private void InitializeComponent()
        {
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
            this.pictureBoxProgress.Image = global::RingtoneMaker.rm_resources.progress_line;
            this.pictureBoxProgress.Location = new System.Drawing.Point(20, 40);
            this.pictureBoxProgress.Name = "pictureBoxProgress";
            this.pictureBoxProgress.Size = new System.Drawing.Size(247, 16);
            this.pictureBoxProgress.TabIndex = 2;
            this.pictureBoxProgress.TabStop = false;
            // 
            // panelProgress
            // 
            this.panelProgress.BackColor = System.Drawing.Color.White;
            this.panelProgress.Location = new System.Drawing.Point(20, 40);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(247, 16);
            this.panelProgress.TabIndex = 8;
            // 
            // transparentLabel100
            // 
            this.transparentLabel100.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLabel100.ForeColor = System.Drawing.Color.White;
            this.transparentLabel100.Location = new System.Drawing.Point(237, 63);
            this.transparentLabel100.Name = "transparentLabel100";
            this.transparentLabel100.Size = new System.Drawing.Size(35, 19);
            this.transparentLabel100.TabIndex = 7;
            this.transparentLabel100.Text = "100%";
            // 
            // transparentLabel0
            // 
            this.transparentLabel0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLabel0.ForeColor = System.Drawing.Color.White;
            this.transparentLabel0.Location = new System.Drawing.Point(18, 63);
            this.transparentLabel0.Name = "transparentLabel0";
            this.transparentLabel0.Size = new System.Drawing.Size(24, 19);
            this.transparentLabel0.TabIndex = 6;
            this.transparentLabel0.Text = "0%";
            // 
            // transparentLabelOpening
            // 
            this.transparentLabelOpening.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLabelOpening.ForeColor = System.Drawing.Color.White;
            this.transparentLabelOpening.Location = new System.Drawing.Point(84, 18);
            this.transparentLabelOpening.Name = "transparentLabelOpening";
            this.transparentLabelOpening.Size = new System.Drawing.Size(128, 18);
            this.transparentLabelOpening.TabIndex = 3;
            this.transparentLabelOpening.Text = "Reading media file...";
            // 
            // OpenMediaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::RingtoneMaker.rm_resources.background_small;
            this.ClientSize = new System.Drawing.Size(284, 95);
            this.Controls.Add(this.transparentLabel100);
            this.Controls.Add(this.transparentLabel0);
            this.Controls.Add(this.transparentLabelOpening);
            this.Controls.Add(this.pictureBoxProgress);
            this.Controls.Add(this.panelProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "OpenMediaForm";
            this.Text = "Open media";
            this.Load += new System.EventHandler(this.OpenMediaForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProgress)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

    }
}
