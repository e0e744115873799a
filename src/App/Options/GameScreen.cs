/*
 * Shows the main menu: each time it is shown, the bind step A(object) sets up its buttons, and
 * A(Widget, request) maps each button press to a screen change or a game action. The bind step
 * rebuilds the controls when HeroImage is null and sets the NinthOptionButton caption for the
 * device profile. It then hands a chain of buttons to SecondOptionButton's panel, recomputes the
 * viewport and refreshes the controller's layers. The viewport stored during binding is applied
 * again when Message.XZ arrives. a() refreshes the title and may call Quit, and the bind step
 * calls it too.
 */
namespace App.Options
{
    using System.Collections.Generic;
    using App.Screens;
    using App.Screens2;
    using App.Sessions;
    using App.Toolkit;
    using Core;
    using Engine;
    using Microsoft.Xna.Framework.Graphics;
    using Resources;
    using DeviceProfile = App.Toolkit.DeviceProfile;

    // The window which shows in the main menu
    public class GameScreen : GameScreenLayout
    {
        /// <summary>
        /// Set once in the constructor and used by every handler to reach the screen manager,
        /// current game, info bar and input helper.
        /// </summary>
        private GameController controller;

        /// <summary>
        /// Filled by PlayScreen.ComputeViewport during each bind and read back in A(Message) for
        /// XZ, so an XZ message before the first bind passes a default Viewport.
        /// </summary>
        private Viewport viewport;
        /// <summary>
        /// Passed by ref to MainMenuGameActions.A on each bind; it stays null until that call
        /// assigns it and keeps its value between binds.
        /// </summary>
        private Dimension? titleBounds;

        /// <summary>
        /// True from construction until the end of the first bind, so ActiveProfile.u() runs once
        /// per instance.
        /// </summary>
        private bool firstShow;

        public GameScreen(GameController controller, ScreenContext context)
            : base(context)
        {
            this.controller = controller;
            firstShow = true;
        }

        /// <summary>
        /// The data argument is not read; the whole bind uses only fields and the controller.
        /// </summary>
        public override void A(object data)
        {
            // ChooseGame dropped the controls (A()) when it left for the game choice: built again.
            if (HeroImage == null)
                xA.BuildScreen(this);
            ActiveProfile.a(AppConstants.GetEdition());
            // Calls C() on the same screen manager N().B() object that HidePanel calls d() on.
            ResetLayout();
            MainMenuGameActions.A(controller, TitleLabel, true, ref titleBounds);

            if (NinthOptionButton != null)
            {
                // The bare game caption is used on a tablet with al() true and SeventhOptionButton
                // present, on a phone with al() true, or on any retina profile; every other case
                // wraps the caption in the StringTable.BnD() phrase. Both branches clear the
                // secondary text with b(null).
                if ((DeviceProfile.IsTabletExplicit() && ActiveProfile.al() && SeventhOptionButton != null) ||
                    (DeviceProfile.IsPhoneExplicit() && ActiveProfile.al()) ||
                    DeviceProfile.IsRetina())
                {
                    NinthOptionButton.A(controller.GetCurrentGame(false).A(true));
                    NinthOptionButton.b((string)null);
                }
                else
                {
                    string caption = LanguageManager.FormatPhrase(StringTable.BnD(), controller.GetCurrentGame(false).A(true));
                    NinthOptionButton.A(caption);
                    NinthOptionButton.b((string)null);
                }
            }

            if (DeviceProfile.IsRetina())
            {
                // Retina profiles run ap() on EighthOptionButton, and outside default mode they
                // also log.
                EighthOptionButton?.ap();
                if (!DeviceProfile.IsDefaultMode())
                {
                    Log.e(StringTable.Bnd());
                }
            }

            if (!controller.CanAcceptInput())
            {
                FifthOptionButton?.ap();
            }

            // Walks the chain from FirstOptionButton through BL(), keeping buttons whose l() is
            // true, and stops after EleventhOptionButton or when BL() returns null. Example:
            // First, Second, Eleventh with Second's l() false gives [First, Eleventh].
            Widget button = FirstOptionButton;
            List<Widget> visibleButtons = new List<Widget>();
            while (button != null)
            {
                if (button.l())
                {
                    visibleButtons.Add(button);
                }
                if (button == EleventhOptionButton)
                {
                    button = null;
                }
                else
                {
                    button = button.BL();
                }
            }
            // The list is handed over only when it is non-empty and SecondOptionButton has a panel
            // from p().
            if (visibleButtons.Count > 0 && SecondOptionButton != null && SecondOptionButton.p() != null)
            {
                SecondOptionButton.p().A(visibleButtons, true, false);
            }

            ActiveProfile.No.ar();
            HeroImage.ap();
            // Called here so the quit check in a() also runs each time the menu is bound.
            a();

            // When BinaryHelper.A(true) returns false, FirstOptionButton is tinted red.
            if (!BinaryHelper.A(true))
            {
                Widget first = FirstOptionButton;
                if (first != null)
                {
                    ColourRGBA? colour = (ColourRGBA)Colour.Red;
                    first.A(ref colour);
                }
            }

            PlayScreen.ComputeViewport(controller, PopupPanel, ref viewport);
            controller.GetInfoBar().A(10, default(float?));
            controller.RefreshMenuLayer(false);
            // Phone-family devices skip the screen manager's f().C() step.
            if (!DeviceProfile.IsPhoneFamily())
            {
                controller.GetScreenManager(false).f().C();
            }
            if (firstShow)
            {
                ActiveProfile.u();
                firstShow = false;
            }
        }

