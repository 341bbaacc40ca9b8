/*
 * Holds two fixed lists of frame sizes, each starting with the 0 by 0 entry that keeps the source
 * size.
 */
using System.Collections.Generic;

namespace ClipExtractor.Business.Multimedia
{
	/// <summary>
	/// The frame sizes offered for a format; entry 0 keeps the source size.
	/// </summary>
	public class ResolutionCollection : List<Resolution>
	{
		/// <summary>
		/// Values go in width, height pairs, so this list is Original, 320x240, 640x480, 1280x720,
		/// and index 2 is 640x480.
		/// </summary>
		static readonly ResolutionCollection instance = new ResolutionCollection(new int[] { 320, 240, 640, 480, 1280, 720 });
		static readonly ResolutionCollection instance3gp = new ResolutionCollection(new int[] { 176, 144, 352, 288 });

		ResolutionCollection(int[] sizes)
		{
			Add(new Resolution(0, 0));
			// Steps by two through the width, height pairs.
			for (int i = 0; i < sizes.Length; i += 2)
			{
				Add(new Resolution(sizes[i], sizes[i + 1]));
			}
		}

		public static ResolutionCollection Instance
		{
			get { return instance; }
		}

		public static ResolutionCollection Instance3gp
		{
			get { return instance3gp; }
		}
	}
}
