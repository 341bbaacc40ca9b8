/*
 * A range slider: two MoveableControl handles on a background bar mark a start and an end value
 * between MinValue and MaxValue. Values map to pixel positions across ScreenLength through
 * CalculationTools. Setting StartValue or EndValue moves its handle; dragging a handle converts
 * its x back to a value and raises StartValueChanged or EndValueChanged. After each move both move
 * rectangles are rebuilt, so the start handle stops at the end handle's x and the end handle stops
 * at the start handle's x.
 */
using System;
using RingtoneMaker.Tools;

namespace RingtoneMaker.Controls
{
  public class StartEndPicker : System.Windows.Forms.Control
  {
    public delegate void SelectorMouseUpDelegate(object sender, EventArgs arg);
    private SelectorMouseUpDelegate startSelectorMouseUp;
    private SelectorMouseUpDelegate endSelectorMouseUp;

    public event SelectorMouseUpDelegate StartSelectorMouseUp
    {
      add { startSelectorMouseUp = (SelectorMouseUpDelegate)Delegate.Combine(startSelectorMouseUp, value); }
      remove { startSelectorMouseUp = (SelectorMouseUpDelegate)Delegate.Remove(startSelectorMouseUp, value); }
    }

    public event SelectorMouseUpDelegate EndSelectorMouseUp
    {
      add { endSelectorMouseUp = (SelectorMouseUpDelegate)Delegate.Combine(endSelectorMouseUp, value); }
      remove { endSelectorMouseUp = (SelectorMouseUpDelegate)Delegate.Remove(endSelectorMouseUp, value); }
    }

    /// <summary>
    /// Forwards a mouse release on the start handle with the picker as sender and an empty
    /// EventArgs.
    /// </summary>
    private void OnStartSelectorMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (startSelectorMouseUp != null)
        startSelectorMouseUp(this, new EventArgs());
    }


    private void OnEndSelectorMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
    {
      if (endSelectorMouseUp != null)
        endSelectorMouseUp(this, new EventArgs());
    }

    private int maxValue;
    public int MaxValue
    {
      set { maxValue = value; }
      get { return maxValue; }
    }

    private int minValue;
    public int MinValue
    {
      set { minValue = value; }
      get { return minValue; }
    }

    private int startValue;
    public int StartValue
    {
      set
      {
        // The check uses the current endValue, which is 0 at first. Starting from zeros, setting
        // StartValue to 10 before EndValue throws, so EndValue must be raised first.
        if (value < minValue || value > maxValue || value > endValue)
          throw new ArgumentException("StartValue");
        startValue = value;
        RefreshStartLocation(true);
      }
      get { return startValue; }
    }

    private int endValue;
    public int EndValue
    {
      set
      {
        if (value < minValue || value > maxValue || value < startValue)
          throw new ArgumentException("EndValue");
        endValue = value;
        RefreshEndLocation(true);
      }
      get { return endValue; }
    }

    /// <summary>
    /// Span of values that is spread across the bar; for example, MinValue 0 and MaxValue 30000
    /// give 30000.
    /// </summary>
    public int MetaLength
    {
      get { return maxValue - minValue; }
    }

    /// <summary>
    /// Pixel width the values map onto; it is also the right limit of the end handle's movement.
    /// </summary>
    private int screenLength;
    public int ScreenLength
    {
      set { screenLength = value; }
      get { return screenLength; }
    }

    private MoveableControl startSelector;
    private MoveableControl endSelector;

    public MoveableControl StartSelector
    {
      get { return this.startSelector; }
    }
    public MoveableControl EndSelector
    {
      get { return this.endSelector; }
    }

    private void InitStyles()
    {
      BackgroundImage = rm_resources.progress_bar_bg;
    }
    public StartEndPicker()
    {
      InitStyles();
      startSelector = new MoveableControl();
      startSelector.Paint +=
      new System.Windows.Forms.PaintEventHandler(startSelector_Paint);
      startSelector.Size = rm_resources.progress_left_icon_light.Size;
      startSelector.ControlMoved += new MoveableControl.ControlMovedDelegate(StartSelectorControlMoved);
      startSelector.MouseUp += new System.Windows.Forms.MouseEventHandler(OnStartSelectorMouseUp);
      startSelector.Parent = this;
      endSelector = new MoveableControl();
      endSelector.Paint += new System.Windows.Forms.PaintEventHandler(endSelector_Paint);
      endSelector.Size = rm_resources.progress_right_icon_light.Size;
      endSelector.ControlMoved += new MoveableControl.ControlMovedDelegate(EndSelectorControlMoved);
      endSelector.MouseUp += new System.Windows.Forms.MouseEventHandler(OnEndSelectorMouseUp);
      endSelector.Parent = this;
      // The end handle starts on top, so when both handles sit at the same x, a press grabs the
      // end handle.
      endSelector.BringToFront();
    }

