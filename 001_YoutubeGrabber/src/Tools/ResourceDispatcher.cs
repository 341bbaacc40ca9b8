/*
 * Looks up localized strings in one shared resource set, for a culture that can be changed while
 * the program runs.
 */
using System.Globalization;
using System.Resources;

namespace ClipExtractor.Business.Tools
{
	/// <summary>
	/// The program's strings, in the UI language that CommonForm.ChangeLanguage sets.
	/// </summary>
	public class ResourceDispatcher
	{
		static readonly ResourceDispatcher current = new ResourceDispatcher();

		readonly ResourceManager resources = new ResourceManager(typeof(ResourceDispatcher));
		/// <summary>
		/// Captured once, when the single instance is built; after that, only the Culture setter
		/// changes it.
		/// </summary>
		CultureInfo culture = CultureInfo.CurrentUICulture;

		public static ResourceDispatcher Current
		{
			get { return current; }
		}

		public CultureInfo Culture
		{
			get { return culture; }
			set { culture = value; }
		}

		public string GetResourceValue(string key)
		{
			// Returns null for a key that isn't in the resources.
			return resources.GetString(key, culture);
		}
	}
}
