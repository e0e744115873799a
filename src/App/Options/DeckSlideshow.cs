using Core;
using App.Sessions;
using App.Toolkit;
using App.Screens;
using App.Screens2;
using Resources;
using CardsCore;
using Engine;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace App.Options
{
public class DeckSlideshow : PreviewScreen
{
    private const float MIN_CON_L_SCALE = 0.85f;
    private GameController game;
    private int currPointer;
    private bool hasContract;
    private CursorTools.Pulse psc;
    private int subtitlePointer;
    private string initialContract;
    private string contractToCompress;
    private IntHolder holderForWidth;

	public DeckSlideshow(GameController gameController, ScreenContext context): base(context)
	{
        game = gameController;

        currPointer = -1;

        hasContract = false;

        psc = new CursorTools.Pulse(CurrentScreen);

        subtitlePointer = 0;

        initialContract = null;

        contractToCompress = null;

        holderForWidth = new IntHolder(0);
    }

    override public void A(Message par)
	{

	}

    public void Show(string fileContract = null)
    {
        if (fileContract != null && StringUtil.IsNotEmpty(fileContract))
        {
            initialContract = fileContract;

            hasContract = false;
        }
        else
        {
            initialContract = null;

            hasContract = true;
        }

        currPointer = -1;

        Gui.Open(TableScreen.DeckSlideshowId, null);
    }

    override public void A(object par)
    {
        HelpButton.SetPhrase(StringTable.BackLabelKey());
        ExitButton.SetPhrase(StringTable.ResetLabelKey());

        if(hasContract)
        {
            if (PrevButton != null)
            {
                PrevButton.Hide();
            }
            if (NextButton != null)
            {
                NextButton.Hide();
            }
        }

        ExitButton.Focus();

        psc.Period = 30d;

        psc.Delay = 5d;

        a();

        UpdateHeading();

        if(!game.GetDragHandler().IsActive())
        {
            StartDeck();
        }

        UpdatePreview();
    }

    override public bool A(Widget obj, Widget.PendingRequest par)
    {
        if (obj == PrevButton)
        {
            SelectPrevious();
        }
        else if (obj == NextButton)
        {
            SelectNext();
        }
        else if (obj == SortButton)
        {
            ShowSortDialog();
        }
        else if (obj == HelpButton)
        {
            OpenHelp();
        }
        else if (obj == ExitButton)
        {
            Reset();
        }
        else
        {
            return false;
        }
        return true;
    }

    public void StartDeck()
    {
        if (game.GetDragHandler().IsActive())
        {
            Log.LogError(StringTable.ReplayActiveMessage());
            return;
        }

        game.GetTimerService().Load(ReplayController.ReplayMode.Standard, true);

        if (game.GetTimerService().GetCount() <= 0)
        {
            Log.LogError(StringTable.NoReplaysMessage());
            return;
        }

        ReplayController.ReplayRequest request;

        if (StringUtil.IsNotEmpty(initialContract))
        {
            currPointer = -1;

            for (int i = 0; i < game.GetTimerService().GetCount(); i++)
            {
                ReplayController.ReplayRequest item = game.GetTimerService().Get(i);

                if (item != null && StringUtil.AreEqual(item.ExpectedName, initialContract))
                {
                    currPointer = i;
                    i = game.GetTimerService().GetCount();
                }
            }

            if (currPointer < 0)
            {
                Log.LogError(StringTable.ReplayNotFoundMessage() + initialContract + StringTable.Text174());
            }
        }

        if (currPointer < 0 || currPointer >= game.GetTimerService().GetCount())
        {
            currPointer = BinaryHelper.RandomInt(game.GetTimerService().GetCount());
        }

        request = game.GetTimerService().Get(currPointer);

        if (request == null)
        {
            return;
        }

        game.GetDragHandler().EndPlayback(false);

        contractToCompress = request.ExpectedName;

        if (!game.GetDragHandler().StartReplay(request, ReplayController.PlayState.Paused, new ReplayController.ReplayCallback(ShowCards)))
        {
            Log.LogError(StringTable.ReplayStartFailedMessage());

            contractToCompress = null;

            game.GetTimerService().Clear();

            Gui.GoBack();

            return;
        }

        game.GetDragHandler().GetSpeedLabel(2);
    }

    public void ShowCards()
    {
        if (PreviewBox == null)
        {
            return;
        }

        UpdatePreview();

        game.GetDragHandler().SetStepHandler(new ReplayController.StepHandler(Advance));
    }

    public void UpdatePreview()
    {
        if (PreviewBox == null)
        {
            return;
        }

        game.GetDragHandler().SetDragSource(null, PreviewBox, 0f, 0f);

        PreviewBox.Hide();

        if (InfoLabel != null)
        {
            InfoLabel.ClearLines();
            InfoLabel.SetTitle(game.GetGameCore().DescribeReplay(contractToCompress));
            InfoLabel.UpdateLayout();
        }
    }

    public void Advance()
    {
        SelectNext();
    }

    public void StopPlayback()
    {
        if (game.GetDragHandler().IsActive())
        {
            game.GetDragHandler().StopReplay();
            game.GetDragHandler().EndPlayback(false);
        }
    }

    override public void a()
    {
        if(hasContract && HeadingLabel != null)
        {
            if(psc.Update())
            {
                subtitlePointer++;

                if(subtitlePointer > 1)
                {
                    subtitlePointer = 0;
                }

                UpdateHeading();
            }

            HeadingLabel.SetScale(psc.Value * MIN_CON_L_SCALE);
        }
    }

    public void UpdateHeading()
    {
        if (HeadingLabel == null)
        {
            return;
        }

        if (!hasContract || subtitlePointer == 0)
        {
            HeadingLabel.SetPhrase(StringTable.SubtitleKey());
        }
        else
        {
            HeadingLabel.SetPhrase(StringTable.AlternateSubtitleKey());
        }
    }

    public void SelectPrevious()
    {
        if (!game.GetDragHandler().IsActive() || currPointer < 0 || currPointer >= game.GetTimerService().GetCount())
        {
            return;
        }

        StopPlayback();

        currPointer--;

        if (currPointer < 0)
        {
            currPointer = game.GetTimerService().GetCount() - 1;
        }

        StartDeck();
    }

    public void SelectNext()
    {
        if (!game.GetDragHandler().IsActive() || currPointer < 0 || currPointer >= game.GetTimerService().GetCount())
        {
            return;
        }

        StopPlayback();

        currPointer++;

        if (currPointer >= game.GetTimerService().GetCount())
        {
            currPointer = 0;
        }

        StartDeck();
    }

	public void ShowSortDialog()
	{
		Gui.ShowTitle(LanguageManager.GetPhraseAlias(StringTable.SortTitleKey())?.GetText(), LanguageManager.GetPhraseAlias(StringTable.SortTitleKey())?.GetText());

		string message = LanguageManager.GetPhraseAlias(StringTable.SortMessageKey())?.GetText();

		if (DeviceProfile.IsPhoneExplicit())
		{
			message = null;
		}

		float[] widths = new float[] { 300f, 500f, 400f, 400f, 300f };
		float[] heights = new float[] { 250f, 350f, 400f, 300f, 350f };

		Gui.ShowList(null, message, 125, -1, widths[(int)Gui.GetLayoutIndex()], heights[(int)Gui.GetLayoutIndex()], new GuiManager.ItemFormatter(FormatItem), false, true, holderForWidth, null, null, null);

		if (Gui.GetActiveList() != null)
		{
			Gui.GetActiveList().SetSortable(false);
		}
	}

	public int OpenHelp()
	{
		Installer.OpenLink(CurrentScreen, Gui, null, StringTable.HelpAddress(), Installer.LinkKind.Web, Installer.LinkTarget.External);
		return 1;
	}

	public void Close() { Reset(); }

	public void Refresh() { UpdatePreview(); }

	public void Reset()
	{
		StopPlayback();

		currPointer = -1;

		hasContract = false;

		initialContract = null;

		contractToCompress = null;

		game.GetTimerService().Clear();

		Gui.GoBack();
	}

	private string FormatItem(int index, Widget item)
	{
		return game.GetGameCore().GetItemName(index);
	}
}
}
