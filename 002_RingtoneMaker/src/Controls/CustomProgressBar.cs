/*
 * Draws a fixed-size progress bar for a track from a background image, an empty-bar image and two
 * colored segments. An orange segment spans the start and end selectors of a child StartEndPicker,
 * and a green segment runs from the start selector to the current position. Positions are absolute
 * values, scaled against MaxPosition into percents and then into pixels along a 258-pixel line.
 * The picker's value changes and selector mouse-ups are copied in and re-raised as this control's
 * own events. Clicks on the line only raise CurrentPositionChanging, leaving the subscriber to set
 * CurrentPosition, and MaxPosition must be nonzero before lines draw or clicks count.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace RingtoneMaker.Controls
{
    /// <summary>
    /// Represents a custom progress bar than have fixed properties(low-length captions, etc)
    /// </summary>
    public class CustomProgressBar : Control
    {
        #region Fields

        /// <summary>
        /// OffsetX and OffsetY place the line panel inside the control; LineWidth is the line's
        /// length in pixels, giving 2.58 pixels per percent.
        /// </summary>
        private const int OffsetX = 10;
        private const int OffsetY = 12;
        private const int LineHeight = 8;
        private const int LineWidth = 258; // 258

        private int startPosition;
        private int endPosition;
        private int currentPosition;
        private int maxPosition;

        /// <summary>
        /// Child surface on which the orange and green segments are painted by LinePanelPaint.
        /// </summary>
        private CustomPanel linePanel;

        StartEndPicker startEndPicker;

        #endregion

        #region Delegates

        public delegate void SelectorMouseUpDelegate(object sender, EventArgs arg);
        public delegate void ValueChangeDelegate(object sender, int value);
        public delegate void CurrentPositionChangingDelegate(object sender, int targetPosition);

        #endregion

        #region Properties

        public int StartPosition
        {
            get { return this.startPosition; }
            set
            {
                // Setting a position here also pushes it into the picker, whereas values arriving
                // from the picker's events are written straight to the fields in the handlers
                // below.
                this.startPosition = value;
                this.startEndPicker.StartValue = value;
                this.Invalidate();
            }
        }

        public int EndPosition
        {
            get { return this.endPosition; }
            set
            {
                this.endPosition = value;
                this.startEndPicker.EndValue = value;
                this.Invalidate();
            }
        }

        public int CurrentPosition
        {
            get { return this.currentPosition; }
            set
            {
                // Has no picker counterpart; only the green segment depends on it.
                this.currentPosition =value;
                this.Invalidate();
            }
        }

        public int MaxPosition
        {
            get { return this.maxPosition; }
            set
            {
                this.maxPosition = value;
                this.startEndPicker.MaxValue = value;
                this.Invalidate();
            }
        }


        #endregion
      
        #region Constructors

        public CustomProgressBar()
        {
            InitStyles();

            this.linePanel = new CustomPanel();
            // One pixel wider than the line, because DrawRectangle with width w covers w + 1
            // pixels, so an outline reaching x = 258 still fits.
            this.linePanel.Width = LineWidth + 1;
            this.linePanel.Height = 8;
            this.linePanel.Location = new Point(OffsetX, OffsetY);
            this.linePanel.Parent = this;

            this.linePanel.Paint += new PaintEventHandler(LinePanelPaint);
            this.linePanel.MouseClick += new MouseEventHandler(linePanel_MouseClick);

            this.startEndPicker = new StartEndPicker();
            this.startEndPicker.Size = new Size(280, 9);
            this.startEndPicker.Location = new Point(0, 0);
            // The picker uses the same 258-pixel length as the line; MaxValue passed here is still
            // zero until MaxPosition is assigned.
            this.startEndPicker.ScreenLength = LineWidth;
            this.startEndPicker.MaxValue = this.MaxPosition;
            this.startEndPicker.Parent = this;
            this.startEndPicker.StartSelector.LocationOffset = new Size(5, 0);
            this.startEndPicker.EndSelector.LocationOffset = new Size(10, 0);
            this.startEndPicker.StartValueChanged += new StartEndPicker.ValueChangeDelegate(StartEndPickerStartValueChanged);
            this.startEndPicker.EndValueChanged += new StartEndPicker.ValueChangeDelegate(StartEndPickerEndValueChanged);
            this.startEndPicker.StartSelectorMouseUp += new StartEndPicker.SelectorMouseUpDelegate(OnStartSelectorMouseUp);
            this.startEndPicker.EndSelectorMouseUp += new StartEndPicker.SelectorMouseUpDelegate(OnEndSelectorMouseUp);
        }

        private void linePanel_MouseClick(object sender, MouseEventArgs e)
        {
            // With no length set, clicks are ignored.
            if (this.maxPosition == 0)
                return;

            // Passes the panel's pixel range, the click X and maxPosition to obtain the requested
            // position value.
            int desiredPosition = RingtoneMaker.Tools.CalculationTools.CalculateValueByScreenPosition(0, linePanel.Width, e.X, this.maxPosition);

            // Clicks outside the selected start–end range are dropped, and both bounds are
            // inclusive, so a move can only be requested inside the selection.
            if (desiredPosition < startPosition || desiredPosition > endPosition)
                return; // cancel position changing

            // currentPosition is not changed here; a handler must set CurrentPosition if it
            // accepts the move.
            if (CurrentPositionChanging != null)
                CurrentPositionChanging(this, desiredPosition);
        }

        public event SelectorMouseUpDelegate StartSelectorMouseUp;
        public event SelectorMouseUpDelegate EndSelectorMouseUp;
        public event CurrentPositionChangingDelegate CurrentPositionChanging;

        #endregion

        private void OnStartSelectorMouseUp(object sender, EventArgs arg)
        {
            // Re-raised with this control as sender instead of the picker.
            if (StartSelectorMouseUp != null)
                StartSelectorMouseUp(this, arg);
        }

        private void OnEndSelectorMouseUp(object sender, EventArgs arg)
        {
            if (EndSelectorMouseUp != null)
                EndSelectorMouseUp(this, arg);
        }

        #region Events

        public event ValueChangeDelegate StartValueChanged;
        public event ValueChangeDelegate EndValueChanged;

        #endregion





        private void StartEndPickerEndValueChanged(object sender, int value)
        {
            // Writes the field rather than EndPosition so the value is not pushed back into the
            // picker it came from; only the line panel is repainted.
            endPosition = value;
            this.linePanel.Invalidate();


            if (EndValueChanged != null)
                EndValueChanged(this, value);
        }

        private void StartEndPickerStartValueChanged(object sender, int value)
        {

            // Same pattern as the end handler: field only, then repaint of the line panel and
            // re-raise.
            startPosition = value;
            this.linePanel.Invalidate();


            if (StartValueChanged != null)
                StartValueChanged(this, value);
        }

        /// <summary>
        /// Handles PAINT event, Draws all progress line data
        /// </summary>
        private void LinePanelPaint(object sender, PaintEventArgs e)
        {
            if (this.maxPosition == 0)
                return;

            // Example: maxPosition 200000 and startPosition 50000 give 2000 per percent, so 25.
            int absoluteStart = AbsoluteToPercents(this.startPosition);
            int absoluteEnd = AbsoluteToPercents(this.endPosition);
            int absoluteCurrent = AbsoluteToPercents(this.currentPosition);

            DrawProgressLine(e.Graphics, ProgressLineType.OrangeLine, absoluteStart, absoluteEnd);

            // The green segment is skipped at position zero and clamped so it never runs past the
            // end percent.
            if (currentPosition != 0)
            DrawProgressLine(e.Graphics, ProgressLineType.GreenLine, absoluteStart,
                (absoluteCurrent <= absoluteEnd) ? absoluteCurrent : absoluteEnd);
        }

        /// <summary>
        /// Handles PAINT event, Draws progress bar items
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            // The empty-bar image is drawn on every paint, even before a length is set;
            // base.OnPaint, and with it any Paint subscribers, runs only when endPosition and
            // maxPosition are both nonzero.
            e.Graphics.DrawImage(rm_resources.progress_bar_empty, 6, 8,
                rm_resources.progress_bar_empty.Width, rm_resources.progress_bar_empty.Height);

            if (endPosition == 0 || maxPosition == 0)
                return;

            int startSelectorPercent = AbsoluteToPercents(startPosition);
            int endSelectorPercent = AbsoluteToPercents(endPosition);
    
            base.OnPaint(e);
        }

        #region Initialization

        private void InitStyles()
        {
            this.SetStyle(ControlStyles.UserPaint, true);
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            // The control's background comes from this resource image rather than from BackColor.
            this.BackgroundImage = rm_resources.progress_bar_bg;
        }

        #endregion



        /// <summary>
        /// Moves the cursor to the beginning and cleans progress bar states
        /// </summary>
        public void ResetProgressBar()
        {
            // Fields are written directly, so the picker keeps its values and no value-changed
            // events fire; with maxPosition 0 the line panel paints nothing and clicks are
            // ignored.
            this.currentPosition = 0;
            this.startPosition = 0;
            this.endPosition = 0;

            this.maxPosition = 0;
            
            this.Invalidate();
        }

        /// <summary>
        /// Draws start and end selectors
        /// </summary>
        /// <param name="g">
        /// Initialized graphics</param>
        /// <param name="start">
        /// Start percent value</param>
        /// <param name="end">
        /// End percent value</param>
        private static void DrawProgressIcons(Graphics g, int start, int end)
        {
            int startSelectorX = CalculateDisplayXPosition(start, OffsetX);
            int endSelectorX = CalculateDisplayXPosition(end, OffsetX);
        }

        /// <summary>
        /// Calculates the location of the icon
        /// </summary>
        /// <param name="percents">
        /// Percent value</param>
        /// <param name="offsetX">
        /// Static offsetX</param>
        /// <returns></returns>
        private static int CalculateDisplayXPosition(int percents, int offsetX)
        {
            // 100 percent is pinned to the exact line end, 268 with OffsetX 10.
            if (percents == 100)
            { 
                return LineWidth + offsetX; 
            }

            // Other values are scaled and truncated: 50 percent with offset 0 gives 2.58 × 50 =
            // 129, and 33 gives 85.14, so 85.
            float realWidth = LineWidth / 100F; // 2.58
            float position = offsetX + (realWidth * percents);
            return (int)position;
        }

        /// <summary>
        /// Zero offset, used for drawing in the line panel's own coordinates.
        /// </summary>
        private static int CalculateDisplayXPosition(int percents)
        {
            return CalculateDisplayXPosition(percents, 0);
        }

        /// <summary>
        /// Calculates the difference between the total duration and the current time section
        /// </summary>
        /// <param name="absolute">
        /// Current song time</param>
        /// <returns>
        /// Calculated total percent value</returns>
        private int AbsoluteToPercents(int absolute)
        {
            // Size of one percent; a zero maxPosition yields 0 below instead of a division by
            // zero. Results are truncated and exceed 100 when absolute passes maxPosition.
            float absolutePercent = maxPosition / 100F;
            int percentAbsoluteTime;
            if (absolutePercent == 0)
                percentAbsoluteTime = 0;
            else percentAbsoluteTime = (int)(absolute / absolutePercent);


            return percentAbsoluteTime;
        }

        #region Drawing

        private enum ProgressLineType { GreenLine, OrangeLine };

        /// <summary>
        /// Draws progress lines (green or orange)
        /// </summary>
        /// <param name="g">
        /// Initialized graphics</param>
        /// <param name="progressLineType">
        /// Currently selected type of line</param>
        /// <param name="start">
        /// Start position of line</param>
        /// <param name="end">
        /// End position of line</param>
        private void DrawProgressLine(Graphics g, ProgressLineType progressLineType, int start, int end)
        {
            // The left edge is always the picker's start selector location; the orange right edge
            // follows the end selector, while the green right edge is computed from the end
            // percent.
            int startSelectorX = startEndPicker.StartSelector.Location.X;
            int endSelectorX = (progressLineType == ProgressLineType.OrangeLine) ?
                                                 startEndPicker.EndSelector.Location.X : CalculateDisplayXPosition(end);

            int width = endSelectorX - startSelectorX;

            // A negative width, such as a current position left of the start selector, draws
            // nothing.
            if (endSelectorX < startSelectorX)
                return;

            Color borderColor;

           if ((progressLineType == ProgressLineType.OrangeLine))
               borderColor = Color.FromArgb(231, 100, 3);
           else
               borderColor = Color.FromArgb(63, 118, 27);
            

            // Zero width draws a single vertical border-colored line down the panel.
            if (endSelectorX == startSelectorX)
            {
                using (Pen pen = new Pen(borderColor))
                {
                    g.DrawLine(pen, startSelectorX, 0, startSelectorX, 8);
                }
                return;
            }

            
            Color fillColor1;
            Color fillColor2;
            if ((progressLineType == ProgressLineType.OrangeLine))
            {
                fillColor1 = Color.FromArgb(247, 161, 69);
                fillColor2 = Color.FromArgb(240, 109, 12);
            }
            else
            {
                fillColor1 = Color.FromArgb(143, 194, 107);
                fillColor2 = Color.FromArgb(73, 127, 37);
            }

            #region Contour drawing

            using (Pen pen = new Pen(borderColor))
            {
                // The outline is 8 pixels tall (height 7 covers 8 rows) and width + 1 wide, and
                // the gradient fill sits one pixel inside it.
                g.DrawRectangle(pen, startSelectorX, 0, width, 7);
            }

            // Vertical gradient from the lighter color at y 1 to the darker one at y 8, matching
            // the inner fill band.
            using (Brush borderGradientBrush = new System.Drawing.Drawing2D.LinearGradientBrush(
               new Point(1, 1), new Point(1, 8), fillColor1, fillColor2))
            {
                g.FillRectangle(borderGradientBrush, startSelectorX + 1, 1, width - 1, 6);
            }

            #endregion
        }

        #endregion
    }
}
