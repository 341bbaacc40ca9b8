/*
 * Splits a Windows path, lower-cased first, into its folder, file name, name without extension and
 * extension, filling a ParsedFilename.
 */
using System;
using RingtoneMaker.Data;

namespace RingtoneMaker.Tools
{
    public class StringTools
    {
        public static ParsedFilename ParseFilename(String fullName)
        {
            ParsedFilename result = new ParsedFilename();

            fullName = fullName.ToLower();
            // With no backslash, pos is -1, so Path becomes "" and the whole string is the short
            // name.
            var pos = fullName.LastIndexOf(@"\");

            result.FullName = fullName;
            result.Path = fullName.Substring(0, pos + 1);
            result.ShortNameWithExtension = fullName.Substring(pos + 1);

            // Example: "C:\Music\Song.MP3" gives Path "c:\music\", name "song" and extension
            // "mp3". A dot at position 0, as in ".ringtone", counts as part of the name, and the
            // extension stays empty.
            var posLastDot = result.ShortNameWithExtension.Contains(".") ?
                                result.ShortNameWithExtension.LastIndexOf(".") : -1;
            result.Extension = posLastDot > 0 ? result.ShortNameWithExtension.Substring(posLastDot + 1) : String.Empty;
            result.ShortNameWithoutExtension = posLastDot > 0 ? result.ShortNameWithExtension.Substring(0, posLastDot) : result.ShortNameWithExtension;

            return result;
        }
    }
}
