using System;
using System.Collections.Generic;
using App.Sessions;
using App.Toolkit;
using Core;
using Newtonsoft.Json;

namespace App.Screens2
{
	/// <summary>
	/// The online high-score list of one variant and speed (the seed) in one date range. Requests
	/// go to the server address as encrypted JSON in the query; the list read is kept in the cache
	/// folder through the store and used again until it expires.
	/// </summary>
	public class ScoreCache
	{
		public enum Range
		{
			All = 0,
			Day = 1,
			Week = 2,
			Month = 3,
			Year = 4
		}

		public enum ScoreMode
		{
			Normal = 0
		}

		/// <summary>
		/// Values below 1 mean the server gave no usable answer.
		/// </summary>
		public enum SubmitResult
		{
			Failed = -1,
			NoAnswer = 0,
			AddedNew = 1,
			NotAdded = 2,
			OldVersion = 3
		}

		public delegate bool SubmitProgress(bool paramQuery, bool paramIsError, string paramTitle, string paramText, double? paramProgress);

		public class ScoreEntry
		{
			public uint Version;
			public GameDate Date;
			public ushort UserId;
			public string Name;
			public string Comment;
			public string Feedback;
			public char Grade;
			public int Value1;
			public int Value2;
			public uint Value3;
			public sbyte Flag1;
			public sbyte Flag2;
			public sbyte Flag3;
			public sbyte Flag4;
		}

		private enum RequestKind : sbyte
		{
			List = 0,
			Submit = 1,
			Rank = 2,
			Delete = 3
		}

		private class Request
		{
			public RequestKind Kind;
			public ScoreMode Mode;
			public int Game;
			public int Version;
			public uint Seed;
			public Range Range;
			public int Max;
			public string Filter;
			public ScoreEntry Entry;
		}

		private class Response
		{
			public SubmitResult Result;
			public bool OldVersion;
			public string Message;
			public sbyte Rank;
			public int MinHighScore;
			public List<ScoreEntry> Scores;
		}

		private class CacheFile
		{
			public uint Seed;
			public Range Range;
			public DateTime Expiry;
			public List<ScoreEntry> Scores;
		}

		/// <summary>
		/// Labels of the ranges, by Range value.
		/// </summary>
		public static string[] ModeLabelsA
		{
			get
			{
				string[] labels = new string[RangeValues];
				for (int i = 0; i < RangeValues; i++)
				{
					labels[i] = LanguageManager.GetPhraseAtAlias(Resources.StringTable.BOh(), i)?.A();
				}
				return labels;
			}
		}

		private const int RangeValues = 5;

		public int RangeCount { get { return RangeValues; } }

		/// <summary>
		/// The score server's address is a hidden key.
		/// </summary>
		private static readonly string ServerAddress = nameof(ServerAddress);

		private string cacheFolder;
		private CryptoStore store;
		private bool verbose;

		private bool open;
		private ScoreMode mode;
		private int version;
		private int timeoutSecs;
		private int maxScores;
		private uint seed;
		private Range range;
		private string filter;
		private bool autoUpdate;
		private int refreshSeconds;
		private List<ScoreEntry> scores = new List<ScoreEntry>();
		private DateTime expiry;
		private TimedDownloader downloader;

		public ScoreCache(string paramCacheFolder, CryptoStore paramStore, bool paramVerbose)
		{
			cacheFolder = paramCacheFolder;
			store = paramStore;
			verbose = paramVerbose;
		}

		/// <summary>
		/// Opens the list of one seed and range; a cached copy that has not expired is read from
		/// the store.
		/// </summary>
		public bool Open(ScoreMode paramMode, int paramVersion, int paramTimeoutSecs, int paramMinVersion, int paramMaxScores, uint paramSeed, Range paramRange, string paramFilter, bool paramAutoUpdate, int paramRefreshSeconds)
		{
			if (open)
			{
				Close();
			}
			mode = paramMode;
			version = Math.Max(paramVersion, paramMinVersion);
			timeoutSecs = paramTimeoutSecs;
			maxScores = paramMaxScores;
			seed = paramSeed;
			range = paramRange;
			filter = paramFilter;
			autoUpdate = paramAutoUpdate;
			refreshSeconds = paramRefreshSeconds;
			scores = new List<ScoreEntry>();
			expiry = DateTime.MinValue;
			CacheFile cached = store?.LoadObject<CacheFile>(GetCacheName());
			if (cached != null && cached.Seed == seed && cached.Range == range && cached.Scores != null)
			{
				scores = cached.Scores;
				expiry = cached.Expiry;
			}
			open = true;
			return true;
		}

		public void Close()
		{
			if (downloader != null)
			{
				downloader.Dispose();
				downloader = null;
			}
			open = false;
		}

		public bool IsOpen() { return open; }

		public bool HasStarted() { return downloader != null; }

		/// <summary>
		/// Starts reading the list from the server, unless the cached list is still fresh and
		/// updates are not automatic.
		/// </summary>
		public bool Start()
		{
			if (!open || downloader != null)
			{
				return false;
			}
			if (!autoUpdate && DateTime.Now < expiry)
			{
				return false;
			}
			downloader = new TimedDownloader(0, verbose, GetType().Name, false);
			if (!downloader.StartDownload(BuildUrl(NewRequest(RequestKind.List, null)), timeoutSecs))
			{
				downloader.Dispose();
				downloader = null;
				return false;
			}
			return true;
		}

