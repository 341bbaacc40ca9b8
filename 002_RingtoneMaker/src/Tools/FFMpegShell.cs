/*
 * Runs the ffmpeg.exe found beside the application as a hidden child process with the caller's
 * argument string, and turns each line it writes to standard error into a typed MessageReceived
 * event. RunCommandAsync starts the process and its asynchronous readers. Each error line goes
 * through ReadMessage, which tries fixed texts and regular expressions in a set order and raises
 * the first match together with its captured groups. Standard output lines are only logged, and
 * only when logging is on. Exited passes on the process exit, and CancelAsync kills the process
 * that was started last, held in the shared process field.
 */
using System;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.IO;


namespace RingtoneMaker.Tools
{
    public class FFMpegShell
    {
        /// <summary>
        /// Kinds reported through MessageReceived. Audio2 only selects a second pattern in
        /// GetRegex; ReadMessage reports its matches as Audio.
        /// </summary>
        public enum FFMpegShellMessageType
        {
            FileExists,
            CannotOpenFile,
            AudioEncodingFailed,
            LameError,
            NullMessage,
            MissingArgument,
            UnknownFormat,
            FileNotFound,
            ConverterStarted,
            Duration,
            Audio,
            Audio2,
            Progress,
            ConvertationDone,
            ConverterFileNotFound,
            Empty,
            Unknown
        }

        /// <summary>
        /// args holds the regex capture values in group order for kinds that carry data, and is
        /// null for the rest.
        /// </summary>
        public delegate void MessageReceivedHandler(object sender, FFMpegShellMessageType messageType, String[] args);

        /// <summary>
        /// Both events are raised from the Process callbacks, which come on pool threads rather
        /// than on the thread that called RunCommandAsync.
        /// </summary>
        public event EventHandler Exited;
        public event MessageReceivedHandler MessageReceived;

        /// <summary>
        /// When true, each received line is appended to messages.txt or output.txt in the current
        /// working directory.
        /// </summary>
        private Boolean loggingEnabled = false;
        /// <summary>
        /// Holds the process from the latest RunCommandAsync call; each call replaces it, and it
        /// stays null before the first start.
        /// </summary>
        private Process process = null;

        /// <summary>
        /// Does nothing before any start or once the process has exited. Killing it still raises
        /// Exited through process_Exited.
        /// </summary>
        public void CancelAsync()
        {
            if (process != null)
            {
                if (!process.HasExited)
                {
                    process.Kill();
                }
            }
        }

        /// <summary>
        /// Returns as soon as the process starts; results arrive only through the events. If the
        /// converter is missing, it raises ConverterFileNotFound when there are subscribers and
        /// starts nothing.
        /// </summary>
        public void RunCommandAsync(String command)
        {
            var converterName = FileTools.GetConverterFilename();
            if (!File.Exists(converterName))
            {
                if (MessageReceived != null)
                {
                    MessageReceived(this, FFMpegShellMessageType.ConverterFileNotFound, null);
                }
                return;
            }
            
            // Redirecting standard output and standard error requires UseShellExecute to be false.
            var processStartInfo = new ProcessStartInfo()
            {
                UseShellExecute = false,
                FileName = converterName,
                CreateNoWindow = true,
                Arguments = command,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
            };

            // Without EnableRaisingEvents the Process never raises Exited, so the Exited event
            // here would never fire.
            process = new Process { StartInfo = processStartInfo, EnableRaisingEvents = true };
            process.OutputDataReceived += new DataReceivedEventHandler(process_OutputDataReceived);
            process.ErrorDataReceived += new DataReceivedEventHandler(process_ErrorDataReceived);
            process.Exited += new EventHandler(process_Exited);

            // The two Begin...ReadLine calls are only valid after Start. Reading both streams
            // keeps either pipe from filling up and stalling ffmpeg.
            process.Start();

            //Necessary
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
        }

        void process_Exited(object sender, EventArgs e)
        {
            if (Exited != null) Exited(sender, e);
        }

        /// <summary>
        /// ffmpeg writes its banner, stream info and progress to standard error, so this is the
        /// only stream that gets parsed. At end of stream e.Data is null, which ReadMessage reports
        /// as NullMessage.
        /// </summary>
        private void process_ErrorDataReceived(object sender, DataReceivedEventArgs e)
        {
            ReadMessage(e.Data);

            var someData = e.Data ?? "[null]";
            if (loggingEnabled)
            {
                File.AppendAllText("messages.txt", "Message=\"" + someData + "\"\r\n");
            }
        }

