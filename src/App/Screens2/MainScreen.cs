/*
 * Builds and holds a fixed form screen: a workspace window with one panel carrying a title, a back
 * button, a subtitle, slider rows beside text boxes and buttons, a caption with a close box, and
 * an info text area. A(GuiManager) starts the build. CreateWindow picks a view factory, makes the
 * workspace and calls CreatePanel. CreatePanel adds and styles the panel, then fills it through
 * AddControls, which stores each widget in a public field. The constructors and BindSource copy
 * the profile from the context's screen data into Source, and the parameterless A clears every
 * window, panel and widget reference.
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
  /// Widgets are not made by the constructors; every widget field stays null until AddControls
  /// runs, through A(GuiManager), CreateWindow, CreatePanel or ShowPanel.
  /// </summary>
  public class MainScreen : ScreenBase {
    #region Variables

    /// <summary>
    /// Profile copied from ScreenData; it stays null when neither a context nor screen data was
    /// available at construction.
    /// </summary>
    public DeviceProfile Source;

    /// <summary>
    /// Workspace from the latest CreateWindow call; it is reset to null at the start of each call
    /// and stays null if that call fails before a workspace exists.
    /// </summary>
    public Workspace Window;

    /// <summary>
    /// Set by CreatePanel and null whenever AddPanel returned no panel.
    /// </summary>
    public Panel Panel;

    public Widget TitleLabel;

    public Widget BackButton;

    public Widget SubtitleLabel;

    public Widget ConfirmButton;

    /// <summary>
    /// Created with AddSlider, as are the other Slider fields; every Widget field comes from
    /// AddTextBox.
    /// </summary>
    public Slider NameLabel;

    public Widget NameInput;

    public Slider EmailLabel;

    public Slider PhoneLabel;

    public Slider CaptionLabel;

    public Widget CloseButton;

    public Slider AddressLabel;

    public Slider CityLabel;

    public Slider ZipLabel;

    public Widget ClearButton;

    public Slider NotesLabel;

    public Widget SaveButton;

    public Widget InfoPanelText;
    #endregion

    #region Constructors

    /// <summary>
    /// All references are cleared before binding. The final check copies the profile whenever
    /// ScreenData is non-null, which includes the case where no context was passed.
    /// </summary>
    public MainScreen(GuiManager manager, ScreenContext context) : base(manager, context) {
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
    /// Runs the same steps as the other constructor, on a base built from the context alone.
    /// </summary>
    public MainScreen(ScreenContext context) : base(context) {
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
      // The lines below read ScreenData.Profile with no null check, so a missing context or
      // missing screen data would end in a NullReferenceException there.
      Log.Assert(context != null && context.GetScreenData() != null, StringTable.Text29());
      base.BindSource(context);
      // Read after the base binding, so Source always matches the screen data of the context just
      // bound.
      ScreenData = context.GetScreenData();
      Source = ScreenData.Profile;
    }

    public bool Execute(ScreenContext context, InputEvent input) {
      Log.Assert(context != null, StringTable.Text29());
      // Rebinding first means Source and ScreenData reflect this context when the input is
      // dispatched to this screen; the result is whatever Dispatch returns.
      this.BindSource(context);
      return context.Dispatch(input, this);
    }

    /// <summary>
    /// Any message object is ignored.
    /// </summary>
    public override void A(object message) {
    }

    /// <summary>
    /// Has no effect when called.
    /// </summary>
    public override void a() {
    }

    /// <summary>
    /// Typed messages are ignored as well.
    /// </summary>
    public override void A(Message message) {
    }

    /// <summary>
    /// Declines every pending request, whatever the widget.
    /// </summary>
    public override bool A(Widget control, Widget.PendingRequest request) {
      return false;
    }

    /// <summary>Loads and inits the screen's window and widgets.</summary>
    public override bool A(GuiManager manager) {
      // A null manager fails at once, since CreateWindow needs it for both the layout and the
      // fallback factory.
      if(manager == null) {
        Log.LogError(StringTable.ManagerMissing());

        return false;
      }

      // Only the workspace is tested, so true comes back even when the panel or some widgets could
      // not be created.
      if(this.CreateWindow(manager, manager.GetViewFactory()) == null) {
        return false;
      }

      return true;
    }

    public Workspace CreateWindow(GuiManager manager, ViewFactory viewFactory) {
      // Cleared first so a failed call leaves no earlier workspace in the field.
      Window = null;

      if(manager == null) {
        Log.LogError(StringTable.ManagerMissing());

        return null;
      }

      ViewFactory factory;

      // An explicit factory is used as given; otherwise the manager's factory is used, and if that
      // is missing the call returns null.
      if(viewFactory != null) {
        factory = viewFactory;
      } else {
        factory = manager.GetViewFactory();

        if(factory == null) {
          Log.LogError(StringTable.FactoryMissing());

          return null;
        }
      }

      Workspace workspace = factory.CreateWorkspace(StringTable.MainWindowId());

      if(workspace != null) {
        bool shown = false;
        // This layout is overwritten by CreatePanel, which sets Desktop on the same workspace.
        workspace.SetLayout(manager.GetLayout());

        // CreatePanel runs exactly once for any layout: Desktop sets shown and skips the second
        // block, while every other layout reaches only the second block.
        if(manager.GetLayout() == DeviceProfile.Layout.Desktop) {
          this.CreatePanel(workspace);
          shown = true;
        }

        if(!shown) {
          this.CreatePanel(workspace);
          shown = true;
        }
      } else {
        Log.LogError(StringTable.MainWindowFailed());

        return null;
      }

      // Stored even when CreatePanel returned null, so a non-null Window does not mean Panel is
      // set.
      Window = workspace;

      return workspace;
    }

    /// <summary>
    /// As in CreateWindow, AddControls runs once for any layout. The result is true for every
    /// non-null panel and does not report whether all widgets were created.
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
      // Cleared first so the field is null when AddPanel fails.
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

      // Forces Desktop on the workspace, replacing whatever layout CreateWindow applied.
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

      // A widget failure is only logged. The panel is still owned and returned, so some widget
      // fields may be null while Panel is set.
      if(!this.AddControls(Panel)) {
        Log.LogError(StringTable.ControlsCreateFailed());
      }

      Panel.SetOwner(this);

      return Panel;
    }

    public bool AddControls(Panel panel) {
      // Nulling every field first keeps stale widgets from an earlier panel out of the fields;
      // with a null panel they all stay null.
      TitleLabel = null;
      BackButton = null;
      SubtitleLabel = null;
      ConfirmButton = null;
      NameLabel = null;
      NameInput = null;
      EmailLabel = null;
      PhoneLabel = null;
      CaptionLabel = null;
      CloseButton = null;
      AddressLabel = null;
      CityLabel = null;
      ZipLabel = null;
      ClearButton = null;
      NotesLabel = null;
      SaveButton = null;
      InfoPanelText = null;

      if(panel == null) {
        Log.LogError(StringTable.PanelMissing());

        return false;
      }

      // Each widget is tried in turn. A failure sets this flag and creation goes on, so one
      // missing widget does not stop the rest.
      bool failed = false;

      // Each widget then gets the same styling steps (font, colour at alpha 0.7, scale,
      // alignment), applied only when creation returned a widget.
      TitleLabel = panel.Widgets().AddTextBox(StringTable.TitleId(), Widget.CommandCode.Two, StringTable.TitleStyle(), StringTable.Text26(), 15.0f, 105.0f, 300.0f, 305.0f);

      if(TitleLabel != null) {
        TitleLabel.SetFont(StringTable.DefaultFont());
        TitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        TitleLabel.SetScale(1.0f, 1.0f);
        TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      // The only widget made selectable; it also uses alpha 0.75 and an uneven scale of 1.3 by
      // 1.42.
      BackButton = panel.Widgets().AddTextBox(StringTable.BackButtonId(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.BackButtonText(), 20.0f, 110.0f, 78.0f, 20.0f);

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

      SubtitleLabel = panel.Widgets().AddTextBox(StringTable.SubtitleId(), Widget.CommandCode.Nine, StringTable.LabelStyle(), StringTable.Text29(), 25.0f, 140.0f, 280.0f, 25.0f);

      if(SubtitleLabel != null) {
        SubtitleLabel.SetFont(StringTable.DefaultFont());
        SubtitleLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        SubtitleLabel.SetScale(1.0f, 1.0f);
        SubtitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      // ConfirmButton, ClearButton and SaveButton all take ButtonText, so their captions match and
      // only their identifiers and positions differ.
      ConfirmButton = panel.Widgets().AddTextBox(StringTable.ConfirmButtonId(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.ButtonText(), 240.0f, 110.0f, 65.0f, 25.0f);

      if(ConfirmButton != null) {
        ConfirmButton.SetFont(StringTable.DefaultFont());
        ConfirmButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        ConfirmButton.SetScale(0.9f, 0.9f);
        ConfirmButton.SetAlignment(TextBlock.HorizontalAlign.Center);
        ConfirmButton.SetTooltip(StringTable.ConfirmButtonTooltip());
      } else {
        failed = true;
      }

      // The name, email and phone sliders share the values 25, 210 and 25 and step the second
      // value by 30: 185, 215, 245.
      NameLabel = panel.Widgets().AddSlider(StringTable.NameLabelId(), StringTable.LabelStyle(), StringTable.NameLabelText(), 25.0f, 185.0f, 210.0f, 25.0f);

      if(NameLabel != null) {
        NameLabel.SetFont(StringTable.DefaultFont());
        NameLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        NameLabel.SetScale(0.9f, 0.9f);
        NameLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
        NameLabel.SetTooltip(StringTable.NameLabelTooltip());
      } else {
        failed = true;
      }

      // Matches NameLabel's second value, 185, and starts at 240, the same first value as the
      // buttons in the later rows.
      NameInput = panel.Widgets().AddTextBox(StringTable.NameInputId(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.InputText(), 240.0f, 185.0f, 65.0f, 25.0f);

      if(NameInput != null) {
        NameInput.SetFont(StringTable.DefaultFont());
        NameInput.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        NameInput.SetScale(0.9f, 0.9f);
        NameInput.SetAlignment(TextBlock.HorizontalAlign.Center);
        NameInput.SetTooltip(StringTable.InputTooltip());
      } else {
        failed = true;
      }

      EmailLabel = panel.Widgets().AddSlider(StringTable.EmailLabelId(), StringTable.LabelStyle(), StringTable.EmailLabelText(), 25.0f, 215.0f, 210.0f, 25.0f);

      if(EmailLabel != null) {
        EmailLabel.SetFont(StringTable.DefaultFont());
        EmailLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        EmailLabel.SetScale(0.9f, 0.9f);
        EmailLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
        EmailLabel.SetTooltip(StringTable.EmailLabelTooltip());
      } else {
        failed = true;
      }

      PhoneLabel = panel.Widgets().AddSlider(StringTable.PhoneLabelId(), StringTable.LabelStyle(), StringTable.PhoneLabelText(), 25.0f, 245.0f, 210.0f, 25.0f);

      if(PhoneLabel != null) {
        PhoneLabel.SetFont(StringTable.DefaultFont());
        PhoneLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        PhoneLabel.SetScale(0.9f, 0.9f);
        PhoneLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
        PhoneLabel.SetTooltip(StringTable.PhoneLabelTooltip());
      } else {
        failed = true;
      }

      // One string serves as both identifier and text, as it does for AddressLabel and CityLabel;
      // its second value 0.0 is shared with CloseButton.
      CaptionLabel = panel.Widgets().AddSlider(StringTable.CaptionText(), StringTable.LabelStyle(), StringTable.CaptionText(), 318.45f, 0.0f, 91.51f, 25.0f);

      if(CaptionLabel != null) {
        CaptionLabel.SetFont(StringTable.DefaultFont());
        CaptionLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        CaptionLabel.SetScale(1.0f, 1.0f);
        CaptionLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      // Takes InputText as its text, like NameInput.
      CloseButton = panel.Widgets().AddTextBox(StringTable.CloseButtonId(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.InputText(), 412.41f, 0.0f, 40.99f, 25.0f);

      if(CloseButton != null) {
        CloseButton.SetFont(StringTable.DefaultFont());
        CloseButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        CloseButton.SetScale(1.0f, 1.0f);
        CloseButton.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      AddressLabel = panel.Widgets().AddSlider(StringTable.AddressText(), StringTable.LabelStyle(), StringTable.AddressText(), 25.0f, 280.0f, 210.0f, 25.0f);

      if(AddressLabel != null) {
        AddressLabel.SetFont(StringTable.DefaultFont());
        AddressLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        AddressLabel.SetScale(0.9f, 0.9f);
        AddressLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
        AddressLabel.SetTooltip(StringTable.AddressTooltip());
      } else {
        failed = true;
      }

      CityLabel = panel.Widgets().AddSlider(StringTable.CityText(), StringTable.LabelStyle(), StringTable.CityText(), 25.0f, 310.0f, 210.0f, 25.0f);

      if(CityLabel != null) {
        CityLabel.SetFont(StringTable.DefaultFont());
        CityLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        CityLabel.SetScale(0.9f, 0.9f);
        CityLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
        CityLabel.SetTooltip(StringTable.CityTooltip());
      } else {
        failed = true;
      }

      // ZipLabel and ClearButton share the second value 345, and NotesLabel and SaveButton share
      // 375, each slider with a text box at 240.
      ZipLabel = panel.Widgets().AddSlider(StringTable.ZipId(), StringTable.LabelStyle(), StringTable.ZipText(), 25.0f, 345.0f, 210.0f, 25.0f);

      if(ZipLabel != null) {
        ZipLabel.SetFont(StringTable.DefaultFont());
        ZipLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        ZipLabel.SetScale(0.9f, 0.9f);
        ZipLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
        ZipLabel.SetTooltip(StringTable.ZipTooltip());
      } else {
        failed = true;
      }

      ClearButton = panel.Widgets().AddTextBox(StringTable.ClearButtonId(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.ButtonText(), 240.0f, 345.0f, 65.0f, 25.0f);

      if(ClearButton != null) {
        ClearButton.SetFont(StringTable.DefaultFont());
        ClearButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        ClearButton.SetScale(0.9f, 0.9f);
        ClearButton.SetAlignment(TextBlock.HorizontalAlign.Center);
        ClearButton.SetTooltip(StringTable.ClearButtonTooltip());
      } else {
        failed = true;
      }

      // NotesId is passed as both the identifier and the text.
      NotesLabel = panel.Widgets().AddSlider(StringTable.NotesId(), StringTable.LabelStyle(), StringTable.NotesId(), 25.0f, 375.0f, 210.0f, 25.0f);

      if(NotesLabel != null) {
        NotesLabel.SetFont(StringTable.DefaultFont());
        NotesLabel.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        NotesLabel.SetScale(0.9f, 0.9f);
        NotesLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
        NotesLabel.SetTooltip(StringTable.NotesTooltip());
      } else {
        failed = true;
      }

      SaveButton = panel.Widgets().AddTextBox(StringTable.SaveButtonId(), Widget.CommandCode.One, StringTable.LabelStyle(), StringTable.ButtonText(), 240.0f, 375.0f, 65.0f, 25.0f);

      if(SaveButton != null) {
        SaveButton.SetFont(StringTable.DefaultFont());
        SaveButton.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        SaveButton.SetScale(0.9f, 0.9f);
        SaveButton.SetAlignment(TextBlock.HorizontalAlign.Center);
        SaveButton.SetTooltip(StringTable.SaveButtonTooltip());
      } else {
        failed = true;
      }

      // The info area is the largest box, with values 290 by 270, placed at 330, to the right of
      // the 240-wide button column.
      InfoPanelText = panel.Widgets().AddTextBox(StringTable.InfoPanelId(), Widget.CommandCode.Two, StringTable.InfoPanelStyle(), StringTable.Text29(), 330.0f, 105.0f, 290.0f, 270.0f);

      if(InfoPanelText != null) {
        InfoPanelText.SetFont(StringTable.DefaultFont());
        InfoPanelText.SetColour(1.0f, 1.0f, 1.0f, 0.7f);
        InfoPanelText.SetScale(1.0f, 1.0f);
        InfoPanelText.SetAlignment(TextBlock.HorizontalAlign.Center);
      } else {
        failed = true;
      }

      // A single failure makes the result false, yet the widgets that were created stay in their
      // fields.
      if(failed) {
        Log.LogError(StringTable.ControlsIncomplete());

        return false;
      }

      return true;
    }

    /// <summary>
    /// Drops every window, panel and widget reference but leaves Source and ScreenData untouched;
    /// the constructors call it before any binding.
    /// </summary>
    public override void A() {
      Window = null;
      Panel = null;
      TitleLabel = null;
      BackButton = null;
      SubtitleLabel = null;
      ConfirmButton = null;
      NameLabel = null;
      NameInput = null;
      EmailLabel = null;
      PhoneLabel = null;
      CaptionLabel = null;
      CloseButton = null;
      AddressLabel = null;
      CityLabel = null;
      ZipLabel = null;
      ClearButton = null;
      NotesLabel = null;
      SaveButton = null;
      InfoPanelText = null;
    }
  }
}
