/*
 * Shows a warning message box with one OK button, titled with the application name from the
 * config.
 */
using System.Configuration;
using System.Windows.Forms;

namespace ClipExtractor.Business.Tools
{
	public class GMessageBox
	{
		public static void ShowExclamation(string text)
		{
			MessageBox.Show(text, ConfigurationManager.AppSettings["appName"], MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
		}
	}
}