        /// <summary>
        /// Standard output is not parsed, only optionally logged.
        /// </summary>
        private void process_OutputDataReceived(object sender, DataReceivedEventArgs e)
        {
            var someData = e.Data ?? "[null]";
            if (loggingEnabled)
            {
                File.AppendAllText("output.txt", "Message=\"" + someData + "\"\r\n");
            }

        }

        /// <summary>
        /// Builds a new Regex on every call. Kinds without a pattern get ".*", which matches any
        /// line.
        /// </summary>
        private Regex GetRegex(FFMpegShellMessageType checkMessage)
        {
            if (checkMessage == FFMpegShellMessageType.ConverterStarted)
            {
                return new Regex(@"^ffmpeg\sversion\s*");
            }
            else if (checkMessage == FFMpegShellMessageType.Duration)
            {
                // For "  Duration: 00:03:25.07, start: 0.000000, bitrate: 128 kb/s" the groups are
                // 00, 03, 25, 07 and 128. The seconds group also accepts "-1", which ParseDuration
                // treats as no duration.
                return new Regex(@"^\s+?Duration:\s+?(\d\d):(\d\d):([\d-]\d)\.(\d\d),.+?bitrate:\s(\d+?)\skb/s$");
            }
            else if (checkMessage == FFMpegShellMessageType.Audio)
            {
                // For "    Stream #0:0: Audio: mp3, 44100 Hz, stereo, s16p, 128 kb/s" the groups
                // are 0, 0, mp3, 44100, stereo and 128. Group 6 is empty when the bitrate part is
                // absent. Stream numbers must be single digits.
                return new Regex(@"^\s+?Stream\s#(\d)\:(\d).*?:\sAudio:\s(\S+)?,\s(\d+?)\sHz,\s(mono|stereo)(?:,\s\S*\s(\d+?)\skb/s)?");
            }
            else if (checkMessage == FFMpegShellMessageType.Audio2)
            {
                // Covers a codec name followed by three more space-separated tokens before the
                // comma, such as a parenthesised tag and id. It uses the same six groups as Audio.
                return new Regex(@"^\s+?Stream\s#(\d)\:(\d).*?:\sAudio:\s(\S+)\s\S*\s\S\s\S*,\s(\d+?)\sHz,\s(mono|stereo)(?:,\s\S*\s(\d+?)\skb/s)?");
            }
            else if (checkMessage == FFMpegShellMessageType.Progress)
            {
                // For "size=     512kB time=12.34 bitrate= 339.8kbits/s" the groups are 512, 12,
                // 34, 339 and 8.
                return new Regex(@"^size=\s*?(\d+?)kB\stime=(\d+?)\.(\d\d)\sbitrate=\s*?(\d+?)\.(\d)kbits/s\s*?$");
            }
            else if(checkMessage == FFMpegShellMessageType.LameError)
            {
                return new Regex(@"^\[libmp3lame @ 0x[0-9,a-z]+?\]lame: output buffer too small \(buffer index: \d+?, free bytes: \d+?\)$");
            }
            else if (checkMessage == FFMpegShellMessageType.ConvertationDone)
            {
                // For "video:0kB audio:512kB global headers:0kB muxing overhead 0.123%" the groups
                // are 0, 512, 0, 0 and 123.
                return new Regex(@"^video:(\d+?)kB\saudio:(\d+?)kB\sglobal\sheaders:(\d+?).*?kB\smuxing\soverhead\s(\d+?)\.(\d+?)%$");
            }
            else if (checkMessage == FFMpegShellMessageType.CannotOpenFile)
            {
                return new Regex(@"^Could not open '(.+?)'$");
            }
            else if (checkMessage == FFMpegShellMessageType.FileNotFound)
            {
                return new Regex(@"^(.+?):\sno\ssuch\sfile\sor\sdirectory$");
            }
            else if (checkMessage == FFMpegShellMessageType.UnknownFormat)
            {
                return new Regex(@"^(.+?):\sUnknown\sformat$");
            }
            else if (checkMessage == FFMpegShellMessageType.FileExists)
            {
                return new Regex(@"^File '(.+?)' already exists. Overwrite \? \[y/N\] Not overwriting - exiting$");
            }
            return new Regex(@".*");
        }

