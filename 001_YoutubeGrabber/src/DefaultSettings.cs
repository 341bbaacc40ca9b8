/*
 * Holds four user defaults: video format index, quality index, save folder and culture name, each
 * with a plain getter and setter. The parameterless constructor leaves both indexes at 0 and both
 * strings null.
 */
namespace YoutubeGrabber
{
	/// <summary>
	/// Description of DefaultSettings.
	/// </summary>
	public class DefaultSettings
	{
		private int downloadVideoFormatIndex;
		private int downloadQualityIndex;
		private string downloadSaveInPath;
		private string culture;

		public DefaultSettings()
		{
		}
		
		public DefaultSettings(int downloadVideoFormatIndex, int downloadQualityIndex, string downloadSaveInPath, string culture)
		{
			this.downloadVideoFormatIndex = downloadVideoFormatIndex;
			this.downloadQualityIndex = downloadQualityIndex;
			this.downloadSaveInPath = downloadSaveInPath;
			this.culture = culture;
		}

		public int DownloadVideoFormatIndex
		{
			get { return downloadVideoFormatIndex; }
			set { downloadVideoFormatIndex = value; }
		}

		public int DownloadQualityIndex
		{
			get { return downloadQualityIndex; }
			set { downloadQualityIndex = value; }
		}

		public string DownloadSaveInPath
		{
			get { return downloadSaveInPath; }
			set { downloadSaveInPath = value; }
		}

		public string Culture
		{
			get { return culture; }
			set { culture = value; }
		}


	}
}