    private void endSelector_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      e.Graphics.DrawImage(rm_resources.progress_right_icon_light, 0, 0, 
        rm_resources.progress_right_icon_light.Width, rm_resources.progress_right_icon_light.Height);
    }

    private void startSelector_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      e.Graphics.DrawImage(rm_resources.progress_left_icon_light, 0, 0, rm_resources.progress_left_icon_light.Width, rm_resources.progress_left_icon_light.Height);
    }

    private void RefreshMoveRectangles(int maxValue)
    {
      // The parameter shadows the field; callers pass maxValue. With zero, both rectangles are
      // empty, so any drag clamps the handles to x=0, y=0.
      if (maxValue == 0)
      {
        startSelector.MoveRectangle = new System.Drawing.Rectangle();
        endSelector.MoveRectangle = new System.Drawing.Rectangle();
      }
      else
      {
        // Height 0 keeps the handles on y=0. The start handle may move from 0 up to the end
        // handle's x; the end handle may move from the start handle's x up to screenLength.
        startSelector.MoveRectangle = new System.Drawing.Rectangle(0, 0, 
          endSelector.Location.X, 0);
        endSelector.MoveRectangle = new System.Drawing.Rectangle(startSelector.Location.X,
          0, screenLength - (startSelector.Location.X), 0);
      }
    }

    private void EndSelectorControlMoved(int x, int y)
    {
      RefreshMoveRectangles(maxValue);
      // The field is written directly, bypassing the EndValue setter's checks and relocation. The
      // event fires on every drag step and once more on release if the handle moved.
      endValue = minValue + CalculationTools.CalculateValueByScreenPosition(0, screenLength, x, MetaLength);
      if (endValueChanged != null) endValueChanged(this, endValue);
    }

    private void StartSelectorControlMoved(int x, int y)
    {
      RefreshMoveRectangles(maxValue);
      startValue = minValue + CalculationTools.CalculateValueByScreenPosition(0, screenLength, x, MetaLength);
      if (startValueChanged != null) startValueChanged(this, startValue);
    }

    public delegate void ValueChangeDelegate(object sender, int value);

    private ValueChangeDelegate startValueChanged;
    public event ValueChangeDelegate StartValueChanged
    {
      add { startValueChanged = (ValueChangeDelegate)Delegate.Combine(startValueChanged, value); }
      remove { startValueChanged = (ValueChangeDelegate)Delegate.Remove(startValueChanged, value); }
    }

    private ValueChangeDelegate endValueChanged;
    public event ValueChangeDelegate EndValueChanged
    {
      add { endValueChanged = (ValueChangeDelegate)Delegate.Combine(endValueChanged, value); }
      remove { endValueChanged = (ValueChangeDelegate)Delegate.Remove(endValueChanged, value); }
    }

    private void RefreshStartLocation(bool refreshMoveRectangles)
    {
      // Setting MoveableControl.Location does not raise ControlMoved, so a programmatic value
      // change causes no value-changed event.
      var startselectorLocation = new System.Drawing.Point(CalculateScreenPositionByValue(startValue), 0);
      startSelector.Location = startselectorLocation;
      if (refreshMoveRectangles) RefreshMoveRectangles(maxValue);
    }

    private int CalculateScreenPositionByValue(int value)
    {
      // Passes the value, the span, the minimum and the pixel length to the shared conversion in
      // CalculationTools.
      return CalculationTools.CalculateScreenPositionByValue(value, MetaLength, minValue, screenLength);
    }

    private void RefreshEndLocation(bool refreshMoveRectangles)
    {
      var endselectorLocation = new System.Drawing.Point(CalculateScreenPositionByValue(endValue), 0);
      endSelector.Location = endselectorLocation;
     if (refreshMoveRectangles) RefreshMoveRectangles(maxValue);
    }
  }
}
