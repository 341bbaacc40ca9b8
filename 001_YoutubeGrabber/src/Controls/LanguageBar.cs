using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace ClipExtractor.Business.Controls
{
	public delegate void LanguageSelectionHandler(CultureInfo ci);

	/// <summary>
	/// Offers the UI languages, one link each, and raises LanguageSelected with the one chosen.
	/// English is the neutral resources.
	/// </summary>
	public class LanguageBar : UserControl
	{
		public event LanguageSelectionHandler LanguageSelected;

		public LanguageBar()
		{
			AddLanguage("English", CultureInfo.GetCultureInfo("en"), 0);
			AddLanguage("Русский", CultureInfo.GetCultureInfo("ru"), 55);
		}

		void AddLanguage(string text, CultureInfo culture, int left)
		{
			LinkLabel link = new LinkLabel();
			link.Text = text;
			link.AutoSize = true;
			link.Location = new Point(left, 0);
			link.BackColor = Color.Transparent;
			link.LinkColor = Color.White;
			link.LinkClicked += delegate
			{
				if (LanguageSelected != null)
				{
					LanguageSelected(culture);
				}
			};
			Controls.Add(link);
		}
	}
}
