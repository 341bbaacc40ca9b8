/*
 * Runs the download path end to end against a local site on Site.Port. A test fills in the Start
 * screen, clicks Start, waits for the next screen and checks it, and the converted file is then
 * probed for its container, codecs and frame size. Other tests cover a missing page, cancelling
 * during conversion and the Complete screen's links. All output goes to one folder under the temp
 * directory.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClipExtractor.Business.Controls;
using ClipExtractor.Business.Yt.WebManipulator;
using Xunit;
using YoutubeGrabber;

namespace Tests
{
	/// <summary>
	/// The main job: from Start through Download to Complete, against the video site stand-in.
	/// </summary>
	public class DownloadTests : IClassFixture<Site>
	{
		/// <summary>
		/// Created once for the class and shared by every test, so each test writes to a different
		/// file name.
		/// </summary>
		static readonly string Folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "grabber-downloads")).FullName;

		static string PageOf(string name)
		{
			// The name becomes the page's v parameter, so spaces must already be escaped, as in
			// sample%20clip.
			return "http://127.0.0.1:" + Site.Port + "/watch?v=" + name;
		}

		/// <summary>
		/// Start on the page with the format and size chosen and the folder set, then Start clicked.
		/// </summary>
		static Start StartDownload(string url, int format, int resolution)
		{
			Start start = Ui.NewProgram(url);
			// Indices follow FormatCollection and ResolutionCollection.Instance: format 0 is AVI
			// and 1 is MP4; resolution 0 keeps the source size, 2 is 640x480 and 3 is 1280x720.
			Ui.Get<ComboBox>(start, "formatCombo").SelectedIndex = format;
			Ui.Get<ComboBox>(start, "comboBoxResolution").SelectedIndex = resolution;
			Ui.Call(start, "SetFilePathInTextBox", Folder);
			// Invokes the Start button's handler by name instead of a real click.
			Ui.Call(start, "StartPicture_Click", start, EventArgs.Empty);
			return start;
		}

		/// <summary>
		/// Whether Debian's ffmpeg runs (Mono names it by its path).
		/// </summary>
		static bool ConverterRunning()
		{
			return Process.GetProcesses().Any(delegate(Process p)
			{
				// ProcessName throws for a process that has already exited, so such a process
				// counts as not running; GetFileName also copes with a name given as a path.
				try { return Path.GetFileName(p.ProcessName) == "ffmpeg"; }
				catch (Exception) { return false; }
			});
		}

		[Fact]
		public void DownloadsConvertsAndCompletes()
		{
			Ui.MakeMedia(Path.Combine(Site.VideoFolder, "sample clip.mp4"), 4, true);
			// Convert names the output after the page title, because no file name is set, and adds
			// format 0's avi extension in Folder.
			string output = Path.Combine(Folder, "sample clip.avi");
			// Deleted first, so a file left by an earlier run can't pass the checks.
			File.Delete(output);
			Ui.Run(delegate
			{
				StartDownload(PageOf("sample%20clip"), 0, 2);
				Assert.Single(FormsContainer.Instance.Controls.OfType<Download>());
				// Download and conversion finish asynchronously, so the test polls until Complete
				// is among the window's controls.
				Ui.WaitFor(() => FormsContainer.Instance.Controls.OfType<Complete>().Any(), 60);
				Assert.Equal(output, Ui.Get<string>(FormsContainer.Instance.Controls.OfType<Complete>().Single(), "outputFile"));
			});
			string probe = Ui.Probe(output);
			Assert.Contains("format_name=avi", probe);
			Assert.Contains("codec_name=mpeg4", probe);
			// 640x480 comes from resolution index 2, which reaches ffmpeg as -s 640x480.
			Assert.Contains("width=640", probe);
			Assert.Contains("height=480", probe);
			// mp3 comes from the libmp3lame audio option of format 0.
			Assert.Contains("codec_name=mp3", probe);
			// The downloaded copy is gone from the program's folder.
			Assert.Empty(Directory.GetFiles(Path.Combine(Environment.GetEnvironmentVariable("XDG_CONFIG_HOME"), "Video Grabber"), "~download-*"));
		}

		[Fact]
		public void PageWithoutVideoOrMissingPageIsReportedAndLeadsBackToStart()
		{
			// The register page has no video tag, so Read throws before anything is downloaded.
			Assert.Throws<InvalidDataException>(() => VideoPage.Read("http://127.0.0.1:" + Site.Port + "/register"));
			Ui.Run(delegate
			{
				string message = null;
				// Records the error box's text and closes the box, so Fail can go on to pop back
				// to Start.
				Ui.OnDialog(delegate(Form box) { message = Ui.MessageText(box); box.Close(); return true; });
				Start start = StartDownload(PageOf("no-such-video"), 1, 0);
				Ui.WaitFor(() => message != null && start.Visible, 20);
				// A missing page makes DownloadString throw a WebException, and ErrorText then
				// starts the message with the PageNotRead string.
				Assert.StartsWith("The video page could not be read.", message);
				Assert.Empty(FormsContainer.Instance.Controls.OfType<Download>());
			});
		}

		[Fact]
		public void CancelDuringConversionStopsConverterAndLeadsBackToStart()
		{
			Ui.MakeMedia(Path.Combine(Site.VideoFolder, "long.mp4"), 30, true);
			Ui.Run(delegate
			{
				// Format 1 is MP4 with libx264, and resolution 3 scales to 1280x720.
				Start start = StartDownload(PageOf("long"), 1, 3);
				Download download = FormsContainer.Instance.Controls.OfType<Download>().Single();
				// converter is set only when Convert begins after the download, so the cancel
				// below takes the converter branch of CancelClickHandler rather than the worker's.
				Ui.WaitFor(() => Ui.Get<object>(download, "converter") != null, 30);
				Ui.WaitFor(() => ConverterRunning(), 10);
				// Cancel calls converter.CancelAsync and then BackToStart, whose Pop shows Start
				// and disposes the Download screen at once.
				Ui.Click(Ui.Get<LinkLabel>(download, "cancelLink"));
				Assert.True(start.Visible);
				Assert.True(download.IsDisposed);
			});
			// The ffmpeg process may take a moment to exit, so it is polled for up to five
			// seconds.
			DateTime end = DateTime.Now.AddSeconds(5);
			while (ConverterRunning() && DateTime.Now < end)
			{
				System.Threading.Thread.Sleep(100);
			}
			Assert.False(ConverterRunning());
		}

		[Fact]
		public void CompleteReportsMissingVideoMailsItAndStartsNewDownload()
		{
			Ui.Run(delegate
			{
				Start start = Ui.NewProgram("");
				// Points the Complete screen at a file that was never made, to drive its
				// missing-file message.
				Complete complete = new Complete(Path.Combine(Folder, "gone.avi"), PageOf("gone"));
				FormsContainer.Instance.Add("complete", complete);
				string message = null;
				Ui.OnDialog(delegate(Form box) { message = Ui.MessageText(box); box.Close(); return true; });
				Ui.Click(Ui.Get<LinkLabel>(complete, "openLink"));
				Assert.Equal("Video file doesn't exist", message);

				// The mail link goes to the shell, which only the shell stand-in provides.
				Exception mail = Record.Exception(() => Ui.Click(Ui.Get<LinkLabel>(complete, "linkLabelEmailVideo")));
				// The click's exception wraps the Win32Exception thrown when the mail link is
				// started.
				Assert.IsType<System.ComponentModel.Win32Exception>(mail.InnerException);

				// Going back uses Pop, so Start must become visible and Complete must be disposed.
				Ui.Call(complete, "startNewPicture_Click", complete, EventArgs.Empty);
				Assert.True(start.Visible);
				Assert.True(complete.IsDisposed);
			});
		}
	}
}
