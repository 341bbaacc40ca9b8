/*
 * Drives the ringtone maker end to end on the UI thread. Each test makes a media file with ffmpeg
 * in a shared temp folder and opens it from a Complete screen's make-ringtone handler. It then
 * reads and calls the ringtone screen's private members by reflection through Ui. The tests cover
 * opening wave and mp3 files, the 30-second free limit on the end marker, playback timing, saving
 * clips in three formats, modal-form mode, and converter failures reported as message boxes. Most
 * tests start a fresh program window, so only files carry over between them.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using ClipExtractor.Business.Controls;
using NAudio.Wave;
using RingtoneMaker;
using RingtoneMaker.Controls;
using RingtoneMaker.Data;
using RingtoneMaker.Forms;
using RingtoneMaker.Managers;
using Xunit;
using YoutubeGrabber;

namespace Tests
{
	/// <summary>
	/// The ringtone maker as the Complete screen opens it, with the converter and audio output
	/// stand-ins.
	/// </summary>
	public class RingtoneMakerTests
	{
		/// <summary>
		/// Created once when the class's statics initialize. CreateDirectory returns an existing
		/// folder as is, so outputs from earlier runs can remain, which is why the save tests
		/// delete their clips first.
		/// </summary>
		static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "grabber-ringtones")).FullName;

		/// <summary>
		/// Complete's "make ringtone" on the file; returns the ringtone screen once the file is
		/// loaded.
		/// </summary>
		static RingtoneMakerControl MakeRingtone(string file)
		{
			// Replaces any previous window with a fresh Start screen, so the lookup below finds
			// exactly one ringtone control.
			Ui.NewProgram("");
			Complete complete = new Complete(file, "http://127.0.0.1/watch?v=clip");
			FormsContainer.Instance.Add("complete", complete);
			Ui.Call(complete, "MakeRingtoneClickHandler", complete, EventArgs.Empty);
			// Single throws if the handler added no ringtone control or more than one, and the
			// test fails there.
			RingtoneMakerControl rm = FormsContainer.Instance.Controls.OfType<RingtoneMakerControl>().Single();
			// The screen counts as loaded only once its waveOut player is set, so messages are
			// pumped for up to 30 seconds until then.
			Ui.WaitFor(() => Ui.Get<IWavePlayer>(rm, "waveOut") != null, 30);
			return rm;
		}

		static MediaFileInfo Opened(RingtoneMakerControl rm)
		{
			// Holds what the screen learned of the loaded file: its audio format, its source name
			// and, for converted input, a temporary wave path.
			return Ui.Get<MediaFileInfo>(rm, "openedFile");
		}

		[Fact]
		public void OpensWaveDirectlyAndMp3ThroughTemporaryWave()
		{
			Ui.Run(delegate
			{
				// A 16-bit PCM wave is played as it is, so no temporary file is expected.
				RingtoneMakerControl rm = MakeRingtone(Ui.MakeMedia(Path.Combine(Folder, "tone.wav"), 5, false));
				Assert.Equal("pcm_s16le", Opened(rm).AudioInfo.FormatString);
				Assert.Null(Opened(rm).TempFileName);
				Assert.Equal("wav", Opened(rm).SourceFileName.Extension);
				// The total time is shown as mm:ss, so 5 seconds reads "00:05".
				Assert.Equal("00:05", Ui.Get<TransparentLabel>(rm, "labelTotalTime").Text);

				// The same tone as mp3. The sine source's 44100 Hz rate and MakeMedia's "-ac 2"
				// are what the frequency and stereo checks expect.
				rm = MakeRingtone(Ui.MakeMedia(Path.Combine(Folder, "tone.mp3"), 5, false));
				MediaFileInfo mp3 = Opened(rm);
				Assert.Equal("mp3", mp3.AudioInfo.FormatString);
				Assert.Equal(44100, mp3.AudioInfo.Frequency);
				Assert.True(mp3.AudioInfo.Stereo);
				// The temporary wave made from the mp3 must exist on disk while the file is open.
				Assert.True(File.Exists(mp3.TempFileName));
				// The position bar counts whole seconds, so its maximum equals the 5-second
				// length.
				Assert.Equal(5, Ui.Get<CustomProgressBar>(rm, "customProgressBarPosition").MaxPosition);
			});
		}

		[Fact]
		public void EndPastFreeLimitSlidesBackAndOffersUpgrade()
		{
			Ui.Run(delegate
			{
				// A 40-second file, longer than the 30-second free limit.
				RingtoneMakerControl rm = MakeRingtone(Ui.MakeMedia(Path.Combine(Folder, "long.wav"), 40, false));
				CustomProgressBar bar = Ui.Get<CustomProgressBar>(rm, "customProgressBarPosition");
				CustomTimePicker start = Ui.Get<CustomTimePicker>(rm, "customTimePickerStart");
				CustomTimePicker end = Ui.Get<CustomTimePicker>(rm, "customTimePickerEnd");
				// The end marker opens at the 30-second limit rather than at the file's 40-second
				// end.
				Assert.Equal(30, bar.EndPosition);
				Assert.Equal(40, bar.MaxPosition);

				// The start picker refuses a start after the end.
				start.SecondsValue = 29;
				// Two steps from 29 would reach 31, but the picker stops at the end marker's 30,
				// and the bar's start follows the picker.
				Ui.Call(start, "IncreaseValue");
				Ui.Call(start, "IncreaseValue");
				Assert.Equal(30, start.SecondsValue);
				Assert.Equal(30, bar.StartPosition);
				start.SecondsValue = 0;

				string offer = null;
				// The handler fires from a timer inside the message box's modal loop; answering No
				// declines the upgrade.
				Ui.OnDialog(delegate(Form box)
				{
					offer = Ui.MessageText(box);
					box.DialogResult = DialogResult.No;
					return true;
				});
				// Moves the end marker to 38, past the limit; the mouse-up handler is what applies
				// the limit.
				bar.EndPosition = 38;
				Ui.Call(rm, "CustomProgressBarPositionEndSelectorMouseUp", bar, EventArgs.Empty);
				// Declining opens the why-pro page through the shell.
				Exception shell = Record.Exception(() => Ui.WaitFor(() => offer != null, 10));
				Assert.True(shell == null || shell is System.ComponentModel.Win32Exception);
				// Both the bar and the end picker slide back to 30.
				Assert.Equal(30, bar.EndPosition);
				Assert.Equal(30, end.SecondsValue);
				Assert.StartsWith("Free version is limited to first 30 seconds", offer);
			});
		}

		[Fact]
		public void PlayRunsTheTimeAndStopReturnsToStart()
		{
			Ui.Run(delegate
			{
				RingtoneMakerControl rm = MakeRingtone(Ui.MakeMedia(Path.Combine(Folder, "play.wav"), 10, false));
				// Starts playback through the same handler the Play button uses.
				Ui.Call(rm, "ButtonPlayClick", rm, EventArgs.Empty);
				IWavePlayer waveOut = Ui.Get<IWavePlayer>(rm, "waveOut");
				Assert.Equal(PlaybackState.Playing, waveOut.PlaybackState);
				DateTime started = DateTime.Now;
				// Waits about 1.5 seconds while pumping messages, so the screen's timer can update
				// the current-time label.
				Ui.WaitFor(() => DateTime.Now - started > TimeSpan.FromSeconds(1.5), 5);
				// The range from 1 to 3 seconds allows for timing slack on a busy machine.
				Assert.InRange(Ui.Get<WaveStream>(rm, "mainOutputStream").CurrentTime.TotalSeconds, 1.0, 3.0);
				// After about 1.5 seconds the label reads "00:01", so it shows whole seconds below
				// 2.
				Assert.Equal("00:01", Ui.Get<TransparentLabel>(rm, "labelCurrentTime").Text);

				// Stopping resets both the player state and the label to the start.
				Ui.Call(rm, "ButtonStopClick", rm, EventArgs.Empty);
				Assert.Equal(PlaybackState.Stopped, waveOut.PlaybackState);
				Assert.Equal("00:00", Ui.Get<TransparentLabel>(rm, "labelCurrentTime").Text);
			});
		}

		[Fact]
		public void SavesTheClipBetweenTheMarkers()
		{
			Ui.Run(delegate
			{
				RingtoneMakerControl rm = MakeRingtone(Ui.MakeMedia(Path.Combine(Folder, "song.mp3"), 12, false));
				CustomProgressBar bar = Ui.Get<CustomProgressBar>(rm, "customProgressBarPosition");
				// Setting the pickers moves the bar's markers. Start 2 and end 9 give a 7-second
				// clip, which ffprobe must report as duration=7.0.
				Ui.Get<CustomTimePicker>(rm, "customTimePickerStart").SecondsValue = 2;
				Ui.Get<CustomTimePicker>(rm, "customTimePickerEnd").SecondsValue = 9;
				Assert.Equal(2, bar.StartPosition);
				Assert.Equal(9, bar.EndPosition);

				foreach (string extension in new[] { "mp3", "m4r", "wav" })
				{
					string clip = Path.Combine(Folder, "song_ringtone." + extension);
					// Deleting the old clip keeps a file from an earlier run from passing the
					// probe.
					File.Delete(clip);
					Ui.Get<SaveFileDialog>(rm, "saveFileDialog").FileName = clip;
					// Ui.Call matches methods by parameter count, so this picks the handler's
					// overload that takes no arguments.
					Ui.Call(rm, "SaveFileDialogFileOk");
					// The saved clip is then opened through the shell, which only the shell
					// stand-in provides.
					Ui.WaitFor(() => !rm.Controls.OfType<SaveMediaControl>().Any(), 30);
					string probe = Ui.Probe(clip);
					Assert.Contains("duration=7.0", probe);
					// An m4r must hold AAC, an mp3 must hold mp3, and a wav must hold 16-bit PCM.
					Assert.Contains(extension == "m4r" ? "codec_name=aac" : extension == "mp3" ? "codec_name=mp3" : "codec_name=pcm_s16le", probe);
				}

				// A failed save reports its error and takes its overlay away.
				string message = null;
				Ui.OnDialog(delegate(Form box) { message = Ui.MessageText(box); box.Close(); return true; });
				// The xyz extension matches none of the known target formats.
				Ui.Get<SaveFileDialog>(rm, "saveFileDialog").FileName = Path.Combine(Folder, "song_ringtone.xyz");
				Ui.Call(rm, "SaveFileDialogFileOk");
				Ui.WaitFor(() => message != null && !rm.Controls.OfType<SaveMediaControl>().Any(), 30);
				Assert.StartsWith("Unknown format", message);
			});
		}

		[Fact]
		public void ModalFormsOpenAndSaveThroughDialogs()
		{
			// As if the program's config said modalForms=true: Mono's configuration system
			// reads its appSettings from the configuration it holds.
			object system = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
			KeyValueConfigurationCollection settings = Ui.Get<Configuration>(system, "cfg").AppSettings.Settings;
			// The finally block below removes the setting again, so later tests run in the normal
			// non-modal mode even when an assertion fails.
			settings.Add("modalForms", "true");
			try
			{
				Ui.Run(delegate
				{
					RingtoneMakerControl rm = MakeRingtone(Ui.MakeMedia(Path.Combine(Folder, "modal.mp3"), 6, false));
					Assert.Equal(6, Ui.Get<CustomProgressBar>(rm, "customProgressBarPosition").MaxPosition);

					// The saved clip is then opened through the shell; its failure here is shown.
					bool shown = false;
					// Ignores the SaveMediaForm progress form by returning false, so the timer
					// keeps looking, and closes the first other dialog: the error from opening the
					// saved clip.
					Ui.OnDialog(delegate(Form box) { shown = !(box is SaveMediaForm); if (shown) box.Close(); return shown; });
					string clip = Path.Combine(Folder, "modal_ringtone.wav");
					File.Delete(clip);
					Ui.Get<CustomTimePicker>(rm, "customTimePickerEnd").SecondsValue = 4;
					Ui.Get<SaveFileDialog>(rm, "saveFileDialog").FileName = clip;
					// The assertions follow without any wait, so in modal mode the save is
					// expected to finish within this call.
					Ui.Call(rm, "SaveFileDialogFileOk");
					Assert.True(shown);
					// Start 0 and end 4 give 4 seconds.
					Assert.Contains("duration=4.0", Ui.Probe(clip));
				});
			}
			finally
			{
				settings.Remove("modalForms");
			}
		}

		[Fact]
		public void ConverterErrorsAreReported()
		{
			Ui.Run(delegate
			{
				string message = null;
				Ui.OnDialog(delegate(Form box) { message = Ui.MessageText(box); box.Close(); return true; });
				string broken = Path.Combine(Folder, "broken.avi");
				// A text file with a video extension that the converter cannot read.
				File.WriteAllText(broken, "not a video");
				MakeRingtoneFromBroken(broken);
				Ui.WaitFor(() => message != null, 20);
				// The message ends with the full path of the file.
				Assert.Equal("Unknown format: " + broken, message);

				// A video without sound has no audio line: the converter ends with no result.
				message = null;
				Ui.OnDialog(delegate(Form box) { message = Ui.MessageText(box); box.Close(); return true; });
				// Makes a video with the "-an" flag, so the file has no audio stream.
				MakeRingtoneFromBroken(Ui.MakeMedia(Path.Combine(Folder, "silent.avi"), 3, true, false));
				Ui.WaitFor(() => message != null, 20);
				Assert.Equal("Unknown error", message);

				message = null;
				Ui.OnDialog(delegate(Form box) { message = Ui.MessageText(box); box.Close(); return true; });
				// This file never exists, and the window from the previous step is reused rather
				// than a new one made.
				Complete complete = new Complete(Path.Combine(Folder, "gone.mp4"), "");
				FormsContainer.Instance.Add("complete", complete);
				Ui.Call(complete, "MakeRingtoneClickHandler", complete, EventArgs.Empty);
				// This check needs no wait, so the handler shows the message before it returns.
				Assert.Equal("Video file doesn't exist to import in ringtone maker.", message);
			});

			// Runs outside Ui.Run and uses no window, so the result is polled with plain sleeps
			// rather than message pumping.
			FFMpegManager manager = new FFMpegManager();
			string result = null;
			// Joins the success flag and the value, so a failure reads "False " followed by the
			// message.
			manager.AsyncTaskCompleate += delegate(object sender, bool success, object value) { result = success + " " + value; };
			// The path is passed in quotes, yet the expected message shows it without them.
			manager.GetMediaInfoAsync("\"" + Path.Combine(Folder, "missing.mp3") + "\"");
			DateTime end = DateTime.Now.AddSeconds(10);
			while (result == null && DateTime.Now < end)
			{
				System.Threading.Thread.Sleep(50);
			}
			Assert.Equal("False Target file not found: " + Path.Combine(Folder, "missing.mp3"), result);
		}

		/// <summary>
		/// Like MakeRingtone, but it does not wait for a player, because these files never load.
		/// </summary>
		static void MakeRingtoneFromBroken(string file)
		{
			Ui.NewProgram("");
			Complete complete = new Complete(file, "");
			FormsContainer.Instance.Add("complete", complete);
			Ui.Call(complete, "MakeRingtoneClickHandler", complete, EventArgs.Empty);
		}
	}
}
