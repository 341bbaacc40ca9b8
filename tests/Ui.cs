using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClipExtractor.Business.Controls;
using Xunit;
using YoutubeGrabber;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Runs the tests' UI work on one thread with a message loop, as the program does, and reaches
	/// the screens' private members the way their event handlers do.
	/// </summary>
	static class Ui
	{
		static Control marshal;
		public static readonly string Root = FindRoot();

		static Ui()
		{
			// Settings and temporary files go to a folder of the tests', not the user's.
			string home = Path.Combine(Path.GetTempPath(), "grabber-tests-" + Process.GetCurrentProcess().Id);
			Directory.CreateDirectory(home);
			Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", home);
			// The thread gets its own control: it can't touch this class's fields while this
			// constructor runs.
			ManualResetEvent ready = new ManualResetEvent(false);
			Control uiControl = null;
			Thread thread = new Thread(delegate()
			{
				// Opening a page or file through the shell fails in a handler here (only the shell
				// stand-in provides it); the tests check what came before, with no error dialog.
				Application.ThreadException += delegate { };
				uiControl = new Control();
				uiControl.CreateControl();
				ready.Set();
				Application.Run();
			});
			thread.SetApartmentState(ApartmentState.STA);
			thread.IsBackground = true;
			thread.Start();
			ready.WaitOne();
			marshal = uiControl;
		}

		static string FindRoot()
		{
			string dir = AppDomain.CurrentDomain.BaseDirectory;
			while (!File.Exists(Path.Combine(dir, "YoutubeGrabber.slnx")))
			{
				dir = Path.GetDirectoryName(dir.TrimEnd('/'));
			}
			return dir;
		}

		public static void Run(Action action)
		{
			Exception error = null;
			marshal.Invoke((MethodInvoker)delegate
			{
				try { action(); }
				catch (Exception ex) { error = ex; }
			});
			if (error != null)
			{
				throw new Exception("UI: " + error.Message, error);
			}
		}

		/// <summary>
		/// Pumps messages until the condition holds; fails after the timeout.
		/// </summary>
		public static void WaitFor(Func<bool> condition, int seconds)
		{
			DateTime end = DateTime.Now.AddSeconds(seconds);
			while (!condition())
			{
				Assert.True(DateTime.Now < end, "timed out");
				Application.DoEvents();
				Thread.Sleep(20);
			}
		}

		/// <summary>
		/// A fresh main window with the Start screen, as Program.Main makes it, shown.
		/// </summary>
		public static Start NewProgram(string url)
		{
			FormsContainer.Instance.Dispose();
			Start start = new Start(url);
			FormsContainer.Instance.Add("start", start);
			FormsContainer.Instance.Show();
			Application.DoEvents();
			return start;
		}

		/// <summary>
		/// Acts on the next dialog that opens (an InputBox, a MessageBox) from inside its modal
		/// loop; the action returns true when it is done with it.
		/// </summary>
		public static void OnDialog(Func<Form, bool> action)
		{
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in Application.OpenForms)
				{
					if (form.Modal && form.Visible && action(form))
					{
						timer.Stop();
						return;
					}
				}
			};
			timer.Start();
		}

		/// <summary>
		/// Makes a media file with Debian's ffmpeg: a tone, with a test picture when video is true,
		/// and without the tone when sound is false.
		/// </summary>
		public static string MakeMedia(string path, int seconds, bool video, bool sound = true)
		{
			string input = string.Format("-f lavfi -i sine=frequency=440:duration={0}", seconds);
			if (video)
			{
				input = string.Format("-f lavfi -i testsrc=duration={0}:size=320x240:rate=25 ", seconds) + input + " -pix_fmt yuv420p";
			}
			Process ffmpeg = Process.Start(new ProcessStartInfo("ffmpeg", "-v error -y " + input + (sound ? "" : " -an") + " -ac 2 \"" + path + "\"") { UseShellExecute = false });
			ffmpeg.WaitForExit();
			Assert.Equal(0, ffmpeg.ExitCode);
			return path;
		}

		/// <summary>
		/// What ffprobe tells of a file: "duration=...", "codec_name=...", "width=..." lines.
		/// </summary>
		public static string Probe(string path)
		{
			Process ffprobe = Process.Start(new ProcessStartInfo("ffprobe", "-v error -show_entries format=duration,format_name:stream=codec_name,width,height -of default=nw=1 \"" + path + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
			string output = ffprobe.StandardOutput.ReadToEnd();
			ffprobe.WaitForExit();
			return output;
		}

		/// <summary>
		/// The text of a MessageBox form.
		/// </summary>
		public static string MessageText(Form box)
		{
			return (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
		}

		/// <summary>
		/// A user's click on a link label.
		/// </summary>
		public static void Click(LinkLabel link)
		{
			Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
		}

		public static T Get<T>(object owner, string name)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
				if (field != null)
				{
					return (T)field.GetValue(owner);
				}
			}
			throw new MissingFieldException(name);
		}

		public static void Call(object owner, string name, params object[] args)
		{
			for (Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				MethodInfo method = Array.Find(type.GetMethods(BindingFlags.NonPublic | BindingFlags.Instance), m => m.Name == name && m.GetParameters().Length == args.Length);
				if (method != null)
				{
					method.Invoke(owner, args);
					return;
				}
			}
			throw new MissingMethodException(name);
		}
	}

	/// <summary>
	/// The stand-in of the program's web site and the video site (stubs/site.py) on the port
	/// App.config names, for one test class. It serves the version in VersionFile and the videos in
	/// VideoFolder.
	/// </summary>
	public class Site : IDisposable
	{
		public static readonly string VersionFile = Path.Combine(Path.GetTempPath(), "grabber-version-" + Process.GetCurrentProcess().Id);
		public static readonly string VideoFolder = Directory.CreateDirectory(VersionFile + "-videos").FullName;
		public static readonly int Port = new Uri(System.Configuration.ConfigurationManager.AppSettings["updateUrl"]).Port;
		readonly Process site;

		public Site()
		{
			File.WriteAllText(VersionFile, "1.0");
			// The site's request log is read and dropped: the test host gives it no stream to write to.
			site = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" {1} \"{2}\" \"{3}\"", Path.Combine(Ui.Root, "stubs/site.py"), Port, VersionFile, VideoFolder)) { UseShellExecute = false, RedirectStandardError = true });
			site.BeginErrorReadLine();
			DateTime end = DateTime.Now.AddSeconds(10);
			while (true)
			{
				try
				{
					new System.Net.WebClient().DownloadString("http://127.0.0.1:" + Port + "/latest-version");
					return;
				}
				catch (System.Net.WebException)
				{
					Assert.True(DateTime.Now < end, "site did not start");
					Thread.Sleep(100);
				}
			}
		}

		public void Dispose()
		{
			site.Kill();
			site.WaitForExit();
		}
	}
}
