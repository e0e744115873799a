/*
 * Builds a second form screen by the same steps: A(GuiManager) calls CreateWindow, which picks a
 * view factory, makes a workspace and calls CreatePanel once. CreatePanel then adds a styled panel
 * and fills it through AddControls. The panel carries a title, a back button, name and email
 * slider rows each paired with a text box, address and city sliders, zip and notes rows with
 * buttons, a status box and an info text area. Source mirrors ScreenData's profile after binding,
 * and the parameterless A clears all window, panel and widget references.
 */
#region Using Directives

using App.Screens;
using App.Sessions;
using App.Toolkit;

using Core;

using Resources;
using DeviceProfile = Core.DeviceProfile;

#endregion

namespace App.Screens2 {
  /// <summary>
  /// Widget fields are filled only by AddControls; the constructors leave them null.
  /// </summary>
  public class SecondaryScreen : ScreenBase {
    #region Variables

    /// <summary>
    /// Null until a context or existing screen data supplies a profile.
    /// </summary>
    public DeviceProfile Source;

    /// <summary>
    /// Reset at the start of each CreateWindow call and assigned only once a workspace exists.
    /// </summary>
    public Workspace Window;

    public Panel Panel;

    public Widget TitleLabel;

    public Widget BackButton;

    public Slider NameLabel;

    public Widget NameInput;

    public Slider EmailLabel;

    /// <summary>
    /// Text box paired with EmailLabel through the shared second value 200.
    /// </summary>
    public Widget EmailInput;

    public Slider AddressLabel;

    public Slider CityLabel;

    public Slider ZipLabel;

    public Widget ClearButton;

    public Slider NotesLabel;

    public Widget SaveButton;

    /// <summary>
    /// Built with AddTextBox, using one string as both its identifier and its text.
    /// </summary>
    public Widget StatusLabel;

    public Widget InfoPanelText;
    #endregion

    #region Constructors

    /// <summary>
    /// Clears references, binds a non-null context, then copies the profile whenever ScreenData is
    /// present, even when no context was given.
    /// </summary>
    public SecondaryScreen(GuiManager manager, ScreenContext context) : base(manager, context) {
      Source = null;
      this.A();

      if(context != null) {
        this.BindSource(context);
      }

      if(ScreenData != null) {
        Source = ScreenData.Profile;
      }
    }

    /// <summary>
    /// Same sequence as the other constructor, with a base built from the context alone.
    /// </summary>
    public SecondaryScreen(ScreenContext context) : base(context) {
      Source = null;
      this.A();

      if(context != null) {
        this.BindSource(context);
      }

      if(ScreenData != null) {
        Source = ScreenData.Profile;
      }
    }

    #endregion

    /// <summary>Applies the context's screen data to this screen.</summary>
    public void BindSource(ScreenContext context) {
      // The profile is read below without a null check, so a missing context or missing screen
      // data would throw a NullReferenceException there.
      Log.Assert(context != null && context.GetScreenData() != null, StringTable.Text29());
      base.BindSource(context);
      ScreenData = context.GetScreenData();
      Source = ScreenData.Profile;
    }

    public bool Execute(ScreenContext context, InputEvent input) {
      Log.Assert(context != null, StringTable.Text29());
      // Rebinding before Dispatch keeps Source and ScreenData in step with the context handling
      // this input.
      this.BindSource(context);
      return context.Dispatch(input, this);
    }

    /// <summary>
    /// Every message object is ignored.
    /// </summary>
    public override void A(object message) {
    }

    /// <summary>
    /// Has no effect when called.
    /// </summary>
    public override void a() {
    }

    /// <summary>
    /// Typed messages are ignored too.
    /// </summary>
    public override void A(Message message) {
    }

    /// <summary>
    /// Every pending request is refused.
    /// </summary>
    public override bool A(Widget control, Widget.PendingRequest request) {
      return false;
    }

    /// <summary>Loads and inits the screen's window and widgets.</summary>
    public override bool A(GuiManager manager) {
      if(manager == null) {
        Log.LogError(StringTable.ManagerMissing());

        return false;
      }

      // Success means only that a workspace exists; panel and widget failures inside CreateWindow
      // do not change the result.
      if(this.CreateWindow(manager, manager.GetViewFactory()) == null) {
        return false;
      }

      return true;
    }

