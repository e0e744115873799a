/*
 * Resolves game names, game codes, pile labels and list indices for the game core, and runs the
 * drag pipeline that moves dragged cards and picks the card group under them. Two index spaces are
 * used: SlotArray, bounded by SlotCount, is searched by the FindGameIndex family, and Slots,
 * bounded by MaxGameCount, is searched by the FindCardIndex family. Name lookups try a cached
 * English table, then the active language pack, and fall back to the pileList heading at the same
 * Slots position. BeginTemporaryMode and EndTemporaryMode must be called as a pair because they
 * save and restore the current index and two unlock flags. UpdateDragging replays queued drag
 * frames through MoveDraggedCards, which calls UpdateHoveredGroup and in turn FindHoveredGroup.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using App.Sessions;
using App.Screens2;
using App.Toolkit;
using CardsCore;
using Core;
using Resources;
using DeviceProfile = App.Toolkit.DeviceProfile;
using Animator = Core.SpriteRenderer;
using CardPile = App.Sessions.CardPile;
namespace Solitaire.Core {
	public partial class GameCore {
	/// <summary>
	/// Builds display text for pile groupIndex according to kind. BKD yields the localized card
	/// name and BKd the subheading phrase. BKE yields an entry's rank and suit text, and BKe yields
	/// an entry's lines joined with commas. An unknown kind yields "[InvalidInfoType]".
	/// </summary>
	public string GetPileText(LabelKind kind , int groupIndex , int entryIndex , bool typeNameFirst ) {
		try {
		// Because && binds tighter than ||, a negative groupIndex is always rejected, but a
		// negative entryIndex is rejected only for kinds other than BKD and BKd, which never read
		// an entry.
		if (groupIndex < 0 || (entryIndex < 0) && (kind != LabelKind.BKD && kind != LabelKind.BKd))
		{
			Log.e("Solitaire.Core.GenClass.A(Solitaire.Core.GenClass+InfoType, s32, s32): Invalid ids passed, returning string.Empty");
			return string.Empty;
		}
		if (this.pileList == null || this.pileList[groupIndex] == null)
		{
			Log.e("Solitaire.Core.GenClass.A(Solitaire.Core.GenClass+InfoType, s32, s32): Cannot retrieve infos from card with ID '" + groupIndex + "', because it doesn't exist (yet).");
			return string.Empty;
		}
		// Only the two entry-reading kinds need an in-range entry. For example, with 3 entries, an
		// entryIndex of 3 returns an empty string here instead of indexing past the end.
		if (kind == LabelKind.BKE || kind == LabelKind.BKe)
		{
			if (this.pileList[groupIndex].Entries == null || this.pileList[groupIndex].Entries.Count <= entryIndex)
				return string.Empty;
		}
		switch (kind)
		{
			case LabelKind.BKD:
				return this.GetLocalizedCardName(groupIndex);
			case LabelKind.BKd:
				return LanguageManager.GetPhraseAlias(this.pileList[groupIndex]?.Subheading)?.A();
			case LabelKind.BKE:
				// This branch is taken when StringUtil.a holds for the entry's Text. It combines a
				// rank part from Title with a suit part from Text; otherwise only the Title part
				// is returned below.
				if (StringUtil.a(this.pileList[groupIndex].Entries[entryIndex].Text))
				{
					string rankTest = null;
					// When Number is above 1, its digits are formatted into the Title phrase. For
					// example, Number 3 passes "3" to FormatPhrase. A Number of 0 or 1 uses the
					// plain alias instead.
					if (this.pileList[groupIndex].Entries[entryIndex].Number > 1)
					{
						string count = this.pileList[groupIndex].Entries[entryIndex].Number.ToString();
						rankTest = LanguageManager.FormatPhrase(this.pileList[groupIndex].Entries[entryIndex].Title,count);
					}
					else
						rankTest = LanguageManager.GetPhraseAlias(this.pileList[groupIndex].Entries[entryIndex].Title)?.A();
					string suitTest = LanguageManager.GetPhraseAlias(this.pileList[groupIndex].Entries[entryIndex].Text)?.A();
					// The three phone-only blocks below all test the entry's original Text rather
					// than suitTest. They run in order, so a later match overwrites an earlier
					// one, and two swapped keys never get swapped back within one block.
					if (DeviceProfile.IsPhoneFamily())
					{
						if (typeNameFirst)
						{
							if ((this.CurrentGameIndex == SlotCole || this.CurrentGameIndex == SlotDehn || this.CurrentGameIndex == CellGameId ||
							this.CurrentGameIndex == DeckGameId || this.CurrentGameIndex == SlotFoth || this.CurrentGameIndex == ClockGameId ||
							this.CurrentGameIndex == GolfGameId || this.CurrentGameIndex == SlotGrcl || this.CurrentGameIndex == KlondikeGameId ||
							this.CurrentGameIndex == CanfieldGameId || this.CurrentGameIndex == FortyThievesGameId || this.CurrentGameIndex == BakersGameId ||
							this.CurrentGameIndex == AceyDeuceyGameId || this.CurrentGameIndex == ScorpionGameId || this.CurrentGameIndex == SeparateGameId ||
							this.CurrentGameIndex == SlotNeyo || this.CurrentGameIndex == MontanaGameId || this.aS() ||
							this.CurrentGameIndex == CruelGameId || this.CurrentGameIndex == KingsGameId || this.CurrentGameIndex == SlotTapo ||
							this.CurrentGameIndex == SlotTrkl || this.CurrentGameIndex == SlotTuto || this.CurrentGameIndex == RoundGameId))
							{
								// Within this game list, the suit keys from StringTable.agf() and
								// StringTable.aGq() are exchanged with "SuitSpade" and
								// "StringSuitDiamond" in both directions.
								if (StringUtil.A(this.pileList[groupIndex].Entries[entryIndex].Text, StringTable.agf()))
									suitTest = LanguageManager.GetPhraseAlias("SuitSpade")?.A();
								if (StringUtil.A(this.pileList[groupIndex].Entries[entryIndex].Text, StringTable.aGq()))
									suitTest = LanguageManager.GetPhraseAlias("StringSuitDiamond").A();
								if (StringUtil.A(this.pileList[groupIndex].Entries[entryIndex].Text, "SuitSpade"))
									suitTest = LanguageManager.GetPhraseAlias(StringTable.agf()).A();
								if (StringUtil.A(this.pileList[groupIndex].Entries[entryIndex].Text, "StringSuitDiamond"))
									suitTest = LanguageManager.GetPhraseAlias(StringTable.aGq()).A();
							}
						}
					}
					// This block applies only when HasStateLayout is true. "StringSuitDiamond"
					// becomes the hearts phrase for games accepted by D. In the foundation game,
					// clubs map to spades, diamonds to clubs, and the StringTable.agd() key to
					// diamonds.
					if (DeviceProfile.IsPhoneFamily())
					{
						if (this.HasStateLayout())
						{
							if (typeNameFirst)
							{
								if (D(this.CurrentGameIndex) && StringUtil.A(this.pileList[groupIndex].Entries[entryIndex].Text, "StringSuitDiamond"))
									suitTest = LanguageManager.GetPhraseAlias("StringSuitHearts")?.A();
							}
							if (typeNameFirst)
							{
								if (this.CurrentGameIndex == FoundationGameId)
								{
									if (StringUtil.A(this.pileList[groupIndex].Entries[entryIndex].Text, "SuitClub"))
										suitTest = LanguageManager.GetPhraseAlias("SuitSpade")?.A();
									if (StringUtil.A(this.pileList[groupIndex].Entries[entryIndex].Text, StringTable.agd()))
										suitTest = LanguageManager.GetPhraseAlias("SuitDiamond")?.A();
									if (StringUtil.A(this.pileList[groupIndex].Entries[entryIndex].Text, "SuitDiamond"))
										suitTest = LanguageManager.GetPhraseAlias("SuitClub")?.A();
								}
							}
						}
					}
						// This block applies only when HasStateMatch is true and the current game
						// is the Algerian one. There, the hearts key is shown as the diamonds
						// phrase.
						if (DeviceProfile.IsPhoneFamily())
						{
							if (this.HasStateMatch())
							{
								if (typeNameFirst)
								{
									if (this.CurrentGameIndex == AlgerianGameId && StringUtil.A(this.pileList[groupIndex].Entries[entryIndex].Text, "StringSuitHearts"))
										suitTest = LanguageManager.GetPhraseAlias("StringSuitDiamond")?.A();
								}
							}
						}
					// The rank and suit are joined by a space, and StringTable.Text28() is
					// appended.
					return rankTest + " " + suitTest + StringTable.Text28();
				}
				if (this.pileList[groupIndex].Entries[entryIndex].Number > 1)
				{
					string count = this.pileList[groupIndex].Entries[entryIndex].Number.ToString();
					return LanguageManager.FormatPhrase(this.pileList[groupIndex].Entries[entryIndex].Title,count);
				}
				else
				{
					string title = this.pileList[groupIndex].Entries[entryIndex].Title;
					// An entry with Number of 0 or 1 yields an empty string unless StringUtil.a
					// holds for its Title.
					if (!StringUtil.a(title))
						return string.Empty;
					return LanguageManager.GetPhraseAlias(title)?.A();
				}
			case LabelKind.BKe:
				// Each line's phrase alias is appended. A comma is added first whenever
				// StringUtil.a holds for the text joined so far.
				string joined = string.Empty;
				foreach (string s in this.pileList[groupIndex].Entries[entryIndex].Lines)
				{
					if (StringUtil.a(joined))
						joined += ",";
					joined += LanguageManager.GetPhraseAlias(s)?.A();
				}
				return joined;
			default:
				return "[InvalidInfoType]";
		}
		} finally {}
	}
	/// <summary>
	/// Returns the Name at a SlotArray position. It returns an empty string if no list has been
	/// built yet (ListBuildCount of 0 or less) or if index is outside 0 to SlotCount - 1.
	/// </summary>
	public string GetGameName(int index) {
		try {
		if (ListBuildCount <= 0)
		{
			Log.e("Solitaire.Core.GenClass.I(s32): The game cards have not been loaded, returning \"\" instead.");
			return string.Empty;
		}
		if (index < 0 || index >= SlotCount)
		{
			Log.e(StringTable.ajl());
			return string.Empty;
		}
		return SlotArray[index].Name;
		} finally {}
	}
	/// <summary>
	/// Applies the same guards as GetGameName but returns the Code, using GameCode.UNSET as the
	/// failure value.
	/// </summary>
	public GameCode GetGameCode(int index) {
		try {
		if (ListBuildCount <= 0)
		{
			Log.e("Solitaire.Core.GenClass.I(s32): The game cards have not been loaded, returning \"\" instead.");
			return GameCore.GameCode.UNSET;
		}
		if (index < 0 || index >= SlotCount)
		{
			Log.e(StringTable.ajl());
			return GameCore.GameCode.UNSET;
		}
		return SlotArray[index].Code;
		} finally {}
	}
	/// <summary>
	/// UNSET becomes null here so callers can tell a failed lookup apart from a real enum name.
	/// </summary>
	public string GetGameCodeText(int index) {
		try {
		GameCode gc = GetGameCode(index);
		if(gc == GameCode.UNSET)
		return null;
		return gc.ToString();
		} finally {}
	}
	public GameCode GetCurrentGameCode() {
		try {
		return GetGameCode(this.CurrentGameIndex);
		} finally {}
	}
	public string GetCurrentGameCodeText() {
		try {
		return GetGameCodeText(this.CurrentGameIndex);
		} finally {}
	}
	/// <summary>
	/// Performs a linear search of SlotArray for the first matching code and returns that SlotArray
	/// position, or -1 if there is none. Pass logUnexistence false to probe for a code without
	/// logging an error.
	/// </summary>
	public int FindGameIndex(GameCode code , bool logUnexistence =true) {
		try {
		for (int index = 0;index < SlotCount;index++)
		{
			if (this.SlotArray[index].Code == code)
				return index;
		}
		if (logUnexistence)
			Log.e("Solitaire.Core.GenClass.B(s32): An entry with Game Code " + code + StringTable.Text174());
		return -1;
		} finally {}
	}
	/// <summary>
	/// An unparsable text returns -1 before any search; ParseGameCode has already logged it.
	/// </summary>
	public int FindGameIndexByCode(string codeText , bool logUnexistence =true) {
		try {
		GameCode? code = ParseGameCode(codeText);
		if (!code.HasValue)
			return -1;
		return this.FindGameIndex(code.Value, logUnexistence);
		} finally {}
	}
	public string GetGameNameForIndex(int index) {
		try {
		return this.GetGameName(index);
		} finally {}
	}
	/// <summary>
	/// Compares each name in Slots, up to MaxGameCount, using StringUtil.a. The result is therefore
	/// a Slots position, not a SlotArray position.
	/// </summary>
	public int FindGameIndexByName(string name ) {
		try {
		if (name == null || StringUtil.A(name))
		{
			Log.e(StringTable.eC());
			return -1;
		}
		for (int index = 0;index < MaxGameCount;index++)
		{
		if (StringUtil.a(Slots[index].Name, name))
			return index;
		}
		Log.e("Solitaire.Core.GenClass.B(string): Game Search Code '" + name + StringTable.Text174());
		return -1;
		} finally {}
	}
	/// <summary>
	/// Resolves the display name for a SlotArray position, using the key "GameName" plus the slot
	/// name.
	/// </summary>
	public string GetLocalizedGameName(int index) {
		try {
		if (index < 0 || index >= SlotCount)
		{
			Log.e(StringTable.ajU() + index + StringTable.Text69() + SlotCount + StringTable.Text38());
			return "[OutOfRangeException]";
		}
		string sp = "GameName" + this.GetGameNameForIndex(index);
		// The cached English table is tried first only when the language is the default form or
		// the user asked for English names. A miss falls through to the active language pack.
		if (LanguageManager.IsDefaultForm() || this.Presenter.GetUserOptions(false).Misc.ShowGameNamesInEnglish)
		{
			string translation = this.LookupEnglishText(sp);
			if (StringUtil.a(translation))
				return translation;
		}
		int spId = LanguageManager.GetSectionIndex(sp);
		if (spId < 0)
		{
			// ErrorLogCount caps this debug message at 25 occurrences. After that, missing names
			// still fall back silently.
			if (this.ErrorLogCount < 25)
			{
				Log.d("Solitaire.Core.GenClass.K(u8): The string \"" + sp + "\" can not be found in the language pack.");
				this.ErrorLogCount++;
			}
			// The fallback maps the SlotArray entry's code to its Slots position and reads the
			// pileList heading at that position.
			int id = FindCardIndex(this.SlotArray[index].Code);
			return this.pileList[id].Heading;
		}
		return LanguageManager.GetSectionFirstPhrase(spId);
		} finally {}
	}
	/// <summary>
	/// Builds the English name table lazily on the first call, then reuses it on every later call.
	/// The table holds "GameName" plus the slot name for each Slots entry.
	/// </summary>
	private string LookupEnglishText(string key ) {
		try {
		if (this.act == null)
		{
			string cachedID = null;
			// When another language is active, the language given by StringTable.zN() is selected
			// while the table is read. The previous language is restored afterwards, so the active
			// language is unchanged when the call returns.
			if (!LanguageManager.IsDefaultForm())
			{
				cachedID = LanguageManager.GetCurrentLanguageName();
				LanguageManager.SelectLanguage(StringTable.zN());
			}
			// Dictionary.Add throws on a duplicate key, so two Slots entries sharing a Name would
			// make this build throw. Only texts accepted by StringUtil.a are stored.
			this.act = new Dictionary<string,string>();
			for (int i = 0;i < MaxGameCount;i++)
			{
				string spKey = "GameName" + this.Slots[i].Name;
				string text = LanguageManager.GetPhraseAlias(spKey)?.A();
				if (StringUtil.a(text))
					this.act.Add(spKey, text);
			}
			if (cachedID != null)
				LanguageManager.SelectLanguage(cachedID);
	}
		// A key missing from the table returns null, which callers test with StringUtil.a before
		// falling back.
		if (!this.act.ContainsKey(key))
		{
			Log.e(StringTable.ajW() + key);
			return null;
		}
		return this.act[key];
		} finally {}
	}
	public string GetCurrentLocalizedName() {
		try {
		return this.GetLocalizedGameName(this.CurrentGameIndex);
		} finally {}
	}
	/// <summary>
	/// On phone-family devices, when typeNameFirst is set and names are shown in the default form
	/// or in English, certain SlotArray positions return fixed StringTable texts. All other cases
	/// use GetLocalizedGameName.
	/// </summary>
	public string GetDisplayName(int index , bool useEnglish , bool typeNameFirst ) {
		try {
		if (index < 0 || index >= SlotCount)
		{
			Log.e(StringTable.ajU() + index + StringTable.Text69() + SlotCount + StringTable.Text38());
			return "[OutOfRangeException]";
		}
		if (typeNameFirst && DeviceProfile.IsPhoneFamily())
		{
			if (LanguageManager.IsDefaultForm() || this.Presenter.GetUserOptions(false).Misc.ShowGameNamesInEnglish)
			{
				if (index == SlotSctd)
					return StringTable.ajw();
				if (index == SlotTsad)
					return StringTable.ajX();
				// The second group of fixed texts applies only while State.al() holds.
				if (this.State.al())
				{
					if (index == FreeCellGameId)
						return StringTable.ajx();
					if (index == ReserveGameId)
						return StringTable.ajY();
					if (index == ClockGameId)
						return StringTable.ajy();
					if (index == SlotChs2)
						return StringTable.ajZ();
					if (index == PyramidGameId)
						return StringTable.ajz();
				}
			}
		}
		return this.GetLocalizedGameName(index);
		} finally {}
	}
	/// <summary>
	/// Works like GetLocalizedGameName, but the index is a Slots position. The English table is
	/// used only when a non-default language is active and the English-names option is on.
	/// </summary>
	public string GetLocalizedCardName(int index) {
		try {
		if (index < 0 || index >= MaxGameCount)
		{
			Log.e(StringTable.aKA() + index);
			return "[OutOfRangeException]";
		}
		string spKey = "GameName" + this.GetCardName(index);
		if (!LanguageManager.IsDefaultForm() && this.Presenter.GetUserOptions(false).Misc.ShowGameNamesInEnglish)
		{
			string translation = this.LookupEnglishText(spKey);
			if (StringUtil.a(translation))
				return translation;
		}
		int spId = LanguageManager.GetSectionIndex(spKey);
		if (spId < 0)
		{
			Log.d("Solitaire.Core.GenClass.k(u8): The string " + spKey + StringTable.Text174());
			// This path returns the pileList heading at the same index without any log cap.
			return this.pileList[index].Heading;
		}
		return LanguageManager.GetSectionFirstPhrase(spId);
		} finally {}
	}
	public string GetCardName(int index) {
		try {
		if (index < 0 || index >= MaxGameCount)
		{
			Log.e(StringTable.aKA() + index);
			return "Invalid";
		}
		return this.Slots[index].Name;
		} finally {}
	}
	/// <summary>
	/// Returns null for an out-of-range index, so callers such as IsGameValid can reject it without
	/// a separate check.
	/// </summary>
	public GameCode? GetCardGameCode(int index) {
		try {
		if (index < 0 || index >= MaxGameCount)
		{
			Log.e(StringTable.aKA() + index);
			return null;
		}
		return new GameCode?(this.Slots[index].Code);
		} finally {}
	}
	/// <summary>
	/// Rejects UNSET up front, then performs a linear search of Slots and returns the first
	/// matching position or -1.
	/// </summary>
	public int FindCardIndex(GameCode code ) {
		try {
		if (code == GameCore.GameCode.UNSET)
		{
			Log.e("Cannot retrieve an index from the unset game code library, you must specify a game code that is existing.");
			return -1;
		}
		for (int index = 0;index < MaxGameCount;index++)
		{
			if (this.Slots[index].Code == code)
				return index;
		}
		Log.e("Solitaire.Core.GenClass.B(s8): Game Card Type '" + code + StringTable.Text38());
		return -1;
		} finally {}
	}
	public int FindCardIndexByName(string codeText ) {
		try {
		GameCode? code = ParseGameCode(codeText);
		if (!code.HasValue)
			return -1;
		return this.FindCardIndex(code.Value);
		} finally {}
	}
	/// <summary>
	/// Converts text to a GameCode through Enum.TryParse, which is case-sensitive here. It also
	/// accepts numeric text such as "12" even when no member has that value.
	/// </summary>
	public static GameCode? ParseGameCode(string codeText ) {
		try {
		if (StringUtil.A(codeText))
		{
			Log.e("Cannot retrieve an index from the unset game code library, you must specify a game code that is existing.");
			return null;
		}
		try
		{
			GameCore.GameCode tempGameCode;
			if (Enum.TryParse(codeText, out tempGameCode))
			return tempGameCode;
			else {
				Log.e("Solitaire.Core.GenClass.c(string): Cannot find the game code with preference " + codeText + " please make sure the code is correct.");
				return null;
			}
		}
		catch (Exception x)
		{
			// An exception thrown during parsing is logged and turned into null, like any other
			// failure.
			Log.A(x, null);
			return null;
		}
		} finally {}
	}
	/// <summary>
	/// Returns the localized "GameName" phrase for the code, using the pileList heading as the
	/// default. A code absent from Slots yields StringTable.aKC().
	/// </summary>
	public string GetGameText(GameCode code ) {
		try {
		int id = FindCardIndex(code);
		if (id < 0)
		return StringTable.aKC();
		return LanguageManager.GetPhraseOrDefaultAlias("GameName" + this.Slots[id].Name, this.pileList[id].Heading, false).ToString();
		} finally {}
	}
	public string GetGameTextByName(string codeText ) {
		try {
		GameCode? code = ParseGameCode(codeText);
		if (!code.HasValue)
			return null;
		return this.GetGameText(code.Value);
		} finally {}
	}
	/// <summary>
	/// Performs the same lookup as GetGameText but starts from code text. Unparsable text takes the
	/// StringTable.aKC() path rather than returning null as GetGameTextByName does.
	/// </summary>
	public string GetGameTextByCode(string codeText ) {
		try {
		int id = this.FindCardIndexByName(codeText);
		if (id < 0)
		return StringTable.aKC();
		return LanguageManager.GetPhraseOrDefaultAlias("GameName" + this.Slots[id].Name, this.pileList[id].Heading, false).ToString();
		} finally {}
	}
	/// <summary>
	/// The bound here is Slots.Count rather than MaxGameCount.
	/// </summary>
	public GameDefinition GetGameDefinition(int index) {
		try {
		if (index < 0 || index >= this.Slots.Count)
		{
			Log.e(StringTable.aKc() + index);
			return null;
		}
		return this.Slots[index];
		} finally {}
	}
	/// <summary>
	/// Converts a SlotArray position into the Slots position that holds the same code.
	/// </summary>
	public int GetGameIndexForCode(int index) {
		try {
		return this.FindCardIndex(this.GetGameCode(index));
		} finally {}
	}
	/// <summary>
	/// A Slots position is valid only when its code is found in Slots and also in the built
	/// SlotArray. The second search passes false, so a game left out of the list fails quietly.
	/// </summary>
	public bool IsGameValid(int index) {
		try {
		GameCode? gc = GetCardGameCode(index);
		if (gc == null)
			return false;
		if (this.FindCardIndex(gc.Value) < 0)
		{
			Log.e(StringTable.aKA() + index);
			return false;
		}
		if (this.FindGameIndex(gc.Value, false) < 0)
			return false;
		return true;
		} finally {}
	}
	/// <summary>
	/// Returns false without searching when the name fails the guard or the list is empty.
	/// Otherwise it compares each SlotArray name using StringUtil.A.
	/// </summary>
	public bool HasGameName(string name ) {
		try {
		if (name == null || StringUtil.A(name))
		{
			Log.e(StringTable.eC());
			return false;
		}
		if (this.SlotCount <= 0)
		{
			Log.e(StringTable.aKD());
			return false;
		}
		for (int index = 0;index < this.SlotCount;index++)
		{
			if (StringUtil.A(this.GetGameNameForIndex(index), name))
				return true;
		}
		return false;
		} finally {}
	}
	/// <summary>
	/// Scans SlotArray positions through GetGameCode, so the guard on ListBuildCount in that method
	/// also applies on each step.
	/// </summary>
	public bool HasGameCode(GameCode code ) {
		try {
		if (code == GameCore.GameCode.UNSET)
		{
			Log.e("Solitaire.Core.GenClass.C(s8): Cannot retrieve the validity of an unset game code library, you must specify a game code that is existing.");
			return false;
		}
		if (this.SlotCount <= 0)
		{
			Log.e(StringTable.aKD());
			return false;
		}
		for (int index = 0;index < this.SlotCount;index++)
		{
			if (this.GetGameCode(index) == code)
				return true;
		}
		return false;
		} finally {}
	}
	public bool HasGameNamed(string codeText ) {
		try {
		GameCode? gc = ParseGameCode(codeText);
		if (!gc.HasValue)
			return false;
		return this.HasGameCode(gc.Value);
		} finally {}
	}
	/// <summary>
	/// Enters a mode where both unlock flags are forced on and the list is rebuilt from index 0. A
	/// LastBuildState of 0 or more marks the mode as active, so a second call fails until
	/// EndTemporaryMode runs.
	/// </summary>
	public bool BeginTemporaryMode() {
		try {
		if (LastBuildState >= 0)
		{
			Log.e("Solitaire.Core.GenClass.BN(): Already loaded game ID, cannot redirect a game id back to the main state until it's resetted.");
			return false;
		}
		// A negative current index is clamped to 0 before saving, so the value restored later is
		// never below 0.
		if (this.CurrentGameIndex < 0)
		this.CurrentGameIndex = 0;
		this.LastBuildState = this.CurrentGameIndex;
		this.ListFlagA = (bool)this.Presenter.GetUserExtraData(false).ExtraGameUnlocked;
		this.ListFlagB = (bool)this.Presenter.GetUserExtraData(false).AlgerianPatienceUnlocked;
		this.CurrentGameIndex = 0;
		// The user's real flag values were copied into ListFlagA and ListFlagB before being
		// overwritten, so EndTemporaryMode can put them back.
		this.Presenter.GetUserExtraData(false).ExtraGameUnlocked = (Engine.BoolOneByte)true;
		this.Presenter.GetUserExtraData(false).AlgerianPatienceUnlocked = (Engine.BoolOneByte)true;
		this.RebuildSlots(false);
		return true;
		} finally {}
	}
	public bool IsTemporaryModeInactive() {
		try {
		return this.LastBuildState < 0 ? true : false;
		} finally {}
	}
	/// <summary>
	/// Restores the saved index and the two flags, then clears the saved state and rebuilds the
	/// list with BuildGameList. Calling it while the mode is inactive is logged, but the method
	/// still continues.
	/// </summary>
	public void EndTemporaryMode() {
		try {
		if (LastBuildState < 0)
			Log.e("Solitaire.Core.GenClass.BO(): You cannot use the Main Game Card By ID Switch ability if nothing is using it.");
		this.CurrentGameIndex = this.LastBuildState;
		if (this.ListFlagA.HasValue)
			this.Presenter.GetUserExtraData(false).ExtraGameUnlocked = (Engine.BoolOneByte)this.ListFlagA.Value;
		if (this.ListFlagB.HasValue)
			this.Presenter.GetUserExtraData(false).AlgerianPatienceUnlocked = (Engine.BoolOneByte)this.ListFlagB.Value;
		this.LastBuildState = -1;
		this.ListFlagA = null;
		this.ListFlagB = null;
		BuildGameList();
		} finally {}
	}
	/// <summary>
	/// Empties the list, reassigns slots and clears the temporary-mode bookkeeping. The saved flags
	/// are discarded rather than written back.
	/// </summary>
	public void ResetBoard() {
		try {
		this.SlotCount = 0;
		AssignSlots();
		this.LastBuildState = -1;
		this.ListFlagA = null;
		this.ListFlagB = null;
		} finally {}
	}
	public void ResetDragCount() {
		try {
		this.dragFrameCount = 0;
		} finally {}
	}
	/// <summary>
	/// While MoveHistory.d() holds and DragHandler.I() does not, this keeps pushing
	/// nextAutoDragTime to State.NX + 0.02. Afterwards the value stays until NX reaches it. For
	/// example, if NX is 10.00, the pending state lasts until NX reaches 10.02.
	/// </summary>
	private void UpdateAutoDragTimer() {
		try {
		if (this.Presenter.GetMoveHistory().d())
		{
			if (!this.Presenter.GetDragHandler().I())
				this.nextAutoDragTime = new double?(this.State.NX + 0.02);
		}
		else if (this.nextAutoDragTime.HasValue)
		{
			if (this.State.NX >= (this.nextAutoDragTime ?? 0))
				this.nextAutoDragTime = null;
		}
		} finally {}
	}
	/// <summary>
	/// Queued drag frames are held back while either the deadline is still set or MoveHistory.d()
	/// holds.
	/// </summary>
	private bool HasAutoDragPending() {
		try {
		if (this.nextAutoDragTime.HasValue)
			return true;
		if (this.Presenter.GetMoveHistory().d())
			return true;
		return false;
		} finally {}
	}
	/// <summary>
	/// Replays the queued drag frames once nothing is pending. It returns true only when the frames
	/// were discarded because play is not in the Playing state or another blocking condition holds.
	/// </summary>
	public bool UpdateDragging() {
		try {
		this.UpdateAutoDragTimer();
		if (this.dragFrameCount > 0 && !this.HasAutoDragPending())
		{
			if (this.Presenter.GetGameState() != GameController.GameState.Playing || this.CurrentGame.BkD || this.Presenter.GetMoveHistory().E())
			{
				this.dragFrameCount = 0;
				return true;
			}
			// The start position is copied before the loop because MoveDraggedCards overwrites
			// dragStartPosition. The copy is used at the end to move back to it.
			Vector2 lastMouseOver = this.dragStartPosition;
			Vector2 newCardPos = this.dragStartPosition;
			bool flag = false;
				DraggedCard card = null;
			for (int i = 0;i < dragFrameCount;i++)
			{
				card = this.draggedCards[i];
				// Only frames whose BKP is within 5 of State.NX are replayed. Older ones are
				// skipped.
				if (this.State.NX < (card.BKP + 5d))
				{
					// MoveDraggedCards is called only when the frame's BKp differs from the last
					// position applied. This avoids repeating a hover search for the same point.
					if (card.BKp.X != newCardPos.X || card.BKp.Y != newCardPos.Y)
					{
						MoveDraggedCards(ref card.BKp, card.BKR, true);
						newCardPos = card.BKp;
						flag = true;
					}
					// dragFrameCount is saved and restored around A so that the loop bound stays
					// the same whatever A does to it.
					int ind = this.dragFrameCount;
					this.A(card.BKQ, card.BKq, false, card.BKR, true, null, false, false);
					this.dragFrameCount = ind;
				}
			}
			// If any frame moved the drag, or BX() holds, the drag is moved back to the start
			// position copied before the loop.
			if(flag || this.BX()) {
				this.MoveDraggedCards(ref lastMouseOver, false, true);
			}
			this.dragFrameCount = 0;
			e(false);
		}
		return false;
		} finally {}
	}
	/// <summary>
	/// Does nothing when DragHandler.i() returns 1. Otherwise it stores pos and projects it through
	/// State.No into DragPosition with Z reset to 0; phone-family devices also pass the history
	/// viewport. It then refreshes the hover target.
	/// </summary>
	public void MoveDraggedCards([In] [Tracked] ref Vector2 pos , bool cardDrag =false, bool dragging =false) {
		try {
		if (this.Presenter.GetDragHandler().i() == 1)
			return;
		this.dragStartPosition = pos;
		this.DragPosition.Z = 0f;
		if (DeviceProfile.IsPhoneFamily())
		{
			Animator animator = this.State.No;
			Viewport? viewport = this.Presenter.GetHistoryController().aHh;
			animator.A(ref viewport, ref this.dragStartPosition, this.DragPosition.Z, ref this.DragPosition);
		}
		else
			this.State.No.A(ref this.dragStartPosition, this.DragPosition.Z, ref this.DragPosition);
		this.UpdateHoveredGroup(false);
		if (DeviceProfile.IsPhoneFamily())
		{
			// A lastDragPosition X of -1000 marks the first call, which only records the position
			// so that there is a previous point to measure from.
			if (this.lastDragPosition.X == -1000f)
			{
				this.lastDragPosition = pos;
				return;
			}
			// While dragDirection is 1, movement pushes the dragged group down. The push is 6
			// times the distance moved times State.NY, capped at remainingPushDistance. For
			// example, a move of (3,4) is 5 units; with NY of 0.1 that gives a push of 3.
			if (this.dragDirection == 1 && this.CurrentGame.BkI.a() && this.remainingPushDistance > 0f)
			{
				Vector2 delta = pos - this.lastDragPosition;
				float distance = (float)Math.Sqrt(delta.X * delta.X + delta.Y * delta.Y);
				float push = 6f * distance * this.State.NY;
				if (push > this.remainingPushDistance)
					push = this.remainingPushDistance;
				this.CurrentGame.BkI.Bka.w.Pos.Y += push;
				this.CurrentGame.BkI.Bka.k();
				// LayoutOffset is reduced by the same push that was added to the group's Y, which
				// keeps their difference fixed for the next UpdateHoveredGroup.
				this.LayoutOffset -= push;
				this.remainingPushDistance -= push;
				this.accumulatedPush += push;
				// Both velocity components equal accumulatedPush times 2.7 divided by pushDivisor.
				// For example, 3 pushed with a divisor of 9 gives 0.9. A divisor of 0 or less
				// leaves the velocity unchanged.
				if (this.pushDivisor > 0f)
				{
					this.pushVelocity.Y = this.accumulatedPush * 3f * 0.9f / this.pushDivisor;
					this.pushVelocity.X = this.accumulatedPush * 3f * 0.9f / this.pushDivisor;
				}
			}
			this.lastDragPosition = pos;
		}
		} finally {}
	}
	/// <summary>
	/// This runs only when CurrentGame.Bkc and BkI.a() both hold. The dragged group is positioned
	/// at DragPosition minus LayoutScale and LayoutOffset before the hover search.
	/// </summary>
	public void UpdateHoveredGroup(bool keepHighlight) {
		try {
		if (this.CurrentGame.Bkc && this.CurrentGame.BkI.a())
		{
			this.CurrentGame.BkI.Bka.a(this.DragPosition.X - this.LayoutScale, this.DragPosition.Y - this.LayoutOffset, this.CurrentGame.BkI.Bka.w.Pos.Z);
			this.FindHoveredGroup();
			// Unless keepHighlight is set, the chosen group has bwo set to true. This is skipped
			// when that group's BkO or Bko holds, or in the Separate and NoMove games.
			if (!keepHighlight && this.SelectedGroupIndex >= 0 && !this.hoveredGroupFaceDown)
			{
				CardGroupSlot slot = this.cardGroupSlots[this.SelectedGroupIndex];
				if (!slot.BkO && !slot.Bko && this.CurrentGameIndex != SeparateGameId && this.CurrentGameIndex != NoMoveGameId)
					slot.BkQ.bwo = true;
			}
		}
		} finally {}
	}
	/// <summary>
	/// Chooses the card group closest to the dragged group and stores it in SelectedGroupIndex,
	/// which is -1 when there is none. Each of four corners, set 0.9 of CardDealer.hC and hc out
	/// from the dragged group's position, is hit-tested against every slot.
	/// </summary>
	public void FindHoveredGroup() {
		try {
		if (this.cardGroupSlots.Count > 0)
		{
			this.SelectedGroupIndex = -1;
			float bestDistance = 0f;
			float bestDistanceX = 0f;
			float bestDistanceY = 0f;
			sbyte bestAxis = 0;
			bool foundDirect = false;
			float centerX = this.CurrentGame.BkI.Bka.w.Pos.X;
			float centerY = this.CurrentGame.BkI.Bka.w.Pos.Y;
			// Corner order is top-left, top-right, bottom-left, bottom-right, with corners 0 and 2
			// sharing an X and corners 0 and 1 sharing a Y.
			float[] cornersX = new float[4];
			float[] cornersY = new float[4];
			cornersX[0] = centerX - this.Presenter.CardDealer.hC * 0.9f;
			cornersX[2] = cornersX[0];
			cornersX[1] = centerX + this.Presenter.CardDealer.hC * 0.9f;
			cornersX[3] = cornersX[1];
			cornersY[0] = centerY - this.Presenter.CardDealer.hc * 0.9f;
			cornersY[1] = cornersY[0];
			cornersY[2] = centerY + this.Presenter.CardDealer.hc * 0.9f;
			cornersY[3] = cornersY[2];
			for (int slotIndex = 0;slotIndex < this.cardGroupSlots.Count;slotIndex++)
			{
				CardGroupSlot slot = this.cardGroupSlots[slotIndex];
				if (slot.Bkp != null && slot.BkQ != null)
				{
					// Every bwo flag not guarded by BkO is cleared first. Only the final choice
					// gets it set again by UpdateHoveredGroup.
					if (!slot.BkO)
						slot.BkQ.bwo = false;
					for (int corner = 0;corner < 4;corner++)
					{
						// A BkQ hit is tested first, and only when BkO is not set. Bkp is tried
						// only when that fails, and it also returns the hit point used for
						// measuring.
						bool overTarget = !slot.BkO && slot.BkQ.A(cornersX[corner], cornersY[corner]);
						bool overGroup = false;
						float hitX = 0f;
						float hitY = 0f;
						if (!overTarget)
							overGroup = slot.Bkp.A(cornersX[corner], cornersY[corner], centerX, centerY, out hitX, out hitY, true);
						if (overTarget || overGroup)
						{
							float distanceX;
							float distanceY;
							sbyte axis;
							// A BkQ hit is measured from the corner to Bkp's position plus
							// BkQ.bwa, on axis 0, which uses the full distance. A Bkp hit is
							// measured from the hit point to the center, on axis 1 (X only) when
							// p() holds or axis 2 (Y only) when P() holds.
							if (overTarget)
							{
								distanceX = ColourBlender.A(slot.Bkp.w.Pos.X + slot.BkQ.bwa.X - cornersX[corner]);
								distanceY = ColourBlender.A(slot.Bkp.w.Pos.Y + slot.BkQ.bwa.Y - cornersY[corner]);
								axis = 0;
							}
							else
							{
								distanceX = ColourBlender.A(hitX - centerX);
								distanceY = ColourBlender.A(hitY - centerY);
								if (slot.Bkp.p())
									axis = 1;
								else if (slot.Bkp.P())
									axis = 2;
								else
									axis = 0;
							}
							float distance = (float)Math.Sqrt(distanceX * distanceX + distanceY * distanceY);
							// Slots whose BkN + Bkn equals CurrentPlace have half of CardDealer.hA
							// or ha added to their distances, which makes them lose ties. For
							// example, an hA of 20 adds 10.
							if (slot.BkN + slot.Bkn == this.CurrentPlace)
							{
								float bias = 0.5f;
								if (slot.Bkp.p())
								{
									distanceX += this.Presenter.CardDealer.hA * bias;
									distance += this.Presenter.CardDealer.hA * bias;
								}
								if (slot.Bkp.P())
								{
									distanceY += this.Presenter.CardDealer.ha * bias;
									distance += this.Presenter.CardDealer.ha * bias;
								}
							}
							// When add is nonzero, Bko slots are penalized by 3 times ha on every
							// measure.
							if (this.add != 0 && slot.Bko)
							{
								float penalty = this.Presenter.CardDealer.ha * 3f;
								distanceX += penalty;
								distanceY += penalty;
								distance += penalty;
							}
							// Once an axis-0 candidate has won, only other axis-0 candidates can
							// replace it.
							if (!foundDirect || axis == 0)
							{
								// A candidate is compared on the current best's axis, not its own.
								// For example, against a best on axis 1 with distanceX 4, any
								// candidate with distanceX below 4 wins.
								if (this.SelectedGroupIndex < 0 || (bestAxis == 0 && distance < bestDistance) || (bestAxis == 1 && distanceX < bestDistanceX) || (bestAxis == 2 && distanceY < bestDistanceY))
								{
									this.SelectedGroupIndex = slotIndex;
									this.hoveredGroupFaceDown = slot.BkO;
									bestDistance = distance;
									bestDistanceX = distanceX;
									bestDistanceY = distanceY;
									bestAxis = axis;
									if (axis == 0)
										foundDirect = true;
								}
							}
						}
					}
				}
			}
		}
		} finally {}
	}
	/// <summary>
	/// The test is inclusive: offset plus the group's position, extended by hC horizontally and hc
	/// vertically. For example, an offset of (100,50) with hC 30 and hc 40 accepts x from 70 to 130
	/// and y from 10 to 90.
	/// </summary>
	public bool IsPointInGroup(float x , float y , CardGroup group , float offsetX , float offsetY ) {
		try {
		if (group != null)
		{
			offsetX += group.w.Pos.X;
			offsetY += group.w.Pos.Y;
		}
		if (x >= offsetX - this.Presenter.CardDealer.hC && x <= offsetX + this.Presenter.CardDealer.hC && y >= offsetY - this.Presenter.CardDealer.hc && y <= offsetY + this.Presenter.CardDealer.hc)
			return true;
		return false;
		} finally {}
	}
	/// <summary>
	/// Applies the same inclusive box test to DragPosition around card.o(), or around group.g()
	/// when card is null. It logs and returns false when both are null.
	/// </summary>
	public bool IsPointOverCard(CardGroup group , Card card ) {
		try {
		if (group == null && card == null)
		{
			Log.B((Log.LogEntry)null);
			return false;
		}
		Vector3 position;
		if (card != null)
			position = card.o();
		else
			position = group.g();
		if (this.DragPosition.X >= position.X - this.Presenter.CardDealer.hC && this.DragPosition.X <= position.X + this.Presenter.CardDealer.hC && this.DragPosition.Y >= position.Y - this.Presenter.CardDealer.hc && this.DragPosition.Y <= position.Y + this.Presenter.CardDealer.hc)
			return true;
		return false;
		} finally {}
	}
	}
}
