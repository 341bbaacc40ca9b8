/*
 * Draws and edits a duration held as a whole number of seconds, shown as hours:minutes:seconds
 * with one field selected. Arrow keys, the plus and minus buttons and an auto-repeat timer step
 * the selected field. Typed digits wait in tempValue until a second digit, a field switch or loss
 * of focus commits them through ApplyEditValue. Every user change is first offered to the
 * OnValidateValue callback, and only if it returns true is it stored via SecondsValue, which
 * repaints and raises ValueChanged. With no validator assigned, no user edit takes effect.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace RingtoneMaker.Controls
{
  public sealed class CustomTimePicker : Control
  {
    /// <summary>
    /// Receives the proposed new total in seconds; returning false rejects the change and the
    /// current value stays.
    /// </summary>
    public delegate bool ValidationDelegate(int value);

    /// <summary>
    /// When null, IncreaseValue, DecreaseValue and ApplyEditValue skip their update entirely, so
    /// stepping and typed entries are discarded.
    /// </summary>
    public ValidationDelegate OnValidateValue;

    public delegate void ValueChangeDelegate(object sender, int value);

    /// <summary>
    /// Backing delegate for ValueChanged; it is invoked only from the SecondsValue setter, and only
    /// when the stored value actually differs.
    /// </summary>
    private ValueChangeDelegate valueChanged;
    public event ValueChangeDelegate ValueChanged
    {
      add { valueChanged = (ValueChangeDelegate)Delegate.Combine(valueChanged, value); }
      remove { valueChanged = (ValueChangeDelegate)Delegate.Remove(valueChanged, value); }
    }

    private CustomButton buttonMinus;
    private CustomButton buttonPlus;
    private System.Windows.Forms.Timer delayTimer;
    private enum DigitType
    {
      Hours,
      Minutes,
      Seconds
    }
    /// <summary>
    /// Chooses which field arrow keys, buttons and typed digits act on, and which field DrawTime
    /// highlights; it starts on seconds.
    /// </summary>
    private DigitType selectedDigit = DigitType.Seconds;
    /// <summary>
    /// Ticks left before auto-repeat begins; DelayStart sets it to 5, so with the 50 ms timer a
    /// held button waits about 250 ms before repeating.
    /// </summary>
    private int delayCounter = 0;
    /// <summary>
    /// First typed digit of a two-digit entry, or null when nothing is pending; while set, DrawTime
    /// paints it in place of the selected field.
    /// </summary>
    private int? tempValue = null;

    private string[] GenerateTimeStrings(TimeSpan time)
    {
      // TotalHours is cast instead of using Hours so durations past a day are not wrapped: 90061
      // seconds gives "25", "01", "01".
      return new string[3] { string.Format("{0:00}", (int)time.TotalHours), 
        string.Format("{0:00}", time.Minutes), string.Format("{0:00}", time.Seconds) };
    }

    /// <summary>
    /// Hit-test areas for clicks and the fill drawn behind the selected field, in client
    /// coordinates; they line up with the text positions used in DrawTime.
    /// </summary>
    private readonly Rectangle hoursDigitRectangle = new Rectangle(24, 5, 16, 14);
    private readonly Rectangle minutesDigitRectangle = new Rectangle(45, 5, 16, 14);
    private readonly Rectangle secondsDigitRectangle = new Rectangle(66, 5, 16, 14);

    private int secondsValue = 0;
    public int SecondsValue
    {
      get { return secondsValue; }
      set
      {
        // Returning early on an equal value avoids a needless repaint and a ValueChanged call.
        if (secondsValue == value) return;
        secondsValue = value;
        // Any half-typed digit is dropped so the display shows the new value instead of the
        // pending entry.
        tempValue = null;
        Invalidate();
        if (valueChanged != null) valueChanged(this, value);
      }
    }


    /// <summary>
    /// Stores the value without clearing tempValue, repainting or raising ValueChanged, so the
    /// display only updates on a later Invalidate.
    /// </summary>
    public void SetSecondsValue(int value)
    {
      secondsValue = value;
    }

    public CustomTimePicker()
    {
      InitStyles();
      Font = new Font("Verdana", 9.75f, FontStyle.Regular, GraphicsUnit.Point, (byte)204);
      Size = new Size(106, 23);
      buttonMinus = new CustomButton();
      buttonMinus.Size = new Size(18, 22);
      buttonMinus.ImageNormal = rm_resources.time_picker_minus_normal;
      buttonMinus.ImageLight = rm_resources.time_picker_minus_light;
      buttonMinus.ImageGray = rm_resources.time_picker_minus_gray;
      // Both buttons become children at fixed spots: minus at the left edge, plus at x=88, just
      // right of the body image drawn from x=19.
      buttonMinus.Parent = this;
      buttonMinus.Location = new Point(0, 1);
      // Both buttons share the same handlers; button_MouseDown tells them apart by comparing
      // sender.
      buttonMinus.MouseDown += new MouseEventHandler(button_MouseDown);
      buttonMinus.MouseUp += new MouseEventHandler(button_MouseUp);
      buttonPlus = new CustomButton();
      buttonPlus.Size = new Size(18, 22);
      buttonPlus.ImageNormal = rm_resources.time_picker_plus_normal;
      buttonPlus.ImageLight = rm_resources.time_picker_plus_light;
      buttonPlus.ImageGray = rm_resources.time_picker_plus_gray;
      buttonPlus.Parent = this;
      buttonPlus.Location = new Point(88, 1);
      buttonPlus.MouseDown += new MouseEventHandler(button_MouseDown);
      buttonPlus.MouseUp += new MouseEventHandler(button_MouseUp);
      Click += new EventHandler(CustomTimePicker_Click);
      LostFocus += new EventHandler(CustomTimePicker_LostFocus);
      InitDelayTimer();
    }

    /// <summary>
    /// Claiming the arrow keys as input keys keeps WinForms from using them for focus navigation,
    /// so they reach OnKeyDown.
    /// </summary>
    protected override bool IsInputKey(Keys keyData)
    {
      if (keyData == Keys.Up ||
        keyData == Keys.Down ||
        keyData == Keys.Left ||
        keyData == Keys.Right)
        return true;
      return base.IsInputKey(keyData);
    }

    /// <summary>
    /// Rebuilds the current time with one field replaced and the others kept, or returns null when
    /// the new field value is out of range (0-59 for minutes and seconds, 0-99 for hours). Example:
    /// 3725 s is 1:02:05; setting minutes to 30 gives 1:30:05, which is 5405 s.
    /// </summary>
    private TimeSpan? CalculateTargetTime(int targetDigitValue, DigitType sDigit)
    {
      var seconds = new TimeSpan((long)(secondsValue * TimeSpan.TicksPerSecond));
      TimeSpan? targetTime = null;
      if (sDigit == DigitType.Seconds)
      {
        if (targetDigitValue < 0 || targetDigitValue > 59) return null;
        targetTime = new TimeSpan((int)seconds.TotalHours, seconds.Minutes, targetDigitValue);
      }
      if (sDigit == DigitType.Minutes)
      {
        if (targetDigitValue < 0 || targetDigitValue > 59) return null;
        targetTime = new TimeSpan((int)seconds.TotalHours, targetDigitValue, seconds.Seconds);
      }
      if (sDigit == DigitType.Hours)
      {
        if (targetDigitValue < 0 || targetDigitValue > 99) return null;
        targetTime = new TimeSpan(targetDigitValue, seconds.Minutes, seconds.Seconds);
      }
      return targetTime;
    }

    protected override void OnKeyPress(KeyPressEventArgs e)
    {
      // Only digit characters are taken; any other key press passes through untouched.
      if (e.KeyChar >= '0' && e.KeyChar <= '9')
      {
        var digit = e.KeyChar - '0';
        if (tempValue == null)
        {
          // The first digit is only held and painted; nothing is validated yet.
          tempValue = digit;
          Invalidate();
        }
        else
        {
          // The second digit completes the pair: typing 4 then 5 gives 4*10+5 = 45, which is
          // committed to the selected field.
          var targetDigitValue = digit + (tempValue.Value * 10);
          ApplyEditValue(targetDigitValue, selectedDigit);
        }
        e.Handled = true;
      }
      base.OnKeyPress(e);
    }

    private enum SwitchDigitDirection
    {
      Left,
      Right
    }

    /// <summary>
    /// If a digit is pending, it is committed as a single-digit value to the field that was
    /// selected before the switch. For example, typing 7 on minutes and then pressing Right sets
    /// minutes to 7.
    /// </summary>
    private void SwitchSelectedDigit(DigitType digitType)
    {
      var prevSelectedDigit = selectedDigit;
      selectedDigit = digitType;
      if (tempValue != null)
      {
        ApplyEditValue(tempValue.Value, prevSelectedDigit);
      }
      else Invalidate();
    }

    private void SwitchSelectedDigit(SwitchDigitDirection direction)
    {
      DigitType digit;
      if (direction == SwitchDigitDirection.Left)
      {
        // Selection wraps around in both directions using the enum order Hours, Minutes, Seconds:
        // Left from Hours goes to Seconds, and Right from Seconds goes to Hours.
        digit = selectedDigit == DigitType.Hours ? DigitType.Seconds : selectedDigit - 1;
      }
      else
      {
        digit = selectedDigit == DigitType.Seconds ? DigitType.Hours : selectedDigit + 1;
      }
      SwitchSelectedDigit(digit);
    }

    private void ApplyEditValue(int targetDigitValue, DigitType digitType)
    {
      // Cleared first so that every exit path, including a rejected or out-of-range entry, drops
      // the pending digit.
      tempValue = null;
      //Validation
      if (OnValidateValue != null)
      {
        var newTimespan = CalculateTargetTime(targetDigitValue, digitType);
        if (newTimespan != null)
        {
          // An unchanged total skips the validator and falls through to Invalidate, which just
          // removes the pending digit from the display.
          if (secondsValue != (int)newTimespan.Value.TotalSeconds)
          {
            if (OnValidateValue((int)newTimespan.Value.TotalSeconds))
            {
              // The return skips the Invalidate below because the SecondsValue setter has already
              // repainted.
              SecondsValue = (int)newTimespan.Value.TotalSeconds;
              return;
            }
          }
        }
      }
      // Reached on rejection, out-of-range input, an unchanged total or a missing validator; the
      // repaint shows the stored value again.
      Invalidate();
    }

    protected override void OnKeyDown(KeyEventArgs e)
    {
      if (e.KeyData == Keys.Up)
      {
        IncreaseValue();
        // SuppressKeyPress keeps the arrow key from also producing a KeyPress.
        e.SuppressKeyPress = true;
      }

      if (e.KeyData == Keys.Down)
      {
        DecreaseValue();
        e.SuppressKeyPress = true;
      }

      if (e.KeyData == Keys.Left)
      {
        SwitchSelectedDigit(SwitchDigitDirection.Left);
        e.SuppressKeyPress = true;
      }

      if (e.KeyData == Keys.Right)
      {
        SwitchSelectedDigit(SwitchDigitDirection.Right);
        e.SuppressKeyPress = true;
      }
      base.OnKeyDown(e);
    }

    private void CustomTimePicker_Click(object sender, EventArgs e)
    {
      if (!Focused) Focus();
      // Each field rectangle is converted to screen coordinates and tested against the single
      // pixel under the cursor. A click outside all three only repaints, for example to show the
      // focus highlight.
      if (RectangleToScreen(hoursDigitRectangle).IntersectsWith(new Rectangle(Cursor.Position, new Size(1, 1))))
      {
        SwitchSelectedDigit(DigitType.Hours);
      }
      else if (RectangleToScreen(minutesDigitRectangle).IntersectsWith(new Rectangle(Cursor.Position, new Size(1, 1))))
      {
        SwitchSelectedDigit(DigitType.Minutes);
      }
      else if (RectangleToScreen(secondsDigitRectangle).IntersectsWith(new Rectangle(Cursor.Position, new Size(1, 1))))
      {
        SwitchSelectedDigit(DigitType.Seconds);
      }
      else Invalidate();
    }

    /// <summary>
    /// When focus leaves, a pending digit is committed to the selected field; otherwise the repaint
    /// removes the highlight.
    /// </summary>
    private void CustomTimePicker_LostFocus(object sender, EventArgs e)
    {
      //Apply common value
      if (tempValue != null)
      {
        ApplyEditValue(tempValue.Value, selectedDigit);
      }
      else Invalidate();
    }

    private void InitStyles()
    {
      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.SupportsTransparentBackColor, true);
      SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
      SetStyle(ControlStyles.AllPaintingInWmPaint, true);
      // A fully transparent BackColor works here only because SupportsTransparentBackColor is set
      // just above.
      BackColor = Color.FromArgb(0, 0, 0, 0);
    }

    private void InitDelayTimer()
    {
      delayTimer = new System.Windows.Forms.Timer();
      delayTimer.Interval = 50;
      delayTimer.Tick += new EventHandler(delayTimer_Tick);
    }

    private void delayTimer_Tick(object sender, EventArgs e)
    {
      // The counter first counts down the initial delay. After that, every tick steps the value
      // for whichever button still holds mouse capture, which means it is still pressed.
      if (delayCounter == 0)
      {
        if (buttonPlus.Capture) IncreaseValue();
        if (buttonMinus.Capture) DecreaseValue();
      }
      else
      {
        delayCounter--;
      }
    }

    private void button_MouseUp(object sender, MouseEventArgs e)
    {
      DelayStop();
    }

    /// <summary>
    /// A press steps the value once at once, then DelayStart arms the repeat; button_MouseUp stops
    /// the timer.
    /// </summary>
    private void button_MouseDown(object sender, MouseEventArgs e)
    {
      if (!Focused)
      {
        Focus();
        Invalidate();
      }
      if ((CustomButton)sender == buttonPlus)
        IncreaseValue();

      if ((CustomButton)sender == buttonMinus)
        DecreaseValue();
      DelayStart();
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      // The body image is drawn between the two buttons; the digits are drawn over it.
      e.Graphics.DrawImage(rm_resources.time_picker_body, 19, 0,
        rm_resources.time_picker_body.Width, rm_resources.time_picker_body.Height);
      DrawTime(new TimeSpan((long)(secondsValue * TimeSpan.TicksPerSecond)), e.Graphics);
      base.OnPaint(e);
    }

    private void DrawTime(TimeSpan timeToDraw, Graphics g)
    {
      var tString = GenerateTimeStrings(timeToDraw);
      if (tString == null || tString.Length != 3)
        throw new Exception("Invalid Time String");
      // Text layout: hours start at x=22, the colons at +16 and +37, minutes at +21 and seconds at
      // +42. A pending single digit is shifted 8 px right so it sits where the second digit would
      // be.
      int position = 22;
      int yposition = 4;
      // The highlight and white text appear only while focused; without focus all three fields are
      // drawn in black.
      if (Focused)
      {
        using (var color = new SolidBrush(Color.FromArgb(80, 97, 108)))
        {
          if (selectedDigit == DigitType.Hours)
            g.FillRectangle(Brushes.Gray, hoursDigitRectangle);
          if (selectedDigit == DigitType.Minutes)
            g.FillRectangle(Brushes.Gray, minutesDigitRectangle);
          if (selectedDigit == DigitType.Seconds)
            g.FillRectangle(Brushes.Gray, secondsDigitRectangle);
        }
        if (selectedDigit == DigitType.Hours)
        {
          if (tempValue == null)
            g.DrawString(tString[0], Font, Brushes.White, position, yposition);
          else
            g.DrawString(tempValue.ToString(), Font, Brushes.White, position + 8, yposition);
        }
        else g.DrawString(tString[0], Font, Brushes.Black, position, yposition);

        g.DrawString(":", Font, Brushes.Black, position + 16, yposition);
        if (selectedDigit == DigitType.Minutes)
        {
          if (tempValue == null)
            g.DrawString(tString[1], Font, Brushes.White, position + 16 + 5, yposition);
          else
            g.DrawString(tempValue.ToString(), Font, Brushes.White, position + 16 + 5 + 8, yposition);
        }
        else g.DrawString(tString[1], Font, Brushes.Black, position + 16 + 5, yposition);

        g.DrawString(":", Font, Brushes.Black, position + 16 + 5 + 16, yposition);
        if (selectedDigit == DigitType.Seconds)
        {
          if (tempValue == null)
            g.DrawString(tString[2], Font, Brushes.White, position + 16 + 5 + 16 + 5, yposition);
          else
            g.DrawString(tempValue.ToString(), Font, Brushes.White, position + 16 + 5 + 16 + 5 + 8, yposition);
        }
        else g.DrawString(tString[2], Font, Brushes.Black, position + 16 + 5 + 16 + 5, yposition);
      }
      else
      {
        g.DrawString(tString[0], Font, Brushes.Black, position, yposition);
        g.DrawString(":", Font, Brushes.Black, position + 16, yposition);
        g.DrawString(tString[1], Font, Brushes.Black, position + 16 + 5, yposition);
        g.DrawString(":", Font, Brushes.Black, position + 16 + 5 + 16, yposition);
        g.DrawString(tString[2], Font, Brushes.Black, position + 16 + 5 + 16 + 5, yposition);
      }
    }

    private void DecreaseValue()
    {
      //Validation
      if (OnValidateValue != null)
      {
        var newValue = secondsValue;
        // The step is applied to the total, so it carries across fields: 0:01:00 minus one second
        // becomes 0:00:59. Nothing here bounds the result; only the validator can refuse it.
        if (selectedDigit == DigitType.Seconds) newValue--;
        if (selectedDigit == DigitType.Minutes) newValue -= 60;
        if (selectedDigit == DigitType.Hours) newValue -= 3600;
        if (OnValidateValue(newValue))
        {
          SecondsValue = newValue;
        }
      }
    }

    private void IncreaseValue()
    {
      //Validation
      if (OnValidateValue != null)
      {
        var newValue = secondsValue;
        if (selectedDigit == DigitType.Seconds) newValue++;
        if (selectedDigit == DigitType.Minutes) newValue += 60;
        if (selectedDigit == DigitType.Hours) newValue += 3600;
        if (OnValidateValue(newValue)) SecondsValue = newValue;
      }
    }
    private void DelayStart()
    {
      delayTimer.Start();
      // Setting the counter after Start is fine because the tick handler only runs later on the UI
      // thread; it gives 5 idle ticks before repeating.
      delayCounter = 5;
    }
    private void DelayStop()
    {
      delayTimer.Stop();
    }
  }
}
