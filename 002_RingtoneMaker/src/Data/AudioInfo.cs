namespace RingtoneMaker.Data
{
	/// <summary>
	/// Describes audio stream in media file
	/// </summary>
	public class AudioInfo
	{
		#region Props
		private string streamId;
		/// <summary>
		/// Stream name (for example: "0.1(und)", "0.2", "", "0.1(rus)",...)
		/// </summary>
		public string StreamId
		{
			get { return this.streamId; }
			set { this.streamId = value; }
		}

		private int duration;
		/// <summary>
		/// Duration in seconds
		/// </summary>
		public int Duration
		{
			get { return this.duration; }
			set { this.duration = value; }
		}

		private int bitrate;
		/// <summary>
		/// i.e. 192
		/// </summary>
		public int Bitrate
		{
			get { return this.bitrate; }
			set { this.bitrate = value; }
		}

		/// <summary>
		/// A "pcm" prefix makes OpenMediaForm treat the file as already wave and skip conversion.
		/// </summary>
		private string formatString;
		/// <summary>
		/// Format name (for example: "aac", "wma2",...)
		/// </summary>
		public string FormatString
		{
			get { return this.formatString; }
			set { this.formatString = value; }
		}

		private bool stereo;
		/// <summary>
		/// True if channels = 2, false if channels = 1
		/// </summary>
		public bool Stereo
		{
			get { return this.stereo; }
			set { this.stereo = value; }
		}

		private int frequency;
		/// <summary>
		/// Sample rate (i.e. 44100, 22050)
		/// </summary>
		public int Frequency
		{
			get { return this.frequency; }
			set { this.frequency = value; }
		}


		#endregion

		/// <summary>
		/// Does nothing
		/// </summary>
		public AudioInfo()
		{
		}
	}
}
