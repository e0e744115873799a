/*
 * Wraps WebClient for one asynchronous byte download with a one-shot timeout. The outcome is
 * recorded in public flags that GetStatus turns into a DownloadStatus, and the stored bytes are
 * exposed raw, as UTF-8 text or split into lines. StartDownload resets the flags and starts both a
 * System.Threading.Timer and DownloadDataAsync. Whichever of OnTimeout and the completion event
 * runs first calls MarkFinished and sets IsDone, and the other then does nothing. The same file
 * adds a clipboard wrapper over TextCopy and a WebClient whose requests carry a millisecond
 * timeout.
 */
namespace App.Toolkit
{
	public class TimedDownloader : System.Net.WebClient
	{
		public enum DownloadStatus
		{
			Unstarted = -1,
			TimedOut = -2,
			Failed = -3,
			Disposed = -4,
			Idle = 0,
			Running = 1,
			Completed = 2
		}

		private int maxDataSize;

		private bool verbose = true;

		private byte[] data;

		private Core.Log.TimedStep progress;

		private System.Threading.Timer timeoutTimer;

		public string Tag;

		public bool IsDone;

		public bool IsDownloading;

		public bool HasError;

		public bool IsTimedOut;

		public bool IsDisposed;

		public string ErrorMessage;

		/// <summary>
		/// A maxSizeOfData of 0 or less turns off the size limit applied in HandleResult. A
		/// progress step is created only when useProgress is set.
		/// </summary>
		public TimedDownloader(int maxSizeOfData = 0, bool verbose = true, string caller = null, bool useProgress = false)
		{
			maxDataSize = maxSizeOfData;
			this.verbose = verbose;
			Tag = caller;
			if (useProgress)
			{
				progress = new Core.Log.TimedStep(StringUtil.a(caller) ? caller : Resources.StringTable.yi(), null, false, 0, Resources.StringTable.yJ(), Resources.StringTable.yj(), 70);
			}
			Downloader.A();
			DownloadDataCompleted += OnDownloadCompleted;
		}

		~TimedDownloader()
		{
			Dispose();
		}

		/// <summary>
		/// The URL must begin with one of two prefixes from the string table, and anything else is
		/// logged and refused. Previous results are cleared so that one instance can be reused.
		/// </summary>
		public bool StartDownload(string url, int timeoutInSecs)
		{
			if (IsDisposed)
			{
				Core.Log.e(Resources.StringTable.yK());
				return false;
			}
			if (url == null)
			{
				Core.Log.B();
				return false;
			}
			if (!url.StartsWith(Resources.StringTable.Io()) && !url.StartsWith(Resources.StringTable.yk()))
			{
				Core.Log.e(Resources.StringTable.yL() + url);
				return false;
			}
			try
			{
				IsDone = false;
				IsTimedOut = false;
				HasError = false;
				ErrorMessage = null;
				data = null;
				// A period of -1 makes the timer fire once, after timeoutInSecs*1000 ms, so 10
				// seconds becomes 10000 ms. A value of 0 fires at once. A negative due time other
				// than -1 throws, and the catch then marks the download finished.
				timeoutTimer = new System.Threading.Timer(OnTimeout, null, timeoutInSecs * 1000, -1);
				// Set before DownloadDataAsync, so GetStatus reports Running as soon as the call
				// returns.
				IsDownloading = true;
				DownloadDataAsync(new System.Uri(url));
				return true;
			}
			catch (System.Exception eObj)
			{
				Core.Log.A(eObj);
				MarkFinished();
				return false;
			}
		}

		/// <summary>
		/// Runs on a pool thread. After cancelling, the completion event sees IsDone already set
		/// and returns early, so IsTimedOut is set here.
		/// </summary>
		private void OnTimeout(object state)
		{
			timeoutTimer = null;
			if (!IsDone)
			{
				CancelAsync();
				IsTimedOut = true;
				MarkFinished(stopTimer: false);
			}
		}

		/// <summary>
		/// Takes stopTimer false from OnTimeout, because by then the timer has fired and the field
		/// has already been cleared.
		/// </summary>
		private void MarkFinished(bool stopTimer = true)
		{
			IsDone = true;
			IsDownloading = false;
			if (stopTimer && timeoutTimer != null)
			{
				timeoutTimer.Change(-1, -1);
				timeoutTimer = null;
			}
		}

		/// <summary>
		/// Reading e.Result throws when the download failed or was cancelled, so those cases reach
		/// HandleResult through the catch, with the thrown exception as the error.
		/// </summary>
		private void OnDownloadCompleted(object sender, System.Net.DownloadDataCompletedEventArgs e)
		{
			try
			{
				HandleResult(e.Result, e.Cancelled, e.Error);
			}
			catch (System.Exception error)
			{
				HandleResult(null, isCancelled: false, error);
			}
		}

