/*
 * Panel with user painting, double buffering and a fully transparent back color, serving as a
 * child drawing surface through which the parent's background shows.
 */
using System.Windows.Forms;


namespace RingtoneMaker.Controls
{
    public class CustomPanel : Panel
    {
        public CustomPanel()
        {
            InitStyles();
        }

        private void InitStyles()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
        }
    }
}