		/// <summary>
		/// Polls the running read: 0 while it runs, 1 once the list is read, -2 when nothing was
		/// started, -1 on failure.
		/// </summary>
		public sbyte ReadSlot(uint paramSeed, out TimedDownloader.DownloadStatus status, out string message, out bool oldversion)
		{
			message = null;
			oldversion = false;
			if (downloader == null)
			{
				status = TimedDownloader.DownloadStatus.Unstarted;
				return -2;
			}
			status = downloader.GetStatus();
			if (status == TimedDownloader.DownloadStatus.Running || status == TimedDownloader.DownloadStatus.Idle)
			{
				return 0;
			}
			TimedDownloader finished = downloader;
			downloader = null;
			if (status != TimedDownloader.DownloadStatus.Completed)
			{
				message = finished.ErrorMessage;
				finished.Dispose();
				return -1;
			}
			Response response = ReadResponse(System.Text.Encoding.UTF8.GetString(finished.GetData()));
			finished.Dispose();
			if (response == null)
			{
				status = TimedDownloader.DownloadStatus.Failed;
				return -1;
			}
			message = response.Message;
			oldversion = response.OldVersion;
			if (oldversion || paramSeed != seed || response.Scores == null)
			{
				return -1;
			}
			scores = response.Scores;
			if (scores.Count > maxScores)
			{
				scores.RemoveRange(maxScores, scores.Count - maxScores);
			}
			expiry = DateTime.Now.AddSeconds(refreshSeconds);
			store?.SaveObject(GetCacheName(), new CacheFile { Seed = seed, Range = range, Expiry = expiry, Scores = scores });
			return 1;
		}

		public void ResetExpiry()
		{
			expiry = DateTime.MinValue;
			store?.SaveObject(GetCacheName(), new CacheFile { Seed = seed, Range = range, Expiry = expiry, Scores = scores });
		}

		public int GetCount() { return scores.Count; }

		public ScoreEntry GetScore(int i)
		{
			if (i < 0 || i >= scores.Count)
			{
				return null;
			}
			return scores[i];
		}

		public List<ScoreEntry> GetScores(bool paramCopy)
		{
			return paramCopy ? new List<ScoreEntry>(scores) : scores;
		}

		/// <summary>
		/// Asks the server for the rank the list of this seed gives; 0 when there is no answer.
		/// </summary>
		public sbyte CheckScores(uint paramSeed, bool paramVerbose)
		{
			Request request = NewRequest(RequestKind.Rank, null);
			request.Seed = paramSeed;
			Response response = Send(request, timeoutSecs);
			return response == null ? (sbyte)0 : response.Rank;
		}

		public SubmitResult SubmitScore(ScoreMode paramMode, int paramGame, int paramVersion, uint paramMax, uint paramSeed, ScoreEntry paramScore, SubmitProgress paramProgress, GuiManager paramGui, out int paramMinHighScore)
		{
			paramMinHighScore = 0;
			Request request = new Request { Kind = RequestKind.Submit, Mode = paramMode, Game = paramGame, Version = paramVersion, Seed = paramSeed, Range = range, Max = (int)paramMax, Filter = filter, Entry = paramScore };
			Response response = Send(request, timeoutSecs);
			if (response == null)
			{
				return SubmitResult.NoAnswer;
			}
			paramMinHighScore = response.MinHighScore;
			if (response.OldVersion)
			{
				response.Result = SubmitResult.OldVersion;
			}
			if (paramProgress != null && StringUtil.a(response.Message) && paramProgress(true, false, null, null, null))
			{
				paramProgress(false, (int)response.Result < 1, null, response.Message, null);
			}
			if (response.Result == SubmitResult.AddedNew)
			{
				ResetExpiry();
			}
			return response.Result;
		}

		/// <summary>
		/// Asks the server to delete the entry from its list.
		/// </summary>
		public bool UploadScore(int paramGame, int paramVersion, ScoreEntry paramScore)
		{
			Request request = NewRequest(RequestKind.Delete, paramScore);
			request.Game = paramGame;
			request.Version = paramVersion;
			Response response = Send(request, timeoutSecs);
			if (response == null || (int)response.Result < 1)
			{
				return false;
			}
			scores.Remove(paramScore);
			ResetExpiry();
			return true;
		}

		public static bool Validate(ref ScoreEntry paramScore, bool paramVerbose)
		{
			bool valid = paramScore != null && paramScore.Version != 0 && paramScore.Date.A(2000, true) && !StringUtil.A(paramScore.Name);
			if (!valid && paramVerbose)
			{
				Log.e(typeof(ScoreEntry).Name);
			}
			return valid;
		}

		/// <summary>
		/// Whether date falls on the day of now, in the seven days up to it, in its month and in
		/// its year.
		/// </summary>
		public static void CompareDates(ref GameDate now, ref GameDate date, out bool day, out bool week, out bool month, out bool year)
		{
			year = date.Year == now.Year;
			month = year && date.Month == now.Month;
			day = month && date.Day == now.Day;
			week = date <= now && date >= now.a(-6);
		}

		private Request NewRequest(RequestKind kind, ScoreEntry entry)
		{
			return new Request { Kind = kind, Mode = mode, Version = version, Seed = seed, Range = range, Max = maxScores, Filter = filter, Entry = entry };
		}

		private string GetCacheName()
		{
			return System.IO.Path.Combine(cacheFolder, seed.ToString() + ((int)range).ToString());
		}

		private string BuildUrl(Request request)
		{
			return ServerAddress + store.EncryptToBase64(JsonConvert.SerializeObject(request), true);
		}

		private Response Send(Request request, int timeout)
		{
			string url = BuildUrl(request);
			string answer = TaskRunner.A<string>(() => Downloader.GetString(url, timeout));
			return ReadResponse(answer);
		}

		private Response ReadResponse(string answer)
		{
			if (StringUtil.A(answer))
			{
				return null;
			}
			try
			{
				return JsonConvert.DeserializeObject<Response>(store.DecryptFromBase64(answer, false));
			}
			catch (Exception e)
			{
				Log.A(e);
				return null;
			}
		}
	}
}
