/*
 * Opens the purchase page from the config, or asks for a registration code and shows the
 * registration server's plain-text answer in a message box.
 */
using System;
using System.Configuration;
using System.Diagnostics;
using System.Net;
using ClipExtractor.Business.Controls.InputBox;
using ClipExtractor.Business.Tools;

namespace YoutubeGrabber.Trial
{
	/// <summary>
	/// Buying and registering the program. Only the registration server decides whether a code is
	/// valid.
	/// </summary>
	public class TrialManager
	{
		public static void Buy()
		{
			Process.Start(ConfigurationManager.AppSettings["buyPage"]);
		}

		public static void EnterCode()
		{
			// No validator is passed, so any text, even an empty one, is sent.
			InputBoxResult ibr = InputBox.Show("Registration code:", "Enter code", "", null);
			if (!ibr.OK)
			{
				return;
			}
			string answer;
			try
			{
				using (WebClient client = new WebClient())
				{
					// The trimmed code is escaped into the query string; only a WebException is
					// caught and reported below.
					answer = client.DownloadString(ConfigurationManager.AppSettings["registrationUrl"] + "?code=" + Uri.EscapeDataString(ibr.Text.Trim()));
				}
			}
			catch (WebException ex)
			{
				GMessageBox.ShowExclamation("Unable to check the code: " + ex.Message);
				return;
			}
			// Only the exact answer "valid", after trimming, counts as registered.
			GMessageBox.ShowExclamation(answer.Trim() == "valid" ? "Thank you for registering." : "The code is not valid.");
		}
	}
}