        public void ResetLayout()
        {
            controller.GetScreenManager(false).N().B().C();
        }

        public void HidePanel()
        {
            controller.GetScreenManager(false).N().B().d();
        }

        /// <summary>
        /// Buttons are compared by reference in a fixed order, and the first match runs its
        /// handler; true means the press was handled here, and false lets the caller deal with any
        /// other widget.
        /// </summary>
        public override bool A(Widget widget, Widget.PendingRequest request)
        {
            if (widget == FirstOptionButton)
            {
                OpenMainMenu();
            }
            else if (widget == NinthOptionButton)
            {
                ChooseGame();
            }
            else if (widget == TenthOptionButton)
            {
                OpenHelp();
            }
            else if (widget == SecondOptionButton)
            {
                Quit();
            }
            else if (widget == ThirdOptionButton)
            {
                OpenLeaderboard();
            }
            else if (widget == FourthOptionButton)
            {
                OpenOptions();
            }
            else if (widget == SeventhOptionButton)
            {
                ShowGameVariants();
            }
            else if (widget == TitleLabel)
            {
                Continue();
            }
            else if (widget == SixthOptionButton)
            {
                ShowStats();
            }
            else if (widget == FifthOptionButton)
            {
                ShowAwards();
            }
            else if (widget == EighthOptionButton)
            {
                ShowInvites();
            }
            else if (widget == EleventhOptionButton)
            {
                OpenStore();
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Navigates by casting the screen manager to ScreenContext and passing
        /// TableScreen.SettingsScreenId.
        /// </summary>
        internal void OpenMainMenu()
        {
            ((ScreenContext)controller.GetScreenManager(false)).A(TableScreen.SettingsScreenId, (object)null);
        }

        private void ChooseGame()
        {
            A();
            MainMenuGameActions.A(controller);
        }

        private void ShowGameVariants()
        {
            MainMenuGameActions.a(controller);
        }

        /// <summary>
        /// After the title update, in default mode with GameCommand.mD active, Quit runs unless the
        /// focused widget of TitleLabel's panel has command code Ten or Three; a null focus also
        /// quits.
        /// </summary>
        public override void a()
        {
            MainMenuGameActions.A(controller, TitleLabel);
            if (DeviceProfile.IsDefaultMode() && ActiveProfile.A(GameCommand.mD))
            {
                Widget focused = TitleLabel.p().E(false);
                if (focused == null ||
                    (focused.uN != Widget.CommandCode.Ten && focused.uN != Widget.CommandCode.Three))
                {
                    Quit();
                }
            }
        }

        /// <summary>
        /// Only XZ is handled. The stored viewport goes to ActiveProfile.No first, then the input
        /// helper and screen manager are toggled, and ar() runs last.
        /// </summary>
        public override void A(Message message)
        {
            if (message != Message.XZ)
            {
                return;
            }
            ActiveProfile.No.A(ref viewport);
            controller.GetInputHelper().A(true);
            controller.GetScreenManager(false).f().A(true);
            controller.GetInputHelper().C();
            ActiveProfile.No.ar();
        }

        /// <summary>
        /// OpenLeaderboard, Quit and OpenHelp navigate through xA.A, while OpenMainMenu and
        /// OpenOptions go through the screen manager. The id passed, not the method name, picks the
        /// target screen.
        /// </summary>
        public void OpenLeaderboard()
        {
            xA.A(TableScreen.VideosScreenId, (object)null);
        }

        public void OpenOptions()
        {
            ((ScreenContext)controller.GetScreenManager(false)).A(TableScreen.AwardsScreenId, (object)null);
        }

        public void Quit()
        {
            xA.A(MenuIds.iz, (object)null);
        }

        public void OpenHelp()
        {
            xA.A(TableScreen.GameMenuScreenId, (object)null);
        }

        public void ShowAwards()
        {
            Log.D((Log.LogEntry)null);
        }

        public void ShowStats()
        {
            Log.D((Log.LogEntry)null);
        }

        public void ShowInvites()
        {
            Log.D((Log.LogEntry)null);
        }

        public void Continue()
        {
            MainMenuGameActions.B(controller);
        }

        public void OpenStore()
        {
            // Passes ActiveProfile, index 0 and null navigation options to CursorTools.A.
            CursorTools.A(ActiveProfile, 0, (CursorTools.NavigationOptions)null);
        }
    }
}
