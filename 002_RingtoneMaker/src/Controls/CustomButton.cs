/*
 * Draws an image-only button whose picture follows its state. It shows the gray image when
 * disabled or while the mouse holds it pressed, the light image while the pointer is over it, and
 * the normal image otherwise. Mouse enter, leave, down and up, plus size and location changes,
 * only invalidate the control. OnPaint then picks the image afresh each time, so no hover or press
 * flag is stored. Either constructor sets up the three images and a ToolTip; the parameterless one
 * fills the images with rendered placeholder text.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace RingtoneMaker.Controls
{
    public class CustomButton : Control
    {
        private Image normal;
        private Image light;
        private Image gray;

        private ToolTip tooltip = null;
        private string tooltip_string;
        /// <summary>
        /// Assigning the normal image also resizes the control to that image's pixel size; the
        /// light and gray setters leave the size alone, and a null value here throws when its Width
        /// is read.
        /// </summary>
        public Image ImageNormal   { get { return normal;  } set { normal = value; Width = value.Width; Height = value.Height; } }
        public Image ImageLight    { get { return light;   } set { light  = value;  } }
        public Image ImageGray     { get { return gray;    } set { gray = value; } }

        /// <summary>
        /// Relies on the ToolTip created in a constructor; both constructors create it, and the
        /// setter registers the new text at once.
        /// </summary>
        public string ToolTipString { get { return tooltip_string; } set { tooltip_string = value; tooltip.SetToolTip(this, tooltip_string); } }
        
        private Image RenderDefault(string text)
        {
            // Placeholder image: the text is drawn in black in the control's Font onto a fixed 40
            // by 20 bitmap, so longer text is clipped at the bitmap edge.
            Bitmap result = new Bitmap(40, 20);

            using (Graphics graphics = Graphics.FromImage(result))
            {
                graphics.DrawString(text, Font, Brushes.Black, 0, 0);
            }

            return result;
        }

        /// <summary>
        /// don't use it
        /// </summary>
        public CustomButton()
        {
            normal = RenderDefault("default");
            light  = RenderDefault("default");
            gray   = RenderDefault("default");
            // Matches the 40 by 20 placeholder bitmaps.
            Size   = new System.Drawing.Size(40, 20);

            InitStyles();
            this.Enabled = true;
            
            tooltip = new ToolTip();
            tooltip.ShowAlways = true;
        }

        public CustomButton(string name, int x, int y, int width, int height, Control parent,
            System.Drawing.Image gray, System.Drawing.Image normal, System.Drawing.Image light, string tooltip)
        {
            Name = name;
            Bounds = new System.Drawing.Rectangle(x, y, width, height);
            Parent = parent;
            Width = width;
            Height = height;

            // Images are stored as given; OnPaint stretches each one to the control's current
            // Width and Height.
            this.normal = normal;
            this.light = light;
            this.gray = gray;

            this.tooltip = new ToolTip();
            this.tooltip.SetToolTip(this, tooltip);
            this.tooltip.ShowAlways = true; 

            InitStyles();
            this.Enabled = true;
        }

        private void InitStyles()
        {
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // A fully transparent back color, allowed by SupportsTransparentBackColor, lets the
            // parent's background show where the images are transparent.
            BackColor = System.Drawing.Color.FromArgb(0, 0, 0, 0);
        }

        protected override void OnSizeChanged(System.EventArgs e)
        {
            this.Invalidate();
            base.OnSizeChanged(e);
        }

        protected override void OnLocationChanged(System.EventArgs e)
        {
            this.Invalidate();
            base.OnLocationChanged(e);
        }

        /// <summary>
        /// Hover is not recorded anywhere; invalidating makes OnPaint test the pointer position
        /// again.
        /// </summary>
        protected override void OnMouseEnter(EventArgs e)
        {
             this.Invalidate();
             base.OnMouseEnter(e);
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            this.Invalidate();
            base.OnMouseLeave(e);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Repaints so the pressed look shown while Capture is held appears at once.
            this.Invalidate();
            base.OnMouseDown(e);
        }
        protected override void OnMouseUp(MouseEventArgs e)
        {
            this.Invalidate();
            base.OnMouseUp(e);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!Enabled)
            {
                e.Graphics.DrawImage(gray, 0, 0, Width, Height);
            }
            else if (Parent.GetChildAtPoint(Parent.PointToClient(Control.MousePosition)) == this)
            {
                // Capture is held while a mouse button is down on the control, so a pressed button
                // shows the same gray image as a disabled one.
                if (Capture)
                {
                    e.Graphics.DrawImage(gray, 0, 0, Width, Height);
                }
                else
                {
                    e.Graphics.DrawImage(light, 0, 0, Width, Height);
                }
            }
            else
            {
                e.Graphics.DrawImage(normal, 0, 0, Width, Height);
            }
        }

    }
}
