/*
 * Builds a list of hint rules (parts) for the current game, uses them to find the best-scoring
 * moves in the current deal, and presents those moves as fading arrows with a caption panel that
 * cycles through each part's texts. BuildParts fills the current game's bucket, either from a JSON
 * part file or from one hard-coded branch. ComputeHints then runs CollectHints, which tries every
 * applicable part against source cards and target piles, scores each move with ScoreMove and keeps
 * only the top scorers, with arrow geometry precomputed by BuildArrow. Update advances the shared
 * fade, selection and caption state on each call, and Draw renders the arrows through DrawHint
 * plus the caption. Start runs BuildParts and then ComputeHints; hints cannot be computed until
 * parts exist and the cursor controller is running.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using CardsCore;
using Core;
using App.Toolkit;
using Resources;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace App.Screens2
{
/// <summary>
/// Owns the hint state for one GameController: the parts built for the current game, the candidate
/// moves found from them, and the fade and caption timers used to show those moves.
/// </summary>
public class TutorialPlayer
{
/// <summary>
/// LoadTutPlayFile rejects any part file whose Version differs from this value.
/// </summary>
public const int TutPlayFileVersion = 700; // Version
public const int MaxHints = 52; // Maximum number of moves in the list
/// <summary>
/// Size of each HintCandidate's Points array; BuildArrow caps PointCount at one less because it
/// fills PointCount + 1 points.
/// </summary>
public const int MaxPathPoints = 30;

private GameController controller; // Top level class
private Solitaire.Core.GameCore game; // Main game class
private Solitaire.Core.GameCore.GameState gameState; // All data for a game
/// <summary>
/// One PartBucket per game index, 125 in all, indexed by game.CurrentGameIndex; BuildParts fills
/// only the current game's bucket.
/// </summary>
private PartBucket[] buckets;
/// <summary>
/// Index into hints of the arrow drawn when hints are cycled one at a time; in that mode Draw also
/// takes the caption from this hint.
/// </summary>
private int selected;    // Current selection
private bool showAllTogether;   // true if all hints are shown together instead of one by one
private List<HintCandidate> hints = new List<HintCandidate>(); // List of possible moves at this point

/// <summary>
/// Value of controller.GetHost().NX at which the current wait ends; Update compares NX against it.
/// </summary>
private double nextFadeTime = 0;
/// <summary>
/// Arrow opacity factor between 0 and 1; DrawHint multiplies it by ArrowFade.
/// </summary>
private float fade = 0;
/// <summary>
/// Fade state: 1 fading in, -1 fading out, 0 holding, 99 waiting for nextFadeTime before fading in
/// the next hint.
/// </summary>
private sbyte fadeStep = 0;
/// <summary>
/// Which of the selected part's three Texts the caption shows, from 0 to 2.
/// </summary>
private int textIndex = 0;
/// <summary>
/// NX value at which the caption moves on to the next text.
/// </summary>
private double nextTextTime = 0;

/// <summary>
/// Update scales these by activity, (53 - hints.Count) / 53, so fewer hints give longer waits and
/// slower fades.
/// </summary>
private const double FadeWaitFactor = 1;
private const double SwitchWaitFactor = 0.4;
private const double FadeInSpeed = 6;
private const double FadeOutSpeed = 8;
/// <summary>
/// Fractions of the dealer's hA and ha by which CollectHints offsets the click marker from a pile
/// position.
/// </summary>
private const float MarkerOffsetX = 0.3f;
private const float MarkerOffsetY = 0.8f;
/// <summary>
/// DrawHint multiplies fade by this, so a fully faded-in arrow gets 0.3, or 0.225 when eight or
/// more are shown together.
/// </summary>
private const float ArrowFade = 0.3f;
private const float TextAlpha = 0.8f;
/// <summary>
/// Added to NX each time the caption text changes.
/// </summary>
private const double TextShowSeconds = 3;

/// <summary>
/// Preset part types. The constructor arguments run: OneOnly, OneOnlyWeight, SameSuit,
/// SameSuitWeight, SameColour, SameColourWeight, SameRank, SameRankWeight, RankHigher,
/// RanksAreWrapped, RankHigherWeight, ToMustBeEmpty, ToCardNeedsRankDummy, ToSpaceNeedsRank,
/// AnyCardInGroup, AwardShowNewCard, AwardSpaces, ClickOnEmptyDeck, CustomRule, CustomRuleWeight,
/// ExtraWeight. plainType only adds an ExtraWeight of 1, so its moves score on Priority plus 1.
/// </summary>
private TutPlayPartType plainType = new TutPlayPartType(0, 0f, 0, 0f, 0, 0f, 0, 0f, 0, 0, 0f, 0, 0, 0, 0, 0, 0, 0, 0, 0f, 1f);
/// <summary>
/// SameSuit 2 with weight 1 and RankHigher -1 with weight 1: the card must match the target card's
/// suit and sit one rank below it, earning 20 + 20; ToMustBeEmpty -1 demands a card on the target.
/// </summary>
private TutPlayPartType sameSuitDownType = new TutPlayPartType(0, 0f, 2, 1f, 0, 0f, 0, 0f, -1, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType sameSuitUpType = new TutPlayPartType(0, 0f, 2, 1f, 0, 0f, 0, 0f, 1, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType sameSuitEitherType = new TutPlayPartType(0, 0f, 2, 1f, 0, 0f, 0, 0f, 3, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
/// <summary>
/// The ToRank variants use RankHigher ±2 and ToMustBeEmpty -2, which also allow an empty target
/// when the card's rank equals the space rank and add a rank-based bonus in ScoreMove; OneOnly 2
/// starts the source range at the top card and skips the in-sequence filter.
/// </summary>
private TutPlayPartType singleSuitDownToRankType = new TutPlayPartType(2, 1f, 2, 1f, 0, 0f, 0, 0f, -1, 0, 1f, -2, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType singleSuitDownType = new TutPlayPartType(2, 1f, 2, 1f, 0, 0f, 0, 0f, -1, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType singleSuitUpToRankType = new TutPlayPartType(2, 1f, 2, 1f, 0, 0f, 0, 0f, 1, 0, 1f, -2, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType singleSuitUpType = new TutPlayPartType(2, 1f, 2, 1f, 0, 0f, 0, 0f, 1, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType anySuitUpType = new TutPlayPartType(0, 0f, 0, 0f, 0, 0f, 0, 0f, 1, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
/// <summary>
/// Here suit is only a preference (SameSuit 1, weight 4, so 80 points when suits match), while the
/// upward rank step is required and worth 8 × 20 = 160.
/// </summary>
private TutPlayPartType preferSuitUpType = new TutPlayPartType(0, 0f, 1, 4f, 0, 0f, 0, 0f, 1, 0, 8f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType anySuitDownType = new TutPlayPartType(0, 0f, 0, 0f, 0, 0f, 0, 0f, -1, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
/// <summary>
/// RankHigher 3 with RanksAreWrapped: one rank up or down, with king and ace counting as
/// neighbours.
/// </summary>
private TutPlayPartType singleWrappedType = new TutPlayPartType(2, 1f, 0, 0f, 0, 0f, 0, 0f, 3, 1, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType sameColourUpType = new TutPlayPartType(0, 0f, 0, 0f, 2, 1f, 0, 0f, 1, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType alternateColourUpType = new TutPlayPartType(0, 0f, 0, 0f, -2, 1f, 0, 0f, 1, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
private TutPlayPartType alternateColourDownType = new TutPlayPartType(0, 0f, 0, 0f, -2, 1f, 0, 0f, -1, 0, 1f, -1, 0, 0, 0, 0, 0, 0, 0, 0f, 0f);
/// <summary>
/// ClickOnEmptyDeck 1 marks a click part that CollectHints offers on the deck pile, including when
/// the deck is empty, subject to its redeal checks.
/// </summary>
private TutPlayPartType emptyDeckType = new TutPlayPartType(0, 0f, 0, 0f, 0, 0f, 0, 0f, 0, 0, 0f, 0, 0, 0, 0, 0, 0, 1, 0, 0f, 1f);
/// <summary>
/// ToMustBeEmpty 1 and ToSpaceNeedsRank 13: the move must go onto an empty pile, and only a card
/// whose E() is 13 qualifies.
/// </summary>
private TutPlayPartType kingToSpaceType = new TutPlayPartType(0, 0f, 0, 0f, 0, 0f, 0, 0f, 0, 0, 0f, 1, 0, 13, 0, 0, 0, 0, 0, 0f, 1f);
private TutPlayPartType toSpaceType = new TutPlayPartType(0, 0f, 0, 0f, 0, 0f, 0, 0f, 0, 0, 0f, 1, 0, 0, 0, 0, 0, 0, 0, 0f, 1f);
private TutPlayPartType singleToSpaceType = new TutPlayPartType(2, 1f, 0, 0f, 0, 0f, 0, 0f, 0, 0, 0f, 1, 0, 0, 0, 0, 0, 0, 0, 0f, 1f);
/// <summary>
/// CustomRule 1 to 3 with weight 1 leave the decision to the game-specific rules at the end of
/// ScoreMove.
/// </summary>
private TutPlayPartType customRule1Type = new TutPlayPartType(0, 0f, 0, 0f, 0, 0f, 0, 0f, 0, 0, 0f, 0, 0, 0, 0, 0, 0, 0, 1, 1f, 0f);
private TutPlayPartType customRule2Type = new TutPlayPartType(0, 0f, 0, 0f, 0, 0f, 0, 0f, 0, 0, 0f, 0, 0, 0, 0, 0, 0, 0, 2, 1f, 0f);
private TutPlayPartType customRule3Type = new TutPlayPartType(0, 0f, 0, 0f, 0, 0f, 0, 0f, 0, 0, 0f, 0, 0, 0, 0, 0, 0, 0, 3, 1f, 0f);

/// <summary>
/// Takes the game core from owner and caches its CurrentGame in gameState, which is assigned only
/// here; then allocates the buckets.
/// </summary>
public TutorialPlayer(GameController owner)
{
controller = owner; Log.B(controller != null, StringTable.aec());
game = owner.GetGameCore(); Log.B(game != null, StringTable.aeD());
gameState = game.CurrentGame;

AllocTutPlayData();
}

/// <summary>
/// Replaces all 125 buckets with empty ones, dropping any parts built earlier; ClearHints calls
/// this too.
/// </summary>
private void AllocTutPlayData()
{
	buckets = new PartBucket[125];
	for (int index = 0; index < 125; index++)
		buckets[index] = new PartBucket();
}

/// <summary>
/// Returns true for the same conditions that BuildParts branches on; BuildParts tests them in a
/// different order and stops at the first match, so this does not tell which branch will run. A
/// negative game index means no game and returns false.
/// </summary>
public bool IsTutorialActive() // Are there any moves we can do in this game?
	{
	if (game.CurrentGameIndex < 0) return false;

	if (GetTutPlayFileCode(game.GetCurrentGameCode()).HasValue) return true;
	if (game.b(-1)) return true;
	if (game.CurrentGameIndex == game.SlotBlho) return true;
	if (game.ab()) return true;
	if (game.CurrentGameIndex == game.SlotCrul) return true;
	if (game.CurrentGameIndex == game.SlotFrto) return true;
	if (game.CurrentGameIndex == game.SlotGaps) return true;
	if (game.CurrentGameIndex == game.SlotGolf) return true;
	if (game.a(true)) return true;
	if (game.aS() || game.CurrentGameIndex == game.SlotTuto) return true;
	if (game.A(true, false, false)) return true;
	if (game.E(-1)) return true;
	if (game.CurrentGameIndex == game.DefaultGameIndex) return true;
	if (game.CurrentGameIndex == game.SlotTwen) return true;
	return false;
	}

// Games whose hint parts come from a file, mapped to the code of that file
private Solitaire.Core.GameCore.GameCode? GetTutPlayFileCode(Solitaire.Core.GameCore.GameCode code)
	{
	// Several codes share one part file: SPIR reads the ACCO file, AGSO the AGBE file, and so on.
	// Codes not listed return null and fall through to the hard-coded branches in BuildParts.
	if (code == Solitaire.Core.GameCore.GameCode.ACCO) return Solitaire.Core.GameCore.GameCode.ACCO;
	if (code == Solitaire.Core.GameCore.GameCode.SPIR) return Solitaire.Core.GameCore.GameCode.ACCO;
	if (code == Solitaire.Core.GameCore.GameCode.AGBE) return Solitaire.Core.GameCore.GameCode.AGBE;
	if (code == Solitaire.Core.GameCore.GameCode.AGSO) return Solitaire.Core.GameCore.GameCode.AGBE;
	if (code == Solitaire.Core.GameCore.GameCode.ALTE) return Solitaire.Core.GameCore.GameCode.ALTE;
	if (code == Solitaire.Core.GameCore.GameCode.BRKW) return Solitaire.Core.GameCore.GameCode.ALTE;
	if (code == Solitaire.Core.GameCore.GameCode.INCH) return Solitaire.Core.GameCore.GameCode.ALTE;
	if (code == Solitaire.Core.GameCore.GameCode.UNLI) return Solitaire.Core.GameCore.GameCode.ALTE;
	if (code == Solitaire.Core.GameCore.GameCode.BADO) return Solitaire.Core.GameCore.GameCode.BADO;
	if (code == Solitaire.Core.GameCore.GameCode.CAIS) return Solitaire.Core.GameCore.GameCode.BADO;
	if (code == Solitaire.Core.GameCore.GameCode.FOTH) return Solitaire.Core.GameCore.GameCode.FOTH;
	if (code == Solitaire.Core.GameCore.GameCode.FOTE) return Solitaire.Core.GameCore.GameCode.FOTH;
	if (code == Solitaire.Core.GameCore.GameCode.GIZA) return Solitaire.Core.GameCore.GameCode.GIZA;
	if (code == Solitaire.Core.GameCore.GameCode.LBLU) return Solitaire.Core.GameCore.GameCode.LBLU;
	if (code == Solitaire.Core.GameCore.GameCode.MART) return Solitaire.Core.GameCore.GameCode.MART;
	if (code == Solitaire.Core.GameCore.GameCode.MOCA) return Solitaire.Core.GameCore.GameCode.MOCA;
	if (code == Solitaire.Core.GameCore.GameCode.NUTE) return Solitaire.Core.GameCore.GameCode.NUTE;
	return null;
	}

/// <summary>
/// No condition is checked; the result is true in every state.
/// </summary>
public bool IsEnabled()
{
	return true;
}

/// <summary>
/// Short-named entry points that forward to the descriptive methods below.
/// </summary>
public bool a() { return IsTutorialActive(); }
public bool B() { return IsEnabled(); }
public void C() { Start(); }
public void F() { ComputeHints(); }
public void b() { ClearHints(); }
public void e() { Update(); }
public void f() { Draw(); }

public void OnHidden()
{
}

/// <summary>
/// Builds the parts for the current game and computes hints only if HasParts finds some, which also
/// requires the cursor controller to be running.
/// </summary>
public void Start()
 {
 BuildParts();
 if (!HasParts()) return;
 ComputeHints();
 }

/// <summary>
/// Rebuilds the current game's parts, either from a part file or from the first hard-coded branch
/// whose game test matches. Each AddPlayPart call appends to the bucket in call order, but it is
/// Priority, not order, that decides which moves win later. Branches that set showAllTogether draw
/// every top-scoring arrow at once; the others cycle through them.
/// </summary>
public void BuildParts()
	{
	// Clears hints and reallocates the buckets first, so calling BuildParts again never doubles
	// the parts.
	ClearHints();
	// TutPlayPartType is a struct, so these locals are copies. The temporary changes below
	// (AnyCardInGroup, OneOnly, ToMustBeEmpty) never touch the preset fields, and each AddPlayPart
	// stores its own copy. That is why every change is undone right after the call that needs it.
	TutPlayPartType plain = plainType;
	TutPlayPartType custom1 = customRule1Type;
	TutPlayPartType custom2 = customRule2Type;
	TutPlayPartType custom3 = customRule3Type;
	TutPlayPartType emptyDeck = emptyDeckType;
	TutPlayPartType suitUp = sameSuitUpType;
	TutPlayPartType suitEither = sameSuitEitherType;
	TutPlayPartType singleDownToRank = singleSuitDownToRankType;
	TutPlayPartType singleDown = singleSuitDownType;
	TutPlayPartType singleUpToRank = singleSuitUpToRankType;
	TutPlayPartType singleUp = singleSuitUpType;
	TutPlayPartType singleWrapped = singleWrappedType;
	TutPlayPartType altUp = alternateColourUpType;
	TutPlayPartType kingToSpace = kingToSpaceType;
	TutPlayPartType toSpace = toSpaceType;
	TutPlayPartType singleToSpace = singleToSpaceType;

	// Reset here; each branch that wants the arrows shown together sets it again, and
	// LoadTutPlayFile sets it from the file.
	showAllTogether = false;
	if (game.CurrentGameIndex < 0)
		{
		Log.e(StringTable.aOS());
		return;
		}

	// When a part file exists for the game's code, it replaces all hard-coded branches.
	if (GetTutPlayFileCode(game.GetCurrentGameCode()).HasValue)
		{
		LoadTutPlayFile(GetTutPlayFileCode(game.GetCurrentGameCode()).Value);
		return;
		}

	if (game.CurrentGameIndex == game.SlotBlho)
		{
		AddPlayPart(StringTable.aOs(),null,null,Solitaire.Core.GameCore.GenPlace.Fan,Solitaire.Core.GameCore.GenPlace.Foundation,3,singleWrapped);
		showAllTogether = true;
		return;
		}

	if (game.ab())
		{
		// Priorities from 16 down to 0 rank foundation moves above fan-to-waste moves, then a deck
		// click, then the empty-deck click. Because ScoreMove adds Priority × 100, a foundation
		// move at 16 (1600 plus rule points) outscores a fan-to-waste move at 5.
		AddPlayPart(StringTable.aOT(),null,null,Solitaire.Core.GameCore.GenPlace.Fan,Solitaire.Core.GameCore.GenPlace.Foundation,16,singleDownToRank);
		AddPlayPart(StringTable.aOt(),null,null,Solitaire.Core.GameCore.GenPlace.Fan,Solitaire.Core.GameCore.GenPlace.Foundation,15,singleUpToRank);
		AddPlayPart(StringTable.aOT(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Foundation,14,singleDownToRank);
		AddPlayPart(StringTable.aOt(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Foundation,13,singleUpToRank);
		AddPlayPart(StringTable.agE(),null,null,Solitaire.Core.GameCore.GenPlace.Fan,Solitaire.Core.GameCore.GenPlace.Waste,5,singleUp);
		AddPlayPart(StringTable.agE(),null,null,Solitaire.Core.GameCore.GenPlace.Fan,Solitaire.Core.GameCore.GenPlace.Waste,5,singleDown);
		AddPlayPart(StringTable.aOU(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,1,plain);
		AddPlayPart(StringTable.aOu(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,0,emptyDeck);
		showAllTogether = true;
		return;
		}

	if (game.CurrentGameIndex == game.SlotGaps)
		{
		AddPlayPart(StringTable.aOV(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,2,custom1);
		// Phone-explicit devices get a part with three texts; other devices get a different first
		// text and a second one.
		if (DeviceProfile.IsPhoneExplicit()) AddPlayPart(StringTable.aOv(),StringTable.aOW(),StringTable.aOw(),Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,1,custom2);
		else AddPlayPart(StringTable.aOX(),StringTable.aOw(),null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,1,custom2);
		AddPlayPart(StringTable.aOx(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,3,custom3);
		AddPlayPart(StringTable.aOY(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,0,emptyDeck);
		showAllTogether = true;
		return;
		}

	if (game.aS() || game.CurrentGameIndex == game.SlotTuto)
		{
		// Custom-rule parts: rule 1 asks for two cards whose n() values sum to 13, rule 2 for a
		// king alone, both judged in ScoreMove. The deck parts at priorities 3 and 2 are added
		// only for SlotPyra.
		AddPlayPart(StringTable.aOy(),null,null,Solitaire.Core.GameCore.GenPlace.Reserve,Solitaire.Core.GameCore.GenPlace.Reserve,5,custom1);
		AddPlayPart(StringTable.aOZ(),null,null,Solitaire.Core.GameCore.GenPlace.Reserve,null,4,custom2);
		if (game.CurrentGameIndex == game.SlotPyra) AddPlayPart(StringTable.aOy(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,Solitaire.Core.GameCore.GenPlace.Reserve,3,custom1);
		AddPlayPart(StringTable.aOy(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Reserve,3,custom1);
		if (game.CurrentGameIndex == game.SlotPyra) AddPlayPart(StringTable.aOZ(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,2,custom2);
		AddPlayPart(StringTable.aOZ(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,null,2,custom2);
		AddPlayPart(StringTable.aOU(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,1,plain);
		AddPlayPart(StringTable.aOu(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,0,emptyDeck);
		showAllTogether = true;
		return;
		}

	if (game.A(true, false, false))
		{
		// game.A(false, false, false) chooses between a same-suit and an alternate-colour rule for
		// the tableau-to-tableau part; AnyCardInGroup is set just for that call.
		if (game.A(false, false, false))
			{
			suitUp.AnyCardInGroup = 1;
			AddPlayPart(StringTable.aOz(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,5,suitUp);
			suitUp.AnyCardInGroup = 0;
			}
		else
			{
			altUp.AnyCardInGroup = 1;
			AddPlayPart(StringTable.aoA(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,5,altUp);
			altUp.AnyCardInGroup = 0;
			}

		// In these games a move to an empty tableau pile accepts any card (plain with
		// ToMustBeEmpty 1); in the rest only a card whose E() is 13 qualifies (kingToSpace).
		if (game.CurrentGameIndex == game.SlotWasp || game.CurrentGameIndex == game.SlotScr2 || game.CurrentGameIndex == game.SlotSci2 || game.CurrentGameIndex == game.SlotChs2 || game.CurrentGameIndex == game.PyramidGameId)
			{
			plain.ToMustBeEmpty = 1;
			plain.AnyCardInGroup = 1;
			AddPlayPart(StringTable.agh(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,4,plain);
			plain.ToMustBeEmpty = 0;
			plain.AnyCardInGroup = 0;
			}
		else AddPlayPart(StringTable.aoa(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,4,kingToSpace);

		// When game.A(false, false, false) holds, only a deck click follows. Otherwise waste moves
		// and the empty-deck click are added, with a plain move to a space only for SlotChs2.
		if (game.A(false, false, false))
			AddPlayPart(StringTable.aoB(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,3,plain);
		else
			{
			AddPlayPart(StringTable.aoA(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Tableau,3,altUp);
			if (game.CurrentGameIndex == game.SlotChs2)
				AddPlayPart(StringTable.agh(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Tableau,2,toSpace);
			else
				AddPlayPart(StringTable.aoa(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Tableau,2,kingToSpace);

			AddPlayPart(StringTable.aOu(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,2,emptyDeck);
			}
		showAllTogether = true;
		return;
		}

	if (game.CurrentGameIndex == game.SlotTwen)
		{
		AddPlayPart(StringTable.aOT(),StringTable.aob(),null,Solitaire.Core.GameCore.GenPlace.Reserve,Solitaire.Core.GameCore.GenPlace.Foundation,4,singleDownToRank);
		AddPlayPart(StringTable.aOt(),StringTable.aob(),null,Solitaire.Core.GameCore.GenPlace.Reserve,Solitaire.Core.GameCore.GenPlace.Foundation,3,singleUpToRank);
		// plain with ToMustBeEmpty 1 gives a reserve-to-empty-reserve move at priority 2; the
		// field is reset before plain is reused for the deck part.
		plain.ToMustBeEmpty = 1;
		AddPlayPart(StringTable.agF(),null,null,Solitaire.Core.GameCore.GenPlace.Reserve,Solitaire.Core.GameCore.GenPlace.Reserve,2,plain);
		plain.ToMustBeEmpty = 0;
		AddPlayPart(StringTable.ajb(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,1,plain);
		showAllTogether = true;
		return;
		}

	if (game.CurrentGameIndex == game.DefaultGameIndex)
		{
		AddPlayPart(StringTable.aOs(),null,null,Solitaire.Core.GameCore.GenPlace.Reserve,Solitaire.Core.GameCore.GenPlace.Waste,3,singleWrapped);
		AddPlayPart(StringTable.aOU(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,1,plain);
		showAllTogether = true;
		return;
		}

	if (game.CurrentGameIndex == game.SlotGolf)
		{
		AddPlayPart(StringTable.aOs(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Foundation,3,singleWrapped);
		AddPlayPart(StringTable.aOU(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,1,plain);
		showAllTogether = true;
		return;
		}

	if (game.a(true))
		{
		AddPlayPart(StringTable.aoA(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,7,altUp);
		AddPlayPart(StringTable.aoA(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Tableau,6,altUp);
		if (game.CurrentGameIndex == game.FortyThievesGameId)
			{
			AddPlayPart(StringTable.agh(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,5,toSpace);
			AddPlayPart(StringTable.agh(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Tableau,4,toSpace);
			}
		else
			{
			AddPlayPart(StringTable.aoa(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Tableau,5,kingToSpace);
			AddPlayPart(StringTable.aoa(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,4,kingToSpace);
			}
		AddPlayPart(StringTable.aoC(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Foundation,3,singleDownToRank);
		AddPlayPart(StringTable.aoC(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Foundation,2,singleDownToRank);
		AddPlayPart(StringTable.aOU(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,1,plain);
		if (game.CurrentGameIndex != game.BakersGameId) AddPlayPart(StringTable.aOu(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,0,emptyDeck);
		showAllTogether = true;
		return;
		}

	// This branch neither returns nor sets showAllTogether, so its hints are cycled one at a time;
	// the else branch holds the remaining games.
	if (game.b(-1))
		{
		suitUp.AnyCardInGroup = 1;
		AddPlayPart(StringTable.aoc(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,7,suitUp);
		suitUp.AnyCardInGroup = 0;
		AddPlayPart(StringTable.aoc(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Tableau,6,suitUp);

		// AnyCardInGroup 1 on kingToSpace widens the source range for both king-to-space parts,
		// because the run check in CollectHints applies when game.b(-1) holds.
		kingToSpace.AnyCardInGroup = 1;
		AddPlayPart(StringTable.aoa(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Tableau,5,kingToSpace);
		AddPlayPart(StringTable.aoa(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,4,kingToSpace);
		kingToSpace.AnyCardInGroup = 0;

		AddPlayPart(StringTable.aoC(),null,null,Solitaire.Core.GameCore.GenPlace.Waste,Solitaire.Core.GameCore.GenPlace.Foundation,3,singleDownToRank);
		AddPlayPart(StringTable.aoC(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Foundation,2,singleDownToRank);
		AddPlayPart(StringTable.aOU(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,1,plain);
		if (game.CurrentGameIndex == game.FreeCellGameId)
			AddPlayPart(StringTable.aOu(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,0,emptyDeck);
		}
		else
		{
		if (game.CurrentGameIndex == game.SlotCrul)
			{
			// OneOnly 2 limits the tableau part to the top card and keeps cards that are already
			// in sequence eligible.
			suitUp.OneOnly = 2;
			AddPlayPart(StringTable.aoc(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,4,suitUp);
			suitUp.OneOnly = 0;
			AddPlayPart(StringTable.aoC(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Foundation,3,singleDownToRank);
			AddPlayPart(StringTable.aoD(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,0,emptyDeck);
			showAllTogether = true;
			return;
			}

		// Like the b(-1) branch, this one leaves showAllTogether false.
		if (game.CurrentGameIndex == game.SlotFrto)
			{
			custom1.OneOnly = 2;
			AddPlayPart(StringTable.aod(),null,null,Solitaire.Core.GameCore.GenPlace.Fan,Solitaire.Core.GameCore.GenPlace.Fan,5,custom1);
			custom1.OneOnly = 0;
			return;
			}
		if (game.E(-1))
			{
			AddPlayPart(StringTable.aOT(),null,null,Solitaire.Core.GameCore.GenPlace.Reserve,Solitaire.Core.GameCore.GenPlace.Foundation,20,singleDownToRank);
			AddPlayPart(StringTable.aOt(),null,null,Solitaire.Core.GameCore.GenPlace.Reserve,Solitaire.Core.GameCore.GenPlace.Foundation,19,singleUpToRank);
			AddPlayPart(StringTable.aOT(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Foundation,15,singleDownToRank);
			AddPlayPart(StringTable.aOt(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Foundation,14,singleUpToRank);
			if (game.CurrentGameIndex == game.SlotCicy)
				{
				suitEither.OneOnly = 2;
				AddPlayPart(StringTable.aoE(),null,null,Solitaire.Core.GameCore.GenPlace.Reserve,Solitaire.Core.GameCore.GenPlace.Tableau,10,suitEither);
				AddPlayPart(StringTable.aoE(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Tableau,6,suitEither);
				suitEither.OneOnly = 0;
				}
			// For SlotCicy the deck click gets priority 3 instead of 1.
			sbyte deckPriority = 1;
			if (game.CurrentGameIndex == game.SlotCicy)
				deckPriority = 3;
			AddPlayPart(StringTable.aoB(),null,null,Solitaire.Core.GameCore.GenPlace.Deck,null,deckPriority,plain);
			AddPlayPart(StringTable.aoe(),null,null,Solitaire.Core.GameCore.GenPlace.Tableau,Solitaire.Core.GameCore.GenPlace.Reserve,2,singleToSpace);
			showAllTogether = true;
			}
		}
	}

/// <summary>
/// Returns a StringTable text only for SlotSpid and indices 0, 1, 2, 7 and 8. Every other case
/// returns null, calling Log.e first only when report is true.
/// </summary>
public string GetHintText(int index, bool report)
{
	if (game.CurrentGameIndex < 0)
		{
		Log.e(StringTable.aOS());
		return null;
		}

	if (game.CurrentGameIndex == game.SlotSpid)
		{
		switch (index)
			{
			case 0 : return StringTable.aoF();
			case 1 : return StringTable.aof();
			case 2 : return StringTable.aoB();
			case 7 : return StringTable.aoG();
			case 8 : return StringTable.aog();
			default:
				if (report) Log.e(StringTable.aoh() + index.ToString() + StringTable.aoI());
				return null;
			}
		}

	if (report) Log.e(StringTable.aoH());
	return null;
}

/// <summary>
/// Appends one part to the current game's bucket. Each non-null token is looked up as a phrase
/// alias and kept only when StringUtil.a accepts it; other slots stay null, and the caption code in
/// Update and Draw skips them. A null toWhere marks a click part for the second loop in
/// CollectHints.
/// </summary>
public void AddPlayPart(string token1, string token2, string token3, Solitaire.Core.GameCore.GenPlace fromWhere, Solitaire.Core.GameCore.GenPlace? toWhere, sbyte priority, TutPlayPartType type)
	{
	int gameIndex = game.CurrentGameIndex;

	// An out-of-range game index or a missing bucket adds nothing.
	if (gameIndex < 0 || gameIndex >= game.SlotCount)
		{
		Log.c((Log.LogEntry)null); return;
		}

	PartBucket bucket = buckets[gameIndex];
	if (bucket == null || bucket.Parts2 == null)
		{
		Log.c((Log.LogEntry)null); return;
		}

	TutPlayPart part = new TutPlayPart();

	for (int index = 0; index < 3; index++)
		{
		string token;

		if (index == 0) token = token1;
		else if (index == 1) token = token2;
		else token = token3;

		// Each slot is cleared first, so a rejected text leaves it null.
		part.Texts[index] = null;
		string text = null;

		if (token != null)
			{
			text = LanguageManager.GetPhraseAlias(token)?.Value();
			}

		if (text != null && StringUtil.a(text))
			{
			part.Texts[index] = new TextSetting(text);

			// On phone-family devices, the first occurrence of the aoi() phrase with Text26
			// appended is swapped for the aoJ() phrase with the same suffix, but only when both
			// phrases pass StringUtil.a. IndexOf finds only the first occurrence.
			if (DeviceProfile.IsPhoneFamily())
				{
				string occupied = LanguageManager.GetPhraseAlias(StringTable.aoi())?.Value();
				string space = LanguageManager.GetPhraseAlias(StringTable.aoJ())?.Value();

				if (StringUtil.a(occupied) && StringUtil.a(space))
					{
					occupied += StringTable.Text26(); space += StringTable.Text26();

					int position = text.IndexOf(occupied);

					if (position >= 0)
						{
						// Example: for a match at position 4 of a 10-character phrase, text[0..4]
						// is kept, the replacement is inserted, and the text resumes at index 14.
						string replaced = text.Substring(0, position) + space + text.Substring(position + occupied.Length);
						part.Texts[index].SetText(replaced);
						}
					}
				}
			}
		}

	 part.FromWhere = fromWhere;
	 part.ToWhere = toWhere;
	 part.Priority = priority;
	 part.Type = type;

	 // Parts keep their call order; CollectHints walks them in that order and passes partIndex on
	 // to ScoreMove.
	 bucket.Parts2.Add(part);
	}

	/// <summary>
	/// True only for a valid game index, a running cursor controller and a non-empty bucket; Start,
	/// ComputeHints and RefreshCardReferences do nothing otherwise.
	/// </summary>
	public bool HasParts()
	{
		if (game.CurrentGameIndex < 0 || game.CurrentGameIndex >= game.SlotCount)
		{
			Log.e(StringTable.alY() + game.CurrentGameIndex.ToString());
			return false;
		}

		if (!controller.GetCursorController().IsRunning() || buckets[game.CurrentGameIndex] == null) return false;

		if (buckets[game.CurrentGameIndex].Parts2 == null || buckets[game.CurrentGameIndex].Parts2.Count <= 0) return false; // if there is no data, just return

		return true;
	}

	/// <summary>
	/// Recomputes the candidate list from scratch and restarts the fade-in. hints, selected and the
	/// caption state are reset before the early exits, so those exits leave no hints.
	/// </summary>
	public void ComputeHints()
	{
		if (!HasParts()) return;

		hints.Clear();
		selected = 0;
		textIndex = 0;

		nextTextTime = controller.GetHost().NX + TextShowSeconds;

		// No hints are collected while game.adE is empty or while BkI.Bka holds cards.
		if (game.adE.Count == 0) return;
		if (gameState.BkI.Bka.w.NumCards != 0) return;
		CollectHints();

		// Example: 1 hint gives activity 52/53 ≈ 0.98, and 52 hints give 1/53 ≈ 0.019, so the wait
		// before the first switch shrinks as hints grow.
		double activity = (53 - hints.Count) / 53.0; // Show for longer on a smaller number of suggestions
		nextFadeTime = controller.GetHost().NX + FadeWaitFactor * activity;
		// fadeStep 1 starts the fade-in on the next Update.
		fade = 0;
		fadeStep = 1;

		// Keeps selected inside the list; with no hints the first step yields -1 and the second
		// sets it back to 0.
		if (selected >= hints.Count)
			selected = hints.Count - 1;
		if (selected < 0) selected = 0;
	}

/// <summary>
/// Appends candidate moves for every applicable part to hints, then removes those added here that
/// score below the best. The first loop handles move parts (a source card to a target pile); the
/// second handles click parts with no target. Returns false when the best score is 0 or when a
/// source or target pile cannot be resolved.
/// </summary>
public bool CollectHints()
	{
	// Only entries from startCount onwards are scored, filtered and possibly removed below.
	int startCount = hints.Count;

	PartBucket bucket = buckets[game.CurrentGameIndex];
	if (bucket == null || bucket.Parts2 == null)
		{
		Log.e(StringTable.aoj());
		return false;
		}

	// Shared by all parts in this call, so the empty-tableau scan in IsPartApplicable runs at most
	// once.
	PartSearchState searchState = new PartSearchState();
	for (int partIndex = 0; partIndex < bucket.Parts2.Count; partIndex++)
		{
		TutPlayPart part = bucket.Parts2[partIndex];

		// Empty-deck click parts are left to the second loop.
		if (part.Type.ClickOnEmptyDeck != 0 || !IsPartApplicable(part, ref searchState)) continue;

		int fromCount = 0;
		App.Sessions.CardPile fromPiles = null;
		CardGroup fromGroup = null;
		int toCount = 0;
		App.Sessions.CardPile toPiles = null;
		CardGroup toGroup = null;

		// The GenPlace value picks the pile set. Deck and waste are a single group (count 1);
		// tableau, fan, cell and reserve iterate the A() piles of their pile set. A part with no
		// ToWhere leaves toCount at 0, so it finds no moves in this loop.
		if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Tableau) { fromCount = gameState.BkG.A(); fromPiles = gameState.BkG; }
		else if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Fan) { fromCount = gameState.Bkg.A(); fromPiles = gameState.Bkg; }
		else if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Deck) { fromCount = 1; fromGroup = gameState.BkE; }
		else if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Waste) { fromCount = 1; fromGroup = gameState.Bke; }
		else if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Cell) { fromCount = gameState.BkH.A(); fromPiles = gameState.BkH; }
		else if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Reserve) { fromCount = gameState.BkF.A(); fromPiles = gameState.BkF; }

		if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Foundation) { toCount = gameState.Bkf.A(); toPiles = gameState.Bkf; }
		else if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Tableau) { toCount = gameState.BkG.A(); toPiles = gameState.BkG; }
		else if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Fan) { toCount = gameState.Bkg.A(); toPiles = gameState.Bkg; }
		else if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Reserve) { toCount = gameState.BkF.A(); toPiles = gameState.BkF; }
		else if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Waste) { toCount = 1; toGroup = gameState.Bke; }

		// Each source pile is tried; fromGroup takes precedence, otherwise the indexed pile of
		// fromPiles is used.
		for (int sourceIndex = 0; sourceIndex < fromCount; sourceIndex++)
			{
			CardGroup source;
			if (fromGroup != null) source = fromGroup;
			else if (fromPiles != null) source = fromPiles.a(sourceIndex);
			else
				{
				Log.c((Log.LogEntry)null);
				return false;
				}

			// By default the range covers every card of the source; the branches below narrow it
			// unless CheckAllFromCards is set.
			int first = 0;
			int last = source.w.NumCards - 1;

			if (!part.Type.CheckAllFromCards)
				{
				// Stacked sources and OneOnly 2 start at the top card only; AnyCardInGroup does
				// the same here, but the next block may widen it.
				if (source.w.Align == CardGroup.AlignType.Stacked || part.Type.OneOnly == 2)
					{
					first = source.w.NumCards - 1;
					if (first < 0) first = 0;
					}
				else if (part.Type.AnyCardInGroup != 0)
					{
					first = source.w.NumCards - 1;
					if (first < 0) first = 0;
					}
				else if (source.w.NumCards > 0)
					{
					// Walks down from the top while cards have bvx set and keeps the lowest card
					// of that run as the only card to try. Example: with 5 cards and bvx set on
					// indices 2 to 4, first = last = 2.
					first = source.w.NumCards - 1;
					for (int index = source.w.NumCards - 1; index >= 0; index--)
						{
						if (source.A(index).bvx)
							first = index;
						else
							index = -1; // all done
						}
					last = first;
					}
				}

			// In these games, on non-stacked sources, first moves to just past the last card in
			// 0..last without bvx, so the range becomes the bvx run that ends at last. Example:
			// bvx set on 2 to 4 with last = 4 (AnyCardInGroup) tries cards 2, 3 and 4; with last =
			// 2 it tries only card 2.
			if (game.A(true, false, true) || game.b(-1))
				{
				if (source != null && source.w.Align != CardGroup.AlignType.Stacked)
					{
					first = 0;
					for (int index = first; index <= last; index++)
						{
						if (!source.A(index).bvx) first = index + 1;
						}
					}
				}

			for (int cardIndex = first; cardIndex <= last; cardIndex++)
				{
				// Skips indices outside the pile, including empty sources where last is -1.
				if (cardIndex < 0 || cardIndex >= source.w.NumCards) continue;

				// The candidate's place (the GenPlace value plus the pile index) and its card
				// index are written into the shared CurrentPlace and SavedPlaceCode around the
				// game.a call and then restored, so the game's own values are unchanged
				// afterwards.
				short oldPlace = game.CurrentPlace, oldPlaceCode = game.SavedPlaceCode;
				game.CurrentPlace = (short)((int)part.FromWhere + sourceIndex);
				game.SavedPlaceCode = (short)cardIndex;
				bool canMove = game.a((sbyte)0, true, (sbyte)1, (short)(int)part.FromWhere);
				game.CurrentPlace = oldPlace;
				game.SavedPlaceCode = oldPlaceCode;
				if (!canMove) continue;

				Card card = source.A(cardIndex);

				for (int targetIndex = 0; targetIndex < toCount; targetIndex++)
					{
					CardGroup target;
					if (toGroup != null) target = toGroup;
					else if (toPiles != null) target = toPiles.a(targetIndex);
					else
						{
						Log.c((Log.LogEntry)null);
						return false;
						}

					// Expected to be the card at index NumCards - 1; ScoreMove checks it against
					// TargetCardIndex.
					Card targetCard = target.C(false);

					bool show = true;

					if (source == target) // in same pile
						if (source.A() == CardGroup.AlignType.VertFromTop || source.A() == CardGroup.AlignType.Stacked)
							show = false; // In the tableau, you can't drop back where you started if all cards show top

					// Unless the part keeps sequenced cards (InSequenceAlso or OneOnly 2), a card
					// that already lies in order on the card below it, within the same area, is
					// not offered. The game's drop rule decides for tableau and fan (fan rule 21
					// is not checked), and the named games add their own d() and E() tests.
					if (show && !part.Type.InSequenceAlso && part.Type.OneOnly != 2)
						{
						if (part.FromWhere == part.ToWhere && cardIndex > 0 && card != null && source.A() != CardGroup.AlignType.Stacked)
							{ // try not to show cards that are already in sequence
							Card below = source.A(cardIndex - 1);
							if (below != null && below.bvx && card.bvx)
								{
								bool inSequence = false;
								if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Tableau)
									inSequence = game.A(game.CurrentGame.Bkd.SelDropRule.TableauRule, below, card, true);
								else if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Fan)
									{
									if (game.CurrentGame.Bkd.SelDropRule.FanRule != 21)
										inSequence = game.A(game.CurrentGame.Bkd.SelDropRule.FanRule, below, card, true);
									}
								else Log.e(StringTable.aoK() + part.FromWhere.ToString() + StringTable.Text34());

								if (inSequence) show = false; // Already in sequence, so don't highlight the move
								}

							if (show)
								if (game.CurrentGameIndex == game.SlotDscr || game.CurrentGameIndex == game.PyramidGameId || game.CurrentGameIndex == game.SlotFoth || game.CurrentGameIndex == game.ClockGameId)
									if (below != null && below.d() == card.d() && (int)below.E() == (int)card.E() + 1)
										show = false; // Already in sequence, so don't highlight the move

							if (show)
								if (game.CurrentGameIndex == game.SlotChso || game.CurrentGameIndex == game.SlotChs2)
									if (below != null && below.F() != card.F() && (int)below.E() == (int)card.E() + 1)
										show = false; // Already in sequence, so don't highlight the move

							// SlotCicy counts a step of one rank in either direction with equal
							// d() as already in order.
							if (show && game.CurrentGameIndex == game.SlotCicy)
								if (part.ToWhere == part.FromWhere && below != null && below.d() == card.d())
									if ((int)below.E() == (int)card.E() + 1 || (int)below.E() == (int)card.E() - 1)
										show = false; // Already in sequence, so don't highlight the move
							}
						}

					// Among empty reserve piles, only the first free one is offered. Foundations
					// are treated as two groups of four, 0–3 and 4–7. Example: an empty foundation
					// 6 is hidden if foundation 4 or 5 has f() == 0.
					if (show && game.E(-1))
						{  // Don't show a move to a later space if an earlier space is free as well
						if (targetCard == null && part.ToWhere == Solitaire.Core.GameCore.GenPlace.Reserve && targetIndex > 0)
							for (int spaceIndex = 0; spaceIndex < targetIndex; spaceIndex++)
								{
								if (spaceIndex < game.CurrentGame.BkF.A() && game.CurrentGame.BkF.a(spaceIndex).f() == 0) // Is there a space that could be selected as a move?
									{
									show = false;
									spaceIndex = targetIndex; // Exit loop
									}
								}
						if (targetCard == null && part.ToWhere == Solitaire.Core.GameCore.GenPlace.Foundation)
							if (targetIndex > 0 && targetIndex < 4 || targetIndex > 4 && targetIndex < 8)
								{
								int firstSpace = 0;

								if (targetIndex >= 4)
									firstSpace = 4;
								for (int spaceIndex = firstSpace; spaceIndex < targetIndex; spaceIndex++)
									{
									if (spaceIndex < game.CurrentGame.Bkf.A() && game.CurrentGame.Bkf.a(spaceIndex).f() == 0) // Is there a space that could be selected as a move?
										{
										show = false;
										spaceIndex = targetIndex; // Exit loop
										}
									}
								}
						}

					if (show && source != null && target != null && card != null && card != targetCard)
						{ // Don't show a move back to where we started!
						Solitaire.Core.GameCore.GameState current = game.CurrentGame;

						float weight;
						// When the target holds a card, the drag handler BkK is asked twice: first
						// whether the source card can be picked up, then, with aDg set and the
						// source selection moved to cardIndex, whether it can be dropped at the
						// target's f() - 1. Everything written for the test is restored
						// afterwards. If BkI.B() is false or the handler is null, Log.e is called
						// and show keeps its value.
						if (targetCard != null)
							{
							if (current.BkI.B())
								{
								if (game.Drag.BkK != null)
									{
									short savedFrom = current.BkI.BkB, savedPlace = game.CurrentPlace, savedPlaceCode = game.SavedPlaceCode; // set what would have been moved by this set of cards
									current.BkI.BkB = (short)((int)part.FromWhere + sourceIndex); game.CurrentPlace = current.BkI.BkB; game.SavedPlaceCode = (short)cardIndex;
									if (!game.Drag.BkK(0, true, 2))
										show = false;
									if (show)
										{
										game.aDg = true;
										short oldSelection = source.f();
										source.c((short)cardIndex);
										game.CurrentPlace = (short)((int)part.ToWhere.Value + targetIndex); game.SavedPlaceCode = (short)(target.f() - 1); // this is where we would like to drop it
										if (!game.Drag.BkK(0, false, 2))
											show = false;
										source.c(oldSelection);
										game.aDg = false;
										}
									current.BkI.BkB = savedFrom; game.CurrentPlace = savedPlace; game.SavedPlaceCode = savedPlaceCode; // restore
									}
								else Log.e(StringTable.aok());
								}
							else Log.e(StringTable.aoL());
							}
						weight = 0;
						// Moves hidden above get weight 0 and are not added.
						if (show) weight = ScoreMove(true, partIndex, part, source, sourceIndex, cardIndex, card, target, targetIndex, target.w.NumCards - 1, targetCard);

						// No move candidate is added once hints holds MaxHints entries.
						if (weight > 0 && hints.Count < MaxHints)
							{
							HintCandidate candidate = new HintCandidate();
							bool alreadyThere = false;

							// Skips a move that exactly reverses one already listed, such as card
							// A onto B when B onto A is present, so only one arrow is drawn for
							// the pair.
							for (int existing = 0; existing < hints.Count; existing++)
								{
								HintCandidate other = hints[existing];
								if (other.SourceGroup == target && other.SourceCard == targetCard &&
									other.TargetGroup == source && other.TargetCard == card)
									alreadyThere = true; // the same move the other way round is already there
								}

							if (!alreadyThere)
								{
								candidate.Part = part;
								candidate.SourceGroup = source;
								candidate.SourceCard = card;
								candidate.SourceIndex = sourceIndex;
								candidate.SourceCardIndex = cardIndex;
								candidate.TargetGroup = target;
								candidate.TargetCard = targetCard;
								candidate.TargetIndex = targetIndex;
								candidate.TargetCardIndex = target.w.NumCards - 1;
								candidate.Score = weight;
								// BuildArrow lowers the start point for cards that are not the
								// last in their group.
								candidate.IsLastCard = cardIndex == source.w.NumCards - 1;

								Vector3 startPos;
								// Arrows end at the target card's o() position, or at the pile's
								// w.Pos when the target is empty.
								if (targetCard != null)
									{
									startPos = card.o();
									Vector3 endPos = targetCard.o();
									BuildArrow(in startPos, in endPos, ref candidate);
									}
								else
									{
									startPos = card.o();
									BuildArrow(in startPos, in target.w.Pos, ref candidate);
									}

								hints.Add(candidate);
								}
							}
						}
					}
				}
			}
		}

	// Second loop: click parts, meaning parts with no ToWhere or with ToWhere None. Each becomes a
	// marker arrow pointing at a pile to click.
	for (int partIndex = 0; partIndex < bucket.Parts2.Count; partIndex++)
		{
		TutPlayPart part = bucket.Parts2[partIndex];

		if (part.ToWhere.HasValue && part.ToWhere != Solitaire.Core.GameCore.GenPlace.None) continue;

		if (!IsPartApplicable(part, ref searchState)) continue;

		CardGroup clickGroup = null;
		int groupIndex = -1;

		// Custom-rule click parts apply only when game.@as() holds. They look for a pile whose
		// C(true) card is a king: the deck (only for SlotPyra), the waste, the first such reserve
		// pile, or the first such tableau pile when the game is GolfGameId.
		if (part.Type.CustomRule != 0)
			{
			if (game.@as())
				{
				if (game.CurrentGameIndex == game.SlotPyra && part.FromWhere == Solitaire.Core.GameCore.GenPlace.Deck)
					{ clickGroup = gameState.BkE; groupIndex = 0; if (clickGroup.C(false) == null || clickGroup.C(true).bvv != Cards.Rank.King) clickGroup = null; }
				else if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Waste)
					{ clickGroup = gameState.Bke; groupIndex = 0; if (clickGroup.C(false) == null || clickGroup.C(true).bvv != Cards.Rank.King) clickGroup = null; }
				else if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Reserve)
					{ bool found = false;
					  // Setting index to the pile count ends the loop on the first match, leaving
					  // clickGroup and groupIndex on it.
					  for (int index = 0; index < gameState.BkF.A(); index++) { clickGroup = gameState.BkF.a(index); groupIndex = index;
					  if (clickGroup.C(false) != null && clickGroup.C(true).bvv == Cards.Rank.King) { found = true; index = gameState.BkF.A(); } }
					  if (!found) clickGroup = null; }
				else if (game.CurrentGameIndex == game.GolfGameId && part.FromWhere == Solitaire.Core.GameCore.GenPlace.Tableau)
					{ bool found = false;
					  for (int index = 0; index < gameState.BkG.A(); index++) { clickGroup = gameState.BkG.a(index); groupIndex = index;
					  if (clickGroup.C(false) != null && clickGroup.C(true).bvv == Cards.Rank.King) { found = true; index = gameState.BkG.A(); } }
					  if (!found) clickGroup = null; }
				}
			}
		else if (part.FromWhere == Solitaire.Core.GameCore.GenPlace.Deck)
			{
			// Click parts without a custom rule are offered only on the deck.
			clickGroup = gameState.BkE;
			groupIndex = 0;
			}
		else Log.e(StringTable.aol() + part.FromWhere.ToString() + StringTable.Text38());

		if (clickGroup != null)
			{
			// A pile with cards gets a click candidate with Score 0, which the filtering pass
			// below scores.
			if (clickGroup.w.NumCards > 0)
				{
				HintCandidate candidate = new HintCandidate();
				candidate.Part = part;
				candidate.SourceGroup = null;
				candidate.SourceCard = null;
				candidate.SourceIndex = -1;
				candidate.SourceCardIndex = -1;
				candidate.TargetGroup = clickGroup;
				candidate.TargetCard = clickGroup.C(true);
				candidate.TargetIndex = groupIndex;
				candidate.TargetCardIndex = clickGroup.w.NumCards - 1;
				candidate.Score = 0;
				candidate.IsLastCard = true;

				// The marker is offset from the pile position, with 0.3 of hA added to X and 0.8
				// of ha subtracted from Y, and the arrow runs from the marker back to the pile.
				Vector3 markerPos = clickGroup.w.Pos;
				markerPos.X += controller.GetDealer().hA * MarkerOffsetX;
				markerPos.Y -= controller.GetDealer().ha * MarkerOffsetY;
				BuildArrow(in markerPos, in clickGroup.w.Pos, ref candidate);
				hints.Add(candidate);
				}
			else if (part.Type.ClickOnEmptyDeck != 0 && part.FromWhere == Solitaire.Core.GameCore.GenPlace.Deck)
				{ // The empty deck case
				// Empty deck: the candidate is offered only when a redeal looks possible.
				bool canRedeal = true;

				// Under these game tests, an empty deck and an empty waste (f() ≤ 0 on both) rule
				// out a redeal.
				if (game.a(true) || game.b(-1) || game.ab())
					{
					if (gameState.BkE.f() <= 0 && gameState.Bke.f() <= 0)
						canRedeal = false;
					}

				// CVar1 ≤ 0 also rules it out when the part asks for that check or for these
				// games.
				if (part.Type.OnlyIfCVarPostitive || game.aS() || game.ab() || game.CurrentGameIndex == game.SlotGaps || game.CurrentGameIndex == game.SlotFrto)
					if (gameState.Bkd.CVar1 <= 0)
						canRedeal = false;

				if (canRedeal)
					{ // The empty deck target
					HintCandidate candidate = new HintCandidate();
					candidate.Part = part;
					candidate.SourceGroup = null;
					candidate.SourceCard = null;
					candidate.SourceIndex = -1;
					candidate.SourceCardIndex = -1;
					candidate.TargetGroup = clickGroup;
					candidate.TargetCard = clickGroup.C(false);
					candidate.TargetIndex = groupIndex;
					candidate.TargetCardIndex = clickGroup.w.NumCards - 1;
					candidate.Score = 0;
					candidate.IsLastCard = true;

					Vector3 markerPos = clickGroup.w.Pos;
					markerPos.X += controller.GetDealer().hA * MarkerOffsetX;
					markerPos.Y -= controller.GetDealer().ha * MarkerOffsetY;
					BuildArrow(in markerPos, in clickGroup.w.Pos, ref candidate);
					hints.Add(candidate);
					}
				}
			}
		}

	// Find highest weight and keep only the moves that have it
	float bestWeight = -1;
	// Filtering: pass 1 finds the best score; pass 2 removes one lower-scoring hint and restarts
	// at pass 0, which resets bestWeight just as pass 1 does. This repeats until pass 2 finds
	// nothing to remove. Click candidates with Score 0 are scored here and the result is stored.
	// Example: a deck click at priority 1 scores 101 and is dropped whenever a real move at
	// priority 2 or more exists.
	if (hints.Count - startCount > 0)
		{
		bestWeight = 0;

		for (int pass = 1; pass < 3; pass++)
			{
			if (pass == 0 || pass == 1) bestWeight = -99999;
			for (int index = startCount; index < hints.Count; index++)
				{
				HintCandidate hint = hints[index];

				Card sourceCard = hint.SourceCard;
				Card targetCard = hint.TargetCard;

				float weight = hint.Score; // Compute only once
				if (weight == 0) weight = ScoreMove(true, index, hint.Part, hint.SourceGroup, hint.SourceIndex, hint.SourceCardIndex, sourceCard, hint.TargetGroup, hint.TargetIndex, hint.TargetCardIndex, targetCard);
				hint.Score = weight;

				if (pass == 1 && weight >= bestWeight) bestWeight = weight;
				if (pass == 2 && weight < bestWeight)
					{
					hints.RemoveAt(index); pass = -1; index = hints.Count; // Got to restart this loop
					}
				}
			}
		}

	// A best score of 0 means no new candidate has merit, so all of them are removed and false is
	// returned. When nothing was added, bestWeight stays -1 and the result is true.
	if (bestWeight == 0)
		{
		while (hints.Count > startCount)
		   hints.RemoveAt(hints.Count - 1);
		return false;
		}

	return true;
}

/// <summary>
/// Filters parts by optional conditions in their type. MustHaveEmptyTableau needs some tableau pile
/// with S() true; OnlyForGameCodes must list the current code text and NotForGameCodes must not,
/// with each entry compared through StringUtil.A. The in-code presets never set these, so their
/// parts always pass.
/// </summary>
private bool IsPartApplicable(TutPlayPart part, ref PartSearchState searchState)
	{
	if (part.Type.MustHaveEmptyTableau)
		{
		// The scan result is cached in searchState, so later parts in the same CollectHints call
		// reuse it.
		if (!searchState.EmptyTableauFound.HasValue)
			{
			searchState.EmptyTableauFound = false;
			foreach (CardGroup group in game.CurrentGame.BkG)
				if (group.S()) { searchState.EmptyTableauFound = true; break; }
			}
		if (searchState.EmptyTableauFound == false) return false;
		}

	if (part.Type.OnlyForGameCodes != null || part.Type.NotForGameCodes != null)
		{
		string gameCode = game.GetCurrentGameCodeText();

		if (part.Type.OnlyForGameCodes != null)
			{
			bool listed = false;
			foreach (string code in part.Type.OnlyForGameCodes)
				if (StringUtil.A(code, gameCode))
					{ listed = true; break; }

			if (!listed) return false;
			}

		if (part.Type.NotForGameCodes != null)
			foreach (string code in part.Type.NotForGameCodes)
				if (StringUtil.A(code, gameCode))
					return false;
		}

	return true;
	}

	/// <summary>
	/// Scores one candidate move under a part's rules. It returns 0 when any rule fails; otherwise
	/// it returns the sum of rule bonuses (each weight × 20), Priority × 100, ExtraWeight and the
	/// awards. Checks run in order, and each is skipped once valid is false. precise enables the
	/// bottom-card-to-space rule and the Log.c call on a self-move. Example: a sameSuitUpType
	/// tableau move at priority 5, with a same-suit card one rank above the target card, gives 20 +
	/// 20 + 500 = 540.
	/// </summary>
	public float ScoreMove(bool precise, int candidateIndex, TutPlayPart part, CardGroup source, int sourceIndex, int sourceCardIndex, Card card, CardGroup target, int targetIndex, int targetCardIndex, Card targetCard)
	{
		// A card reference is dropped when its group is empty, so a card on an empty pile counts
		// as no card.
		if (card != null && source != null && source.w.NumCards <= 0) card = null; // No 'from' card
		if (targetCard != null && target != null && target.w.NumCards <= 0) targetCard = null; // No 'to' card

		if (part == null || target == null)
		{
			return 0;
		}

		if (card != null && targetCard == card)
			{
			if (precise)
				Log.c((Log.LogEntry)null); // Never show a move onto the same card
			return 0;
			}

		// The cards must still sit at the stored indices; a mismatch calls Log.e and scores 0.
		if (card != null)
		{
			if (source == null || card != source.A(sourceCardIndex))
			{
				Log.e(StringTable.Text146());
				return 0;
			}
		}

		if (targetCard != null)
		{
			if (target == null || targetCard != target.A(targetCardIndex))
			{
				Log.e(StringTable.aoM());
				return 0;
			}
		}

		TutPlayPartType type = part.Type;

		bool valid = true;

		float weight = 0;

		// A target at its MaxCards limit takes no more cards.
		if (valid && card != null && target != null && target.w.NumCards >= target.w.MaxCards)
		{
			valid = false;
		}

		// When ToSpaceNeedsRank is positive, only cards whose E() equals it may move to an empty
		// target, such as 13 for kingToSpaceType.
		if (valid && card != null && targetCard == null && type.ToSpaceNeedsRank > 0 && (int)card.E() != type.ToSpaceNeedsRank)
		{
			valid = false;
		}

		// Moving the bottom card of a pile onto an empty space gains nothing
		if (precise && valid && card != null && targetCard == null && sourceCardIndex == 0 && type.CustomRule == 0 && !part.Type.AllowMoveFromSpaceToSpace)
			{
			// Example: the only card of tableau pile 2 moved to an empty tableau pile is rejected;
			// the same card moved from the waste, or moved from the tableau to a foundation,
			// passes.
			bool fromPile = part.FromWhere != Solitaire.Core.GameCore.GenPlace.Waste && part.FromWhere != Solitaire.Core.GameCore.GenPlace.Deck;
			if (fromPile && part.ToWhere != Solitaire.Core.GameCore.GenPlace.Foundation || part.FromWhere == part.ToWhere)
				valid = false;
			}

		// Only the top card can be moved onto a stacked group
		if (valid && card != null && source != null && target != null && target.A() == CardGroup.AlignType.Stacked && card != source.C(true))
			valid = false;

		// The rank an empty target requires; 0 means any rank.
		int spaceRank = 0;

		if (valid && card != null && targetCard == null)
		{
			// Moves to empty tableau, fan and foundation spaces
			short spaceRule = 0;

			if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Tableau)
				spaceRule = gameState.Bkd.SelDropRule.TableauSpaceRule;
			else if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Fan)
				spaceRule = gameState.Bkd.SelDropRule.FanSpaceRule;

			// Space rule 19 for the target's area forbids moves onto its empty piles.
			if (spaceRule == 19)
				valid = false;
			else
				{
				if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Tableau)
					spaceRank = gameState.Bkd.TableauSpaceRank;
				else if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Fan)
					spaceRank = (int)gameState.Bkd.FanSpaceRank;
				else if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Foundation)
					spaceRank = (int)gameState.Bkd.FoundationRank;

				// With foundation rule 13, the rank comes from the foundation's group of four, and
				// the part's direction must match it: upward parts are rejected on foundations 0–3
				// and downward parts on 4–7.
				if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Foundation &&
					gameState.Bkd.SelDropRule.FoundationRule == 13)
					{ // Can be two foundation drop rules in the same game
					if (targetIndex >= 0 && targetIndex < 4)
						{ // The first four foundations start with an ace
						spaceRank = 1;
						if (part.Type.RankHigher > 0) valid = false;
						}
					else if (targetIndex >= 4 && targetIndex < 8)
						{ // The second four foundations start with a king
						spaceRank = 13;
						if (part.Type.RankHigher < 0) valid = false;
						}

					// With Bkf.A() equal to 8, a card is not offered an empty foundation if its
					// d() matches the C(true) card of any non-empty foundation in the same group
					// of four.
					if (valid && gameState.Bkf.A() == 8 && card != null && targetIndex >= 0 && targetIndex < 8)
						{
						// Skip if a foundation in the same group of four already holds a matching card
						int firstFoundation = 0;
						if (targetIndex >= 4) firstFoundation = 4;

						for (int foundation = firstFoundation; foundation < firstFoundation + 4; foundation++)
							{
							if (gameState.Bkf.a(foundation).f() > 0 && gameState.Bkf.a(foundation).C(true).d() == card.d())
								{
								foundation = 8; // Exit loop
								valid = false;
								}
							}
						}
					}

				if (valid && spaceRank != 0)
					{
					if (spaceRank == -1)
						{  // Rank -1 means one below the foundation rank
						// Example: FoundationRank 1 gives 0, which wraps to 13.
						spaceRank = (int)gameState.Bkd.FoundationRank - 1;
						if (spaceRank < 1)
							spaceRank = 13;
						}

					// card.bvv must equal the required rank exactly.
					if ((int)card.bvv != spaceRank)
						valid = false;
					}
				}
			}

		// SameSuit compares bvu: 2 requires a match, -2 forbids one, and a positive or negative
		// value adds SameSuitWeight × 20 when the condition it names is met. SameColour and
		// SameRank below follow the same scheme, with colour decided by game.A.
		if (valid && card != null && targetCard != null && type.SameSuit != 0)
		{
			bool sameSuit;

			if (targetCard.bvu == card.bvu)
				sameSuit = true;
			else
				sameSuit = false;

			if (type.SameSuit == 2 && !sameSuit) valid = false;
			if (type.SameSuit == -2 && sameSuit) valid = false;

			if (valid)
				{
				if (type.SameSuit > 0 && sameSuit || type.SameSuit < 0 && !sameSuit)
					weight += type.SameSuitWeight * 20;
				}
		}

		if (valid && card != null && targetCard != null && type.SameColour != 0)
		{
			bool sameColour = game.A(targetCard.bvu, card.bvu);

			if (type.SameColour == 2 && !sameColour) valid = false;
			if (type.SameColour == -2 && sameColour) valid = false;

			if (valid)
				{
				if (type.SameColour > 0 && sameColour || type.SameColour < 0 && !sameColour)
					weight += type.SameColourWeight * 20;
				}
		}

		if (valid && card != null && targetCard != null && type.SameRank != 0)
		{
			bool sameRank;

			if (targetCard.bvv == card.bvv)
				sameRank = true;
			else
				sameRank = false;

			if (type.SameRank == 2 && !sameRank) valid = false;
			if (type.SameRank == -2 && sameRank) valid = false;

			if (valid)
				{
				if (type.SameRank > 0 && sameRank || type.SameRank < 0 && !sameRank)
					weight += type.SameRankWeight * 20;
				}
		}

		// For RankHigher, 1 or 2 require the card to be one rank above the target card, -1 or -2
		// one rank below, and 3 either way; direction stays 0 when neither holds.
		if (valid && card != null && targetCard != null && type.RankHigher != 0)
		{
			sbyte direction = 0;

			if (game.IsOneRankAbove(card.bvv, targetCard.bvv))
				direction = 1;
			else if (game.IsOneRankBelow(card.bvv, targetCard.bvv))
				direction = -1;

			// A part whose RanksAreWrapped disagrees with the game's RankWrapped is reported, but
			// the part's value is still used.
			if (game.CurrentGame.Bkd.RankWrapped != type.RanksAreWrapped)
				{
				Log.e(StringTable.aom());
				}

			if (type.RanksAreWrapped)
			{ // Kings and aces follow each other
				if (targetCard.bvv == Cards.Rank.AceLow || targetCard.bvv == Cards.Rank.AceHigh)
				{
					if (card.bvv == Cards.Rank.King)
						direction = 1;
				}

				if (card.bvv == Cards.Rank.AceLow || card.bvv == Cards.Rank.AceHigh)
				{
					if (targetCard.bvv == Cards.Rank.King)
						direction = -1;
				}
			}

			if (type.RankHigher == 3)
				{ if (direction != 1 && direction != -1) valid = false; }
			else
				{
				if (type.RankHigher > 0 && direction != 1) valid = false;
				if (type.RankHigher < 0 && direction != -1) valid = false;
				}

			if (valid)
				{ // Upward moves only onto the first four foundations, downward moves only onto the second four
				// For SlotTwen and the ab() and E(-1) games, a foundation target with an index
				// below 4 is rejected for upward parts, and one of 4 or more for downward parts.
				if (game.CurrentGameIndex == game.SlotTwen || game.ab() || game.E(-1))
					{
					if (part.ToWhere == Solitaire.Core.GameCore.GenPlace.Foundation)
						{
						if (type.RankHigher > 0 && targetIndex < 4) valid = false;
						if (type.RankHigher < 0 && targetIndex >= 4) valid = false;
						}
					}
				}

			if (valid)
				{
				if (type.RankHigher == 3)
					{ if (direction != 0) weight += type.RankHigherWeight * 20; }
				else
					{
					if (type.RankHigher > 0 && direction > 0) weight += type.RankHigherWeight * 20;

					if (type.RankHigher < 0 && direction < 0) weight += type.RankHigherWeight * 20;
					}

				// Extra rank-based bonus. Example: onto a target of rank 5, an upward ±2 move adds
				// 5 and a downward one adds 14 - 5 = 9, so lower targets favour downward builds
				// and higher targets favour upward ones.
				if (type.RankHigher == 2 && direction > 0)
					weight += (int)targetCard.bvv; // Higher target cards score more

				if (type.RankHigher == -2 && direction < 0)
					weight += 14 - (int)targetCard.bvv; // Lower target cards score more
				}
			}

		// ToMustBeEmpty: a positive value requires an empty target; a negative value requires a
		// card on it, except that -2 also allows an empty target when the card's rank equals
		// spaceRank.
		if (valid && type.ToMustBeEmpty != 0)
			{
			if (type.ToMustBeEmpty > 0 && targetCard != null)
				valid = false;
			if (type.ToMustBeEmpty < 0 && targetCard == null)
				{
				// An empty target is only allowed with -2, and then only for the rank the space needs
				if (type.ToMustBeEmpty != -2 || (int)card.bvv != spaceRank)
					valid = false;
				}
			}

		if (valid && type.CustomRule != 0)
			{
			float ruleFactor = 1;

			// Custom rules depend on the game. Under game.@as(), rule 1 needs card and target
			// whose n() values add up to 13, and rule 2 a king with no partner on the other side.
			// SlotGaps and SlotFrto have their own rules; any other game or rule number fails.
			if (game.@as())
				{
				if (type.CustomRule == 1) // Two cards that add up to 13
					{
					if (card == null || targetCard == null || card.n() + targetCard.n() != 13) valid = false;
					}
				else if (type.CustomRule == 2) // A king on its own
					{
					if ((targetCard != null || card == null || card.bvv != Cards.Rank.King) && (card != null || targetCard == null || targetCard.bvv != Cards.Rank.King))
						valid = false;
					}
				else
					valid = false;
				}
			else if (game.CurrentGameIndex == game.SlotGaps)
				{
				// Gaps rules accept only a card moving into an empty pile, and first require
				// game.A(sourceIndex, card, targetIndex, true).
				if (card != null && targetCard == null)
					{
					if (!game.A(sourceIndex, card, targetIndex, true))
						valid = false;

					if (valid && type.CustomRule == 1)
						{
						// Rule 1 needs a left neighbour (targetIndex > 0 and game.A(targetIndex)
						// false) holding exactly one card of the same suit, one rank lower, and
						// the row of 13 laid out in order before the target. Example: targetIndex
						// 17 gives rowStart 13, so a rank-6 card must land at 13 + 6 - 2 = 17, and
						// columns 13 to 16 must hold single cards of its suit ranked 2 to 5.
						if (targetIndex > 0 && !game.A(targetIndex) && card != null)
							{
							CardGroup left = gameState.BkG.a(targetIndex - 1);
							if (left.w.NumCards != 1)
								valid = false;
							if (valid && left.A(0).bvu != card.bvu)
								valid = false;
							if (valid && (int)left.A(0).bvv != (int)card.bvv - 1)
								valid = false;

							int rowStart = targetIndex / 13 * 13;
							if (targetIndex != rowStart + (int)card.bvv - 2)
								valid = false;

							// The row must already be in order up to this space
							for (int column = rowStart; column < targetIndex; column++)
								if (gameState.BkG.a(column).w.NumCards != 1
									|| gameState.BkG.a(column).A(0).bvu != card.bvu
									|| (int)gameState.BkG.a(column).A(0).bvv != column - rowStart + 2)
									valid = false;

							// Rule 1 also rejects the move when the pile to the left of the source
							// holds a single king.
							if (sourceIndex > 0 && !game.A(sourceIndex) && gameState.BkG.a(sourceIndex - 1).w.NumCards == 1
										&& gameState.BkG.a(sourceIndex - 1).A(0).bvv == Cards.Rank.King)
								{
								valid = false; // The card now sits behind a king
								}
							}
						else
							valid = false;
						}

					// Rule 2 accepts every card except a Two; rule 3 accepts only a Two.
					if (valid && type.CustomRule == 2 && card.bvv == Cards.Rank.Two)
						valid = false;

					if (valid && type.CustomRule == 3 && card.bvv != Cards.Rank.Two)
						valid = false;
					}
				else
					valid = false;
				}
			else if (game.CurrentGameIndex == game.SlotFrto)
				{
				// SlotFrto rule 1: the n() values of card and target must add up to 14.
				if (type.CustomRule == 1) // Two cards that add up to 14
					{
					if (card == null || targetCard == null || card.n() + targetCard.n() != 14) valid = false;
					}
				else
					valid = false;
				}
			else
				valid = false;

			if (valid)
				weight += type.CustomRuleWeight * ruleFactor;
			}

		// Priority × 100 usually outweighs the rule bonuses, so a part's priority largely decides
		// which moves survive the filter in CollectHints.
		if (valid && part.Priority != 0)
			weight += part.Priority * 100;

		if (valid && type.ExtraWeight != 0)
			weight += type.ExtraWeight;

		// AwardSpaces rewards moving a pile's bottom card (index 0) onto another card;
		// AwardShowNewCard rewards moves where the card below lacks bvx.
		if (valid && targetCard != null && type.AwardSpaces != 0 && sourceCardIndex == 0)
			weight += type.AwardSpaces * 20;

		if (valid && source != null && sourceCardIndex > 0 && type.AwardShowNewCard != 0 && !source.A(sourceCardIndex - 1).bvx)
			weight += type.AwardShowNewCard * 20;

		// Move has no merit
		if (weight == 0) valid = false;

		// A failed check yields 0, even when bonuses were added before it failed.
		if (!valid) weight = 0;
		return weight;
	}

	/// <summary>
	/// Per-call step: runs the fade state machine, advances selected in one-by-one mode, cycles the
	/// caption text, and shows a message when no hints remain. In one-by-one mode the cycle is fade
	/// in, hold until nextFadeTime, fade out, move to the next hint, wait (fadeStep 99), then fade
	/// in again; with showAllTogether the arrows stay faded in.
	/// </summary>
	public void Update()
	{
		if (hints.Count > 0)
		{
			double activity = (53 - hints.Count) / 53.0; // How active the selection should be

			if (fadeStep == 99)
				{
				// Wait till it has been quiet for a while before showing anything else
				if (controller.GetHost().NX >= nextFadeTime)
					{
					nextFadeTime = controller.GetHost().NX + FadeWaitFactor * activity;
					fadeStep = 1; // Start showing
					}
				}
			else if (fadeStep != 0)
				{
				if (fadeStep > 0)
					{
					// Dividing by activity slows the fade when there are few hints; for example,
					// with activity 0.5 each call adds 12 × NY.
					fade += (float)(FadeInSpeed * controller.GetHost().NY / activity);
					if (fade >= 1)
						{
						fade = 1;
						fadeStep = 0;
						}
					}
				else
					{
					fade -= (float)(FadeOutSpeed * controller.GetHost().NY / activity);
					if (fade <= 0) { fade = 0; fadeStep = 0; }
					}
				}
			else if (!showAllTogether && controller.GetHost().NX >= nextFadeTime && hints.Count > 1)
				{
				// All done, waiting a while
				if (fade > 0)
					fadeStep = -1; // Swap direction
				else
					{
					// The fade-out has finished: move to the next hint, wrapping to 0, reset the
					// caption to its first text, and wait SwitchWaitFactor × activity before the
					// next fade-in.
					selected++;
					if (selected >= hints.Count) selected = 0;
					nextFadeTime = controller.GetHost().NX + SwitchWaitFactor * activity;
					textIndex = 0;
					nextTextTime = controller.GetHost().NX + TextShowSeconds;
					fadeStep = 99; // Wait for the desired time
					}
				}

			// Update the sentences
			if (controller.GetHost().NX >= nextTextTime && hints[selected].Part != null)
				{
				// Steps to Texts 1 and 2 every TextShowSeconds, returning to 0 after 2 or as soon
				// as the next text is blank. Example: a part with only a first text keeps
				// textIndex at 0.
				if (textIndex < 2)
					{
					textIndex++;
					// Don't show empty sentences
					if (TextSettingExtensions.IsBlank(hints[selected].Part.Texts[textIndex]))
						textIndex = 0; // Start at the beginning
					}
				else
					textIndex = 0; // Start at the beginning

				nextTextTime = controller.GetHost().NX + TextShowSeconds;
				}
			}

		// When the cursor controller is Waiting, GetMoveHistory().d() is false, BkI.Bka holds no
		// cards and there are no hints, the state switches to Choosing and the aoN() phrase is
		// shown; the state change keeps it from repeating on the next call.
		if (controller.GetCursorController().State == TutorialController.TutorialState.Waiting && !controller.GetMoveHistory().d() && gameState.BkI.Bka.w.NumCards == 0 && hints.Count == 0)
			{
			controller.GetCursorController().State = TutorialController.TutorialState.Choosing;
			controller.GetCursorController().ShowMessage(LanguageManager.GetPhraseAlias(StringTable.aoN()), 1, 1, TutorialController.HintPlacement.Center, -1);
			}
		}

/// <summary>
/// Switches the cursor controller to Choosing and shows the aon() phrase centred.
/// </summary>
public void ShowWelcome()
	{
	controller.GetCursorController().State = TutorialController.TutorialState.Choosing;
	controller.GetCursorController().ShowMessage(LanguageManager.GetPhraseAlias(StringTable.aon()), 1, 1, TutorialController.HintPlacement.Center, -1);
	}

/// <summary>
/// Draws nothing unless the cursor controller is running and none of the blocking conditions below
/// hold. Otherwise it draws the arrows (all of them, or only the selected one) and a caption panel
/// with the current text of the first drawn hint; with no hints, the panel shows the aoG() phrase.
/// </summary>
public void Draw()
	{
	if (!controller.GetCursorController().IsRunning())
		return;
	if (gameState.BkI.Bka.w.NumCards != 0)
		return;
	if (controller.GetMoveHistory().d())
		return;
	if (gameState.BkD)
		return;
	if (controller.GetScoreTracker().a() || controller.GetScoreTracker().c())
		return;

	// Caption panel cell. Phone-family devices widen it to 640 starting at 0 and shift the text by
	// -2; phone-explicit devices with aM() true move it to Y 440 with height 40.
	Engine.Dimension cell = new Engine.Dimension(100, 450, 440, 30);
	float yOffset = 0;
	if (DeviceProfile.IsPhoneFamily())
		{
		cell = new Engine.Dimension(0, 450, 640, 30);
		yOffset = -2;

		if (DeviceProfile.IsPhoneExplicit() && controller.GetHost().aM())
			{
			cell.Y = 440;
			cell.H = 40;
			}
		}

	if (hints.Count > 0)
		{
		// If selected is past the end of the list, it is reported and reset to 0.
		if (selected >= hints.Count)
			{
			Log.e(StringTable.aoO());
			selected = 0;
			}

		int firstHint, lastHint;
		if (showAllTogether)
			{ // Show them all together
			firstHint = 0;
			lastHint = hints.Count - 1;
			}
			else
			{
			firstHint = selected;
			lastHint = selected; // Just show the selected one
			}

		controller.GetHost().No.k();
		if (DeviceProfile.IsDefaultMode())
			 controller.GetHost().No.u();
		for (int index = firstHint; index <= lastHint; index++)
			{
			DrawHint(index);
			}
		if (DeviceProfile.IsDefaultMode())
			 controller.GetHost().No.U();
		controller.GetHost().No.L();

		if (firstHint < 0 || firstHint >= hints.Count)
			{
			Log.e(string.Format(StringTable.aoo(), firstHint, hints.Count));
			return;
			}

		// The caption follows hints[firstHint]: the selected hint when cycling, and hint 0 when
		// all are shown together.
		HintCandidate hint = hints[firstHint];
		if (hint.Part != null)
			{
			bool restore = controller.GetHost().No.g(true);
			controller.GetHost().No.k();

			controller.GetCursorController().DrawPanel(ref cell, 1);

			controller.GetHost().No.L();

			if (TextSettingExtensions.HasContent(hint.Part.Texts[textIndex]))
				{
				controller.GetEngineConfig().a((sbyte)1);
				controller.GetEngineConfig().A(1, 1, 1, TextAlpha);
				controller.GetCursorController().ScrollView(hint.Part.Texts[textIndex], cell.W - 10);
				// The text is drawn at x 320 and at the cell's vertical middle plus yOffset, for
				// example 450 + 30 / 2 = 465 by default.
				controller.GetEngineConfig().A(320, cell.Y + cell.H / 2 + yOffset, hint.Part.Texts[textIndex], false);
				controller.GetEngineConfig().h();
				}
			if (restore)
				controller.GetHost().No.ak();
			}
		}
	else if (hints.Count == 0)
		{
		bool restore = controller.GetHost().No.g(true);
		controller.GetHost().No.k();

		controller.GetCursorController().DrawPanel(ref cell, 1);

		controller.GetHost().No.L();

		controller.GetEngineConfig().a((sbyte)1);
		TextSetting noMoves = LanguageManager.GetPhraseAlias(StringTable.aoG());
		controller.GetEngineConfig().A(1, 1, 1, TextAlpha);
		controller.GetCursorController().ScrollView(noMoves, cell.W - 10);
		controller.GetEngineConfig().A(320, cell.Y + cell.H / 2 + yOffset, noMoves, false);
		controller.GetEngineConfig().h();
		if (restore)
			controller.GetHost().No.ak();
		}
	}

	/// <summary>
	/// Precomputes the arrow geometry for a candidate: a transform for a straight arrow and, for
	/// long enough arrows, a curved path of widened points in Points. The transform maps a unit
	/// strip from x = -0.5 to 0.5 onto the line from start to endPos, which DrawHint relies on.
	/// </summary>
	public void BuildArrow(in Vector3 startPos, in Vector3 endPos, ref HintCandidate candidate)
	{
		// Once hints holds MaxHints entries, the candidate gets no geometry.
		if (hints.Count >= MaxHints) return;

		if (candidate == null) return;

		Vector3 start = startPos;
		if (!candidate.IsLastCard)
			start.Y += controller.GetDealer().ha / 4f; // Start a quarter of a card height lower

		Matrix rotation = Matrix.CreateRotationZ(ColourBlender.a(start.X, start.Y, endPos.X, endPos.Y)); // This is the angle
		candidate.ArrowLength = ColourBlender.A(start.X, start.Y, endPos.X, endPos.Y);
		// A zero length leaves an identity transform and no points; DrawHint skips such hints
		// because ArrowLength is not above 0.
		if (candidate.ArrowLength <= 0)
			{
			candidate.ArrowTransform = Matrix.Identity;
			Log.e(StringTable.aoP());
			candidate.PointCount = 0;
			return;
			}

		Matrix scale = Matrix.CreateTranslation(candidate.ArrowLength / 2, 0, 0);

		// The strip is scaled to the arrow's length and 3 units across, then shifted by half the
		// length so that x = -0.5 lands on the origin before the rotation and the move to start.
		scale = Matrix.Multiply(Matrix.CreateScale(candidate.ArrowLength, 3, 1), scale);
		candidate.ArrowTransform = Matrix.CreateTranslation(start);
		candidate.ArrowTransform = Matrix.Multiply(rotation, candidate.ArrowTransform);
		candidate.ArrowTransform = Matrix.Multiply(scale, candidate.ArrowTransform);

		float density = 1;
		// With density 1 there is one point per unit of length, capped at MaxPathPoints - 1 = 29
		// so that the PointCount + 1 points filled below fit the array. Fewer than 7 points, or a
		// horizontal distance under the dealer's hA, keep the arrow straight (PointCount 0).
		candidate.PointCount = (int)(candidate.ArrowLength / density);
		if (candidate.PointCount > MaxPathPoints - 1) candidate.PointCount = MaxPathPoints - 1;
		if (candidate.PointCount < 7 || ColourBlender.A(endPos.X - start.X) < controller.GetDealer().hA) candidate.PointCount = 0; // don't show curved arrows if they are too short or if the target is close

		if (candidate.PointCount > 1)
			{
			float lastPoint = candidate.PointCount - 1;
			float distanceX = endPos.X - start.X;
			float distanceY = endPos.Y - start.Y;

			// Points run from start towards endPos, with a sine bulge added to Y. Since along =
			// point / (PointCount - 1), point PointCount - 1 lands exactly on endPos, where sin(π)
			// = 0. Example: length 100 gives PointCount 29 and a bulge of 30 at point 14.
			for (int point = 0; point < candidate.PointCount + 1; point++)
				{
				float along = point / lastPoint;
				float angle = point * MathHelper.Pi / lastPoint;
				float bend = 0.3f * candidate.ArrowLength;
				float curve = density * bend * (float)Math.Sin(angle); // makes a curve

				candidate.Points[point].Ends[0].X = distanceX * along + start.X;
				candidate.Points[point].Ends[0].Y = distanceY * along + start.Y + curve;
				}

			float width = GetArrowWidth(1f);

			// Widens each point into two edge points, one width to either side, across the
			// direction to the next point. Points are processed in ascending order, and point + 1
			// is read before it is overwritten, so each direction uses the unwidened centre line;
			// the last filled point keeps its centre.
			for (int point = 0; point < candidate.PointCount; point++)
				{ // widen the line on both sides, across the direction to the next point
				float x = candidate.Points[point].Ends[0].X;
				float y = candidate.Points[point].Ends[0].Y;
				float nextX = candidate.Points[point + 1].Ends[0].X;
				float nextY = candidate.Points[point + 1].Ends[0].Y;
				float stepX = nextX - x;
				float stepY = nextY - y;
				float normal = ColourBlender.C(stepX, stepY) + MathHelper.PiOver2;

				candidate.Points[point].Ends[0].X = x + width * (float)Math.Cos(normal);
				candidate.Points[point].Ends[0].Y = y + width * (float)Math.Sin(normal);
				candidate.Points[point].Ends[1].X = x - width * (float)Math.Cos(normal);
				candidate.Points[point].Ends[1].Y = y - width * (float)Math.Sin(normal);
				}
			}
		}

	/// <summary>
	/// Arrow width by device: on phone-explicit devices 2 when Host.al() is true and 3.4 otherwise;
	/// 1 on tablet-explicit devices when al() is true; 1.6 in all other cases. The result is
	/// multiplied by factor, and DrawHint passes 0.625 for straight arrows.
	/// </summary>
	private float GetArrowWidth(float factor = 1f)
		{
		float width;
		if (DeviceProfile.IsPhoneExplicit()) // Bigger arrows on phones
			{
			if (controller.Host.al())
				width = 2;
			else
				width = 3.4f;
			}
		else if (DeviceProfile.IsTabletExplicit() && controller.Host.al())
			width = 1;
		else
			width = 1.6f;

		return width * factor;
		}

	/// <summary>
	/// Draws one hint's arrow, either as a strip of textured quads along the curved path or as
	/// three textured pieces under ArrowTransform.
	/// </summary>
	public void DrawHint(int index)
	{
		if (index < 0 || index >= hints.Count || hints[index].ArrowLength <= 0) return; // Bounds Check

		HintCandidate hint = hints[index];

		float speed = ArrowFade;
		// Dimmer when eight or more arrows are shown together: 0.3 × 0.75 = 0.225 at full fade.
		if (showAllTogether && hints.Count >= 8) speed *= 0.75f;

		Engine.ColourRGBA colour;
		if (showAllTogether)
			{ // Different colours when several arrows are shown together
			Engine.ColourRGB[] colours =
			{
				Engine.Colour.BlueA, Engine.Colour.YellowA, Engine.Colour.GreenA, Engine.Colour.WineA
			};
			// The colours repeat every four hints, so hint 5 gets the second colour.
			int colourIndex = index % 4;

			colour = new Engine.ColourRGBA(ref colours[colourIndex], 1);
			}
		else
			{
			Engine.ColourRGB white = Engine.Colour.White;
			colour = new Engine.ColourRGBA(ref white, 1);
			}

		colour.byb = fade * speed;

		if (hint.PointCount > 1)
			{
			Color quadColour = new Color(colour.R, colour.G, colour.B, colour.Alpha);
			controller.GetHost().No.aO();
			// One quad per pair of consecutive points, giving PointCount - 1 quads over points 0
			// to PointCount - 1.
			for (int segment = 0; segment < hint.PointCount - 1; segment++)
				{
				CardPile.Quad quad = new CardPile.Quad();

				quad.axg = new Vector3[] {
						new Vector3(hint.Points[segment].Ends[0].X, hint.Points[segment].Ends[0].Y, 0),
						new Vector3(hint.Points[segment].Ends[1].X, hint.Points[segment].Ends[1].Y, 0),
						new Vector3(hint.Points[segment + 1].Ends[0].X, hint.Points[segment + 1].Ends[0].Y, 0),
						new Vector3(hint.Points[segment + 1].Ends[1].X, hint.Points[segment + 1].Ends[1].Y, 0)
						};
				// Texture coordinates: the middle band spans 0.125 to 0.25 across and 0.5 to 0.75
				// down; the first quad uses 0 to 0.125 and the last uses 0.25 to 0.5, which gives
				// the tail and head pieces.
				quad.axH = new Vector2[] {
						new Vector2(0.125f, 0.5f),
						new Vector2(0.125f, 0.75f),
						new Vector2(0.25f, 0.5f),
						new Vector2(0.25f, 0.75f)
						};
				quad.axI = quadColour;

				if (segment == 0)
					{ // First quad
					quad.axH[0].X = 0;
					quad.axH[1].X = 0;
					quad.axH[2].X = 0.125f;
					quad.axH[3].X = 0.125f;
					}
				else if (segment == hint.PointCount - 2)
					{ // Last quad
					quad.axH[0].X = 0.25f;
					quad.axH[1].X = 0.25f;
					quad.axH[2].X = 0.5f;
					quad.axH[3].X = 0.5f;
					}

				controller.GetCursorController().Renderer.A(quad); // Add the quad
				}
			return;
			}

		// A straight arrow in the transform's unit space from -0.5 to 0.5: tail and head have a
		// fixed length of 3 and the middle takes the rest. Example: ArrowLength 50 gives tail
		// 0.06, mid 0.88 and head 0.06, with the pieces starting at -0.5, -0.44 and 0.44.
		float tailLength = 3;
		float headLength = 3;
		float midLength = hint.ArrowLength - tailLength - tailLength; // How long mid section should be

		float tail = tailLength / hint.ArrowLength;
		float mid = midLength / hint.ArrowLength;
		float head = headLength / hint.ArrowLength;
		float tailStart = -0.5f;
		float midStart = tailStart + tail;
		float headStart = midStart + mid;

		controller.GetHost().No.B(ref hint.ArrowTransform);
		controller.GetCursorController().Renderer.A(ref colour);

		float width = GetArrowWidth(0.625f);
		float halfWidth = width / 2;

		controller.GetCursorController().Renderer.B(tailStart, -halfWidth, tail, width);
		controller.GetCursorController().Renderer.A(0, 0.5f, 0.125f, 0.75f, false); // Draw back part
		if (mid > 0)
			{ // Only show the mid section if there is any length for it
			controller.GetCursorController().Renderer.B(midStart, -halfWidth, mid, width); // Draw middle part
			controller.GetCursorController().Renderer.A(0.125f, 0.5f, 0.25f, 0.75f, false);
			}
		controller.GetCursorController().Renderer.B(headStart, -halfWidth, head, width); // Draw the tip
		controller.GetCursorController().Renderer.A(0.25f, 0.5f, 0.499f, 0.75f, false);
		controller.GetCursorController().Renderer.i();
	}

/// <summary>
/// For hints that had cards, re-reads SourceCard and TargetCard from their groups at the stored
/// indices through the A(index, true) overload. An index outside 0 to MaxCards - 1 clears the card
/// instead.
/// </summary>
public void RefreshCardReferences()
 {
 if (!HasParts()) return;

 for (int index = 0; index < hints.Count; index++)
	{
	HintCandidate hint = hints[index];

	// Update card pointers - they could have changed state
	if (hint.SourceGroup != null && hint.SourceCard != null)
		{
		if (hint.SourceGroup != null && hint.SourceCardIndex >= 0 && hint.SourceCardIndex < hint.SourceGroup.w.MaxCards)
			hint.SourceCard = hint.SourceGroup.A(hint.SourceCardIndex, true);
		else
			{
			Log.e(StringTable.aop() + index.ToString() + StringTable.Text38());
			hint.SourceCard = null;
			}
		}

	if (hint.TargetGroup != null && hint.TargetCard != null)
		{
		if (hint.TargetGroup != null && hint.TargetCardIndex >= 0 && hint.TargetCardIndex < hint.TargetGroup.w.MaxCards)
			hint.TargetCard = hint.TargetGroup.A(hint.TargetCardIndex, true);
		else
			{
			Log.e(StringTable.aop() + index.ToString() + StringTable.Text38());
			hint.TargetCard = null;
			}
		}
	}
 }

/// <summary>
/// Empties hints and reallocates all buckets, so parts must be rebuilt with BuildParts before hints
/// can be computed again.
/// </summary>
public void ClearHints()
{
hints.Clear();
selected = 0;
AllocTutPlayData();
}

/// <summary>
/// Reads the part file for code and adds each listed part; returns false without adding anything
/// when the file cannot be read, has another Version or lists no parts.
/// </summary>
private bool LoadTutPlayFile(Solitaire.Core.GameCore.GameCode code)
{
	TutPlayFileData data = StorageFile.ReadJsonSafe<TutPlayFileData>(GetTutPlayFilePath(code), true);
	if (data == null)
	{
		Log.e(StringTable.Eo() + code.ToString()); return false;
	}

	if (data.Version != TutPlayFileVersion)
	{
		Log.e(StringTable.aoQ() + data.Version.ToString() + StringTable.aoq() + code.ToString()); return false;
	}

	if (data.Parts == null)
	{
		Log.e(StringTable.aoR() + code.ToString()); return false;
	}

	foreach (TutPlayFileData.PlayPartData x in data.Parts)
	{
		// Enum.TryParse leaves default(GenPlace) when the text does not parse, and the part is
		// still added with that value. To is passed as a plain GenPlace, so file parts always have
		// a ToWhere, and CollectHints treats ToWhere None as a click part.
		Solitaire.Core.GameCore.GenPlace from;
		Enum.TryParse(x.From, out from);
		Solitaire.Core.GameCore.GenPlace to;
		Enum.TryParse(x.To, out to);
		AddPlayPart(x.Token1, x.Token2, x.Token3, from, to, x.Priority, x.Details);
	}

	// ArrowsTogether 1 shows all arrows at once; any other value cycles them.
	showAllTogether = data.ArrowsTogether == 1;

	return true;
}

/// <summary>
/// The path joins DeviceProfile.KeyPrefix, the aor() text, the code name and the aoS() text.
/// </summary>
private string GetTutPlayFilePath(Solitaire.Core.GameCore.GameCode code)
{
	return DeviceProfile.KeyPrefix + StringTable.aor() + code.ToString() + StringTable.aoS();
}

	/// <summary>
	/// After BuildArrow, Ends[0] and Ends[1] hold the two edge points of the widened path at one
	/// position.
	/// </summary>
	public class PathSegment
	{
		public Vector2[] Ends = new Vector2[2];
	}

	/// <summary>
	/// One hint: its source and target group, card and index, its score, and the precomputed arrow
	/// geometry. Click hints have no source (SourceGroup null, indices -1).
	/// </summary>
	public class HintCandidate
		{
		public CardGroup SourceGroup;
		public Card SourceCard;
		/// <summary>
		/// Pile index within the source area; combined with the part's GenPlace value, it forms a
		/// place code.
		/// </summary>
		public int SourceIndex;
		public int SourceCardIndex;
		public CardGroup TargetGroup;
		public Card TargetCard;
		public int TargetIndex;
		public int TargetCardIndex;
		public float Score;
		public bool IsLastCard;
		public float ArrowLength;
		public int PointCount;
		public PathSegment[] Points;
		public Matrix ArrowTransform;
		public TutPlayPart Part;

		/// <summary>
		/// Allocates all MaxPathPoints segments up front so BuildArrow can write to them by index.
		/// </summary>
		public HintCandidate()
			{
			Points = new PathSegment[MaxPathPoints];
			for (int index = 0; index < MaxPathPoints; index++)
				Points[index] = new PathSegment();
			}
	}

	/// <summary>
	/// Per-call cache for IsPartApplicable; null until the empty-tableau scan has run.
	/// </summary>
	private class PartSearchState
	{
		public bool? EmptyTableauFound;
	}

/// <summary>
/// Rule set for one part. For SameSuit, SameColour and SameRank, ±2 makes the condition required or
/// forbidden and ±1 only preferred; RankHigher requires its direction whenever it is non-zero. Each
/// condition that is met adds its weight × 20 in ScoreMove.
/// </summary>
public struct TutPlayPartType
{
/// <summary>
/// OneOnly 2 starts the source range at the top card and turns off the in-sequence filter.
/// </summary>
public sbyte OneOnly;
public float OneOnlyWeight;
public sbyte SameSuit;
public float SameSuitWeight;
public sbyte SameColour;
public float SameColourWeight;
public sbyte SameRank;
public float SameRankWeight;
public sbyte RankHigher;
/// <summary>
/// Lets king and ace count as neighbours in the RankHigher test.
/// </summary>
public bool RanksAreWrapped;
public float RankHigherWeight;
/// <summary>
/// 1 means the target must be empty, -1 that it must hold a card, and -2 that it may hold a card or
/// be an empty pile whose rank matches spaceRank.
/// </summary>
public sbyte ToMustBeEmpty;
public sbyte ToCardNeedsRankDummy;
/// <summary>
/// When above 0, cards moved to an empty pile must have this E() value.
/// </summary>
public sbyte ToSpaceNeedsRank;
/// <summary>
/// Non-zero widens the source range to the run of bvx cards in games where CollectHints applies
/// that run check.
/// </summary>
public sbyte AnyCardInGroup;
public sbyte AwardShowNewCard;
public sbyte AwardSpaces;
/// <summary>
/// Marks the empty-deck click part; the first loop of CollectHints skips such parts.
/// </summary>
public sbyte ClickOnEmptyDeck;
/// <summary>
/// A value from 1 to 3 selects a game-specific rule in ScoreMove; 0 means none.
/// </summary>
public sbyte CustomRule;
public float CustomRuleWeight;
public float ExtraWeight;
/// <summary>
/// Optional code lists that IsPartApplicable checks against GetCurrentGameCodeText.
/// </summary>
public string[] OnlyForGameCodes;
public string[] NotForGameCodes;
public bool OnlyIfCVarPostitive;
/// <summary>
/// Keeps moves of cards that already lie in order on the card below them.
/// </summary>
public bool InSequenceAlso;
public bool MustHaveEmptyTableau;
/// <summary>
/// Lets every card in the source be tried instead of the narrowed range.
/// </summary>
public bool CheckAllFromCards;
public bool AllowMoveFromSpaceToSpace; // Allows moving the bottom card of a pile to an empty space
/// <summary>
/// The remaining options are set to false or null here, and none of the in-code presets changes
/// them.
/// </summary>
public TutPlayPartType(sbyte oneOnly, float oneOnlyWeight, sbyte sameSuit, float sameSuitWeight,
	sbyte sameColour, float sameColourWeight, sbyte sameRank, float sameRankWeight, sbyte rankHigher,
	sbyte ranksAreWrapped, float rankHigherWeight, sbyte toMustBeEmpty, sbyte toCardNeedsRankDummy,
	sbyte toSpaceNeedsRank, sbyte anyCardInGroup, sbyte awardShowNewCard, sbyte awardSpaces,
	sbyte clickOnEmptyDeck, sbyte customRule, float customRuleWeight, float extraWeight)
	{
	OneOnly = oneOnly;
	OneOnlyWeight = oneOnlyWeight;
	SameSuit = sameSuit;
	SameSuitWeight = sameSuitWeight;
	SameColour = sameColour;
	SameColourWeight = sameColourWeight;
	SameRank = sameRank;
	SameRankWeight = sameRankWeight;
	RankHigher = rankHigher;
	// Any positive ranksAreWrapped turns the option on.
	RanksAreWrapped = ranksAreWrapped > 0;
	RankHigherWeight = rankHigherWeight;
	ToMustBeEmpty = toMustBeEmpty;
	ToCardNeedsRankDummy = toCardNeedsRankDummy;
	ToSpaceNeedsRank = toSpaceNeedsRank;
	AnyCardInGroup = anyCardInGroup;
	AwardShowNewCard = awardShowNewCard;
	AwardSpaces = awardSpaces;
	ClickOnEmptyDeck = clickOnEmptyDeck;
	CustomRule = customRule;
	CustomRuleWeight = customRuleWeight;
	ExtraWeight = extraWeight;
	OnlyIfCVarPostitive = false;
	InSequenceAlso = false;
	MustHaveEmptyTableau = false;
	CheckAllFromCards = false;
	OnlyForGameCodes = null; NotForGameCodes = null;
	AllowMoveFromSpaceToSpace = false;
	}
}

	/// <summary>
	/// One hint rule: where moves start and end (ToWhere null for click parts), its Priority, its
	/// rule set, and up to three caption texts shown in turn.
	/// </summary>
	public class TutPlayPart
	{
		public Solitaire.Core.GameCore.GenPlace FromWhere;
		public Solitaire.Core.GameCore.GenPlace? ToWhere;
		public sbyte Priority;
		public TutPlayPartType Type;
		public TextSetting[] Texts = new TextSetting[3];
	}

	/// <summary>
	/// Holds the parts of one game index.
	/// </summary>
	public class PartBucket
	{
		public List<TutPlayPart> Parts2;
		public PartBucket()
			{
			Parts2 = new List<TutPlayPart>();
			}
	}

	/// <summary>
	/// Shape of a JSON part file, read through StorageFile.ReadJsonSafe.
	/// </summary>
	private class TutPlayFileData
	{
		public int Version;
		public sbyte ArrowsTogether;
		public PlayPartData[] Parts;

		/// <summary>
		/// From and To are GenPlace names parsed with Enum.TryParse; Details is the part's rule
		/// set.
		/// </summary>
		public class PlayPartData
		{
			public string Token1;
			public string Token2;
			public string Token3;
			public string From;
			public string To;
			public sbyte Priority;
			public TutPlayPartType Details;
		}
	}
}
}
