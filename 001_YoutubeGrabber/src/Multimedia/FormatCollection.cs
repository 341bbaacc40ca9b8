using System.Collections.Generic;

namespace ClipExtractor.Business.Multimedia
{
	/// <summary>
	/// The formats offered on the Start screen, in the order of its format list.
	/// </summary>
	public class FormatCollection : List<Format>
	{
		static readonly FormatCollection instance = new FormatCollection();

		FormatCollection()
		{
			Add(new Format("AVI (MPEG-4)", "avi", "-c:v mpeg4 -q:v 4 -c:a libmp3lame -b:a 128k"));
			Add(new Format("MP4 (H.264)", "mp4", "-c:v libx264 -preset veryfast -pix_fmt yuv420p -c:a aac -b:a 128k"));
		}

		public static FormatCollection Instance
		{
			get { return instance; }
		}
	}
}
