/*
 * Exercises the program's start and its Start screen. The checks cover the address and build
 * labels, refusal of a missing address or folder, format and resolution choices, settings kept
 * across a closed window, the file-name box, language switching, and FormsContainer's screen
 * stack. They also test the update check and code entry against a local web site that the Site
 * fixture starts once for the class. The UI tests build a window with Ui.NewProgram and answer
 * modal dialogs through timers registered with Ui.OnDialog.
 */
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ClipExtractor.Business.Controls;
using ClipExtractor.Business.Tools;
using Xunit;
using YoutubeGrabber;
using YoutubeGrabber.Trial;
using YoutubeGrabber.Updates;

namespace Tests
{
	/// <summary>
	/// The program's start and the Start screen, driven as a user drives them.
	/// </summary>
	public class StartScreenTests : IClassFixture<Site>
	{
		[Fact]
		public void StartShowsAddressAndBuildNumber()
		{
			Ui.Run(delegate
			{
				Start start = Ui.NewProgram("http://127.0.0.1/watch?v=clip");
				Assert.Equal("http://127.0.0.1/watch?v=clip", Ui.Get<TextBox>(start, "url").Text);
				Assert.StartsWith("Build: 1.0.", Ui.Get<Label>(start, "labelBuildNo").Text);
				// The format box lists two Format items.
				Assert.Equal(2, Ui.Get<ComboBox>(start, "formatCombo").Items.OfType<ClipExtractor.Business.Multimedia.Format>().Count());
				// With no address given, the address comes from Internet Explorer: none here.
				Assert.Equal("", Ui.Get<TextBox>(Ui.NewProgram(""), "url").Text);
			});
		}

		[Fact]
		public void StartRefusesMissingAddressOrFolder()
		{
			Ui.Run(delegate
			{
				Start start = Ui.NewProgram("");
				Label urlLink = Ui.Get<Label>(start, "urlLink");
				Ui.Call(start, "StartPicture_Click", start, System.EventArgs.Empty);
				// A missing address flashes its label red and then back to white; the test waits
				// for both.
				Ui.WaitFor(() => urlLink.ForeColor == Color.Red, 5);
				Ui.WaitFor(() => urlLink.ForeColor == Color.White, 5);

				start = Ui.NewProgram("http://127.0.0.1/watch?v=clip");
				// Points the destination at a folder that does not exist.
				Ui.Call(start, "SetFilePathInTextBox", Path.Combine(Path.GetTempPath(), "no-such-folder"));
				Label destinationLink = Ui.Get<Label>(start, "destinationLink");
				Ui.Call(start, "StartPicture_Click", start, System.EventArgs.Empty);
				Ui.WaitFor(() => destinationLink.ForeColor == Color.Red, 5);
				// The refusal means no Download screen was added.
				Assert.False(FormsContainer.Instance.Controls.OfType<Download>().Any());
			});
		}

		[Fact]
		public void AdditionalFormatsFallsBackToFirstFormat()
		{
			Ui.Run(delegate
			{
				Start start = Ui.NewProgram("");
				ComboBox formats = Ui.Get<ComboBox>(start, "formatCombo");
				ComboBox sizes = Ui.Get<ComboBox>(start, "comboBoxResolution");
				formats.SelectedIndex = 1;
				sizes.SelectedIndex = 2;
				// The formats page opens through the shell, which this Mono can't reach without
				// the shell stand-in.
				Assert.True(Record.Exception(() => formats.SelectedIndex = 2) is null or Win32Exception);
				Assert.Equal(0, formats.SelectedIndex);
				Assert.Equal(0, sizes.SelectedIndex);
				// The first format offers four sizes.
				Assert.Equal(4, sizes.Items.Count);
			});
		}

