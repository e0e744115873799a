using System;
using System.Collections.Generic;
using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;

namespace App.Screens2
{
	/// <summary>
	/// The menus controller of the table: the ids of its menus, the options menu (the registry of
	/// options tabs), the help dialog and the main menu page, and the game hooks the menus call.
	/// The bool flags come in by position from the device checks of the caller and say which
	/// menus this device gets.
	/// </summary>
	public class MenuIds
	{
		public static readonly InputEvent Options = new InputEvent(nameof(Options));
		public static readonly InputEvent Settings = Options;
		public static readonly InputEvent SettingsMenu = Options;
		public static readonly InputEvent iz = TableScreen.MusicBoxScreenId;
		public static readonly InputEvent Rules = new InputEvent(nameof(Rules));
		public static readonly InputEvent RulesMenu = Rules;
		public static readonly InputEvent HelpMenu = new InputEvent(nameof(HelpMenu));
		public static readonly InputEvent Awards = TableScreen.AwardsScreenId;
		public static readonly InputEvent Statistics = TableScreen.GraphsScreenId;
		public static readonly InputEvent About = TableScreen.GameMenuScreenId;
		public static readonly InputEvent CreditsMenu = About;
		public static readonly InputEvent QuitMenu = iz;
		public static readonly InputEvent CameraMenu = new InputEvent(nameof(CameraMenu));
		public static readonly InputEvent CardSetMenu = new InputEvent(nameof(CardSetMenu));

		public delegate ScreenController.Options ModulesOptionsGetter();
		public delegate bool Condition();
		public delegate void Hook();
		public delegate void FlagHook(bool flag);
		public delegate void PreviewRenderer(in Engine.Dimension area, bool redraw);
		public delegate object ObjectGetter();
		public delegate List<HelpDialog.HelpItem> HelpItemsBuilder();

		private ScreenContext context;
		private HelpItemsBuilder helpItems;
		private Hook mouseHelp;
		private MenuPanel registry;
		private HelpDialog help;
		private App.Screens.MenuScreen mainMenu;

		public MenuIds(GameScreen screen, ScreenController screens, ScreenContext context, GuiManager gui, ChannelHost sidePanel,
			PersistenceStore persistence, InputRouter input,
			bool b0, bool b1, bool b2, bool b3, bool b4, bool b5, bool b6, bool b7, bool b8, bool b9, bool b10, bool b11, bool b12, bool b13,
			ModulesOptionsGetter modulesOptions, Condition isMainMenu, Condition isOverridden, Hook refreshGame, Condition resetPanel,
			FlagHook updateCursorMode, PreviewRenderer renderPreview, ObjectGetter infoBar, Hook refreshMenuLayer,
			ObjectGetter lightOptions, Hook pauseGame, ObjectGetter persistenceGetter, ObjectGetter extra,
			HelpItemsBuilder helpItems, Hook mouseHelp)
		{
			Log.Assert(context != null, Resources.StringTable.Text29());
			this.context = context;
			this.helpItems = helpItems;
			this.mouseHelp = mouseHelp;
			this.registry = new MenuPanel(context);
			this.help = new HelpDialog(context, this);
			this.mainMenu = new App.Screens.MenuScreen(context);
		}

		/// <summary>
		/// Registers the options menu, each options tab under its entry id, and the help dialog.
		/// Every registration runs; the result is false if any failed.
		/// </summary>
		public bool Initialize()
		{
			bool result = true;
			if (!context.RegisterScreen(Options, registry))
				result = false;
			foreach (MenuPanel.Entry entry in registry.GetEntries())
			{
				ScreenBase tab = entry.Show != null ? entry.Show.Target as ScreenBase : null;
				if (tab != null && !context.RegisterScreen(entry.Id, tab))
					result = false;
			}
			if (!context.RegisterScreen(HelpMenu, help))
				result = false;
			return result;
		}

		/// <summary>
		/// Ready while no options tab is open.
		/// </summary>
		public bool IsReady()
		{
			return registry.GetCurrent() == null;
		}

		/// <summary>
		/// Closes an open options tab without applying it.
		/// </summary>
		public void Reset()
		{
			if (registry.GetCurrent() != null)
				registry.Close(false, false);
		}

		public List<HelpDialog.HelpItem> GetHelpItems()
		{
			return helpItems != null ? helpItems() : new List<HelpDialog.HelpItem>();
		}

		public void ShowMouseHelp()
		{
			if (mouseHelp != null)
				mouseHelp();
		}

		public MenuPanel GetRegistry(bool quiet)
		{
			if (!quiet)
				Log.Assert(registry != null, Resources.StringTable.Text29());
			return registry;
		}

		public MenuPanel GetMenu(bool quiet) { return GetRegistry(quiet); }

		public MenuPanel GetOptions(bool quiet) { return GetRegistry(quiet); }

		public MenuPanel GetView(bool quiet) { return GetRegistry(quiet); }

		public App.Screens.MenuScreen GetMainMenu(bool quiet)
		{
			if (!quiet)
				Log.Assert(mainMenu != null, Resources.StringTable.Text29());
			return mainMenu;
		}
	}
}
