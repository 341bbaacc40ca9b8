/*
 * Converts the string arrays carried by FFMpegShell message events into numbers and AudioInfo
 * values, with times in hundredths of a second. ParseProgressDuration takes Progress arguments,
 * ParseDuration takes Duration arguments, and ParseAudioInfo and FillAudioInfo take Audio
 * arguments. FillAudioInfo writes into an existing object and leaves its other fields unchanged.
 */
using System;
using RingtoneMaker.Data;

namespace RingtoneMaker.Tools
{
    public class StringsParser
    {
        /// <summary>
        /// Uses the seconds and hundredths groups of a Progress message, so "time=12.34" gives 12 *
        /// 100 + 34 = 1234. Int32.Parse throws on text that is not a valid Int32.
        /// </summary>
        public static Int32 ParseProgressDuration(String[] args)
        {
            // That exact text returns 0 before any parsing.
            if (args[1].Equals("10000000000"))
            {
                return 0;
            }
            else
            {
                return Int32.Parse(args[1]) * 100 + Int32.Parse(args[2]);
            }
        }

        /// <summary>
        /// args[5] is empty when the stream line had no bitrate, and Bitrate then keeps its
        /// default.
        /// </summary>
        public static AudioInfo ParseAudioInfo(String[] args)
        {
            var audioInfo = new AudioInfo();
            audioInfo.StreamId = args[0] + "." + args[1];
            audioInfo.FormatString = args[2];
            audioInfo.Frequency = Int32.Parse(args[3]);
            audioInfo.Stereo = args[4].Equals("stereo") ? true : false;
            if (!String.IsNullOrEmpty(args[5]))
            {
                audioInfo.Bitrate = Int32.Parse(args[5]);
            }
            return audioInfo;
        }

        /// <summary>
        /// Returns an AudioInfo whose only set value is Duration in hundredths. Example:
        /// 00:01:30.50 gives 0 + 1 * 6000 + 30 * 100 + 50 = 9050.
        /// </summary>
        public static AudioInfo ParseDuration(String[] args)
        {
            var audioInfo = new AudioInfo();
            if (!String.IsNullOrEmpty(args[2]))
            {
                // The Duration pattern lets the seconds group be "-1". That case returns early,
                // leaving Duration at its default.
                if (args[2].Equals("-1"))
                {
                    return audioInfo; //Track has no duration. Zero duration.
                }
            }
            audioInfo.Duration = (Int32.Parse(args[0]) * 100 * 60 * 60) +
                                    (Int32.Parse(args[1]) * 100 * 60) +
                                    (Int32.Parse(args[2]) * 100) +
                                    (Int32.Parse(args[3]));
            return audioInfo;
        }

        /// <summary>
        /// Same field mapping as ParseAudioInfo, applied to an object the caller supplies.
        /// </summary>
        public static void FillAudioInfo(String[] args, AudioInfo audioInfo)
        {
            audioInfo.StreamId = args[0] + "." + args[1];
            audioInfo.FormatString = args[2];
            audioInfo.Frequency = Int32.Parse(args[3]);
            audioInfo.Stereo = args[4].Equals("stereo") ? true : false;
            if (!String.IsNullOrEmpty(args[5]))
            {
                audioInfo.Bitrate = Int32.Parse(args[5]);
            }
        }
    }
}
