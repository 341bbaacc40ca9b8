/*
 * Converts between positions on a horizontal strip of pixels and values in a range, in both
 * directions, by linear scaling.
 */
namespace RingtoneMaker.Tools
{
    public class CalculationTools
    {
        /// <summary>
        /// For screenX 10, width 200, metaLength 1000 and screenValue 110: scale is 0.2, so (110 -
        /// 10) / 0.2 gives 500.
        /// </summary>
        public static int CalculateValueByScreenPosition(int screenX, int screenWidth, int screenValue, int metaLength)
        {
            if (metaLength == 0) return 0;
            if (screenValue == screenX) return 0;
            if (screenValue == screenX + screenWidth) return metaLength;
            float scale = (float)screenWidth / metaLength;
            if (scale == 0) return 0;
            return (int)((screenValue - screenX) / scale);
        }

        /// <summary>
        /// For value 500, minValue 0, metaLength 1000 and screenLength 200, this gives 0.2 * 500 =
        /// 100, an offset from the strip's start.
        /// </summary>
        public static int CalculateScreenPositionByValue(int value, int metaLength, int minValue, int screenLength)
        {
            if (metaLength == 0) return 0;
            if (value == minValue + metaLength) return screenLength;
            float scale = (float)screenLength / metaLength;
            int valueDelta = value - minValue;
            return (int)((float)scale * (float)valueDelta);
        }
    }
}