    public Workspace CreateWindow(GuiManager manager, ViewFactory viewFactory) {
      Window = null;

      if(manager == null) {
        Log.LogError(StringTable.ManagerMissing());

        return null;
      }

      ViewFactory factory;

      // A passed factory is used directly; a null one falls back to the manager's, and if that is
      // missing too the call returns null.
      if(viewFactory != null) {
        factory = viewFactory;
      } else {
        factory = manager.GetViewFactory();

        if(factory == null) {
          Log.LogError(StringTable.FactoryMissing());

          return null;
        }
      }

      Workspace workspace = factory.CreateWorkspace(StringTable.SecondaryWindowId());

      if(workspace != null) {
        bool shown = false;
        workspace.SetLayout(manager.GetLayout());

        // For any layout CreatePanel runs exactly once, since the Desktop branch sets shown and
        // skips the second block.
        if(manager.GetLayout() == DeviceProfile.Layout.Desktop) {
          this.CreatePanel(workspace);
          shown = true;
        }

        if(!shown) {
          this.CreatePanel(workspace);
          shown = true;
        }
      } else {
        Log.LogError(StringTable.SecondaryWindowFailed());

        return null;
      }

      // Assigned even when CreatePanel returned null.
      Window = workspace;

      return workspace;
    }

    /// <summary>
    /// AddControls runs once for any layout; true comes back for any non-null panel, whether or not
    /// every widget was created.
    /// </summary>
    public bool ShowPanel(DeviceProfile.Layout layout, Panel panel) {
      if(panel == null) {
        Log.Info((Log.LogEntry)null);

        return false;
      }

      bool shown = false;

      if(layout == DeviceProfile.Layout.Desktop) {
        this.AddControls(panel);
        shown = true;
      }

      if(!shown) {
        this.AddControls(panel);
        shown = true;
      }

      return shown;
    }

    public Panel CreatePanel(Workspace workspace) {
      // Null here makes a failed AddPanel leave the field empty.
      Panel = null;

      Panel.PageOptions options = new Panel.PageOptions {
        BIX = Panel.PageKind.Standard,
        BIx = 0.0f,
        BIY = 0.0f,
        BIy = 640.0f,
        BIZ = 480.0f,
        BIz = Panel.PageMode.Normal,
        BiA = false,
        Bia = false,
        BiB = false,
        BiC = StringTable.DefaultStyle(),
        BiF = null,
        BiG = null,
        Bic = StringTable.DefaultStyle(),
        BiD = StringTable.PanelBackground(),
        Bib = null,
        Bie = null,
        Bif = null,
        Big = null,
        BiH = null,
        Bih = null
      };

      // Sets Desktop, replacing the layout CreateWindow applied.
      workspace.SetLayout(DeviceProfile.Layout.Desktop);
      Panel = workspace.AddPanel(StringTable.PanelId(), ref options);

      if(Panel == null) {
        Log.LogError(StringTable.PanelCreateFailed());

        return null;
      }

      Panel.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
      Panel.SetScale(1.0f, 1.0f);
      Panel.SetAlignment(TextBlock.HorizontalAlign.Left);
      Panel.SetOffset(0.0f, 0.0f);

      // Widget failures are logged but the panel is still owned and returned, so some widget
      // fields may be null.
      if(!this.AddControls(Panel)) {
        Log.LogError(StringTable.ControlsCreateFailed());
      }

      Panel.SetOwner(this);

      return Panel;
    }

