/*
 * Timer that keeps a fractional interval, while the base Timer gets its truncated value with a
 * minimum of 1 ms.
 */
namespace RingtoneMaker.Controls
{
  public class FloatTimer : System.Windows.Forms.Timer
  {
    public float FloatInterval
    {
      get { return this.floatInterval; }
      set
      {
        this.floatInterval = value;
        int num = (int)this.floatInterval;
        // For example, 0.5 truncates to 0 and is stored as 1, and 16.7 becomes 16.
        this.Interval = num <= 0 ? 1 : num;
      }
    }


    private float floatInterval;
    public FloatTimer()
    {
      this.floatInterval = (float)this.Interval;
    }
  }
}
