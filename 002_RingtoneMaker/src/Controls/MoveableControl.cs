/*
 * A control the user drags with the mouse. On mouse down it records the grab point. On each
 * captured mouse move it shifts itself by the cursor's distance from that point, limited to the
 * allowed axis and clamped into MoveRectangle, and reports the new position through ControlMoved.
 * Its Location is redeclared so that reads and writes use coordinates shifted by LocationOffset.
 */
using System;

namespace RingtoneMaker.Controls
{
  public class MoveableControl : System.Windows.Forms.Control
  {
    public enum MoveDirection
    {
      Horizontal = 0,
      Vertical = 1,
      Both = 2
    }

    private MoveDirection allowedDirection;
    public MoveDirection AllowedDirection
    {
      get { return allowedDirection; }
      set { allowedDirection = value; }
    }
    
    private System.Drawing.Point mouseDownOffset;
    public System.Drawing.Point MouseDownOffset
    {
      get { return mouseDownOffset; }
      set { mouseDownOffset = value; }
    }

    /// <summary>
    /// Position at mouse down; OnMouseUp compares it with the current position to fire ControlMoved
    /// once more only if a drag actually moved the control.
    /// </summary>
    private System.Drawing.Point oldLocation;

    /// <summary>
    /// Bounds for the control's Location: X..X+Width and Y..Y+Height. A zero height pins Y to the
    /// rectangle's Y.
    /// </summary>
    private System.Drawing.Rectangle moveRectangle;
    public System.Drawing.Rectangle MoveRectangle
    {
      get { return moveRectangle; }
      set { moveRectangle = value; }
    }

    private System.Drawing.Size locationOffset;
    public System.Drawing.Size LocationOffset
    {
      get { return locationOffset; }
      set { locationOffset = value; }
    }

    private void InitStyles()
    {
      BackColor = System.Drawing.Color.FromArgb(57, 71, 74);
    }

    public MoveableControl()
    {
      InitStyles();
      allowedDirection = MoveDirection.Horizontal;
    }

    protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
    {
      base.OnPaint(e);
    }

    /// <summary>
    /// This Location hides the base property rather than overriding it, so code that goes through a
    /// Control reference sees the unshifted base position.
    /// </summary>
    public System.Drawing.Point Location
    {
      get
      {
        return new System.Drawing.Point(base.Location.X - locationOffset.Width, 
          base.Location.Y - locationOffset.Height);
      }
      set
      {
        base.Location = new System.Drawing.Point(value.X + locationOffset.Width, value.Y + locationOffset.Height);
      }
    }

    protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
    {
      // e.Location is in the control's own coordinates, so it is the grab point inside the
      // control.
      mouseDownOffset = e.Location;
      oldLocation = Location;
      base.OnMouseDown(e);
    }

    protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
    {
      if (oldLocation != Location)
      {
        if (controlMoved != null) controlMoved(this.Location.X, this.Location.Y);
      }
      base.OnMouseUp(e);
    }

    public delegate void ControlMovedDelegate(int x, int y);

    private ControlMovedDelegate controlMoved;
    public event ControlMovedDelegate ControlMoved
    {
      add { controlMoved = (ControlMovedDelegate)Delegate.Combine(controlMoved, value); }
      remove { controlMoved = (ControlMovedDelegate)Delegate.Remove(controlMoved, value); }
    }

    protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
    {
      var oldLocation = Location;
      var rightExtend = moveRectangle.X + moveRectangle.Width;
      var bottomExtend = moveRectangle.Y + moveRectangle.Height;
      if (Capture)
      {
        // Because e.X is relative to the control, e.X minus the grab point is the drag distance.
        // For example, grabbed at x=5 and moved to x=12, the control shifts 7 px right.
        var tempX = allowedDirection == MoveDirection.Vertical ? 
          Location.X : Location.X +(e.X - mouseDownOffset.X);
        var tempY = allowedDirection == MoveDirection.Horizontal ? 
          Location.Y : Location.Y +(e.Y - mouseDownOffset.Y);
        // The upper bounds are applied before the lower ones, so the result stays within
        // MoveRectangle whenever that rectangle's width and height are not negative.
        if (tempX > rightExtend) tempX = rightExtend;
        if (tempY > bottomExtend) tempY = bottomExtend;
        if (tempX < moveRectangle.X) tempX = moveRectangle.X;
        if (tempY < moveRectangle.Y) tempY = moveRectangle.Y;
        var newLocation = new System.Drawing.Point(tempX, tempY);
        if (oldLocation != newLocation)
        {
          Location = newLocation;
          // Raising the dragged control keeps it above overlapping siblings.
          BringToFront();
          if (controlMoved != null) controlMoved(tempX, tempY);
        }
      }
      base.OnMouseMove(e);
    }
  }
}
