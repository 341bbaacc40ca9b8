using System;
using System.ComponentModel;
using System.IO;
using System.Net;
using System.Windows.Forms;
using ClipExtractor.Business.Controls;
using ClipExtractor.Business.Multimedia;
using ClipExtractor.Business.Tools;
using ClipExtractor.Business.Yt.WebManipulator;
using ErrorHandler;
using RingtoneMaker.Managers;
using RingtoneMaker.Tools;

namespace YoutubeGrabber
{
	/// <summary>
	/// Download screen: reads the video page, downloads its video into the program's folder,
	/// converts it into the chosen folder, then shows the Complete screen. Any failure, or Cancel,
	/// leads back to the Start screen.
	/// </summary>
	public partial class Download : CommonForm
	{
		string url;
		Format format;
		Resolution resolution;
		string folder;
		string destinationFileName;
		bool hd;

		BackgroundWorker downloader = new BackgroundWorker();
		FFMpegManager converter;
		string downloadedFile;
		string outputFile;

		public Download(string url, Format format, Resolution resolution, string folder, string destinationFileName, bool hd)
		{
			this.url = url;
			this.format = format;
			this.resolution = resolution;
			this.folder = folder;
			this.destinationFileName = destinationFileName;
			this.hd = hd;

			InitializeComponent();

			downloader.WorkerReportsProgress = true;
			downloader.WorkerSupportsCancellation = true;
			downloader.DoWork += new DoWorkEventHandler(DownloaderDoWork);
			downloader.ProgressChanged += new ProgressChangedEventHandler(DownloaderProgressChanged);
			downloader.RunWorkerCompleted += new RunWorkerCompletedEventHandler(DownloaderCompleted);
		}

		void Download_Load(object sender, EventArgs e)
		{
			Decorate(this);
			ShowStatus("ReadingPage", 0);
			downloader.RunWorkerAsync();
		}

		void ShowStatus(string key, int percents)
		{
			labelStatus.Text = ResourceDispatcher.Current.GetResourceValue(key);
			progressBar.Value = Math.Max(0, Math.Min(100, percents));
		}

		/// <summary>
		/// Runs on the worker's thread: reads the page, then copies the video file into the
		/// program's folder. The result is the page.
		/// </summary>
		void DownloaderDoWork(object sender, DoWorkEventArgs e)
		{
			VideoPage page = VideoPage.Read(url);
			downloader.ReportProgress(0, "DownloadingVideo");
			downloadedFile = FileTools.GetAppCommonFolder(true) + "\\~download-" + Guid.NewGuid().ToString() + Path.GetExtension(new Uri(page.VideoUrl).AbsolutePath);
			using (WebResponse response = WebRequest.Create(page.VideoUrl).GetResponse())
			using (Stream source = response.GetResponseStream())
			using (FileStream target = File.Create(downloadedFile))
			{
				byte[] buffer = new byte[65536];
				long done = 0;
				int read;
				while ((read = source.Read(buffer, 0, buffer.Length)) > 0)
				{
					if (downloader.CancellationPending)
					{
						e.Cancel = true;
						return;
					}
					target.Write(buffer, 0, read);
					done += read;
					if (response.ContentLength > 0)
					{
						downloader.ReportProgress((int)(done * 100 / response.ContentLength), "DownloadingVideo");
					}
				}
			}
			e.Result = page;
		}

		void DownloaderProgressChanged(object sender, ProgressChangedEventArgs e)
		{
			ShowStatus((string)e.UserState, e.ProgressPercentage);
		}

		void DownloaderCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			if (e.Cancelled)
			{
				BackToStart();
			}
			else if (e.Error != null)
			{
				Fail(e.Error.ToString(), ErrorText(e.Error));
			}
			else
			{
				Convert((VideoPage)e.Result);
			}
		}

		static string ErrorText(Exception error)
		{
			if (error is InvalidDataException)
			{
				return ResourceDispatcher.Current.GetResourceValue("NoVideoOnPage");
			}
			if (error is WebException || error is UriFormatException)
			{
				return ResourceDispatcher.Current.GetResourceValue("PageNotRead") + " " + error.Message;
			}
			return error.Message;
		}

		/// <summary>
		/// Converts the downloaded video into the folder as the name the user set, or else the
		/// video's title, with the format's extension and options and the chosen frame size.
		/// </summary>
		void Convert(VideoPage page)
		{
			string name = destinationFileName != "" ? destinationFileName : page.Title;
			foreach (char c in "\\/:*?\"<>|")
			{
				name = name.Replace(c, '_');
			}
			outputFile = Path.Combine(folder, name + "." + format.Extension);
			string size = resolution == null || resolution.KeepsSourceSize ? "" : string.Format(" -s {0}x{1}", resolution.Width, resolution.Height);

			ShowStatus("ConvertingVideo", 0);
			converter = new FFMpegManager();
			converter.ProgressChanged += new FFMpegManager.ProgressChangedHandler(ConverterProgressChanged);
			converter.AsyncTaskCompleate += new FFMpegManager.AsyncTaskCompleateHandler(ConverterCompleted);
			converter.ConvertAsync(string.Format("-i \"{0}\" {1}{2} -y \"{3}\"", downloadedFile, format.FfmpegOptions, size, outputFile));
		}

		void ConverterProgressChanged(object sender, int percents, string[] args)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new FFMpegManager.ProgressChangedHandler(ConverterProgressChanged), sender, percents, args);
				return;
			}
			ShowStatus("ConvertingVideo", percents);
		}

		void ConverterCompleted(object sender, bool success, object result)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new FFMpegManager.AsyncTaskCompleateHandler(ConverterCompleted), sender, success, result);
				return;
			}
			DeleteDownloadedFile();
			// The output itself is checked too: a missing or empty file is a failed conversion.
			if (!success || !File.Exists(outputFile) || new FileInfo(outputFile).Length == 0)
			{
				Fail(result as string ?? "", ResourceDispatcher.Current.GetResourceValue("ConversionFailed") + " " + (result as string ?? ""));
				return;
			}
			FormsContainer.Instance.Add("complete", new Complete(outputFile, url));
		}

		void CancelClickHandler(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (downloader.IsBusy)
			{
				// The worker ends at its next block and goes back to Start.
				downloader.CancelAsync();
				return;
			}
			if (converter != null)
			{
				converter.CancelAsync();
			}
			BackToStart();
		}

		void Fail(string details, string message)
		{
			ErrorManager.Current.HandleError(details, message, false);
			BackToStart();
		}

		void BackToStart()
		{
			DeleteDownloadedFile();
			FormsContainer.Instance.Pop("start");
		}

		void DeleteDownloadedFile()
		{
			if (downloadedFile != null && File.Exists(downloadedFile))
			{
				File.Delete(downloadedFile);
			}
		}
	}
}