    public bool AddControls(Panel panel) {
      // Clearing first keeps widgets from an earlier panel out of the fields, and leaves them all
      // null when the panel is missing.
      TitleLabel = null;
      BackButton = null;
      NameLabel = null;
      NameInput = null;
      EmailLabel = null;
      EmailInput = null;
      AddressLabel = null;
      CityLabel = null;
      ZipLabel = null;
      ClearButton = null;
      NotesLabel = null;
      SaveButton = null;
      StatusLabel = null;
      InfoPanelText = null;

      if(panel == null) {
        Log.LogError(StringTable.PanelMissing());

        return false;
      }

      // Records any failure while every remaining widget is still tried.
      bool failed = false;

      // Second value 125 and fourth value 230, where the other widgets use 25 or 20 as their
      // fourth value.
      TitleLabel = panel.Widgets().AddTextBox(StringTable.TitleId(), Widget.CommandCode.Two, StringTable.TitleStyle(), StringTable.Text26(), 15.0f, 125.0f, 300.0f, 230.0f);

      if(TitleLabel != null) {
        TitleLabel.SetFont(StringTable.DefaultFont());
        TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        TitleLabel.SetScale(1.0f, 1.0f);
        TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      // The only selectable widget, with alpha 0.75 and a scale of 1.3 by 1.42.
      BackButton = panel.Widgets().AddTextBox(StringTable.BackButtonId(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.BackButtonText(), 20.0f, 130.0f, 78.0f, 20.0f);

      if(BackButton != null) {
        BackButton.SetSelectable(true);
        BackButton.SetFont(StringTable.DefaultFont());
        BackButton.SetColour(1.0f, 1.0f, 1.0f, 0.75f);
        BackButton.SetScale(1.3f, 1.42f);
        BackButton.SetAlignment(TextBlock.HorizontalAlign.Left);
        BackButton.SetTooltip(StringTable.BackButtonTooltip());
      } else {
        failed = true;
      }

      // Name and email sliders use a third value of 220 and get no tooltip, unlike the zip and
      // notes rows.
      NameLabel = panel.Widgets().AddSlider(StringTable.AccountNameId(), StringTable.LabelStyle(), StringTable.AccountNameText(), 25.0f, 165.0f, 220.0f, 25.0f);

      if(NameLabel != null) {
        NameLabel.SetFont(StringTable.DefaultFont());
        NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        NameLabel.SetScale(0.9f, 0.9f);
        NameLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      // Paired with NameLabel through the shared second value 165, and placed at 255 with a third
      // value of 50.
      NameInput = panel.Widgets().AddTextBox(StringTable.AccountNameInputId(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.InputText(), 255.0f, 165.0f, 50.0f, 25.0f);

      if(NameInput != null) {
        NameInput.SetFont(StringTable.DefaultFont());
        NameInput.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        NameInput.SetScale(0.9f, 0.9f);
        NameInput.SetAlignment(TextBlock.HorizontalAlign.Center);
        NameInput.SetTooltip(StringTable.InputTooltip());
      } else {
        failed = true;
      }

      EmailLabel = panel.Widgets().AddSlider(StringTable.AccountEmailId(), StringTable.LabelStyle(), StringTable.AccountEmailText(), 25.0f, 200.0f, 220.0f, 25.0f);

      if(EmailLabel != null) {
        EmailLabel.SetFont(StringTable.DefaultFont());
        EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        EmailLabel.SetScale(0.9f, 0.9f);
        EmailLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      EmailInput = panel.Widgets().AddTextBox(StringTable.AccountEmailInputId(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.InputText(), 255.0f, 200.0f, 50.0f, 25.0f);

      if(EmailInput != null) {
        EmailInput.SetFont(StringTable.DefaultFont());
        EmailInput.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        EmailInput.SetScale(0.9f, 0.9f);
        EmailInput.SetAlignment(TextBlock.HorizontalAlign.Center);
        EmailInput.SetTooltip(StringTable.InputTooltip());
      } else {
        failed = true;
      }

      // Address and city each use one string for both identifier and text, with a third value of
      // 280 and no paired text box.
      AddressLabel = panel.Widgets().AddSlider(StringTable.AccountAddressText(), StringTable.LabelStyle(), StringTable.AccountAddressText(), 25.0f, 235.0f, 280.0f, 25.0f);

      if(AddressLabel != null) {
        AddressLabel.SetFont(StringTable.DefaultFont());
        AddressLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        AddressLabel.SetScale(0.9f, 0.9f);
        AddressLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      CityLabel = panel.Widgets().AddSlider(StringTable.AccountCityText(), StringTable.LabelStyle(), StringTable.AccountCityText(), 25.0f, 270.0f, 280.0f, 25.0f);

      if(CityLabel != null) {
        CityLabel.SetFont(StringTable.DefaultFont());
        CityLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        CityLabel.SetScale(0.9f, 0.9f);
        CityLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      // From here the zip and notes rows and their buttons also get a disabled colour at alpha
      // 0.3, against the 0.7 used normally.
      ZipLabel = panel.Widgets().AddSlider(StringTable.ZipId(), StringTable.LabelStyle(), StringTable.ZipText(), 25.0f, 370.0f, 210.0f, 25.0f);

      if(ZipLabel != null) {
        ZipLabel.SetFont(StringTable.DefaultFont());
        ZipLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        ZipLabel.SetScale(0.9f, 0.9f);
        ZipLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
        ZipLabel.SetTooltip(StringTable.ZipTooltip());
        ZipLabel.SetDisabledColour(1.0f, 1.0f, 1.0f, 0.3f);
      } else {
        failed = true;
      }

      ClearButton = panel.Widgets().AddTextBox(StringTable.ClearButtonId(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.ButtonText(), 240.0f, 370.0f, 50.0f, 25.0f);

      if(ClearButton != null) {
        ClearButton.SetFont(StringTable.DefaultFont());
        ClearButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        ClearButton.SetScale(0.9f, 0.9f);
        ClearButton.SetAlignment(TextBlock.HorizontalAlign.Center);
        ClearButton.SetDisabledColour(1.0f, 1.0f, 1.0f, 0.3f);
      } else {
        failed = true;
      }

      NotesLabel = panel.Widgets().AddSlider(StringTable.NotesId(), StringTable.LabelStyle(), StringTable.NotesId(), 25.0f, 400.0f, 210.0f, 25.0f);

      if(NotesLabel != null) {
        NotesLabel.SetFont(StringTable.DefaultFont());
        NotesLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        NotesLabel.SetScale(0.9f, 0.9f);
        NotesLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
        NotesLabel.SetTooltip(StringTable.NotesTooltip());
        NotesLabel.SetDisabledColour(1.0f, 1.0f, 1.0f, 0.3f);
      } else {
        failed = true;
      }

      SaveButton = panel.Widgets().AddTextBox(StringTable.SaveButtonId(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.ButtonText(), 240.0f, 400.0f, 50.0f, 25.0f);

      if(SaveButton != null) {
        SaveButton.SetFont(StringTable.DefaultFont());
        SaveButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        SaveButton.SetScale(0.9f, 0.9f);
        SaveButton.SetAlignment(TextBlock.HorizontalAlign.Center);
        SaveButton.SetDisabledColour(1.0f, 1.0f, 1.0f, 0.3f);
      } else {
        failed = true;
      }

      // Its second value, 320, lies between the city row at 270 and the zip row at 370.
      StatusLabel = panel.Widgets().AddTextBox(StringTable.StatusText(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.StatusText(), 112.0f, 320.0f, 106.0f, 25.0f);

      if(StatusLabel != null) {
        StatusLabel.SetFont(StringTable.DefaultFont());
        StatusLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        StatusLabel.SetScale(0.9f, 0.9f);
        StatusLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      InfoPanelText = panel.Widgets().AddTextBox(StringTable.InfoPanelId(), Widget.CommandCode.Two, StringTable.InfoPanelStyle(), StringTable.Text29(), 330.0f, 150.0f, 290.0f, 180.0f);

      if(InfoPanelText != null) {
        InfoPanelText.SetFont(StringTable.DefaultFont());
        InfoPanelText.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        InfoPanelText.SetScale(1.0f, 1.0f);
        InfoPanelText.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      // Any failure gives false, while the widgets already created remain in their fields.
      if(failed) {
        Log.LogError(StringTable.ControlsIncomplete());

        return false;
      }

      return true;
    }

    /// <summary>
    /// Drops every window, panel and widget reference; Source and ScreenData are left as they are.
    /// </summary>
    public override void A() {
      Window = null;
      Panel = null;
      TitleLabel = null;
      BackButton = null;
      NameLabel = null;
      NameInput = null;
      EmailLabel = null;
      EmailInput = null;
      AddressLabel = null;
      CityLabel = null;
      ZipLabel = null;
      ClearButton = null;
      NotesLabel = null;
      SaveButton = null;
      StatusLabel = null;
      InfoPanelText = null;
    }
  }
}