        /// <summary>
        /// The first check that matches wins, so the order decides the kind of a line that several
        /// patterns could fit. With no subscribers the line is dropped without matching.
        /// </summary>
        private void ReadMessage(String message)
        {
            if (MessageReceived == null)
            {
                return;
            }

            if (message == null)
            {
                MessageReceived(this, FFMpegShellMessageType.NullMessage, null);
                return;
            }

            // Null was handled above, so this only catches "".
            if (string.IsNullOrEmpty(message))
            {
                MessageReceived(this, FFMpegShellMessageType.Empty, null);
                return;
            }

            if (GetRegex(FFMpegShellMessageType.ConverterStarted).IsMatch(message))
            {
                MessageReceived(this, FFMpegShellMessageType.ConverterStarted, null);
                return;
            }

            if (GetRegex(FFMpegShellMessageType.LameError).IsMatch(message))
            {
                MessageReceived(this, FFMpegShellMessageType.LameError, null);
                return;
            }

            if (message.Equals("Audio encoding failed"))
            {
                MessageReceived(this, FFMpegShellMessageType.AudioEncodingFailed, null);
                return;
            }

            if (message.Equals("ffmpeg.exe: missing argument for option '-i'"))
            {
                MessageReceived(this, FFMpegShellMessageType.MissingArgument, null);
                return;
            }

            // Progress lines are the most frequent, so they are tested before the stream-info
            // patterns.
            var check = GetRegex(FFMpegShellMessageType.Progress).Match(message);
            if (check.Success)
            {
                MessageReceived(this, FFMpegShellMessageType.Progress, new[] { check.Groups[1].Value, check.Groups[2].Value, check.Groups[3].Value, check.Groups[4].Value, check.Groups[5].Value });
                return;
            }

            check = GetRegex(FFMpegShellMessageType.Audio).Match(message);
            if (check.Success)
            {
                MessageReceived(this, FFMpegShellMessageType.Audio, new[] { check.Groups[1].Value, check.Groups[2].Value, check.Groups[3].Value, check.Groups[4].Value, check.Groups[5].Value, check.Groups[6].Value });
                return;
            }

            // Tried only when Audio fails. A match is reported as Audio with the same six-value
            // layout, so handlers such as ParseAudioInfo read both kinds alike.
            check = GetRegex(FFMpegShellMessageType.Audio2).Match(message);
            if (check.Success)
            {
                MessageReceived(this, FFMpegShellMessageType.Audio, new[] { check.Groups[1].Value, check.Groups[2].Value, check.Groups[3].Value, check.Groups[4].Value, check.Groups[5].Value, check.Groups[6].Value });
                return;
            }

            check = GetRegex(FFMpegShellMessageType.Duration).Match(message);
            if (check.Success)
            {
                MessageReceived(this, FFMpegShellMessageType.Duration, new[] { check.Groups[1].Value, check.Groups[2].Value, check.Groups[3].Value, check.Groups[4].Value, check.Groups[5].Value });
                return;
            }

            check = GetRegex(FFMpegShellMessageType.ConvertationDone).Match(message);
            if (check.Success)
            {
                MessageReceived(this, FFMpegShellMessageType.ConvertationDone, new[] { check.Groups[1].Value, check.Groups[2].Value, check.Groups[3].Value, check.Groups[4].Value, check.Groups[5].Value });
                return;
            }

            check = GetRegex(FFMpegShellMessageType.FileNotFound).Match(message);
            if (check.Success)
            {
                MessageReceived(this, FFMpegShellMessageType.FileNotFound, new[] { check.Groups[1].Value });
                return;
            }

            check = GetRegex(FFMpegShellMessageType.CannotOpenFile).Match(message);
            if (check.Success)
            {
                MessageReceived(this, FFMpegShellMessageType.CannotOpenFile, new[] { check.Groups[1].Value });
                return;
            }

            check = GetRegex(FFMpegShellMessageType.FileExists).Match(message);
            if (check.Success)
            {
                MessageReceived(this, FFMpegShellMessageType.FileExists, new[] { check.Groups[1].Value });
                return;
            }

            check = GetRegex(FFMpegShellMessageType.UnknownFormat).Match(message);
            if (check.Success)
            {
                MessageReceived(this, FFMpegShellMessageType.UnknownFormat, new[] { check.Groups[1].Value });
                return;
            }

            // Any non-empty line that matches none of the checks above ends up here without
            // arguments.
            MessageReceived(this, FFMpegShellMessageType.Unknown, null);
        }
    }
}
