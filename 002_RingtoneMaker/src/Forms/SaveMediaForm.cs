/*
 * Shows a progress dialog while FFMpegManager cuts a section out of a wave file and encodes it
 * into the output file. The constructor only stores its arguments; Load builds the command from
 * the source audio's sample rate and channel count plus a bitrate chosen from the output
 * extension, then starts the conversion. Progress and completion callbacks are marshalled to the
 * UI thread with BeginInvoke, and the form closes with DialogResult OK on success or Cancel after
 * showing the error.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using RingtoneMaker.Managers;
using RingtoneMaker.Tools;
using RingtoneMaker.Data;

namespace RingtoneMaker.Forms
{
	/// <summary>
	/// Save media form
	/// </summary>
    public class SaveMediaForm : System.Windows.Forms.Form
    {
		#region Form controls
        private System.Windows.Forms.PictureBox pictureBoxProgress;
        private Controls.TransparentLabel transparentLabelSaving;
        private System.Windows.Forms.Panel panelProgress;
        private RingtoneMaker.Controls.TransparentLabel transparentLabel0;
        private RingtoneMaker.Controls.TransparentLabel transparentLabel100;
		#endregion

        private string waveFilename = null;
        private string outputFilename = null;
        private AudioInfo sourceMediaFormat = null;
        private int startTime;
        /// <summary>
        /// startTime and duration are passed straight to ffmpeg's -ss and -t, which read plain
        /// numbers as seconds.
        /// </summary>
        private int duration;

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="waveFilename">Wave file</param>
		/// <param name="outputFilename">Output file name</param>
		/// <param name="sourceMediaFormat">Media file info</param>
		/// <param name="startTime">Start time of output file in wave file</param>
		/// <param name="duration">Duration of output file</param>
        public SaveMediaForm(string waveFilename, string outputFilename, AudioInfo sourceMediaFormat, int startTime, int duration)
        {
            InitializeComponent();
            // The bar starts empty and widens with progress.
            pictureBoxProgress.Width = 0;
            this.waveFilename = waveFilename;
            this.outputFilename = outputFilename;
            this.sourceMediaFormat = sourceMediaFormat;
            this.startTime = startTime;
            this.duration = duration;
        }

        private void SaveMediaForm_Load(object sender, EventArgs e)
        {
            DoSaveMedia(waveFilename, outputFilename, sourceMediaFormat, startTime, duration);
        }

        private void DoSaveMedia(string waveFilename, string outputFilename, AudioInfo sourceMediaFormat, int startTime, int duration)
        {
            FFMpegManager ffmpegManagerConvert = new FFMpegManager();
            ffmpegManagerConvert.ProgressChanged +=
                new FFMpegManager.ProgressChangedHandler(ffmpegManagerConvert_ProgressChanged);
            ffmpegManagerConvert.AsyncTaskCompleate +=
                new FFMpegManager.AsyncTaskCompleateHandler(ffmpegManagerConvert_AsyncTaskCompleate);
            // The manager gets the duration scaled by 100, e.g. a 30-second cut sets
            // CustomDuration to 3000.
            ffmpegManagerConvert.CustomDuration = this.duration * 100;

            // Only the extension of the parsed output name feeds the bitrate choice.
            ParsedFilename pfn = StringTools.ParseFilename(outputFilename);
            int bitrate = ConvertationTools.CalculateAudioBitrate(sourceMediaFormat, pfn.Extension);
            string command = "";

            // A bitrate of 0 leaves out the -ab option entirely, so no bitrate is forced;
            // otherwise e.g. 128 becomes "-ab 128k".
            if (bitrate != 0)
            {
                // -ss and -t trim the cut, -y overwrites an existing output file, and -ar/-ac keep
                // the source sample rate and channels. Example: start 10, duration 30, 44100 Hz
                // mono gives "-ss 10 -t 30 -y ... -ar 44100 -ac 1".
                command=string.Format("-i \"{0}\" -ss {2} -t {3} -y -ab {4} -ar {5} -ac {6} \"{1}\"", waveFilename, outputFilename, startTime, duration, bitrate.ToString() + "k", sourceMediaFormat.Frequency, sourceMediaFormat.Stereo? "2":"1");
            }
            else
            {
                // Same command without -ab; the {4} slot is not referenced, so the empty string
                // passed for it is ignored.
                command = string.Format("-i \"{0}\" -ss {2} -t {3} -y -ar {5} -ac {6} \"{1}\"", waveFilename, outputFilename, startTime, duration, "", sourceMediaFormat.Frequency, sourceMediaFormat.Stereo ? "2" : "1");
            }
            ffmpegManagerConvert.ConvertAsync(command);
        }

        private void ffmpegManagerConvert_AsyncTaskCompleate(object sender, bool success, object result)
        {
            // Callbacks may come from a worker thread; BeginInvoke re-runs this method on the UI
            // thread, so the form is closed on the thread that owns it.
            if (this.InvokeRequired)
                this.BeginInvoke(new TaskCompleateDelegate(ffmpegManagerConvert_AsyncTaskCompleate),
                    new object[] { sender, success, result });
            else
            {
                if (!success)       //an error occured
                {
                    // On failure the result holds the error message.
                    ProcessError((string)result);
                }
                else
                {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

		// delegates are used to interact (through Invoke)
		// between main application thread and
		// worker threads
        private delegate void ProgressChangedDelegate(object sender, int percents, string[] args);
        private delegate void TaskCompleateDelegate(object sender, bool success, object result);

        private void ffmpegManagerConvert_ProgressChanged(object sender, int percents,
            string[] args)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new ProgressChangedDelegate(ffmpegManagerConvert_ProgressChanged),
                    new object[] { sender, percents, args });
            else
            {
			    // Integer math against the 247-pixel bar width: 75 percent gives 18525 / 100 = 185
			    // pixels.
			    pictureBoxProgress.Width =
			       247 * percents / 100;
            }
        }

        private void ProcessError(string errorMessage)
        {
            MessageBox.Show(errorMessage, "Error opening media");
            DialogResult = DialogResult.Cancel;
            Close();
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
            this.transparentLabelSaving = new RingtoneMaker.Controls.TransparentLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProgress)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxProgress
            // 
            this.pictureBoxProgress.Image = global::RingtoneMaker.rm_resources.progress_line;
            this.pictureBoxProgress.Location = new System.Drawing.Point(20, 40);
            this.pictureBoxProgress.Name = "pictureBoxProgress";
            this.pictureBoxProgress.Size = new System.Drawing.Size(247, 16);
            this.pictureBoxProgress.TabIndex = 4;
            this.pictureBoxProgress.TabStop = false;
            // 
            // panelProgress
            // 
            this.panelProgress.BackColor = System.Drawing.Color.White;
            this.panelProgress.Location = new System.Drawing.Point(20, 40);
            this.panelProgress.Name = "panelProgress";
            this.panelProgress.Size = new System.Drawing.Size(247, 16);
            this.panelProgress.TabIndex = 6;
            // 
            // transparentLabel100
            // 
            this.transparentLabel100.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLabel100.ForeColor = System.Drawing.Color.White;
            this.transparentLabel100.Location = new System.Drawing.Point(237, 63);
            this.transparentLabel100.Name = "transparentLabel100";
            this.transparentLabel100.Size = new System.Drawing.Size(35, 19);
            this.transparentLabel100.TabIndex = 5;
            this.transparentLabel100.Text = "100%";
            // 
            // transparentLabel0
            // 
            this.transparentLabel0.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLabel0.ForeColor = System.Drawing.Color.White;
            this.transparentLabel0.Location = new System.Drawing.Point(18, 63);
            this.transparentLabel0.Name = "transparentLabel0";
            this.transparentLabel0.Size = new System.Drawing.Size(24, 19);
            this.transparentLabel0.TabIndex = 5;
            this.transparentLabel0.Text = "0%";
            // 
            // transparentLabelSaving
            // 
            this.transparentLabelSaving.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.transparentLabelSaving.ForeColor = System.Drawing.Color.White;
            this.transparentLabelSaving.Location = new System.Drawing.Point(84, 18);
            this.transparentLabelSaving.Name = "transparentLabelSaving";
            this.transparentLabelSaving.Size = new System.Drawing.Size(116, 19);
            this.transparentLabelSaving.TabIndex = 5;
            this.transparentLabelSaving.Text = "Writing media file...";
            // 
            // SaveMediaForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::RingtoneMaker.rm_resources.background_small;
            this.ClientSize = new System.Drawing.Size(284, 95);
            this.Controls.Add(this.transparentLabel100);
            this.Controls.Add(this.transparentLabel0);
            this.Controls.Add(this.transparentLabelSaving);
            this.Controls.Add(this.pictureBoxProgress);
            this.Controls.Add(this.panelProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Name = "SaveMediaForm";
            this.Text = "Save media";
            this.Load += new System.EventHandler(this.SaveMediaForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProgress)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

    }
}
