/*
 * Post-download screen that keeps the saved file's path and offers follow-up actions: open the
 * video, email, tell a friend, make a ringtone or return to the start screen. Opening first uses
 * the shell's file association and, if that throws, launches Windows Media Player from Program
 * Files. Failures go to ErrorManager instead of being thrown. On load the controls are moved onto
 * the shared background.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ClipExtractor.Business.Controls;
using ClipExtractor.Business.Taf;
using ErrorHandler;
using RingtoneMaker;
using YoutubeGrabber.Trial;

namespace YoutubeGrabber
{
	/// <summary>
	/// Download complete form
	/// </summary>
	public partial class Complete : CommonForm
	{
		string outputFile;
		string linkToMovie;

		public Complete(string outputFile, string linkToMovie)
		{
			this.outputFile = outputFile;
			this.linkToMovie = linkToMovie;
			
			// SetupControlsDependingOnBuildType runs after this because the links it hides are
			// created here.
			InitializeComponent();
			
			SetupControlsDependingOnBuildType();
		}
		
		void SetupControlsDependingOnBuildType()
		{
			this.buyLink.Visible = false;
			this.enterCodeLinkLabel.Visible = false;
		}
		
		void Complete_Load(object sender, EventArgs e)
		{
			Decorate(this);
		}
		
		void startNewPicture_Click(object sender, EventArgs e)
		{
			FormsContainer.Instance.Pop("start");
		}
		
		bool OpenMovieWithWM()
		{
			// For example "C:\Program Files" plus "\Windows Media Player\wmplayer.exe"; returns
			// false when that file is not there.
			string wmpPath = Environment.GetFolderPath(System.Environment.SpecialFolder.ProgramFiles) + "\\Windows Media Player\\wmplayer.exe";
			if (File.Exists(wmpPath))
			{
				Process p = new Process();
				p.StartInfo.FileName = wmpPath;
				// Quotes keep a path containing spaces as a single argument.
				p.StartInfo.Arguments = "\"" + outputFile + "\"";
				p.Start();
				p.Dispose();
				
				return true;
			}
			
			return false;
		}
		
		void EmailVideoClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OpenMailClient(GetMailingString());
		}
		
		void OpenMailClient(string mailingString)
		{
		    Process process = new Process();
		    process.StartInfo.FileName = mailingString;
		    // Shell execution hands the mailto: string to the system's registered mail handler.
		    process.StartInfo.UseShellExecute = true;
		    process.StartInfo.RedirectStandardOutput = false;
		    process.Start();
		    process.Dispose();
		}
		
		string GetMailingString()
		{
			StringBuilder sb = new StringBuilder();
			
			sb.Append("mailto:");
			sb.Append("?subject=Get your FREE copy of " + ConfigurationManager.AppSettings["appName"] + " today at ");
			sb.Append("&body=Install ClipExtractor and http://www.video-tool.example");
			
			return sb.ToString();
		}
		
		void TellAFriendHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			new TafManager().OpenTafLink();
		}
		
		/// <summary>
		/// Takes plain EventArgs so both the link and the open-video picture can use it; any
		/// exception from the shell open triggers the Media Player fallback.
		/// </summary>
		void openLink_LinkClicked(object sender, EventArgs e)
		{
			try
			{
				if (File.Exists(outputFile))
				{
					try
					{
						Process p = new Process();
						p.StartInfo.FileName = outputFile;
						p.Start();
						p.Dispose();
					}
					catch
					{
						if (!OpenMovieWithWM())
						{
							ErrorManager.Current.HandleError("Can't open video with WMP", "Can't open video", false);
						}
					}
				}
				else
				{
			        ErrorManager.Current.HandleError("NA", "Video file doesn't exist", false);
				}
			}
			catch(Exception ex)
			{
				ErrorManager.Current.HandleError(ex.StackTrace, ex.Message, false);
			}
		}
		
		void MakeRingtoneClickHandler(object sender, EventArgs e)
		{
			RingtoneMakerControl rm = new RingtoneMakerControl(30);
			// The ringtone control is registered before the file is checked, so it is added even
			// when the video is missing.
			FormsContainer.Instance.Add("ringtone", rm);
			if (File.Exists(outputFile))
			{
				try
				{
					rm.SourceFileName = outputFile;
				}
				catch
				{
			        ErrorManager.Current.HandleError("Can't open video with RM", "Can't open video with RM", false);
				}
			}
			else
			{
				ErrorManager.Current.HandleError("NA", "Video file doesn't exist to import in ringtone maker.", false);
			}
		}
		
		void BuyClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			TrialManager.Buy();
		}
		
		void EnterCodeClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			TrialManager.EnterCode();
		}
	}
}
