/*
 * Loads the program's bitmaps by name from the embedded resources; the resource manager is created
 * on first use and then reused.
 */
namespace YoutubeGrabber.Properties
{
	/// <summary>
	/// The program's pictures, from Resources.resx.
	/// </summary>
	[System.Diagnostics.DebuggerNonUserCode]
	internal class Resources
	{
		private static System.Resources.ResourceManager resourceMan;

		/// <summary>
		/// Stays null, so each lookup uses the current UI culture.
		/// </summary>
		private static System.Globalization.CultureInfo resourceCulture;

		internal static System.Resources.ResourceManager ResourceManager
		{
			get
			{
				if ((object.ReferenceEquals(resourceMan, null)))
				{
					// The base name must match the embedded resource's namespace and file name, or
					// lookups fail to find the resource set.
					resourceMan = new System.Resources.ResourceManager("YoutubeGrabber.Properties.Resources", typeof(Resources).Assembly);
				}
				return resourceMan;
			}
		}

		internal static System.Drawing.Bitmap background
		{
			get
			{
				// Each picture property works the same way: the object stored under that name is
				// cast to Bitmap, and a name with no entry gives null.
				return ((System.Drawing.Bitmap)(ResourceManager.GetObject("background", resourceCulture)));
			}
		}

		internal static System.Drawing.Bitmap start_download
		{
			get
			{
				return ((System.Drawing.Bitmap)(ResourceManager.GetObject("start_download", resourceCulture)));
			}
		}

		internal static System.Drawing.Bitmap make_ringtone1
		{
			get
			{
				return ((System.Drawing.Bitmap)(ResourceManager.GetObject("make_ringtone1", resourceCulture)));
			}
		}

		internal static System.Drawing.Bitmap start_new_download
		{
			get
			{
				return ((System.Drawing.Bitmap)(ResourceManager.GetObject("start_new_download", resourceCulture)));
			}
		}

		internal static System.Drawing.Bitmap completed
		{
			get
			{
				return ((System.Drawing.Bitmap)(ResourceManager.GetObject("completed", resourceCulture)));
			}
		}

		internal static System.Drawing.Bitmap open_video
		{
			get
			{
				return ((System.Drawing.Bitmap)(ResourceManager.GetObject("open_video", resourceCulture)));
			}
		}
	}
}
