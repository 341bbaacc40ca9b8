namespace ClipExtractor.Business.Multimedia
{
	/// <summary>
	/// An output format: the name shown in the format list, the file extension and the ffmpeg
	/// output options that the Download screen converts with.
	/// </summary>
	public class Format
	{
		string name;
		string extension;
		string ffmpegOptions;

		public Format(string name, string extension, string ffmpegOptions)
		{
			this.name = name;
			this.extension = extension;
			this.ffmpegOptions = ffmpegOptions;
		}

		public string Name
		{
			get { return name; }
		}

		public string Extension
		{
			get { return extension; }
		}

		public string FfmpegOptions
		{
			get { return ffmpegOptions; }
		}

		public override string ToString()
		{
			return name;
		}
	}
}
