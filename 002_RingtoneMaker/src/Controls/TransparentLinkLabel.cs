/*
 * A transparent, self-painted text control that draws its text in one color normally and in
 * another while a mouse press holds capture on it. Mouse down, mouse up and text changes each
 * trigger a repaint, so the color switch and any new text show at once.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace RingtoneMaker.Controls
{
	/// <summary>
	/// Link label with transparent background
	/// </summary>
	public class TransparentLinkLabel : Control
	{
		#region Props
		/// <summary>
		/// Both colors stay Color.Empty until assigned.
		/// </summary>
		private Color linkColor;

		public Color LinkColor
		{
			get { return this.linkColor; }
			set { this.linkColor = value; }
		}

		private Color activeLinkColor;

		public Color ActiveLinkColor
		{
			get { return this.activeLinkColor; }
			set { this.activeLinkColor = value; }
		}
		#endregion

		#region Overrides
		protected override void OnPaint(PaintEventArgs e)
		{
			// Capture is true between a mouse press on the control and its release, so a pressed
			// link draws in ActiveLinkColor.
			using (Brush brush = new SolidBrush(
				Capture ? this.activeLinkColor : this.linkColor))
			{
				e.Graphics.DrawString(Text, Font, brush, 0, 0);
			}

			base.OnPaint(e);
		}
		#endregion

		public TransparentLinkLabel()
		{
			InitStyles();
			TextChanged += new EventHandler(TransparentLabel_TextChanged);
			MouseUp += new MouseEventHandler(TransparentLinkLabel_MouseUp);
			MouseDown += new MouseEventHandler(TransparentLinkLabel_MouseDown);
		}

		private void TransparentLinkLabel_MouseDown(object sender, MouseEventArgs e)
		{
			Invalidate();
		}

		private void TransparentLinkLabel_MouseUp(object sender, MouseEventArgs e)
		{
			Invalidate();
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
