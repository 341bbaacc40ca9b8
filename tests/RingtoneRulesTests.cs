/*
 * Checks the ringtone helpers' pure rules without opening a ringtone screen. These cover duration
 * fields from converter output read as hundredths of a second, the output bitrate chosen from
 * source format and target extension, file names split into lowercased parts, and the mapping
 * between pixels and values on the progress line. One case also drags a StartEndPicker handle with
 * synthetic mouse events on the UI thread.
 */
using System.Windows.Forms;
using RingtoneMaker.Controls;
using RingtoneMaker.Data;
using RingtoneMaker.Tools;
using Xunit;

namespace Tests
{
	/// <summary>
	/// The rules the ringtone jobs rest on: converter output parsing, bitrates, file names and the
	/// progress line's mappings.
	/// </summary>
	public class RingtoneRulesTests
	{
		[Fact]
		public void StringsParserReadsHundredths()
		{
			// The fields are hours, minutes, seconds and hundredths: 0 h 1 min 5 s 50 gives 65 ×
			// 100 + 50 = 6550.
			Assert.Equal(6550, StringsParser.ParseDuration(new[] { "00", "01", "05", "50", "128" }).Duration);
			// 1 h 1 min 0 s 12 gives 3660 × 100 + 12 = 366012.
			Assert.Equal(366012, StringsParser.ParseDuration(new[] { "01", "01", "00", "12", "128" }).Duration);
			// A "-1" seconds field means the track has no duration.
			Assert.Equal(0, StringsParser.ParseDuration(new[] { "00", "00", "-1", "00", "0" }).Duration);
			// Progress reads the second and third fields: 12 s and 34 hundredths give 1234.
			Assert.Equal(1234, StringsParser.ParseProgressDuration(new[] { "512", "12", "34", "1411", "2" }));
		}

		[Fact]
		public void BitrateDependsOnSourceAndTarget()
		{
			AudioInfo pcm = new AudioInfo { FormatString = "pcm_s16le", Bitrate = 1411 };
			AudioInfo mp3 = new AudioInfo { FormatString = "mp3", Bitrate = 160 };
			AudioInfo aac = new AudioInfo { FormatString = "aac", Bitrate = 96 };
			// PCM to wav keeps the source's 1411, while mp3 to wav gives 0.
			Assert.Equal(1411, ConvertationTools.CalculateAudioBitrate(pcm, "wav"));
			Assert.Equal(0, ConvertationTools.CalculateAudioBitrate(mp3, "wav"));
			// An mp3 source of 160 going to mp3 is raised to 256.
			Assert.Equal(256, ConvertationTools.CalculateAudioBitrate(mp3, "mp3"));
			Assert.Equal(64, ConvertationTools.CorrectMp3Bitrate(64));
			// 64 is kept, while 300 becomes 320.
			Assert.Equal(320, ConvertationTools.CorrectMp3Bitrate(300));
			Assert.Equal(128, ConvertationTools.CalculateAudioBitrate(aac, "mp3"));
			// Both AAC to mp3 and PCM to m4r give 128.
			Assert.Equal(128, ConvertationTools.CalculateAudioBitrate(pcm, "m4r"));
		}

		[Fact]
		public void ParseFilenameSplitsPathNameAndExtension()
		{
			ParsedFilename full = StringTools.ParseFilename(@"C:\Media\My Song.MP3");
			// All parts come back lowercased, and the path keeps its trailing backslash.
			Assert.Equal(@"c:\media\", full.Path);
			Assert.Equal("my song", full.ShortNameWithoutExtension);
			Assert.Equal("mp3", full.Extension);

			ParsedFilename noBackslash = StringTools.ParseFilename("song.wav");
			// With no backslash the path is empty and the whole input becomes the short name.
			Assert.Equal("", noBackslash.Path);
			Assert.Equal("song.wav", noBackslash.ShortNameWithExtension);

			ParsedFilename dotFirst = StringTools.ParseFilename(".mp3");
			// A leading dot does not start an extension.
			Assert.Equal("", dotFirst.Extension);
			Assert.Equal(".mp3", dotFirst.ShortNameWithoutExtension);

			ParsedFilename noExtension = StringTools.ParseFilename(@"c:\ringtone");
			Assert.Equal("", noExtension.Extension);
			Assert.Equal("ringtone", noExtension.ShortNameWithoutExtension);
		}

		[Fact]
		public void ProgressLineMapsEndsExactly()
		{
			// Clicking at the line's origin of 10 gives 0, and at origin plus length (210) gives
			// the maximum 40.
			Assert.Equal(0, CalculationTools.CalculateValueByScreenPosition(10, 200, 10, 40));
			Assert.Equal(40, CalculationTools.CalculateValueByScreenPosition(10, 200, 210, 40));
			// 100 of 200 pixels on 0..40 gives 20, and a maximum of 0 gives 0.
			Assert.Equal(20, CalculationTools.CalculateValueByScreenPosition(0, 200, 100, 40));
			Assert.Equal(0, CalculationTools.CalculateValueByScreenPosition(0, 200, 100, 0));
			// Expects the full 200-pixel length for a value of 45 against a maximum of 40.
			Assert.Equal(200, CalculationTools.CalculateScreenPositionByValue(45, 40, 5, 200));
			Assert.Equal(100, CalculationTools.CalculateScreenPositionByValue(20, 40, 0, 200));
			// A maximum of 0 maps to pixel 0.
			Assert.Equal(0, CalculationTools.CalculateScreenPositionByValue(20, 0, 0, 200));

			// A handle dragged 100 of 200 pixels on a picker of 10..50 stands at 30.
			Ui.Run(delegate
			{
				// Values 10..50 spread over 200 pixels.
				StartEndPicker picker = new StartEndPicker { MinValue = 10, MaxValue = 50, ScreenLength = 200 };
				picker.EndValue = 50;
				picker.StartValue = 10;
				MoveableControl handle = picker.StartSelector;
				Ui.Call(handle, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
				// The test sets Capture itself before the move.
				handle.Capture = true;
				// Moving to x = 100 gives 10 + 100 / 200 × 40 = 30.
				Ui.Call(handle, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 100, 0, 0));
				Assert.Equal(30, picker.StartValue);
			});
		}
	}
}
