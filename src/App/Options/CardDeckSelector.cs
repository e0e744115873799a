using System;

using Core;
using App.Sessions;
using App.Toolkit;
using App.Screens;
using App.Screens2;
using Resources;
using CardsCore;
using DeviceProfile = App.Toolkit.DeviceProfile;
using CardPile = Core.CardPile;

namespace App.Options
{
public class CardDeckSelector : LayoutPage
{
    public const int InitialDeckIndex = 0;
    private const int TOT_DECKS = 1;
    private const int MAX_CARDS = 11;
    private const int BUFFER_SIZE = 1024;

    private GameController game;
    private DeckState[] ops;
    private sbyte deckIndex;
    private CardPile deckFace;

	public CardDeckSelector(GameController gameController, ScreenContext context): base(context)
	{
		game = gameController;

        deckIndex = InitialDeckIndex;
        deckFace = null;

        ops = new DeckState[TOT_DECKS];
        for (sbyte i = 0; i < TOT_DECKS; i++)
        {
            ops[i] = new DeckState();
        }
	}

    public bool LoadDeck()
    {
        if (deckIndex < 0 || deckIndex > TOT_DECKS - 1)
        {
            Log.LogError(StringTable.WrongDeckIndexMessage() + deckIndex);
            deckIndex = InitialDeckIndex;
        }

        DeckState dOps = ops[InitialDeckIndex];

        dOps.Title = LanguageManager.GetPhraseAlias(StringTable.AccountPhraseKey())?.GetText();

        int bToT = 8;

        dOps.Description = LanguageManager.FormatPhrase(StringTable.DeckLabelKey(), bToT.ToString());

        dOps.Description += StringTable.DeckLabelSeparator() + LanguageManager.GetPhraseAlias(StringTable.DeckNameKey())?.GetText();

        dOps.CardCount = 8;

		for (int i = 0; i < dOps.CardCount; i++)
        {
            dOps.Cards[i] = Cards.FaceFolder + StringTable.Text196();
		}

        dOps.Cards[0] += StringTable.DeckFace1();
        dOps.Cards[1] += StringTable.DeckFace2();
        dOps.Cards[2] += StringTable.DeckFace3();
        dOps.Cards[3] += StringTable.DeckFace4();
        dOps.Cards[4] += StringTable.DeckFace5();
        dOps.Cards[5] += StringTable.DeckFace6();
        dOps.Cards[6] += StringTable.DeckFace7();
        dOps.Cards[7] += StringTable.DeckFace8();

        for (int i = 0; i < dOps.CardCount; i++)
        {
            dOps.Cards[i] += StringTable.Text188();
        }

        dOps.Ready = true;

        return true;
	}

	public bool PrepareSession(bool cht = false)
    {
		LoadDeck();

        DeckState dOps = ops[deckIndex];

        if (dOps.CardIndex < 0 || dOps.CardIndex >= dOps.CardCount)
        {
            dOps.CardIndex = 0;
        }

        if (dOps.CardCount > 0)
        {
            if (deckFace == null)
            {
                deckFace = new CardPile(CurrentScreen, null, false);
            }
            if (!deckFace.IsLoaded())
            {
                if (!deckFace.Load(dOps.Cards[dOps.CardIndex], false, CardPile.LoadMode.Normal))
                {
                    return false;
                }
            }
        }
        else
        {
            if (deckFace != null)
            {
                deckFace.Release();
                deckFace = null;
            }
        }

        if (!cht && Gui.IsMenuOpen() && Gui.GetCurrentAction() == TableScreen.CardDeckSelectorId)
        {
            MoveCard(0);
        }
        return true;
    }

    public void ReleaseSession()
    {
        if(InnerBox != null)
        {
            InnerBox.Clear();
        }
        if(deckFace != null)
        {
            deckFace.Release();
        }
        deckFace = null;
    }

	override public void A(object par)
    {
        LoadDeck();

        if (par != null)
        {
            MoveTracker.MoveKind? nextSheetPointer = par as MoveTracker.MoveKind?;

            if (nextSheetPointer.HasValue)
            {
                Log.Info(StringTable.SheetMessage() + nextSheetPointer);

                if (nextSheetPointer == MoveTracker.MoveKind.Accepted)
                {
                    deckIndex = InitialDeckIndex;
                }
                else
                {
                    Log.LogError(StringTable.UnknownSheetMessage() + nextSheetPointer);

                    deckIndex = InitialDeckIndex;
                }
            }
        }

        if (deckIndex < 0 || deckIndex >= ops.Length)
        {
            Log.LogError(StringTable.WrongOptionIndexMessage() + deckIndex);
            deckIndex = InitialDeckIndex;
        }

		MenuButton.SetVisible(ops.Length > 1);
		HelpButton.SetVisible(ops.Length > 1);

		MenuButton.SetEnabled(deckIndex > 0);
		HelpButton.SetEnabled(deckIndex < ops.Length - 1);

        if (InnerBox != null)
        {
            InnerBox.Reset();
        }

        MoveCard(0);

        UpdateLogo();

        if (BackButton != null && !DeviceProfile.HasGamepad())
        {
            BackButton.Hide();
        }

        if (MainPanel != null && MainPanel.GetScroller() != null && MainPanel.GetScroller().IsActive())
        {
            MainPanel.Settings.AutoScroll = false;
            MainPanel.Relayout(true, true, false);
        }
    }

