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
			string link = ConfigurationManager.AppSettings[linkType == LinkTypes.Formats ? "formatsLink" : "supportedSitesLink"];
			if (!string.IsNullOrEmpty(link))
			{
				Process.Start(link);
			}
		}
	}
}
