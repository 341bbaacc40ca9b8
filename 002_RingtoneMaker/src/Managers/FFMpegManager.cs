/*
 * Runs one ffmpeg command at a time through FFMpegShell and turns the shell's parsed output
 * messages into a single completion event, plus progress events during a conversion.
 * GetMediaInfoAsync and ConvertAsync set the mode, then RunTaskAsync creates a fresh shell,
 * subscribes to its messages and starts it, while the running flag refuses a second start. The
 * message handler keeps the AudioInfo parsed from a Duration message in currentAudioInfo. An info
 * request then fills it from the Audio message, and a conversion uses its duration as the 100%
 * mark for progress. On a terminal message the shell is cancelled, AsyncTaskCompleate is raised
 * with a success flag and a result or error string, and the mode returns to Undefined.
 */
using System;
using System.Text;
using RingtoneMaker.Tools;
using RingtoneMaker.Data;

namespace RingtoneMaker.Managers {
    public class FFMpegManager {
        #region Private Declarations

        /// <summary>
        /// Replaced by RunTaskAsync for every task; the handler and DoCancel act on whichever shell
        /// is current.
        /// </summary>
        private FFMpegShell FFMpegShell;
        /// <summary>
        /// Chooses which message finishes a task: GetInfo finishes on Audio, Convertation on
        /// ConvertationDone.
        /// </summary>
        private enum CurrentMode { Undefined, Convertation, GetInfo } 
        private CurrentMode currentMode = CurrentMode.Undefined;
        private bool running = false;
        /// <summary>
        /// Assigned by each Duration message and read later for the info result and for progress;
        /// nothing here clears it when a task ends.
        /// </summary>
        private AudioInfo currentAudioInfo = null;
        /// <summary>
        /// When set, it replaces the parsed file duration as the 100% mark for progress.
        /// </summary>
        private int? customDuration = null;
        /// <summary>
        /// Once true, the message handler returns at once for the rest of this instance's life.
        /// </summary>
        private bool cancelled = false;
        /// <summary>
        /// Set when the shell reports LameError, or from outside; while true, AudioEncodingFailed
        /// during a conversion counts as success.
        /// </summary>
        private bool lameError = false;

        #endregion

        #region Events
        /// <summary>
        /// Raised when a task ends: result is the AudioInfo on info success, the message args on
        /// conversion success, or an error string on failure.
        /// </summary>
        public delegate void AsyncTaskCompleateHandler(object sender,
                                bool success, Object result);
        public event AsyncTaskCompleateHandler AsyncTaskCompleate;

        public delegate void ProgressChangedHandler(object sender,
                                                   int percents, string[] args);
        public event ProgressChangedHandler ProgressChanged;

        #endregion

        /// <summary>
        /// The flag is set before the shell is stopped, so any message still delivered is dropped
        /// by the handler.
        /// </summary>
        public void CancelAsync() {
            cancelled = true;
            DoCancel();
        }
        /// <summary>
        /// Stops the shell only while a task is running, then clears running so a new task may
        /// start.
        /// </summary>
        private void DoCancel() {
            if((running) && (FFMpegShell != null)) {
                FFMpegShell.CancelAsync();
            }
            running = false;
        }
        public int? CustomDuration {
            get { return customDuration; }
            set { customDuration = value; }
        }

        public bool LameError {
            get { return lameError; }
            set { lameError = value; }
        }

        /// <summary>
        /// The filename is appended unquoted after "-i", so callers wrap it in quotes themselves,
        /// as OpenMediaControl does.
        /// </summary>
        public void GetMediaInfoAsync(string filename) {
            currentMode = CurrentMode.GetInfo;
            RunTaskAsync("-i "+filename);
        }

        public void ConvertAsync(string command) {
            currentMode = CurrentMode.Convertation;
            RunTaskAsync(command);
        }

        /// <summary>
        /// Throws while an earlier task is still running; running is cleared only by a terminal
        /// message or by DoCancel.
        /// </summary>
        private void RunTaskAsync(string command) {
            if(running) { throw new Exception("FFManager is running."); }
            running = true;
            FFMpegShell = new FFMpegShell();
            // The handler is attached before RunCommandAsync so the run's first messages already
            // reach it.
            FFMpegShell.MessageReceived += new FFMpegShell.MessageReceivedHandler(FFMpegShell_MessageReceived);
            FFMpegShell.RunCommandAsync(command);
        }

