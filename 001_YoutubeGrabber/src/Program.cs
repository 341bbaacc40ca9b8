using System;
using System.Threading;
using System.Windows.Forms;
using ClipExtractor.Business.Controls;
using YoutubeGrabber.Updates;

namespace YoutubeGrabber
{
	/// <summary>
	/// The program's start: the main window with the Start screen.
	/// </summary>
	static class Program
	{
		[STAThread]
		static void Main(string[] args)
		{
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);

			// A video page address given as the first argument is put in the address box; with
			// none, Start asks Internet Explorer for its address.
			FormsContainer.Instance.Add("start", args.Length > 0 ? new Start(args[0]) : new Start());
			// The update check runs in the background once the window is shown, so the Start
			// screen's handle exists when UpdatesFound is raised.
			FormsContainer.Instance.Shown += delegate
			{
				ThreadPool.QueueUserWorkItem(delegate { new UpdatesManager().CheckForUpdates(); });
			};
			Application.Run(FormsContainer.Instance);
		}
	}
}
