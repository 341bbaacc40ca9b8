/*
 * A lightweight label that draws its own text over a transparent background and repaints whenever
 * the text changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RingtoneMaker.Controls
{
	/// <summary>
	/// Label with transparent background
	/// </summary>
	public class TransparentLabel : Control
	{
		protected override void OnPaint(PaintEventArgs e)
		{
			// The brush is built from the current ForeColor on each paint and disposed right
			// after, with the text drawn from the top-left corner.
			using (Brush brush = new SolidBrush(ForeColor))
			{
				e.Graphics.DrawString(Text, Font, brush, 0, 0);
			}

			base.OnPaint(e);
		}

		public TransparentLabel()
		{
			InitStyles();
			// Repaint on text change, since the text only appears through OnPaint.
			TextChanged += new EventHandler(TransparentLabel_TextChanged);
		}

		private void TransparentLabel_TextChanged(object sender, EventArgs e)
		{
			Invalidate();
		}

		private void InitStyles()
		{
			SetStyle(ControlStyles.UserPaint, true);
			SetStyle(ControlStyles.SupportsTransparentBackColor, true);
			SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
			SetStyle(ControlStyles.AllPaintingInWmPaint, true);
			BackColor = Color.FromArgb(0, 0, 0, 0);
		}
	}
}