        private void FFMpegShell_MessageReceived(object sender, FFMpegShell.FFMpegShellMessageType messageType, string[] args) {
            // Output arriving after a task has ended or been cancelled cannot raise a second
            // result.
            if(!running || cancelled) { return; }

            //handle messages
            //errors
            if((messageType == FFMpegShell.FFMpegShellMessageType.ConverterFileNotFound)
                || (messageType == FFMpegShell.FFMpegShellMessageType.FileNotFound)
                || (messageType == FFMpegShell.FFMpegShellMessageType.UnknownFormat)
                || (messageType == FFMpegShell.FFMpegShellMessageType.MissingArgument)
                || (messageType == FFMpegShell.FFMpegShellMessageType.CannotOpenFile)
                ) {
                // These five errors end the task in either mode.
                FFMpegShell.CancelAsync();
                if(AsyncTaskCompleate != null) {
                    StringBuilder sb = new StringBuilder();
                    if(messageType == FFMpegShell.FFMpegShellMessageType.ConverterFileNotFound) { sb.Append("Converter file no found."); }
                    if(messageType == FFMpegShell.FFMpegShellMessageType.FileNotFound) { sb.Append("Target file not found: "+args[0]); }
                    if(messageType == FFMpegShell.FFMpegShellMessageType.CannotOpenFile) { sb.Append("Could not open file: " + args[0]); }
                    if(messageType == FFMpegShell.FFMpegShellMessageType.UnknownFormat) { sb.Append("Unknown format: " + args[0]); }
                    if(messageType == FFMpegShell.FFMpegShellMessageType.MissingArgument) { sb.Append("Argument error"); }
                    AsyncTaskCompleate(this, false, sb.ToString());
                    running = false;
                    currentMode = CurrentMode.Undefined;
                    return;
                }
            }

            // A Duration message builds the AudioInfo that the Audio branch and the progress code
            // below both depend on.
            if((messageType == FFMpegShell.FFMpegShellMessageType.Duration)) {
                currentAudioInfo = StringsParser.ParseDuration(args);
            } else {
                //on info request
                if(currentMode == CurrentMode.GetInfo) {
                    if((messageType == FFMpegShell.FFMpegShellMessageType.Audio)) {
                        FFMpegShell.CancelAsync();
                        if(AsyncTaskCompleate != null) {
                            // Without an earlier Duration message there is no AudioInfo to fill,
                            // so the info request fails.
                            if(currentAudioInfo != null) {
                                StringsParser.FillAudioInfo(args, currentAudioInfo);
                                AsyncTaskCompleate(this, true, currentAudioInfo);
                                running = false;
                                currentMode = CurrentMode.Undefined;
                            } else {
                                AsyncTaskCompleate(this, false, "Can't receive audio information");
                                running = false;
                                currentMode = CurrentMode.Undefined;
                            }
                            return;
                        }
                    }
                }
                if(currentMode == CurrentMode.Convertation) {
                    // AudioEncodingFailed is accepted as a finish only after LameError has set the
                    // flag.
                    if((messageType == FFMpegShell.FFMpegShellMessageType.ConvertationDone) ||
                        ((messageType == FFMpegShell.FFMpegShellMessageType.AudioEncodingFailed) && (lameError))
                        ) {
                        FFMpegShell.CancelAsync();
                        if(AsyncTaskCompleate != null) {
                            AsyncTaskCompleate(this, true, args);
                            running = false;
                            currentMode = CurrentMode.Undefined;
                            return;
                        }
                    }
                    if((messageType == FFMpegShell.FFMpegShellMessageType.Progress)) {
                        if((currentMode == CurrentMode.Convertation) && (ProgressChanged != null) && (currentAudioInfo != null)) {
                            int currentProgress = StringsParser.ParseProgressDuration(args);
                            // When CustomDuration is set, it is the 100% mark instead of the
                            // file's parsed duration.
                            int duration = (customDuration != null) ? (int)customDuration : currentAudioInfo.Duration;
                            int p;
                            if(duration != 0) {
                                // Divides progress by one percent of the duration: with duration
                                // 200 and progress 50, 50 / 2.0 gives 25; results above 100 are
                                // clamped.
                                p = (int)(currentProgress / ((float)duration / (float)100));
                                if(p > 100) { p = 100; }
                            } else { 
                                p = 50; //no duration info, so report a fixed progress value
                            }
                            ProgressChanged(this, p, null);
                        }
                    }
                }
                //common events
                if((messageType == FFMpegShell.FFMpegShellMessageType.NullMessage)) {
                    // Checked after the mode branches in both modes, so it applies only when
                    // nothing above returned.
                    FFMpegShell.CancelAsync();
                    if(AsyncTaskCompleate != null) {
                        // The output ended before the task's own result, so the task failed.
                        AsyncTaskCompleate(this, false, "Unknown error");
                        running = false;
                        currentMode = CurrentMode.Undefined;
                        return;
                    }
                }

                // Fails the task and names the existing output file reported in args[0].
                if(messageType == FFMpegShell.FFMpegShellMessageType.FileExists) {
                    FFMpegShell.CancelAsync();
                    if(AsyncTaskCompleate != null) {
                        AsyncTaskCompleate(this, false, String.Format("File '{0}' is already exists.", args[0]));
                        running = false;
                        currentMode = CurrentMode.Undefined;
                        return;
                    }
                }

                // Only records the flag; the task keeps running, and a later AudioEncodingFailed
                // now ends it as success.
                if(messageType == FFMpegShell.FFMpegShellMessageType.LameError) {
                    lameError = true;
                }
            }
        }
    }
}
