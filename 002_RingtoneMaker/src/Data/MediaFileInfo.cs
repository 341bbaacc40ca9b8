namespace RingtoneMaker.Data
{
	/// <summary>
	/// Describer media file in media library
	/// </summary>
	public class MediaFileInfo
	{
		#region Props
		/// <summary>
		/// Must be set whenever TempFileName is null or empty, since WaveFileName then reads it.
		/// </summary>
		private ParsedFilename sourceFileName;
		/// <summary>
		/// Source file name, i.e. [c:\media\media.mp3]
		/// </summary>
		public ParsedFilename SourceFileName
		{
			get { return this.sourceFileName; }
			set { this.sourceFileName = value; }
		}

		private string tempFileName;
		/// <summary>
		/// Temponary file name in temp foldder, i.e. [c:\Documents and settings\Local Settings\Temp\media.wav]
		/// </summary>
		public string TempFileName
		{
			get { return this.tempFileName; }
			set { this.tempFileName = value; }
		}

		/// <summary>
		/// For temponary file or source file, if no temp
		/// </summary>
		public string WaveFileName
		{
			get
			{
				// Null or empty temp name means the source itself is read as wave.
				return string.IsNullOrEmpty(this.tempFileName) ? 
					this.sourceFileName.FullName : this.tempFileName;
			}
		}

		/// <summary>
		/// Null until filled from the media info result.
		/// </summary>
		private AudioInfo audioInfo;
		/// <summary>
		/// Media file info, result of -i ffmpeg commend execution
		/// </summary>
		public AudioInfo AudioInfo
		{
			get { return this.audioInfo; }
			set { this.audioInfo = value; }
		}
		#endregion

		/// <summary>
		/// Does nothing
		/// </summary>
		public MediaFileInfo()
		{
		}
	}
}
