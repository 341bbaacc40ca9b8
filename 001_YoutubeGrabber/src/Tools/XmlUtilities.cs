using System.IO;
using System.Xml.Serialization;
using RingtoneMaker.Tools;
using YoutubeGrabber;

namespace ClipExtractor.Business.Tools
{
	/// <summary>
	/// Keeps the Start screen's settings in one XML file in the program's folder of the user's
	/// application data.
	/// </summary>
	public class XmlUtilities
	{
		static string SettingsFileName
		{
			get { return FileTools.GetAppCommonFolder(true) + "\\settings.xml"; }
		}

		/// <summary>
		/// Null while nothing is saved.
		/// </summary>
		public static DefaultSettings GetDefaultSettings()
		{
			if (!File.Exists(SettingsFileName))
			{
				return null;
			}
			using (FileStream stream = File.OpenRead(SettingsFileName))
			{
				return (DefaultSettings)new XmlSerializer(typeof(DefaultSettings)).Deserialize(stream);
			}
		}

		public static void SaveDefaultSettings(DefaultSettings settings)
		{
			using (FileStream stream = File.Create(SettingsFileName))
			{
				new XmlSerializer(typeof(DefaultSettings)).Serialize(stream, settings);
			}
		}
	}
}
