using System.Windows.Forms;

namespace ClipExtractor.Business.Controls
{
	/// <summary>
	/// A link label that CommonForm.Decorate moves onto the screen's background and Blink can
	/// flash.
	/// </summary>
	public class BlinkableLinkLabel : LinkLabel
	{
	}
}