		private void HandleResult(byte[] result, bool isCancelled, System.Exception error, string extra = null)
		{
			// This guard makes only the first of completion or timeout decide the outcome.
			if (IsDisposed || IsDone)
			{
				return;
			}
			MarkFinished();
			if (progress != null)
			{
				progress.a(null, null, 0, Resources.StringTable.yl(), Resources.StringTable.yj(), 215);
				progress = null;
			}
			// The checks run in order: cancellation, error, size limit, empty result, success.
			// Data is stored only when none of the earlier branches apply.
			if (isCancelled)
			{
				Core.Log.d(Resources.StringTable.yM());
				IsTimedOut = true;
			}
			else if (error != null)
			{
				HasError = true;
				if (verbose)
				{
					if (StringUtil.a(error.Message))
					{
						Core.Log.e(Resources.StringTable.ym() + error.Message);
						ErrorMessage = error.Message;
						return;
					}
					Core.Log.e(Resources.StringTable.yN() + error);
					ErrorMessage = Resources.StringTable.yn();
				}
				else
				{
					Core.Log.e(Resources.StringTable.ym() + error);
					ErrorMessage = Resources.StringTable.yO();
				}
			}
			else if (extra != null)
			{
				HasError = true;
				if (verbose)
				{
					Core.Log.e(Resources.StringTable.ym() + extra);
					ErrorMessage = error.Message;
				}
				else
				{
					Core.Log.e(Resources.StringTable.ym() + extra);
					ErrorMessage = Resources.StringTable.yO();
				}
			}
			else if (maxDataSize > 0 && result.Length > maxDataSize)
			{
				Core.Log.e(Resources.StringTable.yo() + result.Length + Resources.StringTable.TO() + maxDataSize + Resources.StringTable.Text32());
				HasError = true;
				ErrorMessage = Resources.StringTable.yP();
			}
			else if (result == null || result.Length == 0)
			{
				Core.Log.e(Resources.StringTable.yp());
				HasError = true;
				ErrorMessage = Resources.StringTable.yp();
			}
			else
			{
				data = result;
			}
		}

		/// <summary>
		/// TimedOut is checked before HasError, so a timed-out download reports TimedOut even if an
		/// error was also recorded. Disposed takes precedence over every other state.
		/// </summary>
		public DownloadStatus GetStatus()
		{
			if (IsDisposed)
			{
				return DownloadStatus.Disposed;
			}
			if (!IsDone && !IsDownloading)
			{
				return DownloadStatus.Idle;
			}
			if (!IsDone)
			{
				return DownloadStatus.Running;
			}
			if (IsTimedOut)
			{
				return DownloadStatus.TimedOut;
			}
			if (HasError)
			{
				return DownloadStatus.Failed;
			}
			return DownloadStatus.Completed;
		}

		public bool HasFinished()
		{
			if (IsDisposed)
			{
				Core.Log.d(Resources.StringTable.yQ());
				return true;
			}
			// A downloader that was never started counts as finished here, so a polling loop does
			// not wait on it forever.
			if (!IsDone && !IsDownloading)
			{
				Core.Log.e(Resources.StringTable.yq());
				return true;
			}
			return IsDone;
		}

		public byte[] GetData()
		{
			if (IsDownloading)
			{
				Core.Log.e(Resources.StringTable.yR());
				return null;
			}
			if (data == null)
			{
				Core.Log.e(Resources.StringTable.VX());
				return null;
			}
			return data;
		}

		public string GetText()
		{
			if (IsDownloading)
			{
				Core.Log.e(Resources.StringTable.yr());
				return null;
			}
			if (data == null)
			{
				Core.Log.e(Resources.StringTable.VX());
				return null;
			}
			try
			{
				string @string = System.Text.Encoding.UTF8.GetString(data);
				if (@string == null)
				{
					Core.Log.e(Resources.StringTable.yS());
					return null;
				}
				return @string;
			}
			catch (System.Exception eObj)
			{
				Core.Log.e(Resources.StringTable.ys());
				Core.Log.A(eObj);
				return null;
			}
		}

		public string[] GetLines()
		{
			string text = GetText();
			if (StringUtil.A(text))
			{
				return null;
			}
			try
			{
				// StringSplitOptions.None keeps empty lines. When separators overlap at the same
				// position, Split uses the one listed first, so the order of this array matters.
				return text.Split(new string[3]
				{
					Resources.StringTable.yT(),
					Resources.StringTable.Tn(),
					Resources.StringTable.LW()
				}, System.StringSplitOptions.None);
			}
			catch (System.Exception eObj)
			{
				Core.Log.A(eObj);
				return null;
			}
		}

		public new void Dispose()
		{
			IsDisposed = true;
		}
	}
	public static class TextHelper
	{
		public static bool IsSupported()
		{
			return true;
		}

		public static bool TrySetText(string text)
		{
			if (text == null)
			{
				Core.Log.e(Resources.StringTable.VQ());
				return false;
			}
			if (StringUtil.A(text))
			{
				return false;
			}
			try
			{
				TextCopy.ClipboardService.SetText(text);
				return true;
			}
			catch (System.Exception eObj)
			{
				Core.Log.A(eObj);
				return false;
			}
		}

		public static string GetText(int trimToSize = -1)
		{
			string response;
			try
			{
				response = TextCopy.ClipboardService.GetText();
			}
			catch (System.Exception eObj)
			{
				Core.Log.A(eObj);
				return null;
			}
			// Example: with trimToSize 10, a 25-character clipboard string is cut to its first 10
			// characters. The default of -1 returns the whole text.
			if (trimToSize > 0 && StringUtil.a(response) && response.Length > trimToSize)
			{
				return response.Substring(0, trimToSize);
			}
			return response;
		}
	}
	public class TimeoutWebClient : System.Net.WebClient
	{
		private int timeout;

		public int GetTimeout()
		{
			return timeout;
		}

		public void SetTimeout(int value)
		{
			timeout = value;
		}

		/// <summary>
		/// Seconds are converted to milliseconds, so the default of 30 gives 30000.
		/// </summary>
		public TimeoutWebClient(double seconds = 30.0)
		{
			SetTimeout((int)(seconds * 1000.0));
		}

		/// <summary>
		/// Every request this client creates gets the stored timeout, so changing it with
		/// SetTimeout affects later requests.
		/// </summary>
		protected override System.Net.WebRequest GetWebRequest(System.Uri address)
		{
			System.Net.WebRequest webRequest = base.GetWebRequest(address);
			webRequest.Timeout = GetTimeout();
			return webRequest;
		}
	}
}
