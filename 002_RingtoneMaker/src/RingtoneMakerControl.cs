/*
 * Plays a decoded audio file through NAudio, lets the user mark a start and end second on a
 * progress bar and two time pickers, and saves that range as a ringtone. Opening goes through an
 * overlay control or a modal form, chosen by the "modalForms" setting, which yields a temporary
 * wave file. InitWaveOut then builds the output chain and resets the range. The 500 ms timer stops
 * or loops playback at the end marker. The handlers share waveOut, mainOutputStream, volumeStream
 * and openedFile. A nonzero demo limit caps the end marker and slides it back with an animation.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.IO;
using System.Drawing.Text;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Configuration;
using NAudio.Wave;
using RingtoneMaker.Controls;
using RingtoneMaker.Data;
using RingtoneMaker.Forms;

using RingtoneMaker.Tools;

namespace RingtoneMaker
{
    public partial class RingtoneMakerControl : UserControl
    {
        /// <summary>
        /// Output device; null until a file has been loaded, and most handlers test it to decide
        /// whether anything is playable.
        /// </summary>
        private IWavePlayer waveOut;
        /// <summary>
        /// Stream given to waveOut.Init and used for seeking and position reads; CreateInputStream
        /// returns the same WaveChannel32 it stores in volumeStream, so both fields point to one
        /// object.
        /// </summary>
        private WaveStream mainOutputStream;
        private WaveChannel32 volumeStream;
        /// <summary>
        /// Tears down the previous device and streams first, so a single device exists; any
        /// exception from building the device reaches the caller, which reports it in a message
        /// box.
        /// </summary>
        private void CreateWaveOut()
        {
            CloseWaveOut();
            int latency = 300;
            WaveCallbackInfo info = WaveCallbackInfo.FunctionCallback();
            waveOut = new WaveOut(info) { DesiredLatency = latency };
        }


        /// <summary>
        /// Holds the digital font added in the constructor; the title and both time labels are
        /// built from its first family.
        /// </summary>
        private PrivateFontCollection privateFontCollection;
        // The collection reads the font bytes whenever a label is drawn, so they stay pinned for
        // the program's life, shared by every control.
        private static readonly GCHandle fontData = GCHandle.Alloc(rm_resources.DS_Digital, GCHandleType.Pinned);
        /// <summary>
        /// Length cap in seconds; 0 means no cap, otherwise the end marker may not pass it and the
        /// Open button opens a configured link instead of the file dialog.
        /// </summary>
        private int demoLimit;
        /// <summary>
        /// Drives the animation that moves the end marker back down to demoLimit.
        /// </summary>
        private FloatTimer demoLimitTimer;

        public int DemoLimit
        {
            get { return demoLimit; }
            set { demoLimit = value; }
        }

        /// <summary>
        /// Current media; null until the first successful open, and replaced on each later open,
        /// after which the old temp file is deleted.
        /// </summary>
        MediaFileInfo openedFile = null;

        ~RingtoneMakerControl()
        {
            // The finalizer only deletes the temp wave file. The audio device and streams may be
            // finalized already, and release themselves.
            DoCloseFile(openedFile);
        }

        /// <summary>
        /// Passes 0, so this instance has no demo limit.
        /// </summary>
        public RingtoneMakerControl()
            : this(0)
        {
        }

        public RingtoneMakerControl(int demoLimit)
        {
            // Subscribed before the child controls exist, so that when the control is later placed
            // on a form the form's closing event gets hooked.
            ParentChanged += RingtoneMakerControl_ParentChanged;
            InitializeComponent();
            this.demoLimit = demoLimit;
            demoLimitTimer = new FloatTimer();
            demoLimitTimer.Interval = 100;
            demoLimitTimer.Tick += demoLimitTimer_Tick;

            privateFontCollection = new PrivateFontCollection();
            // All three labels use the first family of that collection.
            privateFontCollection.AddMemoryFont(fontData.AddrOfPinnedObject(), ((byte[])fontData.Target).Length);
            labelTotalTime.Font = new Font(
                privateFontCollection.Families[0], labelTotalTime.Font.Size);
            labelCurrentTime.Font = new Font(
                privateFontCollection.Families[0], labelCurrentTime.Font.Size);
            labelTitle.Font = new Font(
                privateFontCollection.Families[0], labelTitle.Font.Size);
            labelTotalTime.Invalidate();
            labelCurrentTime.Invalidate();

            labelPlayEnd = new Label();
            labelPlayStart = new Label();
            labelPlayTime = new Label();
            // The validators read the bar at validation time, so they follow later marker moves:
            // with Start 10 and Max 60 the end picker accepts 10 through 60, and the start picker
            // accepts 0 up to the current end.
            customTimePickerStart.OnValidateValue = delegate(int startValue) 
            {
                return startValue >= 0 && startValue <= customProgressBarPosition.EndPosition;
            };
            customTimePickerEnd.OnValidateValue = delegate(int endValue)
            {
                return endValue <= customProgressBarPosition.MaxPosition && endValue >= customProgressBarPosition.StartPosition;
            };

        }

        /// <summary>
        /// Hooks the form's closing so the device stops and the temp wave file is removed when the
        /// window closes.
        /// </summary>
        void RingtoneMakerControl_ParentChanged(object sender, EventArgs e)
        {
            if (ParentForm != null)
            {
                ParentForm.FormClosing += MainForm_FormClosing;
            }
        }

        /// <summary>
        /// Playing does nothing; Paused resumes where it stopped without seeking. Stopped rebuilds
        /// device and stream through RefreshWaveOut, keeping the chosen range, and plays from the
        /// start marker. With no device or a failed rebuild, control falls through to opening a
        /// file and InitWaveOut, which resets the range.
        /// </summary>
        private void DoPlay()
        {
            if (waveOut != null)
            {
                if (waveOut.PlaybackState == PlaybackState.Playing)
                {
                    return; 
                }
                else if (waveOut.PlaybackState == PlaybackState.Paused)
                {
                    waveOut.Play();
                    return;
                }
                else
                {
                    if (RefreshWaveOut())
                    {
                        volumeStream.Volume = ReadVolume();
                        // Setting the playhead to the start marker and then calling
                        // TrackBarPositionScroll clamps it, seeks the stream there and refreshes
                        // the time label.
                        customProgressBarPosition.CurrentPosition = customProgressBarPosition.StartPosition;
                        TrackBarPositionScroll(this, new EventArgs());
                        waveOut.Play();
                        return;
                    }
                }
            }
            // Prompts for a file when nothing is loaded; the second check returns if the user
            // cancelled or the Open button only opened a link in demo mode.
            if (openedFile == null || string.IsNullOrEmpty(openedFile.WaveFileName))
            {
                ButtonOpenClick(this, new EventArgs());
            }
            if (openedFile == null || string.IsNullOrEmpty(openedFile.WaveFileName))
            {
                return;
            }

            if (!InitWaveOut())
            {
                return;
            }
            
            
            volumeStream.Volume = ReadVolume();
            customProgressBarPosition.CurrentPosition = customProgressBarPosition.StartPosition;
            TrackBarPositionScroll(this, new EventArgs());
            if (waveOut != null) waveOut.Play(); 
        }

        private void ButtonPlayClick(object sender, EventArgs e)
        {
            DoPlay();
        }

        

        /// <summary>
        /// Deletes just the temp file of the given info and touches no instance state; null info or
        /// a missing file does nothing.
        /// </summary>
        static void DoCloseFile(MediaFileInfo fileToClose)
        {
            if (fileToClose != null)
            {
                if (!string.IsNullOrEmpty(fileToClose.TempFileName) && File.Exists(fileToClose.TempFileName))
                {

                    File.Delete(fileToClose.TempFileName);
                }
            }
        }

        /// <summary>
        /// Same device and stream setup as InitWaveOut but leaves the maximum, range and total-time
        /// label untouched, so replaying after Stop keeps the selection. CreateInputStream is
        /// outside the try blocks, so its exceptions reach the caller.
        /// </summary>
        private bool RefreshWaveOut()
        {
            try
            {
                CreateWaveOut();
            }
            catch (Exception driverCreateException)
            {
                MessageBox.Show(String.Format("{0}", driverCreateException.Message));
                return false;
            }
            mainOutputStream = CreateInputStream(openedFile.WaveFileName);
            try
            {
                waveOut.Init(mainOutputStream);
            }
            catch (Exception initException)
            {
                MessageBox.Show(String.Format("{0}", initException.Message),
                                "Error Initializing Output");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Used for a newly opened file: besides building the chain it sets the bar maximum, the
        /// total-time label and a fresh range through SetupTrackBars before Init.
        /// </summary>
        private bool InitWaveOut()
        {
            try
            {
                CreateWaveOut();
            }
            catch (Exception driverCreateException)
            {
                MessageBox.Show(String.Format("{0}", driverCreateException.Message));
                return false;
            }

            mainOutputStream = CreateInputStream(openedFile.WaveFileName);
            // Seconds are truncated for the bar: a 125.7 s track gives a maximum of 125.
            customProgressBarPosition.MaxPosition = (int)mainOutputStream.TotalTime.TotalSeconds;
            DisplayTime(labelTotalTime, mainOutputStream.TotalTime);
            SetupTrackBars(mainOutputStream);
            try
            {
                waveOut.Init(mainOutputStream);
            }
            catch (Exception initException)
            {
                MessageBox.Show(String.Format("{0}", initException.Message),
                                "Error Initializing Output");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Chooses a reader by file extension, ignoring case. WAV input that isn't PCM is converted
        /// to PCM and block-aligned, and any bit depth other than 16 is converted to 16 bits at the
        /// same rate and channel count. MP3 is decoded to PCM and block-aligned. Both end in a
        /// WaveChannel32, which provides the Volume property.
        /// </summary>
        private WaveStream CreateInputStream(string fileName)
        {
            WaveChannel32 inputStream;
            if (fileName.ToLower().EndsWith(".wav"))
            {
                WaveStream readerStream = new WaveFileReader(fileName);
                if (readerStream.WaveFormat.Encoding != WaveFormatEncoding.Pcm)
                {
                    readerStream = WaveFormatConversionStream.CreatePcmStream(readerStream);
                    readerStream = new BlockAlignReductionStream(readerStream);
                }
                // Example: an 8-bit mono 22050 Hz PCM file becomes a 22050 Hz, 16-bit, 1-channel
                // stream before the volume wrapper.
                if (readerStream.WaveFormat.BitsPerSample != 16)
                {
                    var format = new WaveFormat(readerStream.WaveFormat.SampleRate,
                                                16, readerStream.WaveFormat.Channels);
                    readerStream = new WaveFormatConversionStream(format, readerStream);
                }
                inputStream = new WaveChannel32(readerStream);
            }
            else if (fileName.ToLower().EndsWith(".mp3"))
            {
                WaveStream mp3Reader = new Mp3FileReader(fileName);
                WaveStream pcmStream = WaveFormatConversionStream.CreatePcmStream(mp3Reader);
                WaveStream blockAlignedStream = new BlockAlignReductionStream(pcmStream);
                inputStream = new WaveChannel32(blockAlignedStream);
            }
            else
            {
                // Any other extension throws; none of the callers catch this.
                throw new InvalidOperationException("Unsupported extension");
            }
            // Stored so the volume handlers can reach the wrapper without going through
            // mainOutputStream.
            volumeStream = inputStream;
            return inputStream;
        }

        /// <summary>
        /// Stops the device before closing the streams it reads from, then disposes the device;
        /// each step is skipped when its field is already null. volumeStream is closed under the
        /// mainOutputStream check because both are assigned together.
        /// </summary>
        private void CloseWaveOut()
        {
            if (waveOut != null)
            {
                waveOut.Stop();
            }
            if (mainOutputStream != null)
            {
                volumeStream.Close();
                volumeStream = null;
                mainOutputStream.Close();
                mainOutputStream = null;
            }
            if (waveOut != null)
            {
                waveOut.Dispose();
                waveOut = null;
            }
        }

        /// <summary>
        /// The timer passes true when playback reaches the end marker: with Repeat checked, the
        /// stream is only rewound to the start marker and keeps playing. A manual stop, or Repeat
        /// unchecked, stops the device and shows the start time, so the next Play takes the rebuild
        /// path in DoPlay.
        /// </summary>
        void DoStop(bool autorepeat)
        {
            if (waveOut != null)
            {
                if (autorepeat && checkBoxRepeat.Checked)
                {
                    mainOutputStream.CurrentTime = new TimeSpan(0,0, customProgressBarPosition.StartPosition);
                }
                else
                {
                    waveOut.Stop();
                    DisplayCurrentTime(new TimeSpan(0, 0, customProgressBarPosition.StartPosition)); 
                }
            }
        }

        private void ButtonStopClick(object sender, EventArgs e)
        {
            DoStop(false);
        }

        /// <summary>
        /// Only acts while playing. The end check compares against whole seconds every 500 ms, so
        /// with End 30 the stop or rewind happens once the stream reads at least 30.0 s, possibly
        /// up to about half a second later.
        /// </summary>
        private void Timer1Tick(object sender, EventArgs e)
        {
            if (waveOut != null)
            {
                if (waveOut.PlaybackState == PlaybackState.Playing)
                {
                    if (mainOutputStream.CurrentTime.TotalSeconds >= (double )customProgressBarPosition.EndPosition)
                    {
                        DoStop(true);
                    }
                    else
                    {
                        DisplayCurrentTime(mainOutputStream.CurrentTime);
                    }
                }
            }
        }

        /// <summary>
        /// The end marker is the track length when there is no limit, otherwise the smaller of the
        /// limit and the length: a 95 s track with limit 30 ends at 30, and a 20 s track with limit
        /// 30 ends at 20. Start and playhead go back to 0.
        /// </summary>
        private void SetupTrackBars(WaveStream outputStream)
        {
            int totalSeconds = (int)outputStream.TotalTime.TotalSeconds;
            int endValue = demoLimit == 0 ? totalSeconds : 
                           demoLimit < totalSeconds ? demoLimit : totalSeconds;
            

            customProgressBarPosition.MaxPosition = totalSeconds;
            customProgressBarPosition.EndPosition = endValue;
            customProgressBarPosition.StartPosition = 0;
            customProgressBarPosition.CurrentPosition = 0;
            customTimePickerEnd.SecondsValue = endValue;
        }

        /// <summary>
        /// The bar gets truncated whole seconds, while the label text comes from the full TimeSpan.
        /// </summary>
        private void DisplayCurrentTime(TimeSpan currentTime)
        {
            customProgressBarPosition.CurrentPosition = (int)currentTime.TotalSeconds;
            labelCurrentTime.Text = GenerateTimeString(currentTime);
        }

        static void DisplayTime(Control targetLabel, TimeSpan time)
        {
            targetLabel.Text = GenerateTimeString(time);
        }

        /// <summary>
        /// Minutes come from TotalMinutes, so times past an hour keep counting: 3725 s shows as
        /// "62:05".
        /// </summary>
        static string GenerateTimeString(TimeSpan time)
        {
            return String.Format("{0:00}:{1:00}",
                     (int)time.TotalMinutes, time.Seconds);
        }

        /// <summary>
        /// In demo mode the file dialog is never shown; only the configured link opens, if it is
        /// set, and no file gets loaded here.
        /// </summary>
        private void ButtonOpenClick(object sender, EventArgs e)
        {
            if (DemoLimit == 0)
            {
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    OpenFileDialogFileOk(); 
                }
            }
            else
            {
                string whyProLink = ConfigurationManager.AppSettings["whyProOpenFileRmLink"];
                if (!string.IsNullOrEmpty(whyProLink))
                {
                    Process.Start(whyProLink);
                }
            }
        }

        /// <summary>
        /// Write-only entry point that loads a file without the dialog and without the demo check
        /// in ButtonOpenClick.
        /// </summary>
        public string SourceFileName
        {
            set
            {
                openFileDialog.FileName = value;
                OpenFileDialogFileOk();
            }
        }
        /// <summary>
        /// Needs a loaded device and stops playback first. The default name is the source name
        /// without its extension plus "_ringtone", so "song.mp3" suggests "song_ringtone", while a
        /// source named "ringtone" keeps that name.
        /// </summary>
        private void ButtonSaveClick(object sender, EventArgs e)
        {
            if (waveOut == null)
            {
                MessageBox.Show("Can't save ringtone because source file has not been determined.");
                return;
            }
            DoStop(false);
            FileInfo sourceFileInfo = new FileInfo(openFileDialog.FileName);
            saveFileDialog.FileName = sourceFileInfo.Name.Replace(sourceFileInfo.Extension,"");
            if (saveFileDialog.FileName != "ringtone")
            {
                saveFileDialog.FileName += "_ringtone";
            }
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {            	
                SaveFileDialogFileOk(); 
            }
        }

        /// <summary>
        /// Both branches produce a temp wave file and, on OK, build a new MediaFileInfo and call
        /// InitWaveOut. The old file's temp file is deleted only afterwards, once CreateWaveOut has
        /// closed the streams that were reading it. Titles longer than 22 characters are cut to 20
        /// plus "...", so a 25-character name shows its first 20.
        /// </summary>
        private void OpenFileDialogFileOk()
        {
            if (!IsModalFormsEnabled())
            {
                OpenMediaControl openMediaForm = new OpenMediaControl(openFileDialog.FileName);
                openMediaForm.Location = new Point(0, 0);
                openMediaForm.Parent = this;
                openMediaForm.BringToFront();
                // In the overlay branch the result arrives later through DialogFinished; the
                // overlay is detached and disposed before its DialogResult and file properties are
                // read.
                openMediaForm.DialogFinished += delegate(object sender, EventArgs args)
                {

                    openMediaForm.Parent = null;
                    openMediaForm.Dispose();
                    if (openMediaForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        MediaFileInfo oldfile = openedFile;
                        openedFile = new MediaFileInfo();
                        openedFile.SourceFileName = StringTools.ParseFilename(openFileDialog.FileName);
                        openedFile.TempFileName = openMediaForm.TempWaveFilename;
                        openedFile.AudioInfo = openMediaForm.CurentAudioInfo;
                        labelTitle.Text = openedFile.SourceFileName.ShortNameWithExtension.Length > 22 ?
                            openedFile.SourceFileName.ShortNameWithExtension.Substring(0, 20) + "..." :
                            openedFile.SourceFileName.ShortNameWithExtension;
                        InitWaveOut();
                        DoCloseFile(oldfile);
                    }
                };
                openMediaForm.DoLoad();
            }
            else
            {
                OpenMediaForm openMediaForm = new OpenMediaForm(openFileDialog.FileName);
                if (openMediaForm.ShowDialog() == DialogResult.OK)
                {
                    MediaFileInfo oldfile = openedFile;
                    openedFile = new MediaFileInfo();
                    openedFile.SourceFileName = StringTools.ParseFilename(openFileDialog.FileName);
                    openedFile.TempFileName = openMediaForm.TempWaveFilename;
                    openedFile.AudioInfo = openMediaForm.CurentAudioInfo;
                    labelTitle.Text = openedFile.SourceFileName.ShortNameWithExtension.Length > 22 ?
                                          openedFile.SourceFileName.ShortNameWithExtension.Substring(0, 20) + "..." :
                                          openedFile.SourceFileName.ShortNameWithExtension;
                    InitWaveOut();
                    DoCloseFile(oldfile);
                }
                openMediaForm.Dispose();
            }
        }

        /// <summary>
        /// Read on every call; a missing or empty "modalForms" setting means the non-modal
        /// overlays, and only "true" in any case enables modal forms.
        /// </summary>
        private bool IsModalFormsEnabled()
        {
            string isModalFormsEnabledStr = ConfigurationManager.AppSettings["modalForms"];
            if (string.IsNullOrEmpty(isModalFormsEnabledStr))
            {
                return false;
            }
            return isModalFormsEnabledStr.ToLower() == "true";
        }

        /// <summary>
        /// Clip length is End minus Start in seconds. For an m4r target longer than 40 s the user
        /// is asked to trim: No saves nothing, Yes keeps 40 s from the start marker, so Start 10
        /// and End 70 save seconds 10 to 50. The modal branch skips this check. On success the
        /// saved file is opened with the shell.
        /// </summary>
        private void SaveFileDialogFileOk()
        {
            if (!IsModalFormsEnabled())
            {
                if (waveOut == null)
                {
                    return;
                }
                int newClipLength = customProgressBarPosition.EndPosition - customProgressBarPosition.StartPosition;
                ParsedFilename savedFile = StringTools.ParseFilename(saveFileDialog.FileName);
                if (savedFile.Extension.ToLower() == "m4r" && newClipLength > 40)
                {
                    if (MessageBox.Show("A ringtone for iPhone/iPod should not be longer than 40 seconds. Would you like Clip Extractor to trim it automatically", ""
                        , MessageBoxButtons.YesNo) != DialogResult.Yes)
                    {
                        return;
                    }
                    newClipLength = 40;
                }
                SaveMediaControl saveMediaForm = new SaveMediaControl(openedFile.WaveFileName,
                                                       saveFileDialog.FileName,
                                                       openedFile.AudioInfo,
                                                       customProgressBarPosition.StartPosition,
                                                       newClipLength);
                saveMediaForm.Location = new Point(0, 0);
                saveMediaForm.Parent = this;
                saveMediaForm.BringToFront();
                saveMediaForm.DialogFinished += delegate(object sender, EventArgs args)
                {
                    saveMediaForm.Parent = null;
                    saveMediaForm.Dispose();
                    if (saveMediaForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        Process.Start(saveFileDialog.FileName);
                    }
                };
                // If loading the save overlay throws, the overlay is detached and the full
                // exception text is shown.
                try { saveMediaForm.DoLoad(); }
                catch (Exception ex)
                {
                    saveMediaForm.Parent = null;
                    MessageBox.Show(ex.ToString());
                }
                

                
            }
            else
            {
                if (waveOut == null)
                {
                    return;
                }
                try
                {
                    SaveMediaForm saveMediaForm = new SaveMediaForm(openedFile.WaveFileName,
                                                                    saveFileDialog.FileName,
                                                                    openedFile.AudioInfo,
                                                                    customProgressBarPosition.StartPosition,
                                                                    customProgressBarPosition.EndPosition - customProgressBarPosition.StartPosition);
                    if (saveMediaForm.ShowDialog() == DialogResult.OK)
                    {
                        Process.Start(saveFileDialog.FileName);
                    }
                    saveMediaForm.Dispose();
                }
                catch (Exception ex)
                {
                    
                    MessageBox.Show(ex.ToString());
                }


            }
        }

        

        /// <summary>
        /// Closes the device and streams before deleting the temp file they read from.
        /// </summary>
        private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            CloseWaveOut();
            DoCloseFile(openedFile);
        }

        /// <summary>
        /// Ignored until a stream exists; the slider is hidden in the designer and starts at 100,
        /// which gives full volume.
        /// </summary>
        private void VolumeSliderScroll(object sender, EventArgs e)
        {
            if (mainOutputStream != null)
            {
                volumeStream.Volume = ReadVolume();
            }
        }

        /// <summary>
        /// Maps the slider to the 0–1 range NAudio uses: Value 50 of Maximum 100 gives 0.5.
        /// </summary>
        float ReadVolume()
        {
            return (float)transparentTrackBarVolume.Value / (float)transparentTrackBarVolume.Maximum;
        }

        

        

        /// <summary>
        /// Pauses only while playing, so DoPlay later resumes from the same spot.
        /// </summary>
        private void ButtonPauseClick1(object sender, EventArgs e)
        {
            if (waveOut != null)
            {
                if (waveOut.PlaybackState == PlaybackState.Playing)
                {
                    waveOut.Pause();
                }
            }
        }

        /// <summary>
        /// Clamps the playhead into the marked range, then seeks the stream and redisplays from the
        /// stream's own CurrentTime. With Start 10 and End 40, a playhead at 45 moves to 40 and one
        /// at 5 moves to 10.
        /// </summary>
        private void TrackBarPositionScroll(object sender, EventArgs e)
        {
            if (waveOut != null)
            {
                if (customProgressBarPosition.CurrentPosition < customProgressBarPosition.StartPosition ||
                    customProgressBarPosition.CurrentPosition > customProgressBarPosition.EndPosition)
                {
                    customProgressBarPosition.CurrentPosition =
                        customProgressBarPosition.CurrentPosition < customProgressBarPosition.StartPosition ?
                        customProgressBarPosition.StartPosition : customProgressBarPosition.EndPosition;
                    
                }
                mainOutputStream.CurrentTime = TimeSpan.FromSeconds(customProgressBarPosition.CurrentPosition);
                DisplayCurrentTime(mainOutputStream.CurrentTime);
            }
        }

        /// <summary>
        /// With a demo limit, a value above it does not move the end marker; it starts the slide
        /// animation instead. For example, limit 30 and value 45 leave the marker where it was.
        /// </summary>
        private void CustomTimePickerEndValueChanged(object sender, int value)
        {
            if (demoLimit != 0)
            {
                if (value > demoLimit)
                {
                    SlideTrackBarToLimit();
                }
                else
                {
                    customProgressBarPosition.EndPosition = value;
                }
            }
            else
            {
                customProgressBarPosition.EndPosition = value;
            }
        }

        private void CustomTimePickerStartValueChanged(object sender, int value)
        {
            customProgressBarPosition.StartPosition = value;
        }

        /// <summary>
        /// Keeps the start picker in step when the start marker is dragged; the end handler below
        /// does the same for the end picker.
        /// </summary>
        private void CustomProgressBarPositionStartValueChanged(object sender, int value)
        {
            customTimePickerStart.SetSecondsValue(value);
        }

        private void CustomProgressBarPositionEndValueChanged(object sender, int value)
        {
            customTimePickerEnd.SetSecondsValue(value);
        }

        /// <summary>
        /// Repaints the start picker once dragging of the start marker ends.
        /// </summary>
        private void CustomProgressBarPositionStartSelectorMouseUp(object sender, EventArgs arg)
        {
            customTimePickerStart.Invalidate();
        }

        /// <summary>
        /// Same limit check as the end picker, applied after the end marker is dragged.
        /// </summary>
        private void CustomProgressBarPositionEndSelectorMouseUp(object sender, EventArgs arg)
        {
            if (demoLimit != 0)
            {
                if (customProgressBarPosition.EndPosition > demoLimit)
                {
                    SlideTrackBarToLimit();
                }
                else
                {
                    customTimePickerEnd.Invalidate();
                }
            }
            else
            {
                customTimePickerEnd.Invalidate();
            }
        }

        /// <summary>
        /// Clicks on the bar move playback only while playing; otherwise the requested position is
        /// not applied here.
        /// </summary>
        private void CustomProgressBarPositionCurrentPositionChanging(object sender, int targetPosition)
        {
            if (waveOut != null)
            {
                if (waveOut.PlaybackState == PlaybackState.Playing)
                {
                    customProgressBarPosition.CurrentPosition = targetPosition;
                    TrackBarPositionScroll(this, new EventArgs());
                }
            }
        }

        /// <summary>
        /// Copies the playhead second into the start marker and picker; a playhead at 0 leaves the
        /// start unchanged. The End Time label below does the same for the end marker.
        /// </summary>
        private void TransparentLinkLabelStartTimeClick(object sender, EventArgs e)
        {
            int currValue = customProgressBarPosition.CurrentPosition;
            if (currValue != 0)
            {
                customProgressBarPosition.StartPosition = currValue;
                customTimePickerStart.SetSecondsValue(currValue);
            }
        }

        private void TransparentLinkLabelEndTimeClick(object sender, EventArgs e)
        {
            int currValue = customProgressBarPosition.CurrentPosition;
            if (currValue != 0)
            {
                customProgressBarPosition.EndPosition = currValue;
                customTimePickerEnd.SetSecondsValue(currValue);
            }
        }

        /// <summary>
        /// Starts the animation only when it isn't already running and a track is loaded, which
        /// also keeps the division off a zero maximum. The interval shrinks as the track grows:
        /// maximum 200 gives 0.25.
        /// </summary>
        private void SlideTrackBarToLimit()
        {
            if (!demoLimitTimer.Enabled && customProgressBarPosition.MaxPosition > 0)
            {
                demoLimitTimer.FloatInterval = 50.0f / customProgressBarPosition.MaxPosition;
                demoLimitTimer.Start();
            }
        }
        /// <summary>
        /// While the end marker is above the limit, each tick lowers it by the whole part of 1 /
        /// FloatInterval, i.e. maximum/50, but by at least 1. Maximum 200 gives steps of 4; maximum
        /// 40 gives 1.25, then 0.8, then a step of 1. The last step can land below the limit: from
        /// 32 with step 4 the end becomes 28.
        /// </summary>
        private void demoLimitTimer_Tick(object sender, EventArgs e)
        {
            if (demoLimit == 0 || customProgressBarPosition.EndPosition <= demoLimit)
            {
                // Once at or below the limit, or with no limit, the animation stops, the end
                // picker is set to demoLimit and the user is asked to upgrade.
                demoLimitTimer.Stop();
                customTimePickerEnd.SetSecondsValue(demoLimit);
                customTimePickerEnd.Invalidate();

                string messageStr = "Free version is limited to first 30 seconds of the track. Would you like to upgrade to PRO to remove this limitation?";

                // Yes opens the "upgradeRmLink" setting and No opens "whyProRmLink", each only
                // when that setting is present.
                if (MessageBox.Show(messageStr, "Upgrade to PRO", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    string upgradeDemoLink = ConfigurationManager.AppSettings["upgradeRmLink"];
                    if (!string.IsNullOrEmpty(upgradeDemoLink))
                    {
                        Process.Start(upgradeDemoLink);
                    }
                }
                else
                {
                    string whyProLink = ConfigurationManager.AppSettings["whyProRmLink"];
                    if (!string.IsNullOrEmpty(whyProLink))
                    {
                        Process.Start(whyProLink);
                    }
                }
            }
            else
            {
                float temp1 = demoLimitTimer.FloatInterval;
                float ivalue = temp1 != 0 ? (1.0f/demoLimitTimer.FloatInterval): 1.0f;
                int divident = (int)ivalue;
                customProgressBarPosition.EndPosition -= divident > 0 ? divident : 1;
            }
        }

    }
}
