/*
 * Opens a media file for editing: it probes the file with ffmpeg and, unless the file is already a
 * PCM .wav, converts it to a temporary wave file while drawing a progress bar. DoLoad starts the
 * info request, whose completion handler stores the AudioInfo and calls DoOpenMedia; the
 * conversion then reports through its own progress and completion handlers. FFMpegManager events
 * can arrive off the UI thread, so each handler re-posts itself with BeginInvoke before touching
 * controls or state. Every path sets DialogResult and then calls Close, which raises
 * DialogFinished. The subscriber can then read DialogResult, CurentAudioInfo and TempWaveFilename.
 */
using System;
using System.Windows.Forms;
using RingtoneMaker.Controls;
using RingtoneMaker.Data;
using RingtoneMaker.Managers;
using RingtoneMaker.Tools;

namespace RingtoneMaker {
    public partial class OpenMediaControl : UserControl {

        #region Private Declarations

        /// <summary>
        /// Path of the converted wave file; left unset when the source file is used directly.
        /// </summary>
        private string tempWaveFilename;
        private AudioInfo curentAudioInfo;
        /// <summary>
        /// OK after a usable file, Cancel after any error; set before DialogFinished is raised.
        /// </summary>
        private DialogResult dialogResult;

        #endregion

        #region Public Methods and Properties

        public delegate void DialogFinishedDelegate(object sender, EventArgs args);
        public event DialogFinishedDelegate DialogFinished;

        public DialogResult DialogResult {
            get { return dialogResult; }
            set { dialogResult = value; }
        }

        public AudioInfo CurentAudioInfo {
            get { return curentAudioInfo; }
            set { curentAudioInfo = value; }
        }

        public string TempWaveFilename {
            get { return tempWaveFilename; }
            set { tempWaveFilename = value; }
        }

        public OpenMediaControl(string fileName) {
            InitializeComponent();
            // The bar's width shows progress, from 0 up to the designer's full width of 247 px.
            pictureBoxProgress.Width = 0;

            sourceFilename = fileName;
        }

        /// <summary>
        /// Call only after subscribing to DialogFinished, since any path from here ends by raising
        /// it.
        /// </summary>
        public void DoLoad() {
            DoGetInfo(sourceFilename);
        }

        private void DoGetInfo(string fileName) {
            FFMpegManager ffmpegManagerGetInfo = new FFMpegManager();
            ffmpegManagerGetInfo.AsyncTaskCompleate += new FFMpegManager.AsyncTaskCompleateHandler(ffmpegManagerGetInfo_AsyncTaskCompleate);
            // The quotes keep a path with spaces as one ffmpeg argument.
            ffmpegManagerGetInfo.GetMediaInfoAsync("\"" + fileName + "\"");
        }

        delegate void TaskCompleateDelegate(object sender, bool success, Object result);
        private void ffmpegManagerGetInfo_AsyncTaskCompleate(object sender, bool success, Object result) {
            if(this.InvokeRequired) {
                this.BeginInvoke(new TaskCompleateDelegate(ffmpegManagerGetInfo_AsyncTaskCompleate), new object[] { sender, success, result });
            } else {
                if(!success) {
                    ProcessError((string)result);
                } else {
                    curentAudioInfo = (AudioInfo)result;
                    DoOpenMedia(sourceFilename, curentAudioInfo);
                }
            }
        }

        private void DoOpenMedia(string fileName, AudioInfo info) {
            // Conversion is skipped only if the codec name starts with "pcm" and the name ends
            // with ".wav", matched case-sensitively: "pcm_s16le" in "a.wav" is used as is, but in
            // "a.WAV" it is converted.
            if(!((info.FormatString.StartsWith("pcm")) && (fileName.EndsWith(".wav")))) {
                FFMpegManager ffmpegManagerConvert = new FFMpegManager();
                ffmpegManagerConvert.ProgressChanged += new FFMpegManager.ProgressChangedHandler(ffmpegManagerConvert_ProgressChanged);
                ffmpegManagerConvert.AsyncTaskCompleate += new FFMpegManager.AsyncTaskCompleateHandler(ffmpegManagerConvert_AsyncTaskCompleate);
                // A new GUID in each name keeps temporary files from colliding.
                tempWaveFilename = FileTools.GetAppCommonFolder(true) + "\\~temp-" + Guid.NewGuid().ToString() + ".wav";
                // Keeps the source's sample rate and channel count: a 44100 Hz stereo file gives "
                // -ar 44100 -ac 2".
                ffmpegManagerConvert.ConvertAsync("-i \"" + fileName + "\"" +
                        String.Format(" -ar {0} -ac {1}", info.Frequency, info.Stereo ? "2" : "1") +
                        " \"" + tempWaveFilename + "\"");

            } else {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        delegate void ProgressChangedDelegate(object sender, int percents, string[] args);
        private void ffmpegManagerConvert_ProgressChanged(object sender, int percents, string[] args) {
            if(this.InvokeRequired) {
                this.BeginInvoke(new ProgressChangedDelegate(ffmpegManagerConvert_ProgressChanged), new object[] { sender, percents, args });
            } else { 
                // Scales percent to the 247 px bar: 40 percent gives 247*40/100 = 98 px.
                pictureBoxProgress.Width = (247 * percents) / 100;
            }
        }

        private void ProcessError(string errorMessage) {
            MessageBox.Show(errorMessage, "Error opening media");
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Same UI-thread re-posting as the info handler, reusing its delegate type.
        /// </summary>
        private void ffmpegManagerConvert_AsyncTaskCompleate(object sender, bool success, Object result) {
            if(this.InvokeRequired) {
                this.BeginInvoke(new TaskCompleateDelegate(ffmpegManagerConvert_AsyncTaskCompleate), new object[] { sender, success, result });
            } else {
                if(!success) { 
                    // A failure result is always a string on this path. A success result is
                    // the summary's args and is not read.
                    ProcessError((string)result);
                } else {
                    DialogResult = DialogResult.OK;
                    Close();
                }
            }
        }

        /// <summary>
        /// Only raises DialogFinished; it neither hides nor disposes the control, which is left to
        /// the subscriber.
        /// </summary>
        private void Close() {
            if(DialogFinished != null) { 
                DialogFinished(this, new EventArgs());
            }
        }
        #endregion

        #region OpenDialog Functional

        /// <summary>
        /// Set only by the constructor; read by DoLoad and by the info completion handler.
        /// </summary>
        private string sourceFilename = null;

        #endregion 
    }
}
