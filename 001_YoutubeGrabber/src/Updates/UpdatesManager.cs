using System;
using System.ComponentModel;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Net;
using ClipExtractor.Business.Controls;
using RingtoneMaker.Tools;

namespace YoutubeGrabber.Updates
{
	public class UpdatesManager
	{
		/// <summary>
		/// Starts the updater program beside the program; false when it can't.
		/// </summary>
		public bool RunUpdater()
		{
			string updater = FileTools.GetApplicationFolder() + "updater.exe";
			if (!File.Exists(updater))
			{
				return false;
			}
			try
			{
				Process p = new Process();
				p.StartInfo.FileName = updater;
				p.StartInfo.UseShellExecute = false;
				p.Start();
				return true;
			}
			catch (Win32Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// Reads the latest version number at the update address and raises
		/// FormsContainer.UpdatesFound when it is newer than the program's.
		/// </summary>
		public void CheckForUpdates()
		{
			try
			{
				using (WebClient client = new WebClient())
				{
					Version latest = new Version(client.DownloadString(ConfigurationManager.AppSettings["updateUrl"]).Trim());
					if (latest > typeof(UpdatesManager).Assembly.GetName().Version)
					{
						FormsContainer.Instance.OnUpdatesFound();
					}
				}
			}
			catch (WebException)
			{
				// No answer means no known update.
			}
			catch (FormatException)
			{
			}
			catch (ArgumentException)
			{
			}
		}
	}
}
