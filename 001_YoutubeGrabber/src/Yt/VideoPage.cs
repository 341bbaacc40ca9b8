using System;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace ClipExtractor.Business.Yt.WebManipulator
{
	/// <summary>
	/// A video page: its title and the address of its video file, read from the page's HTML.
	/// </summary>
	public class VideoPage
	{
		static readonly Regex TitleRegex = new Regex(@"<title>\s*(.*?)\s*</title>", RegexOptions.IgnoreCase | RegexOptions.Singleline);
		static readonly Regex VideoRegex = new Regex(@"<video[^>]*?\ssrc=""([^""]+)""", RegexOptions.IgnoreCase);

		string title;
		string videoUrl;

		public string Title
		{
			get { return title; }
		}

		public string VideoUrl
		{
			get { return videoUrl; }
		}

		/// <summary>
		/// Loads the page; a page that can't be read throws WebException, one without a video
		/// InvalidDataException.
		/// </summary>
		public static VideoPage Read(string url)
		{
			string html;
			using (WebClient client = new WebClient())
			{
				html = client.DownloadString(url);
			}
			Match video = VideoRegex.Match(html);
			if (!video.Success)
			{
				throw new InvalidDataException("There is no video on the page " + url);
			}
			VideoPage page = new VideoPage();
			Match title = TitleRegex.Match(html);
			page.title = WebUtility.HtmlDecode(title.Success ? title.Groups[1].Value : "video");
			page.videoUrl = new Uri(new Uri(url), WebUtility.HtmlDecode(video.Groups[1].Value)).ToString();
			return page;
		}
	}
}
