using System.Configuration;
using System.Diagnostics;

namespace ClipExtractor.Business.Tools
{
	/// <summary>
	/// Opens the program's pages named in the config through the shell.
	/// </summary>
	public class LinksMaster
	{
		public enum LinkTypes
		{
			Formats,
			SupportedSites
		}

		public static void OpenLink(LinkTypes linkType)
		{
			OpenLink(linkType == LinkTypes.Formats ? "formatsLink" : "supportedSitesLink");
		}

		/// <summary>
		/// Opens the page under that key of the config; a missing or empty entry opens nothing.
		/// </summary>
		internal static void OpenLink(string key)
		{
			string link = ConfigurationManager.AppSettings[key];
			if (!string.IsNullOrEmpty(link))
			{
				Process.Start(link);
			}
		}
	}
}
