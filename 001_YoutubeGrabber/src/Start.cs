/*
 * Lets the user pick a clip URL, a format, a resolution, a destination folder and an optional file
 * name, then queues a Download with FormsContainer. Saved defaults are read on Load and written
 * back when the hosting form closes. The format list is rebuilt on each language change because
 * its third entry is a localized string, so selections are captured and restored around that
 * rebuild.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Configuration;
using System.Threading;
using System.Globalization;
using ClipExtractor.Business.Controls;
using ClipExtractor.Business.Multimedia;
using ClipExtractor.Business.Yt.WebManipulator;
using ClipExtractor.Business.Taf;
using ClipExtractor.Business.Tools;
using ClipExtractor.Shared;
using YoutubeGrabber.Trial;
using YoutubeGrabber.Updates;
using ClipExtractor.Business.Controls.InputBox;

namespace YoutubeGrabber
{
	public partial class Start : CommonForm
	{
		/// <summary>
		/// Folder used for downloads and persisted in settings; kept in step with textBoxFolder by
		/// SetFilePathInTextBox and the browse dialog.
		/// </summary>
		string currentPath;
		/// <summary>
		/// Custom file name for the next download only; StartPicture_Click resets it to empty after
		/// queuing.
		/// </summary>
		string destinationFileName = "";			
		DefaultSettings dSettings;
		/// <summary>
		/// An empty url falls back to the address reported by GetActiveIEUrl. The UpdatesFound
		/// subscription is removed again in Dispose.
		/// </summary>
		public Start(string url)		
		{
			InitializeComponent();			
			DisableUpgradeLink();
			HideHdCheckbox();
			if (url == "")
			{
				this.url.Text = ClipExtractor.Shared.Utilities.IEutilities.GetActiveIEUrl();	
			}
			else
			{
				this.url.Text = url;
			}
			buttonBrowse.Click += new EventHandler(ButtonBrowseClickHandler);
			formatCombo.SelectedIndexChanged += new EventHandler(FormatChangedHandler);
			this.ParentChanged += new EventHandler(Start_ParentChanged);
			FormsContainer.Instance.UpdatesFound += new EventHandler(UpdatesFoundHandler);
			SetupControlsDependingOnBuildType();
		}

		private void SetupControlsDependingOnBuildType()
		{
			buyLink.Visible = false;
			enterCodeLinkLabel.Visible = false;
		}

		/// <summary>
		/// Hooks the hosting form's closing so settings are saved even though this form is embedded
		/// rather than closed itself.
		/// </summary>
		void Start_ParentChanged(object sender, EventArgs e)
		{
			if (this.ParentForm != null)
			{
				this.ParentForm.FormClosing += new FormClosingEventHandler(ParentFormFormClosingHandler);
			}
		}

		void ParentFormFormClosingHandler(object sender, FormClosingEventArgs e)
		{
			SaveDefaultSettings();			
		}

		public Start():this("")
		{
		}

		/// <summary>
		/// Index 2 is the localized "additional formats" entry from PopulateFormats. Resetting to 0
		/// raises this handler again, so the resolution list is refilled for format 0 before the
		/// return.
		/// </summary>
		void FormatChangedHandler(object sender, EventArgs e)
		{			
			if (formatCombo.SelectedIndex == 2)
			{
				formatCombo.SelectedIndex = 0;
				LinksMaster.OpenLink(LinksMaster.LinkTypes.Formats);
				return;				
			}

			// Every other choice rebuilds the resolution list and selects its first entry: the 3gp
			// list for index 7, only the first standard resolution for 8 and 9, and the full list
			// otherwise.
			comboBoxResolution.Items.Clear();
			if (formatCombo.SelectedIndex == 7)
			{
				comboBoxResolution.Items.AddRange(ResolutionCollection.Instance3gp.ToArray());
				comboBoxResolution.SelectedIndex = 0;
			}
			else if (formatCombo.SelectedIndex == 8 || formatCombo.SelectedIndex == 9 )
			{
				comboBoxResolution.Items.Add(ResolutionCollection.Instance[0]);
				comboBoxResolution.SelectedIndex = 0;
			}
			else
			{
				comboBoxResolution.Items.AddRange(ResolutionCollection.Instance.ToArray());
				comboBoxResolution.SelectedIndex = 0;
			}
		}

		/// <summary>
		/// On a dialog failure the folder falls back to the Personal folder so currentPath stays
		/// usable.
		/// </summary>
		void ButtonBrowseClickHandler(object sender, EventArgs e)
		{
			FolderBrowserDialog fbDialog = new FolderBrowserDialog();
			Format format = GetSelectedFormat();

			fbDialog.SelectedPath = textBoxFolder.Text;
			try
			{
				if (fbDialog.ShowDialog() == DialogResult.OK)
				{
					currentPath = fbDialog.SelectedPath;
					textBoxFolder.Text = currentPath;
				}
			}
			catch (System.Exception ex)
			{
				GMessageBox.ShowExclamation(ex.Message);
				SetFilePathInTextBox();				
			}			
			fbDialog.Dispose();
		}

		/// <summary>
		/// Formats must be populated before SetDownloadDefaults, since saved indexes are
		/// bounds-checked against the combo's item count.
		/// </summary>
		private void Start_Load(object sender, EventArgs e)
		{			
			Decorate(this);
			PopulateFormats();			
			ReadDefaultSettings();
		    SetDownloadDefaults();
		    SetBuildNumber();
		}

        private void SetBuildNumber()
        {
			labelBuildNo.Text = "Build: "+this.GetType().Assembly.GetName().Version.ToString();
		}

		/// <summary>
		/// Setting SelectedIndex to 0 after Clear fires FormatChangedHandler, which fills the
		/// resolution combo.
		/// </summary>
		void PopulateFormats()
		{			
			formatCombo.Items.Clear();
			Format[] formats = FormatCollection.Instance.ToArray();
			formatCombo.Items.Add(formats[0]);
			formatCombo.Items.Add(formats[1]);
			formatCombo.Items.Add(ResourceDispatcher.Current.GetResourceValue("EnableAdditionalFormats"));
			formatCombo.SelectedIndex = 0;
		}
		
		void ReadDefaultSettings()
		{
			dSettings = XmlUtilities.GetDefaultSettings();
		}
		
		/// <summary>
		/// Creates settings on first save when none were read. The culture saved here is what
		/// SetDownloadDefaults restores next launch.
		/// </summary>
		void SaveDefaultSettings()
		{
			if (dSettings == null)
			{
				dSettings = new DefaultSettings();
			}

			dSettings.DownloadQualityIndex = comboBoxResolution.SelectedIndex;
			dSettings.DownloadSaveInPath = currentPath;
			dSettings.DownloadVideoFormatIndex = formatCombo.SelectedIndex;
			dSettings.Culture = Thread.CurrentThread.CurrentUICulture.Name;

			XmlUtilities.SaveDefaultSettings(dSettings);
		}
		
		/// <summary>
		/// Choosing the format first raises FormatChangedHandler, so the resolution list already
		/// matches that format when the saved quality index is checked. Out-of-range saved indexes
		/// fall back to 0, e.g. a saved format index 5 with 3 items becomes 0.
		/// </summary>
		void SetDownloadDefaults()
		{
			CultureInfo lastCi;

			if (dSettings != null)
			{				
				lastCi = new CultureInfo(dSettings.Culture);
				
				if (dSettings.DownloadVideoFormatIndex > formatCombo.Items.Count - 1)
				{
					dSettings.DownloadVideoFormatIndex = 0;
				}
				formatCombo.SelectedIndex = dSettings.DownloadVideoFormatIndex;

				SetFilePathInTextBox(dSettings.DownloadSaveInPath);
				
				if (dSettings.DownloadQualityIndex > comboBoxResolution.Items.Count - 1)
				{
					dSettings.DownloadQualityIndex = 0;
				}
				comboBoxResolution.SelectedIndex = dSettings.DownloadQualityIndex;
			}
			else
			{
				lastCi = CultureInfo.InstalledUICulture;
				SetFilePathInTextBox();
				formatCombo.SelectedIndex = 0;
			}

			// Applies the saved culture, or the installed UI culture when no settings exist.
			LanguageSelectedHandler(lastCi);			
		}

		void SetFilePathInTextBox()
		{
			SetFilePathInTextBox(Environment.GetFolderPath(Environment.SpecialFolder.Personal));
		}
		
		void SetFilePathInTextBox(string path)
		{
			textBoxFolder.Text = path;
			currentPath = textBoxFolder.Text;
		}
		
		Format GetSelectedFormat()
		{
			if (formatCombo.SelectedIndex == -1)
			{
				return null;
			}
			return (Format)formatCombo.Items[formatCombo.SelectedIndex];
		}
		
		/// <summary>
		/// Checks run in order and stop at the first failure: empty URL blinks the URL label, a
		/// missing or nonexistent folder blinks the destination label, and no selected format shows
		/// an error.
		/// </summary>
		private void StartPicture_Click(object sender, EventArgs e)
		{			
			string folder;
			Format format;

			folder = currentPath;
			format = GetSelectedFormat();

			if (string.Empty == url.Text)
			{
				this.Blink(urlLink);
				return;
			}			
			
			if (folder == string.Empty || !Directory.Exists(folder))
			{
				this.Blink(destinationLink);
				return;
			}
			
			if (format == null)
			{
				MessageBox.Show(ResourceDispatcher.Current.GetResourceValue("SelectCorrectFormatMessage"), "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}
			
			System.Action<object> action = delegate(object state)
			                               	{
												FormsContainer.Instance.Add("download",
			                               		new Download(
			                               			CheckForHttps(url.Text),                                                                                                         
			                               			format,
			                               			GetResolution(),                                                                               
			                               			folder,
			                               			destinationFileName,
			                               			checkBoxHd.Checked));
												destinationFileName = "";
			                               	};

			// The delegate runs synchronously on the UI thread with a null state.
			action(null);
		}
		
		private string CheckForHttps(string url)
		{
			if (url.ToLower().StartsWith("https://"))
			{
				url = "http://" + url.Remove(0, 8);
			}
			return url;
		}
		
		/// <summary>
		/// Returns null when no resolution is selected; the caller passes that straight into
		/// Download.
		/// </summary>
		Resolution GetResolution()
		{
			if (comboBoxResolution.SelectedIndex == -1)
			{
				return null;
			}
			return (Resolution)comboBoxResolution.Items[comboBoxResolution.SelectedIndex];
		}
		
		void TellAFriendHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			TafManager tMgr = new TafManager();
			tMgr.OpenTafLink();
		}

		private void linkLabelSupportedSites_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LinksMaster.OpenLink(LinksMaster.LinkTypes.SupportedSites);
		}

		void DisableUpgradeLink()
		{
		}

		/// <summary>
		/// With the box unchecked and hidden, every Download receives false for its last argument.
		/// </summary>
		void HideHdCheckbox()
		{
			checkBoxHd.Checked = false;
			checkBoxHd.Visible = false;
		}

		void UpgradeClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			Process.Start(ConfigurationManager.AppSettings["upgradePage"]);
		}

		/// <summary>
		/// Indexes are saved before PopulateFormats resets format to 0, then restored. Restoring
		/// the format refills resolutions, after which the old resolution index is reapplied.
		/// </summary>
		void LanguageSelectedHandler(CultureInfo ci)
		{
			ChangeLanguage(ci);
			int format = formatCombo.SelectedIndex;
			int resolution = comboBoxResolution.SelectedIndex;
			PopulateFormats();
			formatCombo.SelectedIndex = format;
			comboBoxResolution.SelectedIndex = resolution;
			SetBuildNumber();
		}

		/// <summary>
		/// The box opens prefilled with the current name; the name changes only when the user
		/// confirms.
		/// </summary>
		void SetFileNameLinkClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			InputBoxResult ibr = InputBox.Show(ResourceDispatcher.Current.GetResourceValue("ProvideFileName"), ResourceDispatcher.Current.GetResourceValue("ProvideFileNameTitle"), destinationFileName, SetFileNameBoxValidatingHandler);
			if (ibr.OK)
			{
				destinationFileName = ibr.Text;
			}
		}

		/// <summary>
		/// Whitespace-only names are rejected by setting Cancel with the localized "Required"
		/// message.
		/// </summary>
		void SetFileNameBoxValidatingHandler(object sender, InputBoxValidatingArgs e)
		{
			if (e.Text.Trim().Length == 0)
			{
				e.Cancel = true;
				e.Message = ResourceDispatcher.Current.GetResourceValue("Required");
			}
		}


		void TutorialClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LinksMaster.OpenLink("tutorialLink");
		}

		/// <summary>
		/// BeginInvoke posts the label change to the form's UI thread without blocking whoever
		/// raised the event.
		/// </summary>
		void UpdatesFoundHandler(object sender, EventArgs e)
		{
			this.BeginInvoke(new EventHandler(BlinkUpdatesLink));
		}				

		private void BlinkUpdatesLink(object sender, EventArgs e)
		{
			linkLabelUpdates.Text = "Updates available";
		}

		private void CheckForUpdatesClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			UpdatesManager umgr = new UpdatesManager();
			bool result = umgr.RunUpdater();

			if (!result)
			{
				GMessageBox.ShowExclamation("Unable to launch Updater. Try re-installing the program.");
			}
		}

		void BuyClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			TrialManager.Buy();
		}

		private void EnterCodeClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			TrialManager.EnterCode();
		}
	}
}
