using System.Drawing;
using System.Windows.Forms;

namespace ClipExtractor.Business.Controls
{
	/// <summary>
	/// A timer for one control's blink: CommonForm switches the control's fore color between
	/// OwnColor and BlinkColor on each tick until BlinkCount passes BlinkCountMax.
	/// </summary>
	public class BlinkTimer : Timer
	{
		Control control;
		int blinkCount;
		int blinkCountMax = 10;
		Color ownColor;
		Color blinkColor = Color.Red;

		public BlinkTimer(Control control)
		{
			this.control = control;
			this.ownColor = control.ForeColor;
		}

		public Control Control
		{
			get { return control; }
		}

		public int BlinkCount
		{
			get { return blinkCount; }
			set { blinkCount = value; }
		}

		public int BlinkCountMax
		{
			get { return blinkCountMax; }
			set { blinkCountMax = value; }
		}

		public Color OwnColor
		{
			get { return ownColor; }
			set { ownColor = value; }
		}

		public Color BlinkColor
		{
			get { return blinkColor; }
			set { blinkColor = value; }
		}
	}
}
