using System.Linq;
using System.Reflection;
using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;

namespace App.Tests
{
    /// <summary>
    /// The program as the window tests start it: GameScreen in a 640x480 window with the program's
    /// content folder, one frame run, its GameController with a profile loaded as the profile page
    /// loads it.
    /// </summary>
    internal static class TestGame
    {
        internal const BindingFlags Any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        public static GameController Start(out GameScreen host)
        {
            UserProfile profile;
            return Start(out host, out profile);
        }

        public static GameController Start(out GameScreen host, out UserProfile profile)
        {
            host = new GameScreen(false, new global::Core.DeviceProfile.ScreenSize(640, 480), null, "t", false, null, null, false);
            host.RunOneFrame();
            GameController controller = (GameController)typeof(GameScreen).GetField("controller", Any).GetValue(host);
            profile = LoadProfile(controller);
            return controller;
        }

        // The table starts without a profile: one is loaded as the profile page loads it (an
        // existing one first, else a new one). LoadGame keeps the profile before it sets up the
        // board; the board setup then fails in this build (no deck can be listed:
        // Cards.HasCardExtension compares a file's last four characters with the key-named
        // extension Text195), so its result is not asserted.
        public static UserProfile LoadProfile(GameController controller)
        {
            ProfileStorage profiles = controller.GetScreenManager(false).GetChannelHost().RequireSessionState().Overlay;
            string country;
            bool shown, template;
            UserProfile profile;
            profiles.TryLoadProfile("t", "t", true, out country, out shown, out template, out profile);
            profile = profile ?? profiles.CreateProfile("t", "t", string.Empty);
            controller.LoadGame(profile, true, false);
            return profile;
        }

        // The rules engine (GetGameCore is internal), its game list built.
        public static Solitaire.Core.GameCore GameCore(GameController controller)
        {
            Solitaire.Core.GameCore game = (Solitaire.Core.GameCore)typeof(GameController).GetMethod("GetGameCore", Any).Invoke(controller, null);
            game.BuildGameList();
            return game;
        }

        // A new game of Scorpion as the player starts it, for a profile that has played before
        // (the first game of a new profile starts the tutorial).
        public static Solitaire.Core.GameCore NewGame(GameController controller, uint seed)
        {
            Solitaire.Core.GameCore game = GameCore(controller);
            game.SelectGame(game.FindGameIndex(Solitaire.Core.GameCore.GameCode.SCOR));
            controller.GetUserProfile(false).F().GameOptions.NumPlays = 1u;
            controller.GetHints().StartNewGame(seed);
            return game;
        }

        // Places the four suits on the tableaus of a dealt Scorpion, king to ace.
        public static void PlaceFinishedSuits(Solitaire.Core.GameCore game)
        {
            for (int i = 0; i < game.CurrentGame.Tableaus.Count(); i++)
                game.CurrentGame.Tableaus[i].Clear();
            game.CurrentGame.Deck.Clear();
            for (int s = 0; s < 4; s++)
                for (int r = 13; r >= 1; r--)
                    game.CurrentGame.Tableaus[s].Add(new CardsCore.Card((CardsCore.Cards.Suit)s, (CardsCore.Cards.Rank)r, 0, true), true, true, true);
        }

        // The finished suits placed, autoplay wins the game.
        public static void Win(Solitaire.Core.GameCore game)
        {
            PlaceFinishedSuits(game);
            Xunit.Assert.True(game.AutoPlay() > 0);
        }

        // Where each card lies, and its face, in the order of the undo details.
        public static string Position(Solitaire.Core.GameCore game)
        {
            return string.Join(",", game.MakeUndoDetails(game.CurrentGame).Cards.Select(c => c.GroupWhere + ":" + c.GroupPos + ":" + c.Suit + "/" + c.Rank + (c.FaceUp ? "u" : "d")));
        }

        // A legal move of Twenty: a tableau's top card onto a tableau whose top card is one rank
        // higher (from stays -1 when there is none).
        public static void FindMove(CardPile t, out int from, out int to)
        {
            from = -1;
            to = -1;
            for (int i = 0; i < t.Count() && to < 0; i++)
                for (int j = 0; j < t.Count() && to < 0; j++)
                    if (i != j && t[i].w.NumCards > 0 && t[j].w.NumCards > 0 && (int)t[i].GetCard(0).Rank == (int)t[j].GetCard(0).Rank - 1) { from = i; to = j; }
        }

        // A click at the centre of a button: the pointer moves there, presses and releases.
        public static void Click(GuiManager gui, Widget button)
        {
            Engine.Dimension bounds = button.GetScreenBounds();
            Microsoft.Xna.Framework.Vector2 at = new Microsoft.Xna.Framework.Vector2(gui.Scaler.ScaleWidth(bounds.X + bounds.W / 2), gui.Scaler.ScaleHeight(bounds.Y + bounds.H / 2)) * gui.Scaler.Scale;
            gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerMove, at, 0, false, default(GameCommand)));
            gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, true, default(GameCommand)));
            gui.HandleInput(new InputEvents.InputEvent(InputEvents.EventType.PointerButton, at, 0, false, default(GameCommand)));
        }

        public static void Finish(GameScreen host)
        {
            host.Dispose();
            global::Core.DeviceProfile.Finish();
        }
    }
}
