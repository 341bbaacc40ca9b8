/*
 * Cuts a section out of a wave file and writes it to the output file through an FFMpegManager
 * conversion, showing progress meanwhile. The constructor only stores the parameters, so DoLoad
 * must be called to start the work. DoSaveMedia builds ffmpeg-style arguments chosen by the output
 * extension. The two handlers move themselves onto the control's UI thread before touching
 * controls. When the conversion ends, DialogResult is set and DialogFinished is raised so the host
 * can read the outcome.
 */
using System;
using System.Windows.Forms;
using RingtoneMaker.Managers;	
using RingtoneMaker.Data;
using RingtoneMaker.Tools;

namespace RingtoneMaker
{
    public partial class SaveMediaControl : UserControl
    {
        string waveFilename = null;
        string outputFilename = null;
        AudioInfo sourceMediaFormat = null;
        int startTime = 0;
        int duration = 0;

        public SaveMediaControl(string waveFilename, string outputFilename, AudioInfo sourceMediaFormat, 
            int startTime, int duration)
        {
            InitializeComponent();
            // The bar starts empty; the progress handler widens it up to the 247 pixels set in the
            // designer.
            this.pictureBoxProgress.Width = 0;

            this.waveFilename = waveFilename;
            this.outputFilename = outputFilename;
            this.sourceMediaFormat = sourceMediaFormat;
            this.startTime = startTime;
            this.duration = duration;
            
        }

        public void DoLoad()
        {
            DoSaveMedia(this.waveFilename, this.outputFilename, this.sourceMediaFormat, this.startTime, this.duration);
        }

        private void DoSaveMedia(string waveFilename, string outputFilename, AudioInfo sourceMediaFormat, int startTime, int duration)
        {
            FFMpegManager ffmpegManagerConvert = new FFMpegManager();
            ffmpegManagerConvert.ProgressChanged += new FFMpegManager.ProgressChangedHandler(ffmpegManagerConvert_ProgressChanged);
            ffmpegManagerConvert.AsyncTaskCompleate += new FFMpegManager.AsyncTaskCompleateHandler(ffmpegManagerConvert_AsyncTaskCompleate);
            ParsedFilename parsedOutput = StringTools.ParseFilename(outputFilename);
            string invokeArgs;
            if (parsedOutput.Extension.ToLower() == "m4r")
            {
                // Output with the m4r extension is capped at 40 seconds of audio, and the capped
                // value also feeds CustomDuration below; a request of 55 becomes 40 and
                // CustomDuration 4000.
                if (duration > 40) duration = 40;

                // Argument slot {4} is not used, so String.Empty only keeps the later indices in
                // place; bitrate is fixed at 128k, and -ac gets 2 for stereo sources or 1
                // otherwise.
                invokeArgs = String.Format("-i \"{0}\" -ss {2} -t {3} -y -ab 128k -ar {5} -ac {6} -f mp4 -acodec aac -strict experimental \"{1}\"",
                        waveFilename, outputFilename, startTime, duration, String.Empty, sourceMediaFormat.Frequency,
                        (sourceMediaFormat.Stereo ? "2" : "1"));
                
            }
            else
            {
                // A result of 0 means no -ab option is passed, leaving the bitrate to the
                // converter.
                int targetBitrate = ConvertationTools.CalculateAudioBitrate(sourceMediaFormat, parsedOutput.Extension);
                if (targetBitrate != 0)
                {
                    invokeArgs = String.Format("-i \"{0}\" -ss {2} -t {3} -y -ab {4} -ar {5} -ac {6} \"{1}\"",
                        waveFilename, outputFilename, startTime, duration, targetBitrate + "k", sourceMediaFormat.Frequency, 
                        (sourceMediaFormat.Stereo ? "2" : "1"));
                }
                else
                {
                    invokeArgs = String.Format("-i \"{0}\" -ss {2} -t {3} -y -ar {5} -ac {6} \"{1}\"",
                        waveFilename, outputFilename, startTime, duration, String.Empty, sourceMediaFormat.Frequency,
                        (sourceMediaFormat.Stereo ? "2" : "1"));
                }
            }

            // The value passed is the possibly capped duration times 100, e.g. 30 gives 3000.
            ffmpegManagerConvert.CustomDuration = duration*100; 

            ffmpegManagerConvert.ConvertAsync(invokeArgs);
        }

        private delegate void TaskCompleateDelegate(object sender, bool success, object result);
        void ffmpegManagerConvert_AsyncTaskCompleate(object sender, bool success, object result)
        {
            if (this.InvokeRequired)
            {
                // Re-posts the same call to the UI thread and returns; on that second run
                // InvokeRequired is false, so the body below runs there.
                this.BeginInvoke(new TaskCompleateDelegate(ffmpegManagerConvert_AsyncTaskCompleate), sender, success, result);
                return;
            }

            // On failure the result is expected to be the error text; on success it is ignored.
            if (!success)
                ProcessError((string)result);
            else
            {
                DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        private delegate void ProgressChangedDelegate(object sender, int percents, string[] args);
        void ffmpegManagerConvert_ProgressChanged(object sender, int percents, string[] args)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new ProgressChangedDelegate(ffmpegManagerConvert_ProgressChanged), sender, percents, args);
                return;
            }
            // Multiplying before dividing keeps integer precision: 50 percent gives 247 * 50 / 100
            // = 123 pixels.
            this.pictureBoxProgress.Width = 247 * (percents) / 100;
        }

        private void ProcessError(string errorMessage)
        {
            MessageBox.Show(errorMessage, "Error opening media");
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        public delegate void DialogFinishedDelegate(object sender, EventArgs args);
        public event DialogFinishedDelegate DialogFinished;

        /// <summary>
        /// Does not close a window; it raises DialogFinished, and DialogResult is always set just
        /// before, so handlers can read it.
        /// </summary>
        private void Close()
        {
            if (DialogFinished != null)
                DialogFinished(this, new EventArgs());
        }

        private DialogResult dialogResult;
        public DialogResult DialogResult
        {
            get { return dialogResult; }
            set { dialogResult = value; }
        }
    }
}