		[Fact]
		public void SettingsAreSavedOnCloseAndRestored()
		{
			// The folder must exist to be accepted as the destination.
			string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "grabber-folder")).FullName;
			Ui.Run(delegate
			{
				Start start = Ui.NewProgram("");
				Ui.Get<ComboBox>(start, "formatCombo").SelectedIndex = 1;
				Ui.Get<ComboBox>(start, "comboBoxResolution").SelectedIndex = 3;
				Ui.Call(start, "SetFilePathInTextBox", folder);
				// Closing the container writes the settings, and the new window below reads them
				// back.
				FormsContainer.Instance.Close();

				start = Ui.NewProgram("");
				Assert.Equal(1, Ui.Get<ComboBox>(start, "formatCombo").SelectedIndex);
				Assert.Equal(3, Ui.Get<ComboBox>(start, "comboBoxResolution").SelectedIndex);
				Assert.Equal(folder, Ui.Get<TextBox>(start, "textBoxFolder").Text);
			});
		}

		[Fact]
		public void FileNameBoxRefusesBlankName()
		{
			Ui.Run(delegate
			{
				Start start = Ui.NewProgram("");
				string shown = null;
				Ui.OnDialog(delegate(Form box)
				{
					// A blank name is refused with "Required" and the box stays open, so the same
					// handler enters a real name and clicks OK again.
					box.Controls["textBoxText"].Text = "  ";
					((Button)box.Controls["buttonOK"]).PerformClick();
					shown = box.Controls["labelMessage"].Text;
					box.Controls["textBoxText"].Text = "my clip";
					((Button)box.Controls["buttonOK"]).PerformClick();
					return true;
				});
				Ui.Call(start, "SetFileNameLinkClickHandler", start, null);
				Assert.Equal("Required", shown);
				// The accepted name is stored in destinationFileName.
				Assert.Equal("my clip", Ui.Get<string>(start, "destinationFileName"));
			});
		}

		[Fact]
		public void LanguageBarSwitchesTexts()
		{
			Ui.Run(delegate
			{
				Start start = Ui.NewProgram("");
				LanguageBar bar = Ui.Get<LanguageBar>(start, "languageBarStart");
				// Link 1 switches the texts to Russian and link 0 switches back to English. The
				// switch is global, so the test ends on English.
				Ui.Click((LinkLabel)bar.Controls[1]);
				Assert.Equal("Адрес страницы с видео:", Ui.Get<Label>(start, "urlLink").Text);
				Assert.Equal("Обязательно", ResourceDispatcher.Current.GetResourceValue("Required"));
				// Even in Russian the build label keeps its "Build: " prefix.
				Assert.StartsWith("Build: ", Ui.Get<Label>(start, "labelBuildNo").Text);
				Ui.Click((LinkLabel)bar.Controls[0]);
				Assert.Equal("Video page address:", Ui.Get<Label>(start, "urlLink").Text);
				Assert.Equal("Required", ResourceDispatcher.Current.GetResourceValue("Required"));
			});
		}

		[Fact]
		public void FormsContainerShowsAddedScreenAndPopsBack()
		{
			Ui.Run(delegate
			{
				Start start = Ui.NewProgram("");
				Control first = new UserControl();
				Control second = new UserControl();
				// Adding a screen shows it and hides the one below.
				FormsContainer.Instance.Add("a", first);
				Assert.True(first.Visible);
				Assert.False(start.Visible);
				// Adding under an existing key disposes the screen that held that key.
				FormsContainer.Instance.Add("a", second);
				Assert.True(first.IsDisposed);
				// Popping back to "start" shows it again and disposes the screen above it.
				FormsContainer.Instance.Pop("start");
				Assert.True(start.Visible);
				Assert.True(second.IsDisposed);
			});
		}

		[Fact]
		public void UpdateCheckRaisesOnlyForNewerVersion()
		{
			Ui.Run(delegate
			{
				Start start = Ui.NewProgram("");
				int raised = 0;
				FormsContainer.Instance.UpdatesFound += delegate { raised++; };
				// The running assembly's own version is not newer, so no event is raised.
				File.WriteAllText(Site.VersionFile, typeof(Start).Assembly.GetName().Version.ToString());
				new UpdatesManager().CheckForUpdates();
				Assert.Equal(0, raised);
				// "99.0" is newer, so one event is raised, and messages are pumped until the
				// link's text changes.
				File.WriteAllText(Site.VersionFile, "99.0");
				new UpdatesManager().CheckForUpdates();
				Assert.Equal(1, raised);
				LinkLabel updates = Ui.Get<LinkLabel>(start, "linkLabelUpdates");
				Ui.WaitFor(() => updates.Text == "Updates available", 5);
			});
		}

		[Fact]
		public void UpdaterStartsFromProgramFolder()
		{
			// Runs outside Ui.Run and needs no window.
			Assert.True(new UpdatesManager().RunUpdater());
		}

		[Fact]
		public void EnteredCodeIsRefusedByServer()
		{
			Ui.Run(delegate
			{
				Ui.NewProgram("");
				string answer = null;
				Ui.OnDialog(delegate(Form box)
				{
					// After OK is clicked, a second handler is registered to catch the message box
					// that follows the server's answer.
					box.Controls["textBoxText"].Text = "ABCD-1234";
					((Button)box.Controls["buttonOK"]).PerformClick();
					Ui.OnDialog(delegate(Form message)
					{
						answer = Ui.MessageText(message);
						message.Close();
						return true;
					});
					return true;
				});
				// EnterCode shows the input box modally, so both handlers run inside its loop.
				TrialManager.EnterCode();
				Assert.Equal("The code is not valid.", answer);
			});
		}
	}
}
