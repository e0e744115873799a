/*
 * Creates and owns the four deck screens (edit, export, print and publish) and passes each one the
 * same cards, deck and dealer delegates. BindStates registers each screen in the ScreenContext
 * under its static InputEvent key, then adds a menu entry wired to the edit screen.
 * DisposeCommands releases the screens' controls, and the state-based helpers forward to the edit
 * or export screen.
 */
using App.Options;
using App.Screens2;
using App.Toolkit;
using Core;
using Resources;

namespace App.Sessions
{
    public class DeckController
    {
        private ScreenContext context;
        private MenuIds menus;
        public EditDeckScreen EditDeckCommand;
        public ExportScreen ExportCommand;
        public PrintCardsCommand PrintCardsCommand;
        public PublishDeckCommand PublishDeckCommand;
        /// <summary>
        /// Static keys shared by all instances: BindStates maps the first four to screens, and
        /// MenuState tags the menu entry.
        /// </summary>
        public static readonly InputEvent EditState = new InputEvent(StringTable.Text1090());
        public static readonly InputEvent ExportState = new InputEvent(StringTable.Text1091());
        public static readonly InputEvent PrintState = new InputEvent(StringTable.Text1092());
        public static readonly InputEvent PublishState = new InputEvent(StringTable.Text1093());
        public static readonly InputEvent MenuState = new InputEvent(StringTable.Text1094());

        public EditDeckScreen B() => GetEditDeckCommand();

        /// <summary>
        /// Each getter asserts that its screen field is set before returning it.
        /// </summary>
        public EditDeckScreen GetEditDeckCommand()
        {
            Log.Assert(this.EditDeckCommand != null, StringTable.Text29());
            return this.EditDeckCommand;
        }

        public ExportScreen GetExportCommand()
        {
            Log.Assert(this.ExportCommand != null, StringTable.Text29());
            return this.ExportCommand;
        }

        public App.Options.PrintCardsCommand GetPrintCardsCommand()
        {
            Log.Assert(this.PrintCardsCommand != null, StringTable.Text29());
            return this.PrintCardsCommand;
        }

        public App.Options.PublishDeckCommand GetPublishDeckCommand()
        {
            Log.Assert(this.PublishDeckCommand != null, StringTable.Text29());
            return this.PublishDeckCommand;
        }

        /// <summary>
        /// Builds all four screens at once. The edit screen also takes the input router, the
        /// editable flag, both options, the deck name and the edit callback. Export takes the
        /// exported callback, publish takes the name and country getters, and print takes only the
        /// three shared delegates.
        /// </summary>
        public DeckController(
          ScreenContext context,
          ScreenController screens,
          MenuIds menus,
          InputRouter input,
          bool editable,
          DeckController.GetCardsDelegate getCards,
          DeckController.GetDeckDelegate getDeck,
          DeckController.GetPrintOptionsDelegate getDealer,
          ExportScreen.DeckExportedDelegate onExported,
          App.Options.PublishDeckCommand.PublishNameGetter getPublishName,
          App.Options.PublishDeckCommand.CountryCodeGetter getCountryCode,
          bool firstOption,
          bool secondOption,
          string deckName,
          EditDeckScreen.DeckEditedDelegate onEdited)
        {
            Log.Assert(context != null, StringTable.Text1086());
            this.context = context;
            this.menus = menus;
            this.EditDeckCommand = new EditDeckScreen(context, screens, menus, input, editable, getCards, getDeck, getDealer, firstOption, secondOption, deckName, onEdited);
            this.ExportCommand = new ExportScreen(context, screens, this.menus, getCards, getDeck, getDealer, onExported);
            this.PrintCardsCommand = new App.Options.PrintCardsCommand(context, getCards, getDeck, getDealer);
            this.PublishDeckCommand = new App.Options.PublishDeckCommand(context, screens, getCards, getDeck, getPublishName, getCountryCode);
        }

        /// <summary>
        /// Adds one menu entry that routes open, close, select, cancel, update and draw to the edit
        /// screen. With no menu it logs and adds nothing; with no edit screen it returns without
        /// adding.
        /// </summary>
        private void RegisterMenu()
        {
            if (this.menus == null || this.menus.GetMenu(false) == null)
            {
                Log.ReportNull(null);
            }
            else
            {
                if (this.EditDeckCommand == null)
                    return;
                this.menus.GetMenu(false).AddEntry(new MenuPanel.Entry()
                {
                    State = DeckController.MenuState,
                    Title = new MenuPanel.Caption(StringTable.Text1087(), StringTable.Text1088()),
                    Subtitle = new MenuPanel.Caption(StringTable.Text373(), StringTable.Text1089()),
                    OnOpen = new MenuPanel.OpenHandler(this.EditDeckCommand.Open),
                    OnClose = new MenuPanel.CloseHandler(((ScreenBase) this.EditDeckCommand).OnMessage),
                    OnSelect = new MenuPanel.SelectHandler(this.EditDeckCommand.Select),
                    OnCancel = new MenuPanel.CancelHandler(((ScreenBase) this.EditDeckCommand).OnControlEvent),
                    OnUpdate = new MenuPanel.UpdateHandler(this.EditDeckCommand.Update),
                    OnDraw = new MenuPanel.DrawHandler(this.EditDeckCommand.Draw)
                });
            }
        }

        /// <summary>
        /// Attempts all four registrations even after a failure and returns false if any failed;
        /// the menu entry is added either way.
        /// </summary>
        public bool BindStates()
        {
            bool flag = true;
            if (!this.context.RegisterScreen(DeckController.EditState, (ScreenBase) this.EditDeckCommand))
                flag = false;
            if (!this.context.RegisterScreen(DeckController.ExportState, (ScreenBase) this.ExportCommand))
                flag = false;
            if (!this.context.RegisterScreen(DeckController.PrintState, (ScreenBase) this.PrintCardsCommand))
                flag = false;
            if (!this.context.RegisterScreen(DeckController.PublishState, (ScreenBase) this.PublishDeckCommand))
                flag = false;
            this.RegisterMenu();
            return flag;
        }

        /// <summary>
        /// Releases the controls of each screen that is set; the fields themselves are kept.
        /// </summary>
        public void DisposeCommands()
        {
            if (this.EditDeckCommand != null)
                this.EditDeckCommand.ReleaseControls();
            if (this.ExportCommand != null)
                ((ScreenBase) this.ExportCommand).ReleaseControls();
            if (this.PrintCardsCommand != null)
                this.PrintCardsCommand.ReleaseControls();
            if (this.PublishDeckCommand != null)
                this.PublishDeckCommand.ReleaseControls();
        }

        /// <summary>
        /// In the edit state the edit screen decides, in the export state the export screen
        /// decides, and any other state, such as PrintState, counts as executable.
        /// </summary>
        public bool CanExecuteCurrentState()
        {
            if (this.context.GetCurrentState() == DeckController.EditState)
                return this.EditDeckCommand.CanExecute();
            return this.context.GetCurrentState() != DeckController.ExportState || this.ExportCommand.CanExecute();
        }

        /// <summary>
        /// Reloads the edit screen first, then refreshes the export screen with both flags set.
        /// </summary>
        public void ReloadDeck()
        {
            this.EditDeckCommand.Reload();
            this.ExportCommand.Refresh(true, true);
        }

        public delegate CardsCore.Cards GetCardsDelegate();

        public delegate Dealer GetPrintOptionsDelegate();

        public delegate DeckManager GetDeckDelegate();
    }
}
