namespace ClipExtractor.Business.Multimedia
{
	/// <summary>
	/// A frame size; one of 0 by 0 keeps the source size.
	/// </summary>
	public class Resolution
	{
		int width;
		int height;

		public Resolution(int width, int height)
		{
			this.width = width;
			this.height = height;
		}

		public int Width
		{
			get { return width; }
		}

		public int Height
		{
			get { return height; }
		}

		public bool KeepsSourceSize
		{
			get { return width == 0 || height == 0; }
		}

		public override string ToString()
		{
			return KeepsSourceSize ? "Original" : width + "x" + height;
		}
	}
}
