/*
 * Picks the audio bitrate to request for the output, based on the source format and the output
 * extension.
 */
using System;
using RingtoneMaker.Data;

namespace RingtoneMaker.Tools
{
    public class ConvertationTools
    {
        /// <summary>
        /// WAV output keeps the bitrate of a PCM source and gives 0 for any other source. MP3 to
        /// MP3 rounds the source bitrate through CorrectMp3Bitrate. Every other case gives 128.
        /// Extensions are compared as given, so only lowercase ones match.
        /// </summary>
        public static int CalculateAudioBitrate(AudioInfo sourceMediaFormat, string outputFilenameExtension)
        {
            if (outputFilenameExtension == "wav")
            {
                if (sourceMediaFormat.FormatString.ToLower().StartsWith("pcm"))
                {
                    return sourceMediaFormat.Bitrate;
                }
                else
                {
                    return 0;
                }
            }
            if (sourceMediaFormat.FormatString.ToLower() == "mp3")
            {
                if (outputFilenameExtension == "mp3")
                {
                    return CorrectMp3Bitrate(sourceMediaFormat.Bitrate);
                }
            }
            if (outputFilenameExtension != "wav")
            {
                return 128;
            }
            return 0;
        }

        /// <summary>
        /// Rounds up to the next of 64, 128 or 256, or else gives 320, the MP3 maximum; e.g. 160
        /// gives 256, and 300 gives 320.
        /// </summary>
        public static int CorrectMp3Bitrate(int targetBitrate)
        {
            if (targetBitrate <= 64) return 64;
            if (targetBitrate <= 128) return 128;
            if (targetBitrate <= 256) return 256;
            return 320;
        }
    }
}
