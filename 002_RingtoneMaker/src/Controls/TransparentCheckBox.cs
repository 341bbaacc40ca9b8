/*
 * A check box that paints itself and accepts a fully transparent background color, set once in the
 * constructor.
 */
using System.Drawing;
using System.Windows.Forms;

namespace RingtoneMaker.Controls
{
    /// <summary>
    /// CheckBox with transparent background
    /// </summary>
    public class TransparentCheckBox : CheckBox
    {
        public TransparentCheckBox()
        {
            InitStyles();
        }

        private void InitStyles()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // Alpha zero is accepted only because SupportsTransparentBackColor was enabled above;
            // without that style WinForms rejects a transparent BackColor.
            BackColor = Color.FromArgb(0, 0, 0, 0);
        }
    }
}
