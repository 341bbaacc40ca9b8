/*
 * A track bar whose background is fixed to one opaque color at construction instead of the system
 * default.
 */
using System.Windows.Forms;
using System.Drawing;

namespace RingtoneMaker.Controls
{
    /// <summary>
    /// TrackBar with transparent background.
    /// </summary>
    public class TransparentTrackBar : TrackBar
    {
        public TransparentTrackBar()
        {
            InitStyles();
        }

        public void InitStyles()
        {
            BackColor = Color.FromArgb(71, 91, 97);
        }
    }
}
