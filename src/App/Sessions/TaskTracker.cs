/*
 * Tracks a list of tiered tasks, turns each task's Amount into a Level and a percent progress, and
 * shows a timed banner row with a sound when a task climbs to a higher level. Callers register
 * tasks with AddTask, set the unlock callback, then call Refresh to compute starting levels and,
 * when a sound bank exists, load the four level sounds. Each UpdateTasks call snapshots every
 * Status, runs the callback, recomputes levels through RecalculateLevels and queues a row through
 * QueueRow for each task that rose. AdvanceRows then moves those rows through fade-in, hold and
 * fade-out, and DrawRows paints them with the panel and optional overlay batches. The unsaved flag
 * links UpdateTasks to SaveAsync and Load, which persist only task ids and levels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Engine;
using Microsoft.Xna.Framework;
using App.Toolkit;
using Core;
using Resources;
using Animator = Core.SpriteRenderer;
namespace App.Sessions
{
	public class TaskTracker
	{
		/// <summary>
		/// Callback run before levels are recomputed; in UpdateTasks its out value decides whether
		/// tasks that rose get a banner row.
		/// </summary>
		public delegate void UnlockCheckHandler(out bool allowed);
		public delegate void ChangeHandler();
		/// <summary>
		/// The numeric values matter: a rise is detected with &gt; on the cast values, and the
		/// value indexes both Thresholds and levelStyles, so Locked through Gold must stay 0 to 4
		/// in this order.
		/// </summary>
		public enum Level
		{
			Locked,
			Unlocked,
			Bronze,
			Silver,
			Gold
		}
		/// <summary>
		/// Top stacks rows downward from offset 0 in DrawRows and Bottom stacks them upward from
		/// 480; QueueRow picks Top or Bottom from the device family.
		/// </summary>
		public enum RowAnchor
		{
			Top,
			Middle,
			Bottom
		}
		/// <summary>
		/// Persisted form: parallel arrays where TaskIDs[i] and Levels[i] describe the same task;
		/// Load rejects the file when TaskIDs is empty or the two lengths differ.
		/// </summary>
		private class FileData
		{
			public float Version;
			public uint[] TaskIDs;
			public sbyte[] Levels;
		}
		/// <summary>
		/// One set of row measurements per device layout value; QueueRow uses them to place title,
		/// badge body and caption inside a row, and Origin is handed by reference to SetDpiScale
		/// before measuring and drawing.
		/// </summary>
		private class LayoutMetrics
		{
			public Vector2 Origin;
			public float RowHeight;
			public float TopPadding;
			public float TitleHeight;
			public float Gap;
			public float BottomPadding;
			public float ExtraWidth;
			public LayoutMetrics(float originX, float originY, float rowHeight, float topPadding, float titleHeight, float gap, float bottomPadding, float extraWidth)
			{
				this.Origin = new Vector2(originX, originY);
				this.RowHeight = rowHeight;
				this.TopPadding = topPadding;
				this.TitleHeight = titleHeight;
				this.Gap = gap;
				this.BottomPadding = bottomPadding;
				this.ExtraWidth = extraWidth;
			}
		}
		/// <summary>
		/// Per-level look, indexed by (int)Level. StatValue holds the sound id returned by
		/// SoundBank.LoadFromFile; it is null until Refresh loads sounds and always null for
		/// Locked.
		/// </summary>
		private class LevelStyle
		{
			public string Caption;
			public ColourRGBA Tint;
			public TexCoords Uv;
			public float SizeFactor;
			public float AlphaFactor;
			public int? StatValue;
			public LevelStyle(TextSetting caption, ColourRGBA tint, TexCoords uv, float sizeFactor, float alphaFactor)
			{
				this.Caption = ((caption != null) ? caption.Value() : null);
				this.Tint = tint;
				this.Uv = uv;
				this.SizeFactor = sizeFactor;
				this.AlphaFactor = alphaFactor;
				this.StatValue = null;
			}
		}
		/// <summary>
		/// One queued banner. Phase 1 means waiting or fading in, 0 fully shown and -1 fading out;
		/// StartTime and EndTime are set to 0 once reached so AdvanceRows acts on each only once.
		/// </summary>
		private class TaskRow
		{
			public InputEvent TaskId;
			public TextSetting TitleText;
			public TextSetting CaptionText;
			public Level Status;
			public Dimension Bounds;
			public float ColumnX;
			public float TitleY;
			public float BodyY;
			public float BodyHeight;
			public float CaptionY;
			public double StartTime;
			public double EndTime;
			public float Fade;
			public sbyte Phase;
			public override string ToString()
			{
				return string.Format(StringTable.aRQ(), this.TaskId, this.Status, this.TitleText);
			}
		}
		/// <summary>
		/// Name and text are looked up on each call from a section and key pair; a null section
		/// makes the key itself the literal string, and a null key means the section alone names a
		/// phrase alias.
		/// </summary>
		public class TaskEntry
		{
			private readonly string nameSection;
			private readonly string nameKey;
			private readonly string textSection;
			private readonly string textKey;
			public InputEvent Id { get; internal set; }
			public Level Status { get; internal set; }
			public int Progress { get; internal set; }
			public string CurrentText { get; internal set; }
			public string NextText { get; internal set; }
			public string ProgressText { get; internal set; }
			/// <summary>
			/// Five entries indexed by Level: slot 0 is a -1 placeholder so that
			/// Thresholds[(int)Status] is the amount that reached Status.
			/// </summary>
			public long[] Thresholds { get; internal set; }
			public bool IsHidden { get; internal set; }
			public int Group { get; internal set; }
			public int Order { get; internal set; }
			public string Caption { get; internal set; }
			/// <summary>
			/// The only value callers set directly; RecalculateLevels derives Status, Progress and
			/// the three texts from it against Thresholds.
			/// </summary>
			public long Amount { get; set; }
			public TaskEntry(string nameSection, string nameKey, string textSection, string textKey)
			{
				this.nameSection = nameSection;
				this.nameKey = nameKey;
				this.textSection = textSection;
				this.textKey = textKey;
			}
			public string ResolveName()
			{
				if (this.nameSection == null)
				{
					return this.nameKey;
				}
				if (this.nameKey == null)
				{
					TextSetting phrase = LanguageManager.GetPhraseAlias(this.nameSection);
					return (phrase == null) ? null : phrase.Value();
				}
				TextSetting phrase2 = LanguageManager.GetPhraseOrDefaultAlias(this.nameSection, this.nameKey, true);
				return (phrase2 == null) ? null : phrase2.Value();
			}
			public string FormatText(long amount)
			{
				if (this.textSection == null)
				{
					return TaskEntry.InsertAmount(this.textKey, amount);
				}
				if (this.textKey == null)
				{
					TextSetting phrase = LanguageManager.GetPhraseAlias(this.textSection);
					return TaskEntry.InsertAmount((phrase == null) ? null : phrase.Value(), amount);
				}
				TextSetting phrase2 = LanguageManager.GetPhraseOrDefaultAlias(this.textSection, this.textKey, true);
				return TaskEntry.InsertAmount((phrase2 == null) ? null : phrase2.Value(), amount);
			}
			/// <summary>
			/// When StringUtil.A(template) holds, the bare number is returned. Otherwise the
			/// StringTable.aRo token is replaced by the number, then the text is rebuilt from
			/// groups 1 and 4 of the StringTable.aRP match around group 2 when amount is exactly 1
			/// or group 3 for any other amount, and matching repeats on the rebuilt text until
			/// nothing matches.
			/// </summary>
			private static string InsertAmount(string template, long amount)
			{
				string text;
				if (StringUtil.A(template))
				{
					text = amount.ToString();
				}
				else
				{
					text = template.Replace(StringTable.aRo(), amount.ToString());
					Regex regex = new Regex(StringTable.aRP());
					for (Match match = regex.Match(text); match.Success; match = regex.Match(text))
					{
						text = match.Groups[1].Value;
						if (amount == 1L)
						{
							text += match.Groups[2].Value;
						}
						else
						{
							text += match.Groups[3].Value;
						}
						text += match.Groups[4].Value;
					}
				}
				return text;
			}
			/// <summary>
			/// Reads Thresholds[1] to [4], so it needs an entry whose Thresholds were filled by
			/// AddTask.
			/// </summary>
			public override string ToString()
			{
				return string.Format(StringTable.aRp(), new object[]
				{
					this.Id,
					this.Status,
					this.Progress,
					this.Amount,
					this.Thresholds[1],
					this.Thresholds[2],
					this.Thresholds[3],
					this.Thresholds[4],
					this.ResolveName()
				});
			}
		}
		public const int SlotCount = 5;
		/// <summary>
		/// Banner timing in the same units as device.NX: a row starts 2 after queueing, or 2 after
		/// the previous row's EndTime, and lasts 4. With NX at 10 and no rows, a row runs 12 to 16
		/// and a second one queued at once runs 18 to 22.
		/// </summary>
		private const double RowStartDelay = 2d;
		private const double RowDuration = 4d;
		private const double RowQueueGap = 2d;
		/// <summary>
		/// Fade moves by rate times device.NY on each AdvanceRows call, so at rate 1 a full fade
		/// ends once the NY values sum to 1.
		/// </summary>
		private const float FadeInRate = 1f;
		private const float FadeOutRate = 1f;
		private Core.DeviceProfile device;
		private CryptoStore store;
		/// <summary>
		/// When false, RecalculateLevels never produces Locked and every task below the bronze
		/// threshold counts as Unlocked.
		/// </summary>
		private bool useUnlockLevel;
		/// <summary>
		/// Null until given; a value of zero or below makes IsLevelReached skip playback yet return
		/// true.
		/// </summary>
		private float? volume;
		private RowAnchor anchor;
		private TaskTracker.UnlockCheckHandler unlockCheck;
		private TaskTracker.ChangeHandler changeHandler;
		private global::Core.CardPile panelBatch;
		private global::Core.CardPile overlayBatch;
		private ColourRGBA fadeColour;
		private TexCoords fadedFrameUv;
		private TexCoords frameUv;
		public float RenderScale = 1f;
		private string overlayPath;
		private float overlayScale;
		private float overlayOffset;
		private float overlayAlpha;
		private List<TaskTracker.TaskEntry> tasks;
		private List<TaskTracker.TaskRow> rows;
		private bool rowsActive;
		/// <summary>
		/// Set by UpdateTasks when any Status rises and cleared only by a successful SaveAsync;
		/// Load refuses to run while it is set, so levels from disk cannot overwrite newer ones
		/// held in memory.
		/// </summary>
		private bool unsaved;
		private SoundBank sounds;
		private readonly TaskTracker.LevelStyle[] levelStyles;
		/// <summary>
		/// Indexed by (int)device.A(Layout.Unset) in QueueRow and DrawRows, so that value must fall
		/// in 0 to 4.
		/// </summary>
		private readonly TaskTracker.LayoutMetrics[] layouts = new TaskTracker.LayoutMetrics[]
		{
			new TaskTracker.LayoutMetrics(1.2f, 1f, 121f, 16f, 16f, 5f, 16f, 32f),
			new TaskTracker.LayoutMetrics(2.249f, 1.296f, 106.668f, 0f, 31.667f, 0f, 0f, 55f),
			new TaskTracker.LayoutMetrics(1.852f, 1.806f, 150.001f, 0f, 44.333f, 0f, 0f, 55.667f),
			new TaskTracker.LayoutMetrics(2f, 1f, 85.666f, 13.333f, 1f, 9.333f, 13f, 32f),
			new TaskTracker.LayoutMetrics(1.288f, 1.366f, 121f, 10f, 13.667f, 12f, 7.334f, 32f)
		};
		/// <summary>
		/// Each path is the platform key prefix plus a StringTable entry; Refresh loads the four
		/// sound paths and LoadPanelBatches the panel texture.
		/// </summary>
		private static readonly string PanelTexturePath = string.Concat(App.Toolkit.DeviceProfile.KeyPrefix, StringTable.Ku());
		private static readonly string UnlockedSoundPath = string.Concat(App.Toolkit.DeviceProfile.KeyPrefix, StringTable.KV());
		private static readonly string BronzeSoundPath = string.Concat(App.Toolkit.DeviceProfile.KeyPrefix, StringTable.Kv());
		private static readonly string SilverSoundPath = string.Concat(App.Toolkit.DeviceProfile.KeyPrefix, StringTable.KW());
		private static readonly string GoldSoundPath = string.Concat(App.Toolkit.DeviceProfile.KeyPrefix, StringTable.Kw());
		/// <summary>
		/// Colours that GetLevelColour returns for each reached level.
		/// </summary>
		public static readonly ColourRGB UnlockedColour = new ColourRGB(0.3529412f, 0.39215687f, 0.4392157f).a(0.2f);
		public static readonly ColourRGB BronzeColour = new ColourRGB(0.8862745f, 0.49019608f, 0.28627452f).a(0.1f);
		public static readonly ColourRGB SilverColour = new ColourRGB(0.8745098f, 0.8745098f, 0.8745098f);
		public static readonly ColourRGB GoldColour = new ColourRGB(0.88235295f, 0.7411765f, 0.50980395f);
		public static readonly ColourRGB AccentColour = new ColourRGB(0.88235295f, 0.64705884f, 0.3254902f);
		public bool HasChangeHandler()
		{
			return this.changeHandler != null;
		}
		public void InvokeChangeHandler()
		{
			if (this.changeHandler != null)
			{
				this.changeHandler();
			}
		}
		/// <summary>
		/// Builds the five level styles in Level order, each with a localized caption, an overlay
		/// tint, a texture rectangle within the panel texture, a badge size factor and an alpha
		/// factor. No sounds are loaded here even when music is given; Refresh must run before
		/// IsLevelReached can play anything.
		/// </summary>
		public TaskTracker(Core.DeviceProfile device, CryptoStore store, MusicPlayer music, bool useUnlockLevel, float? volume = null)
		{
			this.device = device;
			this.store = store;
			this.useUnlockLevel = useUnlockLevel;
			this.volume = volume;
			this.unlockCheck = null;
			this.changeHandler = null;
			this.panelBatch = null;
			this.overlayBatch = null;
			TaskTracker.LevelStyle[] array = new TaskTracker.LevelStyle[5];
			TextSetting lockedCaption = LanguageManager.GetPhraseOrDefaultAlias(StringTable.Kh(), StringTable.KI(), false);
			ColourRGB black = Colour.Black;
			array[0] = new TaskTracker.LevelStyle(lockedCaption, new ColourRGBA(ref black, 0.1f), new TexCoords(0.046875f, 0.30859375f, 0.265625f, 0.6035156f), 0.5f, 0.3f);
			TextSetting unlockedCaption = LanguageManager.GetPhraseOrDefaultAlias(StringTable.Ki(), StringTable.KJ(), false);
			ColourRGB black2 = Colour.Black;
			array[1] = new TaskTracker.LevelStyle(unlockedCaption, new ColourRGBA(ref black2, 0.1f), new TexCoords(0.28125f, 0.30859375f, 0.5390625f, 0.6035156f), 0.5f, 0.7f);
			TextSetting bronzeCaption = LanguageManager.GetPhraseOrDefaultAlias(StringTable.Kj(), StringTable.KK(), false);
			ColourRGB brownB = Colour.BrownB;
			array[2] = new TaskTracker.LevelStyle(bronzeCaption, new ColourRGBA(ref brownB, 1f), new TexCoords(0.6953125f, 0.0078125f, 0.98828125f, 0.29492188f), 0.8f, 1f);
			TextSetting silverCaption = LanguageManager.GetPhraseOrDefaultAlias(StringTable.Kk(), StringTable.KL(), false);
			ColourRGB white = Colour.White;
			array[3] = new TaskTracker.LevelStyle(silverCaption, new ColourRGBA(ref white, 1f), new TexCoords(0.34960938f, 0.0078125f, 0.6425781f, 0.29492188f), 0.9f, 1f);
			TextSetting goldCaption = LanguageManager.GetPhraseOrDefaultAlias(StringTable.Kl(), StringTable.KM(), false);
			ColourRGB yellowB = Colour.YellowB;
			array[4] = new TaskTracker.LevelStyle(goldCaption, new ColourRGBA(ref yellowB, 1f), new TexCoords(0.013671875f, 0.0078125f, 0.3046875f, 0.29492188f), 1f, 1f);
			this.levelStyles = array;
			this.fadeColour = new ColourRGBA(1f, 1f, 1f, 1f);
			this.fadedFrameUv = new TexCoords(0.5f, 0.75f, 1f, 1f);
			this.frameUv = new TexCoords(0f, 0.75f, 0.5f, 1f);
			this.overlayBatch = null;
			this.overlayPath = null;
			this.overlayScale = 1f;
			this.overlayOffset = 0f;
			this.overlayAlpha = 1f;
			this.tasks = new List<TaskTracker.TaskEntry>();
			this.rows = new List<TaskTracker.TaskRow>();
			this.rowsActive = false;
			this.unsaved = false;
			if (music != null)
			{
				this.sounds = new SoundBank(this.device, music);
			}
		}
		/// <summary>
		/// Replaces the sound bank; the ids in StatValue still come from the previous bank until
		/// Refresh runs again.
		/// </summary>
		public void SetStatsSource(MusicPlayer music)
		{
			if (music != null)
			{
				this.sounds = new SoundBank(this.device, music);
			}
		}
		/// <summary>
		/// Stores the value even when it is zero or negative, but passes it to the sound bank only
		/// for positive values and only for levels 1 to 4 that hold a loaded sound id.
		/// </summary>
		public void ApplyScale(float value)
		{
			this.volume = new float?(value);
			if (this.sounds != null && value > 0f)
			{
				for (int i = 1; i <= 4; i++)
				{
					TaskTracker.LevelStyle style = this.levelStyles[i];
					bool hasSound;
					if (style == null)
					{
						hasSound = false;
					}
					else
					{
						hasSound = style.StatValue.HasValue;
					}
					if (hasSound)
					{
						this.sounds.SetVolume(this.levelStyles[i].StatValue.Value, value);
					}
				}
			}
		}
		public void SetUnlockCheck(TaskTracker.UnlockCheckHandler handler)
		{
			this.unlockCheck = handler;
		}
		/// <summary>
		/// Recomputes levels without queueing rows or touching unsaved, then reloads the four level
		/// sounds and reapplies any stored volume. Call it after tasks and amounts are set up, and
		/// again after SetStatsSource.
		/// </summary>
		public void Refresh()
		{
			bool flag;
			if (this.unlockCheck != null)
			{
				this.unlockCheck(out flag);
			}
			// Running RecalculateLevels here sets the baseline Status, so the next UpdateTasks
			// treats only later rises as new.
			this.RecalculateLevels();
			for (int i = 0; i < 5; i++)
			{
				// Clearing all five first leaves every id null when there is no sound bank, which
				// makes IsLevelReached return false.
				this.levelStyles[i].StatValue = null;
			}
			if (this.sounds != null)
			{
				this.levelStyles[1].StatValue = new int?(this.sounds.LoadFromFile(TaskTracker.UnlockedSoundPath, 1));
				this.levelStyles[2].StatValue = new int?(this.sounds.LoadFromFile(TaskTracker.BronzeSoundPath, 1));
				this.levelStyles[3].StatValue = new int?(this.sounds.LoadFromFile(TaskTracker.SilverSoundPath, 1));
				this.levelStyles[4].StatValue = new int?(this.sounds.LoadFromFile(TaskTracker.GoldSoundPath, 1));
				if (this.volume.HasValue)
				{
					this.ApplyScale(this.volume.Value);
				}
			}
		}
		/// <summary>
		/// Returns the live list, not a copy, so changes made by the caller change the tracker's
		/// tasks.
		/// </summary>
		public List<TaskTracker.TaskEntry> GetTasks()
		{
			return this.tasks;
		}
		public void SetChangeHandler(TaskTracker.ChangeHandler handler)
		{
			this.changeHandler = handler;
		}
		/// <summary>
		/// A missing file makes the call return false and drops the overlay path, but the method
		/// still goes on to rebuild batches. A path is kept only when StringUtil.a(path) also
		/// holds, and scale, offset and alpha are stored only together with a kept path. Batches
		/// are rebuilt at once when device.No is not null; otherwise they are built by a later
		/// Start.
		/// </summary>
		public bool SetOverlay(string path, float scale, float offset, float alpha)
		{
			bool result = true;
			if (path != null && !StorageFile.FileExists(path, false))
			{
				Log.e(StringTable.Km() + path + StringTable.Text78());
				path = null;
				result = false;
			}
			if (path != null && StringUtil.a(path))
			{
				this.overlayPath = path;
				this.overlayScale = scale;
				this.overlayOffset = offset;
				this.overlayAlpha = alpha;
			}
			else
			{
				this.overlayPath = null;
			}
			if (this.device.No != null)
			{
				this.LoadPanelBatches();
			}
			return result;
		}
		/// <summary>
		/// Fails when both name section and key, or both text section and key, satisfy
		/// StringUtil.A, or when the id is already present. A new entry starts Locked with Progress
		/// 0 until RecalculateLevels runs; thresholds should ascend, since RecalculateLevels tests
		/// from gold downward and takes the first one reached.
		/// </summary>
		public bool AddTask(InputEvent id, long unlockAt, long bronzeAt, long silverAt, long goldAt, bool hidden, int group, int order, string caption, string nameSection, string nameKey, string textSection, string textKey = null)
		{
			bool result;
			if ((StringUtil.A(nameKey) && StringUtil.A(nameSection)) || (StringUtil.A(textKey) && StringUtil.A(textSection)))
			{
				Log.B((Log.LogEntry)null);
				result = false;
			}
			else if (this.FindTask(id, false) != null)
			{
				Log.e(string.Concat(new string[]
				{
					StringTable.KN(),
					id.ToString(),
					StringTable.Kn()
				}));
				result = false;
			}
			else
			{
				TaskTracker.TaskEntry entry = new TaskTracker.TaskEntry(nameSection, nameKey, textSection, textKey);
				entry.Id = id;
				entry.Status = TaskTracker.Level.Locked;
				entry.Thresholds = new long[]
				{
					-1L,
					unlockAt,
					bronzeAt,
					silverAt,
					goldAt
				};
				entry.IsHidden = hidden;
				entry.Group = group;
				entry.Order = order;
				entry.Caption = caption;
				this.tasks.Add(entry);
				result = true;
			}
			return result;
		}
		public int TaskCount()
		{
			return this.tasks.Count;
		}
		/// <summary>
		/// An out-of-range index returns null; passing log as false skips the Log.b call.
		/// </summary>
		public TaskTracker.TaskEntry GetTaskAt(int index, bool log = true)
		{
			TaskTracker.TaskEntry result;
			if (index >= 0 && index < this.TaskCount())
			{
				result = this.tasks[index];
			}
			else
			{
				if (log)
				{
					Log.b((Log.LogEntry)null);
				}
				result = null;
			}
			return result;
		}
		/// <summary>
		/// Linear search by id that skips null entries and returns the first match; AddTask passes
		/// log false because a miss is the normal outcome of its duplicate check.
		/// </summary>
		public TaskTracker.TaskEntry FindTask(InputEvent id, bool log = true)
		{
			for (int i = 0; i < this.tasks.Count; i++)
			{
				TaskTracker.TaskEntry entry = this.tasks[i];
				bool found;
				if (entry == null)
				{
					found = false;
				}
				else
				{
					found = entry.Id == id;
				}
				if (found)
				{
					return this.tasks[i];
				}
			}
			if (log)
			{
				Log.b((Log.LogEntry)null);
			}
			return null;
		}
		/// <summary>
		/// Sorts by Progress descending, then sorts that result by Status descending; because LINQ
		/// ordering is stable, the result is ordered by Status with ties kept in descending
		/// Progress. Always returns a new list, empty when there are no tasks.
		/// </summary>
		public List<TaskTracker.TaskEntry> GetSortedTasks()
		{
			List<TaskTracker.TaskEntry> result;
			if (this.tasks != null && this.tasks.Count != 0)
			{
				result = this.tasks.OrderByDescending(task => task.Progress).OrderByDescending(task => task.Status).ToList();
			}
			else
			{
				result = new List<TaskTracker.TaskEntry>();
			}
			return result;
		}
		/// <summary>
		/// Requires the unlock callback and at least one task. Returns true when any Status rose;
		/// rows are queued only for tasks that rose and only when the callback's out value is true,
		/// while unsaved is set for any rise either way.
		/// </summary>
		public bool UpdateTasks()
		{
			bool result;
			if (this.unlockCheck == null)
			{
				Log.h(null);
				result = false;
			}
			else
			{
				int num = this.TaskCount();
				if (num <= 0)
				{
					result = false;
				}
				else
				{
					// Snapshot taken before RecalculateLevels because that method overwrites
					// Status in place; comparing per index afterwards finds exactly the tasks that
					// rose in this call.
					TaskTracker.Level[] previousLevels = new TaskTracker.Level[num];
					for (int i = 0; i < num; i++)
					{
						previousLevels[i] = this.tasks[i].Status;
					}
					bool flag;
					this.unlockCheck(out flag);
					bool changed = this.RecalculateLevels();
					for (int j = 0; j < num; j++)
					{
						TaskTracker.TaskEntry entry = this.tasks[j];
						if (entry != null)
						{
							if ((int)entry.Status > (int)previousLevels[j])
							{
								this.unsaved = true;
								if (flag)
								{
									this.QueueRow(entry);
								}
							}
						}
					}
					result = changed;
				}
			}
			return result;
		}
		/// <summary>
		/// For each task, picks the highest level whose threshold Amount reaches, then sets
		/// Progress to the percent covered between the current level's threshold and the next one,
		/// clamped to 0 to 100. With useUnlockLevel true and Thresholds -1, 10, 50, 100, 200,
		/// Amount 70 gives Bronze, next 100, base 50, so Progress is (70 − 50) × 100 / 50 = 40.
		/// With useUnlockLevel false and Amount 5, the task is Unlocked with base 0 and next 50, so
		/// Progress is 10.
		/// </summary>
		private bool RecalculateLevels()
		{
			if (this.tasks != null && this.tasks.Count != 0)
			{
				bool flag = false;
				foreach (TaskTracker.TaskEntry current in this.tasks)
				{
					TaskTracker.Level previous = current.Status;
					if (current.Amount >= current.Thresholds[4])
					{
						current.Status = TaskTracker.Level.Gold;
					}
					else if (current.Amount >= current.Thresholds[3])
					{
						current.Status = TaskTracker.Level.Silver;
					}
					else if (current.Amount >= current.Thresholds[2])
					{
						current.Status = TaskTracker.Level.Bronze;
					}
					else if (this.useUnlockLevel && current.Amount >= current.Thresholds[1])
					{
						current.Status = TaskTracker.Level.Unlocked;
					}
					else if (this.useUnlockLevel)
					{
						current.Status = TaskTracker.Level.Locked;
					}
					else
					{
						current.Status = TaskTracker.Level.Unlocked;
					}
					// A drop in level is allowed and only passed to Log.e; only rises make the
					// result true.
					if ((int)current.Status > (int)previous)
					{
						flag = true;
					}
					else if (previous != current.Status)
					{
						Log.e(string.Format(StringTable.KO(), previous, current.Status));
					}
					// num is the next threshold to reach, null at Gold; num2 below is the
					// threshold of the current level, or 0 when that level has no threshold of its
					// own (Locked, or Unlocked without the unlock level).
					long? num = null;
					if (current.Status == TaskTracker.Level.Gold)
					{
						num = null;
					}
					else if (current.Status == TaskTracker.Level.Silver)
					{
						num = new long?(current.Thresholds[4]);
					}
					else if (current.Status == TaskTracker.Level.Bronze)
					{
						num = new long?(current.Thresholds[3]);
					}
					else if (this.useUnlockLevel)
					{
						if (current.Status == TaskTracker.Level.Unlocked)
						{
							num = new long?(current.Thresholds[2]);
						}
						else
						{
							num = new long?(current.Thresholds[1]);
						}
					}
					else
					{
						num = new long?(current.Thresholds[2]);
					}
					long num2 = 0L;
					if (this.useUnlockLevel)
					{
						if ((int)current.Status >= 1)
						{
							num2 = current.Thresholds[(int)current.Status];
						}
					}
					else if ((int)current.Status >= 2)
					{
						num2 = current.Thresholds[(int)current.Status];
					}
					if (num.HasValue)
					{
						current.Progress = 0;
						// A span of zero or less, as when two thresholds are equal, skips the
						// division and leaves Progress at 0.
						if (num.Value - num2 > 0L)
						{
							// The subtraction and multiplication run in long before the cast, so
							// large amounts are scaled before being narrowed to int.
							current.Progress = (int)((current.Amount - num2) * 100L / (num.Value - num2));
						}
						if (current.Progress < 0)
						{
							current.Progress = 0;
						}
						if (current.Progress > 100)
						{
							current.Progress = 100;
						}
					}
					else
					{
						current.Progress = 0;
					}
					current.NextText = null;
					current.CurrentText = null;
					current.ProgressText = null;
					// Pass 0 formats the next threshold into NextText and pass 1 the current
					// threshold into CurrentText, both through the same FormatText template.
					for (int i = 0; i < 2; i++)
					{
						long amount;
						if (i == 0)
						{
							amount = (num.HasValue ? num.Value : 0L);
						}
						else
						{
							amount = num2;
						}
						string text = current.FormatText(amount);
						if (i == 0)
						{
							current.NextText = text;
						}
						else
						{
							current.CurrentText = text;
						}
					}
					// Locked has no reached threshold and Gold no next one, so those texts are
					// cleared after formatting.
					if ((int)current.Status == 0)
					{
						current.CurrentText = null;
					}
					if (current.Status == TaskTracker.Level.Gold)
					{
						current.NextText = null;
					}
					// Set at every level, including Gold, where Progress is 0.
					current.ProgressText = StringTable.Text26() + current.Progress.ToString() + StringTable.Ko();
				}
				return flag;
			}
			return false;
		}
		/// <summary>
		/// Builds one banner row for a task that has just risen: measures the upper-cased name and
		/// level caption, sizes the row to the wider of the two plus the layout's ExtraWidth,
		/// places it within a 640 by 480 space and schedules it behind the last row. Returns false
		/// without queueing when StringUtil.A accepts the resolved name, when device or device.NN
		/// is missing, or when the task is Locked.
		/// </summary>
		private bool QueueRow(TaskTracker.TaskEntry task)
		{
			if (task == null || StringUtil.A(task.ResolveName()))
			{
				Log.B((Log.LogEntry)null);
				return false;
			}
			if (this.device == null || this.rows == null || this.device.NN == null)
			{
				Log.c((Log.LogEntry)null);
				return false;
			}
			if ((int)task.Status == 0)
			{
				Log.e(StringTable.KP());
				return false;
			}
			TextBlock text = this.device.NN;
			if (text == null)
			{
				Log.e(StringTable.Kp());
				return false;
			}
			TaskTracker.LevelStyle style = this.levelStyles[(int)task.Status];
			TaskTracker.LayoutMetrics metrics = this.layouts[(int)this.device.A(Core.DeviceProfile.Layout.Unset)];
			TaskTracker.TaskRow row = new TaskTracker.TaskRow
			{
				TaskId = task.Id,
				TitleText = new TextSetting(task.ResolveName().ToUpper()),
				CaptionText = new TextSetting(style.Caption.ToUpper()),
				Status = task.Status
			};
			// The anchor field is shared by every row and by DrawRows, so the most recently queued
			// row decides it for all rows drawn.
			if (App.Toolkit.DeviceProfile.IsPhoneFamily())
			{
				this.anchor = TaskTracker.RowAnchor.Bottom;
			}
			else
			{
				this.anchor = TaskTracker.RowAnchor.Top;
			}
			// The same SetDpiScale call with the layout Origin comes before measuring here and
			// before drawing in DrawRows, so measured widths match the drawn text.
			text.SetDpiScale(ref metrics.Origin);
			text.SetColour(1f, 1f, 1f, 1f);
			float num = text.MeasureText(row.TitleText.Value(), true);
			if (num <= 0f)
			{
				Log.e(StringTable.KQ());
			}
			float num2 = text.MeasureText(row.CaptionText.Value(), true);
			if (num2 <= 0f)
			{
				Log.e(StringTable.Kq());
			}
			float num3 = Math.Max(num, num2);
			row.Bounds = new Dimension
			{
				W = num3 + metrics.ExtraWidth,
				H = metrics.RowHeight
			};
			row.Bounds.Y = 0f;
			if (this.anchor == TaskTracker.RowAnchor.Top || this.anchor == TaskTracker.RowAnchor.Bottom)
			{
				// Top and Bottom rows end at 640: a row 200 wide gets X 440; the other branch
				// centres the row on 320.
				row.Bounds.X = 640f - row.Bounds.W;
			}
			else
			{
				row.Bounds.X = 320f - row.Bounds.W / 2f;
			}
			// Vertical slots inside the row: the title is centred below TopPadding, the badge body
			// spans from after the title and Gap down to the bottom allowance, and the caption
			// sits above row.Bounds.bBk. With layout 0 and taking row.Bounds.bBk as 121, TitleY is
			// 24, the body runs 37 to 84 so BodyHeight is 47 and BodyY 60.5, and CaptionY is 97.
			float num4 = row.Bounds.Y + metrics.TopPadding;
			row.TitleY = num4 + metrics.TitleHeight / 2f;
			float num5 = num4 + metrics.TitleHeight + metrics.Gap;
			float num6 = row.Bounds.bBk - metrics.BottomPadding - metrics.Gap - metrics.TitleHeight;
			row.BodyHeight = num6 - num5;
			row.BodyY = num5 + row.BodyHeight / 2f;
			row.CaptionY = row.Bounds.bBk - metrics.TopPadding - metrics.TitleHeight / 2f;
			row.ColumnX = row.Bounds.bBL;
			row.StartTime = this.device.NX + RowStartDelay;
			if (this.rows.Count > 0)
			{
				TaskTracker.TaskRow last = this.rows[this.rows.Count - 1];
				// An EndTime of 0 marks a row already fading out, so a new row then starts 2 after
				// NX instead of chaining behind it.
				if (last != null && last.EndTime > 0.0)
				{
					row.StartTime = last.EndTime + RowQueueGap;
				}
			}
			row.EndTime = row.StartTime + RowDuration;
			row.Fade = 0f;
			row.Phase = 1;
			this.rows.Add(row);
			this.rowsActive = true;
			return true;
		}
		/// <summary>
		/// Writes only when unsaved is set and returns true at once otherwise. The old file is read
		/// and deleted before the new one is written; on a failed write the old contents are
		/// written back when they could be read. Uses the CryptoStore when one was given, else
		/// plain JSON through StorageFile.
		/// </summary>
		public async Task<bool> SaveAsync(float version, string path)
		{
			if (path == null || StringUtil.A(path) || version <= 0f)
			{
				Log.B((Log.LogEntry)null);
				return false;
			}
			if (this.tasks == null || this.tasks.Count == 0)
			{
				Log.h(null);
				return false;
			}
			if (!this.unsaved)
			{
				return true;
			}
			TaskTracker.FileData fileData = new TaskTracker.FileData
			{
				Version = version,
				TaskIDs = new uint[this.tasks.Count],
				Levels = new sbyte[this.tasks.Count]
			};
			for (int i = 0; i < this.tasks.Count; i++)
			{
				if (this.tasks[i] == null)
				{
					Log.e(StringTable.aRq() + i.ToString() + StringTable.Text34());
					return false;
				}
				// Ids are stored as uint and levels as sbyte; Load casts them back the same way.
				fileData.TaskIDs[i] = (uint)this.tasks[i].Id;
				fileData.Levels[i] = (sbyte)this.tasks[i].Status;
			}
			TaskTracker.FileData previous = null;
			if (StorageFile.FileExists(path, false))
			{
				bool readOk;
				previous = (this.store != null) ? this.store.LoadSerialized<TaskTracker.FileData>(path, out readOk) : StorageFile.ReadJsonChecked<TaskTracker.FileData>(path, out readOk);
				if (!readOk)
				{
					previous = null;
				}
				StorageFile.DeleteFile(path, true);
			}
			if (this.store != null)
			{
				if (!await this.store.SaveSerializedAsync<TaskTracker.FileData>(path, fileData))
				{
					if (previous != null)
					{
						await this.store.SaveSerializedAsync<TaskTracker.FileData>(path, previous);
					}
					return false;
				}
			}
			else
			{
				Log.e(StringTable.aRR());
				if (!StorageFile.WriteJson<TaskTracker.FileData>(path, fileData))
				{
					if (previous != null)
					{
						StorageFile.WriteJson<TaskTracker.FileData>(path, previous);
					}
					return false;
				}
			}
			this.unsaved = false;
			return true;
		}
		/// <summary>
		/// Applies stored levels onto tasks already registered with AddTask, matched by id.
		/// Progress and the texts are not recomputed here, so Refresh or UpdateTasks must follow;
		/// UpdateTasks then compares against the Status values set here when deciding what rose.
		/// </summary>
		public bool Load(float version, string path)
		{
			if (path != null && !StringUtil.A(path) && version > 0f)
			{
				if (this.unsaved)
				{
					Log.e(StringTable.KR());
					return false;
				}
				if (!StorageFile.FileExists(path, true))
				{
					return false;
				}
				TaskTracker.FileData fileData;
				bool flag;
				if (this.store != null)
				{
					fileData = this.store.LoadSerialized<TaskTracker.FileData>(path, out flag);
				}
				else
				{
					fileData = StorageFile.ReadJsonChecked<TaskTracker.FileData>(path, out flag);
				}
				if (fileData == null || !flag)
				{
					return false;
				}
				// CursorTools.A decides whether the stored version is accepted for the requested
				// one; a rejection fails the whole load before any Status changes.
				if (!CursorTools.A(fileData.Version, version))
				{
					Log.e(string.Format(StringTable.Kr(), fileData.Version, version));
					return false;
				}
				if (fileData.TaskIDs == null || fileData.Levels == null || fileData.TaskIDs.Length == 0 || fileData.Levels.Length != fileData.TaskIDs.Length)
				{
					Log.e(StringTable.KS());
					return false;
				}
				// Unknown ids in the file go to Log.e and are skipped; registered tasks absent
				// from the file keep their current Status. Setting k to TaskCount ends the inner
				// search after the first match.
				for (int i = 0; i < fileData.TaskIDs.Length; i++)
				{
					int j = -1;
					for (int k = 0; k < this.TaskCount(); k++)
					{
						TaskTracker.TaskEntry entry = this.GetTaskAt(k, true);
						if (entry != null && entry.Id == (InputEvent)fileData.TaskIDs[i])
						{
							entry.Status = (TaskTracker.Level)fileData.Levels[i];
							j = k;
							k = this.TaskCount();
						}
					}
					if (j < 0)
					{
						Log.e(StringTable.Ks() + new InputEvent(fileData.TaskIDs[i]).ToString() + StringTable.KT());
					}
				}
				return true;
			}
			Log.B((Log.LogEntry)null);
			return false;
		}
		/// <summary>
		/// Also drops pending rows and stops row drawing; sounds, styles and batches are kept.
		/// </summary>
		public void ClearTasks()
		{
			if (this.tasks != null)
			{
				this.tasks.Clear();
			}
			if (this.rows != null)
			{
				this.rows.Clear();
			}
			this.rowsActive = false;
		}
		/// <summary>
		/// Releases existing batches first, so it can run again after SetOverlay. A batch whose
		/// texture fails to load is set to null and the result becomes false; a null panel batch
		/// makes every draw method return early. The overlay batch is built only when
		/// StringUtil.a(overlayPath) holds.
		/// </summary>
		public bool LoadPanelBatches()
		{
			bool result = true;
			this.ReleasePanelBatches();
			this.panelBatch = new global::Core.CardPile(this.device, null, false);
			if (!this.panelBatch.A(TaskTracker.PanelTexturePath, true, global::Core.CardPile.LoadMode.aXY))
			{
				this.panelBatch = null;
				result = false;
			}
			if (StringUtil.a(this.overlayPath))
			{
				this.overlayBatch = new global::Core.CardPile(this.device, null, false);
				if (!this.overlayBatch.A(this.overlayPath, true, global::Core.CardPile.LoadMode.aXY))
				{
					this.overlayBatch = null;
					result = false;
				}
			}
			return result;
		}
		public void ReleasePanelBatches()
		{
			if (this.overlayBatch != null)
			{
				this.overlayBatch.e();
				this.overlayBatch = null;
			}
			if (this.panelBatch != null)
			{
				this.panelBatch.e();
				this.panelBatch = null;
			}
		}
		/// <summary>
		/// Moves each row through its phases once per call. When NX reaches EndTime the row
		/// switches to fading out however far it had faded in. A waiting row starts fading in once
		/// NX reaches StartTime and plays its level sound through IsLevelReached at that moment.
		/// When a fading row reaches zero it is removed and the method returns, so rows after it
		/// are next advanced on the following call.
		/// </summary>
		public void AdvanceRows()
		{
			if (this.rowsActive)
			{
				for (int i = 0; i < this.rows.Count; i++)
				{
					TaskTracker.TaskRow row = this.rows[i];
					if (row != null)
					{
						if (row.EndTime > 0.0 && this.device.NX >= row.EndTime)
						{
							row.EndTime = 0.0;
							row.Phase = -1;
						}
						if (row.Phase > 0)
						{
							if (row.StartTime == 0.0 || this.device.NX >= row.StartTime)
							{
								if (row.StartTime != 0.0)
								{
									row.StartTime = 0.0;
									this.IsLevelReached(row.Status, false);
								}
								row.Fade += FadeInRate * this.device.NY;
								if (row.Fade >= 1f)
								{
									row.Fade = 1f;
									row.Phase = 0;
								}
							}
						}
						else if (row.Phase < 0)
						{
							row.Fade -= FadeOutRate * this.device.NY;
							if (row.Fade <= 0f)
							{
								this.rows.RemoveAt(i);
								if (this.rows.Count == 0)
								{
									this.rowsActive = false;
								}
								return;
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Start and Stop build and free the batches, Update advances rows and Draw paints them.
		/// </summary>
		public bool Start() => LoadPanelBatches();
		public void Stop() => ReleasePanelBatches();
		public void Update() => AdvanceRows();
		public void Draw() => DrawRows();
		public void SetMusic(MusicPlayer music) => SetStatsSource(music);
		/// <summary>
		/// Locked has no colour and falls to the default branch, which calls Log.e and returns
		/// gray.
		/// </summary>
		public static ColourRGB GetLevelColour(TaskTracker.Level level)
		{
			switch (level)
			{
			case TaskTracker.Level.Unlocked:
				return TaskTracker.UnlockedColour;
			case TaskTracker.Level.Bronze:
				return TaskTracker.BronzeColour;
			case TaskTracker.Level.Silver:
				return TaskTracker.SilverColour;
			case TaskTracker.Level.Gold:
				return TaskTracker.GoldColour;
			default:
				Log.e(StringTable.Kt() + level.ToString());
				return Colour.Gray;
			}
		}
		/// <summary>
		/// Draws nothing until LoadPanelBatches has built the panel batch and some row is active.
		/// Top rows start at offset 0 and stack downward; Bottom rows start at 480 minus the first
		/// row's height and stack upward, each DrawRow moving the offset by its own row height.
		/// </summary>
		public void DrawRows()
		{
			if (this.panelBatch == null)
			{
				return;
			}
			if (!this.rowsActive)
			{
				return;
			}
			TextBlock text = this.device.NN;
			if (text == null)
			{
				return;
			}
			using (new Animator.RenderScope(this.device.No, true, true, true))
			{
				TaskTracker.LayoutMetrics metrics = this.layouts[(int)this.device.A(Core.DeviceProfile.Layout.Unset)];
				text.SetDpiScale(ref metrics.Origin);
				float num;
				if (this.anchor == TaskTracker.RowAnchor.Top)
				{
					num = 0f;
				}
				else
				{
					num = 480f - this.rows[0].Bounds.H;
				}
				foreach (TaskTracker.TaskRow current in this.rows)
				{
					this.DrawRow(current, text, ref num);
				}
			}
		}
		/// <summary>
		/// Rows with Fade 0 or less, such as ones still waiting for StartTime, are skipped without
		/// moving the offset, so the visible rows close up. Alpha is Fade times RenderScale and
		/// applies to frame, badge and text alike.
		/// </summary>
		private void DrawRow(TaskTracker.TaskRow row, TextBlock text, ref float offsetY)
		{
			if (text == null || row == null)
			{
				return;
			}
			if (row.Fade <= 0f)
			{
				return;
			}
			float num = row.Fade * this.RenderScale;
			Dimension d = new Dimension(row.Bounds.X, row.Bounds.Y + offsetY, row.Bounds.W, row.Bounds.H);
			this.DrawFadedFrame(ref d, num);
			this.DrawLevelBadge(row.Status, row.ColumnX, row.BodyY + offsetY, row.BodyHeight, true, 1f, num);
			text.Begin((sbyte)1);
			text.SetColour(1f, 1f, 1f, num);
			text.DrawAligned(row.ColumnX, row.TitleY + offsetY, TextBlock.HorizontalAlign.Center, TextBlock.VerticalAlign.Middle, row.TitleText, false);
			text.DrawAligned(row.ColumnX, row.CaptionY + offsetY, TextBlock.HorizontalAlign.Center, TextBlock.VerticalAlign.Middle, row.CaptionText, false);
			text.End();
			if (this.anchor == TaskTracker.RowAnchor.Top)
			{
				offsetY += row.Bounds.H;
				return;
			}
			offsetY -= row.Bounds.H;
		}
		/// <summary>
		/// Does nothing before LoadPanelBatches; draws the frameUv region of the panel texture in
		/// the given colour.
		/// </summary>
		public void DrawFrame(ref Dimension d, ColourRGBA colour)
		{
			if (this.panelBatch == null)
			{
				return;
			}
			this.panelBatch.A(ref colour);
			this.panelBatch.A(ref this.frameUv);
			this.panelBatch.A(ref d, 10f, 0.04f, true, false);
		}
		/// <summary>
		/// Does nothing before LoadPanelBatches; draws the fadedFrameUv region with fadeColour's
		/// fourth channel scaled by alpha.
		/// </summary>
		public void DrawFadedFrame(ref Dimension d, float alpha)
		{
			if (this.panelBatch == null)
			{
				return;
			}
			this.panelBatch.A(this.fadeColour.R, this.fadeColour.G, this.fadeColour.G, this.fadeColour.byb * alpha);
			this.panelBatch.A(ref this.fadedFrameUv);
			this.panelBatch.A(ref d, 10f, 10f, 0.04f, 0.04f, true, false);
		}
		/// <summary>
		/// Draws the level's badge centred on x and y, with height size times the level's
		/// SizeFactor when useLevelSize is set, so a body height of 47 gives a Gold badge 47 high
		/// and a Bronze one 37.6 high. On phone-family devices with device.NO.Rc.X above 0, width
		/// and height are recomputed from NO.Rf and rescaled so one side equals the target size,
		/// the side chosen by device.al().
		/// </summary>
		public void DrawLevelBadge(TaskTracker.Level level, float x, float y, float size, bool useLevelSize, float scale, float alpha)
		{
			if (this.device.No == null)
			{
				return;
			}
			if (this.panelBatch == null)
			{
				return;
			}
			TaskTracker.LevelStyle style = this.levelStyles[(int)level];
			float num;
			if (useLevelSize)
			{
				num = size * style.SizeFactor;
			}
			else
			{
				num = size;
			}
			Vector2 vector = new Vector2(num * this.device.NO.RD, num);
			if (App.Toolkit.DeviceProfile.IsPhoneFamily() && this.device.NO.Rc.X > 0.0)
			{
				if (this.device.al())
				{
					vector.Y = vector.X * this.device.NO.Rf * 480f / 640f;
					vector *= num / vector.Y;
				}
				else
				{
					vector.Y = vector.X * this.device.NO.Rf * 480f / 640f;
					vector *= num / vector.X;
				}
			}
			if (scale != 1f)
			{
				vector.X *= scale;
				vector.Y *= scale;
			}
			this.panelBatch.A(1f, 1f, 1f, style.AlphaFactor * alpha);
			this.panelBatch.A(ref style.Uv);
			this.panelBatch.a(x - vector.X / 2f, y - vector.Y / 2f, vector.X, vector.Y);
			this.panelBatch.h();
			// The overlay is scaled by overlayScale, lifted by overlayOffset times the badge
			// height, and tinted with the level's Tint with its fourth channel multiplied by
			// overlayAlpha and the row alpha.
			if (this.overlayBatch != null)
			{
				Vector2 vector2 = vector * this.overlayScale;
				float num2 = y - vector.Y * this.overlayOffset;
				this.overlayBatch.A(style.Tint.R, style.Tint.G, style.Tint.bya, style.Tint.byb * this.overlayAlpha * alpha);
				this.overlayBatch.a(x - vector2.X / 2f, num2 - vector2.Y / 2f, vector2.X, vector2.Y);
				this.overlayBatch.h();
			}
		}
		/// <summary>
		/// Plays the sound Refresh loaded for the level: returns false when no id is loaded, which
		/// holds for Locked, true without playing when volume is zero or below, and otherwise the
		/// result of SoundBank.Play.
		/// </summary>
		public bool IsLevelReached(TaskTracker.Level level, bool log = true)
		{
			bool result;
			if (this.sounds != null && this.levelStyles[(int)level].StatValue.HasValue)
			{
				if (this.volume.HasValue && this.volume.Value <= 0f)
				{
					result = true;
				}
				else
				{
					result = this.sounds.Play(this.levelStyles[(int)level].StatValue.Value, false);
				}
			}
			else
			{
				if (log)
				{
					Log.e(StringTable.KU() + level.ToString());
				}
				result = false;
			}
			return result;
		}
	}
}
