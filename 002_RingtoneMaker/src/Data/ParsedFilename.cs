namespace RingtoneMaker.Data
{
	/// <summary>
	/// Contains all types of path to file
	/// </summary>
	public class ParsedFilename
	{
		#region Props
		private string fullName;
		/// <summary>
		/// Full path to file, i.e. [C:\Media\media.mp3]
		/// </summary>
		public string FullName
		{
			get { return this.fullName; }
			set { this.fullName = value; }
		}

		private string shortNameWithExtension;
		/// <summary>
		/// Fule file name, i.e. [media.mp3]
		/// </summary>
		public string ShortNameWithExtension
		{
			get { return this.shortNameWithExtension; }
			set { this.shortNameWithExtension = value; }
		}

		private string shortNameWithoutExtension;
		/// <summary>
		/// Full file name without extension, i.e. [media]
		/// </summary>
		public string ShortNameWithoutExtension
		{
			get { return this.shortNameWithoutExtension; }
			set { this.shortNameWithoutExtension = value; }
		}

		private string extension;
		/// <summary>
		/// File extension, i.e. [mp3]
		/// </summary>
		public string Extension
		{
			get { return this.extension; }
			set { this.extension = value; }
		}

		private string path;
		/// <summary>
		/// Folder path, i.e. [C:\Media]
		/// </summary>
		public string Path
		{
			get { return this.path; }
			set { this.path = value; }
		}
		#endregion

		/// <summary>
		/// Returns the file name with extension only, or null if that part was never set.
		/// </summary>
		public override string ToString()
		{
			return this.shortNameWithExtension;
		}
	}
}
