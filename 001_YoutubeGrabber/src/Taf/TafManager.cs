using System.Configuration;
using System.Diagnostics;

namespace ClipExtractor.Business.Taf
{
	/// <summary>
	/// Tell a friend: opens the page named in the config through the shell.
	/// </summary>
	public class TafManager
	{
		public void OpenTafLink()
		{
			string link = ConfigurationManager.AppSettings["tafLink"];
			if (!string.IsNullOrEmpty(link))
			{
				Process.Start(link);
			}
		}
	}
}