    private void UpdateLogo()
    {
        if (Logo != null && deckIndex >= 0 && deckIndex < TOT_DECKS)
        {
            DeckState dOps = ops[deckIndex];
            Logo.SetText(dOps.Description);
        }
    }

	override public void a()
	{

	}

	override public void A(Message par)
	{

	}

    override public bool A(Widget cwO, Widget.PendingRequest par)
    {
        if (MainPanel != null && MainPanel.Contains(cwO))
        {
            Close();
        }
		else if(cwO == PrevButton)
        {
			MoveCard((sbyte)(-1));
        }
        else if(cwO == NextButton)
        {
			MoveCard((sbyte)1);
        }
        else if(cwO == MenuButton)
        {
            MoveDeck((sbyte)(-1));
        }
		else if(cwO == HelpButton)
        {
			MoveDeck((sbyte)1);
        }
        else if(cwO == CloseButton)
        {
            OpenDeckMenu(GuiManager.PromptResult.None);
        }
        else if(cwO == BackButton)
        {
            Activate();
        }
        else
        {
            return false;
        }

        return true;
    }

	public void MoveCard(sbyte dir)
	{
		if(InnerBox != null)
		{
			InnerBox.Clear();
		}

		DeckState dOps = ops[deckIndex];

		dOps.CardIndex += dir;

		if(dOps.CardIndex < 0)
        {
            dOps.CardIndex = (sbyte)(dOps.CardCount - 1);
        }
        else if (dOps.CardIndex >= dOps.CardCount)
        {
			dOps.CardIndex = 0;
		}

		if(dOps.CardIndex < 0)
        {
            dOps.CardIndex = 0;
        }

		ReleaseSession();

		PrepareSession(true);

        if(InnerBox != null && deckFace != null)
        {
            InnerBox.SetImage(deckFace, (sbyte) 0);
        }
        else if (InnerBox != null)
        {
            InnerBox.Clear();
        }

		if(TitleLabel != null)
		{
			TitleLabel.SetTitle(dOps.Title);
		}

        PrevButton?.SetEnabled(dOps.CardIndex > 0);
        NextButton?.SetEnabled(dOps.CardIndex < dOps.CardCount - 1);
    }

	public void MoveDeck(sbyte dir)
	{
		deckIndex += dir;

		if(deckIndex < 0)
		{
			deckIndex = (sbyte)(ops.Length - 1);
		}
		else if(deckIndex >= ops.Length)
		{
			deckIndex = 0;
		}

		if(deckIndex < 0)
		{
			deckIndex = 0;
		}

		ops[deckIndex].CardIndex = 0;

		MoveCard(0);

		UpdateLogo();

		MenuButton?.SetEnabled(deckIndex > 0);
		HelpButton?.SetEnabled(deckIndex < ops.Length - 1);
	}

	public void OpenDeckMenu(GuiManager.PromptResult par = GuiManager.PromptResult.None)
    {
		if(deckIndex == 0 && game.HasDecksUnlocked())
		{
			if(par == GuiManager.PromptResult.None)
			{
				Gui.ShowTitle(LanguageManager.GetPhraseAlias(StringTable.DeckLockedKey())?.GetText(), null);
				Gui.Ask(null, LanguageManager.GetPhraseAlias(StringTable.DeckUnlockKey())?.GetText(), new GuiManager.ResultHandler(OpenDeckMenu));
				return;
			}
			if(par == GuiManager.PromptResult.No)
			{
				return;
			}
		}

		if(DeviceProfile.HasGamepad())
		{
			if(deckIndex == 0)
			{
				Installer.OpenLink(CurrentScreen, Gui, StringTable.DeckHelpTitle(), StringTable.DeckHelpAddress(), Installer.LinkKind.Web, Installer.LinkTarget.External);
				return;
			}
			Log.LogError(StringTable.UnsupportedDeckMessage() + deckIndex);
			return;
		}

		Log.LogUnsupported((Log.LogEntry)null);
    }

	public void Activate()
	{
		if(deckIndex != 0)
		{
			Log.LogError(StringTable.UnsupportedDeckMessage() + deckIndex);
			return;
		}

		if(deckIndex == 0 && game.HasDecksUnlocked())
		{
			Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.DeckUnlockKey()));
			return;
		}

		ReleaseSession();

		Gui.Open(TableScreen.CardActivationScreenId, deckIndex);
	}

	public void Close()
	{
		ReleaseSession();

		Gui.GoBack();
	}

    private class DeckState
	{
		public bool Ready;
        public string Title;
        public string[] Cards = new string[11];
        public sbyte CardCount;
        public sbyte CardIndex;
        public string Description;

		public DeckState()
		{
		}
	}
}
}
