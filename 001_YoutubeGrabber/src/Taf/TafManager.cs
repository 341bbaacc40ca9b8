using ClipExtractor.Business.Tools;

namespace ClipExtractor.Business.Taf
{
	/// <summary>
	/// Tell a friend: opens the page named in the config through the shell.
	/// </summary>
	public class TafManager
	{
		public void OpenTafLink()
		{
			LinksMaster.OpenLink("tafLink");
		}
	}
}
