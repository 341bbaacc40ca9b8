using ClipExtractor.Business.Multimedia;

namespace YoutubeGrabber
{
	/// <summary>
	/// The Download screen.
	/// </summary>
	public partial class Download : CommonForm
	{
		public Download(string url, Format format, Resolution resolution, string folder, string destinationFileName, bool hd)
		{
		}
	}
}
