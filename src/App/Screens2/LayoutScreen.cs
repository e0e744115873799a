/*
 * Builds one panel of widgets for a screen, arranged for one of five device layouts: desktop,
 * phone portrait, phone landscape, tablet portrait and tablet landscape. BuildLayout creates a
 * workspace through a view factory, reads the layout from the GUI manager and calls the matching
 * Build*Panel method. That method adds a panel with layout-specific page options, fills it through
 * the matching Populate* method and attaches it to this screen. Every Populate* method places
 * widgets through AddControl, which clears a flag shared by the calls of one population whenever a
 * widget cannot be added, and stores each widget in an Element field. ShowPanelForLayout refills a
 * given panel without creating or attaching one, and the parameterless A override nulls the root,
 * the panel and every Element field before the constructors bind the screen.
 */
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = Core.DeviceProfile;

namespace App.Screens2
{
 /// <summary>
 /// Keeps the built workspace, its panel and up to 86 widget references in public fields. Every
 /// build or population overwrites the fields it uses, so code holding a widget should read the
 /// field again after a rebuild rather than keep its own copy.
 /// </summary>
 public class LayoutScreen : ScreenBase
 {
  /// <summary>Текущая раскладка, для которой создавалась панель экрана</summary>
  public DeviceProfile CurrentLayout;
  /// <summary>
  /// Workspace made by the last BuildLayout call. Each call nulls it first and sets it only on
  /// success, so it stays null when that call returns early.
  /// </summary>
  public Workspace CurrentRoot;
  /// <summary>
  /// Panel added by the most recent Build*Panel call. It is nulled at the start of each of those
  /// methods and stays null when the workspace cannot add the panel; the Populate* methods never
  /// change it.
  /// </summary>
  public Panel CurrentPanel;

  /// <summary>
  /// Desktop fills Element01 to Element64. The phone layouts fill Element03, Element08, Element12
  /// to Element14, Element21 to Element32 and Element65 to Element86, and the tablet layouts fill
  /// the same set plus Element01. Each Populate* method nulls exactly the fields it refills and
  /// leaves the others as they were.
  /// </summary>
  public Widget Element01;
  public Widget Element02;
  public Widget Element03;
  public Widget Element04;
  public Widget Element05;
  public Widget Element06;
  public Widget Element07;
  public Widget Element08;
  public Widget Element09;
  public Widget Element10;
  public Widget Element11;
  public Widget Element12;
  public Widget Element13;
  public Widget Element14;
  public Widget Element15;
  public Widget Element16;
  public Widget Element17;
  public Widget Element18;
  public Widget Element19;
  public Widget Element20;
  public Widget Element21;
  public Widget Element22;
  public Widget Element23;
  public Widget Element24;
  public Widget Element25;
  public Widget Element26;
  public Widget Element27;
  public Widget Element28;
  public Widget Element29;
  public Widget Element30;
  public Widget Element31;
  public Widget Element32;
  /// <summary>
  /// Element33 to Element64 are set only by the desktop layout. Element33 to Element52 extend the
  /// row of 32 small widgets that starts at Element21, and Element53 to Element64 form a second row
  /// of 12 below it.
  /// </summary>
  public Widget Element33;
  public Widget Element34;
  public Widget Element35;
  public Widget Element36;
  public Widget Element37;
  public Widget Element38;
  public Widget Element39;
  public Widget Element40;
  public Widget Element41;
  public Widget Element42;
  public Widget Element43;
  public Widget Element44;
  public Widget Element45;
  public Widget Element46;
  public Widget Element47;
  public Widget Element48;
  public Widget Element49;
  public Widget Element50;
  public Widget Element51;
  public Widget Element52;
  public Widget Element53;
  public Widget Element54;
  public Widget Element55;
  public Widget Element56;
  public Widget Element57;
  public Widget Element58;
  public Widget Element59;
  public Widget Element60;
  public Widget Element61;
  public Widget Element62;
  public Widget Element63;
  public Widget Element64;
  /// <summary>
  /// Element65 to Element86 are never set by the desktop layout. Element65's rectangle encloses the
  /// rows of Element21 to Element32, and Element67 to Element86 make up a grid of 20 widgets of
  /// equal size inside Element08.
  /// </summary>
  public Widget Element65;
  public Widget Element66;
  public Widget Element67;
  public Widget Element68;
  public Widget Element69;
  public Widget Element70;
  public Widget Element71;
  public Widget Element72;
  public Widget Element73;
  public Widget Element74;
  public Widget Element75;
  public Widget Element76;
  public Widget Element77;
  public Widget Element78;
  public Widget Element79;
  public Widget Element80;
  public Widget Element81;
  public Widget Element82;
  public Widget Element83;
  public Widget Element84;
  public Widget Element85;
  public Widget Element86;


  /// <summary>
  /// A() runs first so a new screen starts with every widget, the root and the panel null. Bind
  /// then runs only when a context is given. CurrentLayout is refreshed from Manager whenever
  /// Manager ends up non-null, whether Bind set it or it was already set.
  /// </summary>
  public LayoutScreen(GuiManager guiManager, ScreenContext context)
      : base(guiManager, context)
  {
   CurrentLayout = null;
   A();

   // A null context is accepted here, unlike in Bind, which asserts one. The screen then stays
   // unbound until Bind or Attach is called.
   if (context != null)
   {
    Bind(context);
   }

   // Only a non-null manager updates CurrentLayout; otherwise it keeps the null set above.
   if (Manager != null)
   {
    CurrentLayout = Manager.Profile;
   }
  }


  /// <summary>
  /// Runs the same steps as the constructor above, built on the base constructor that takes only a
  /// context.
  /// </summary>
  public LayoutScreen(ScreenContext context)
      : base(context)
  {
   CurrentLayout = null;
   A();

   if (context != null)
   {
    Bind(context);
   }

   if (Manager != null)
   {
    CurrentLayout = Manager.Profile;
   }
  }


  /// <summary>
  /// Binds the screen to a context in three steps: the base binding, then Manager taken from the
  /// context, then CurrentLayout read from that manager's profile. The assert covers both the
  /// context and its manager, because Manager.Profile is read right after and a null manager would
  /// throw there.
  /// </summary>
  public void Bind(ScreenContext context)
  {
   Log.Assert(context != null && context.GetManager() != null, StringTable.Text29());
   base.Bind(context);

   // Manager is read from the context after base.Bind, so this screen's Manager is the one the
   // context reports whatever the base binding stored.
   Manager = context.GetManager();
   CurrentLayout = Manager.Profile;
  }


  /// <summary>
  /// Binds to the context, then registers this screen with it for inputEvent and passes back the
  /// registration result. Because binding comes first, Manager and CurrentLayout are already set
  /// when the context receives the screen.
  /// </summary>
  public bool Attach(ScreenContext context, InputEvent inputEvent)
  {
   Log.Assert(context != null, StringTable.Text29());

   Bind(context);
   // Registration runs only after Bind has returned, so a throwing Bind also prevents
   // registration.
   return context.Register(inputEvent, this);
  }


  /// <summary>
  /// Empty override: the base hook that takes a state object does nothing on this screen.
  /// </summary>
  public override void A(object state)
  {
  }


  /// <summary>
  /// Empty override with no parameters; calls to it have no effect here.
  /// </summary>
  public override void a()
  {
  }


  /// <summary>
  /// Empty override: any message passed in is ignored.
  /// </summary>
  public override void A(Message message)
  {
  }


  /// <summary>
  /// Returns false for every widget and request without reading either argument.
  /// </summary>
  public override bool A(Widget control, Widget.PendingRequest request)
  {
   return false;
  }


  /// <summary>
  /// Builds the screen through BuildLayout using the manager's own view factory and reports whether
  /// a workspace came back. True means only that the workspace exists. Panel or widget failures
  /// inside the build are logged but do not change the result.
  /// </summary>
  public override bool A(GuiManager guiManager)
  {
   // A null manager is rejected here as well as in BuildLayout, so it never reaches GetViewFactory
   // and throws.
   if (guiManager == null)
   {
    Log.Error(StringTable.ErrorNullGuiManager());
    return false;
   }
   // Passing the manager's factory means BuildLayout's own fallback lookup finds the same factory
   // if this one is null.
   if (BuildLayout(guiManager, guiManager.GetViewFactory()) == null)
   {
    return false;
   }
   return true;
  }


  /// <summary>
  /// Creates a workspace and one panel in it for the manager's current layout. A non-null
  /// viewFactory is used as given; otherwise the manager supplies one, and a missing factory ends
  /// the build with null. The chosen Build*Panel adds, fills and attaches the panel. Its return
  /// value is not kept, so the workspace is returned even when the panel could not be added.
  /// </summary>
  public Workspace BuildLayout(GuiManager guiManager, ViewFactory viewFactory)
  {
   // Cleared first so that every early return below leaves no workspace from an earlier build in
   // the field.
   CurrentRoot = null;
   if (guiManager == null)
   {
    Log.Error(StringTable.ErrorNullGuiManager());
    return null;
   }

   // Only the fallback factory from the manager is null-checked; a caller's factory is already
   // known to be non-null.
   ViewFactory factory;
   if (viewFactory != null)
   {
    factory = viewFactory;
   }
   else
   {
    factory = guiManager.GetViewFactory();
    if (factory == null)
    {
     Log.Error(StringTable.ErrorNullViewFactory());
     return null;
    }
   }

   // The workspace is named from the string table. A null result is logged and returned as null,
   // and CurrentRoot stays null.
   Workspace workspace = factory.CreateWorkspace(StringTable.WorkspaceName());
   if (workspace == null)
   {
    Log.Error(StringTable.ErrorWorkspaceFailed());
    return null;
   }

   bool loaded = false;
   // The workspace takes the manager's layout before dispatch. Each Build*Panel also sets its own
   // layout on the workspace, so a builder called directly still leaves the workspace matching its
   // panel.
   workspace.SetLayout(guiManager.GetLayout());

   // The five checks are separate ifs, and each one calls GetLayout() again. For a layout that
   // does not change during the build only one of them matches, and loaded records that a builder
   // ran.
   if (guiManager.GetLayout() == DeviceProfile.Layout.Desktop)
   {
    BuildDesktopPanel(workspace);
    loaded = true;
   }
   // For PhonePortrait this branch builds the phone-portrait panel, whose page options differ from
   // the desktop ones only in BIY 50, BIZ 430 and Bic.
   if (guiManager.GetLayout() == DeviceProfile.Layout.PhonePortrait)
   {
    BuildPhonePortraitPanel(workspace);
    loaded = true;
   }
   if (guiManager.GetLayout() == DeviceProfile.Layout.PhoneLandscape)
   {
    BuildPhoneLandscapePanel(workspace);
    loaded = true;
   }
   if (guiManager.GetLayout() == DeviceProfile.Layout.TabletPortrait)
   {
    BuildTabletPortraitPanel(workspace);
    loaded = true;
   }
   if (guiManager.GetLayout() == DeviceProfile.Layout.TabletLandscape)
   {
    BuildTabletLandscapePanel(workspace);
    loaded = true;
   }

   if (!loaded && guiManager.GetLayout() == DeviceProfile.Layout.TabletPortrait)
   {
    BuildPhonePortraitPanel(workspace);
    loaded = true;
   }
   if (!loaded && guiManager.GetLayout() == DeviceProfile.Layout.TabletLandscape)
   {
    BuildPhoneLandscapePanel(workspace);
    loaded = true;
   }
   // Any layout value that none of the checks above matched gets the desktop panel, so a workspace
   // is never returned without a builder having run.
   if (!loaded)
   {
    BuildDesktopPanel(workspace);
    loaded = true;
   }

   // Set only here, at the end of a build that got this far, so CurrentRoot and the returned
   // workspace are the same object.
   CurrentRoot = workspace;
   return workspace;
  }


  /// <summary>
  /// Разруливает какой именно тип раскладки установить.
  /// </summary>
  public bool ShowPanelForLayout(DeviceProfile.Layout layout, Panel panel)
  {
   // A null panel is the only case in which this method returns false.
   if (panel == null)
   {
    Log.Report(null);
    return false;
   }

   // Unlike BuildLayout, this neither creates nor attaches a panel. It only adds the layout's
   // widgets to the given panel and reassigns the Element fields. The Populate* results are not
   // checked, so loaded becomes true after any match even if some widgets failed to add.
   bool loaded = false;

   // The layout comes from the argument, not from the manager, so a panel can be refilled for a
   // layout other than the one the workspace was built for.
   if (layout == DeviceProfile.Layout.Desktop)
   {
    PopulateDesktopControls(panel);
    loaded = true;
   }
   if (layout == DeviceProfile.Layout.PhonePortrait)
   {
    PopulatePhonePortraitControls(panel);
    loaded = true;
   }
   if (layout == DeviceProfile.Layout.PhoneLandscape)
   {
    PopulatePhoneLandscapeControls(panel);
    loaded = true;
   }
   if (layout == DeviceProfile.Layout.TabletPortrait)
   {
    PopulateTabletPortraitControls(panel);
    loaded = true;
   }
   if (layout == DeviceProfile.Layout.TabletLandscape)
   {
    PopulateTabletLandscapeControls(panel);
    loaded = true;
   }

   if (!loaded && layout == DeviceProfile.Layout.TabletPortrait)
   {
    PopulatePhonePortraitControls(panel);
    loaded = true;
   }
   if (!loaded && layout == DeviceProfile.Layout.TabletLandscape)
   {
    PopulatePhoneLandscapeControls(panel);
    loaded = true;
   }
   // Layout values outside the five handled ones fall back to the desktop controls. This keeps the
   // result true for every non-null panel.
   if (!loaded)
   {
    PopulateDesktopControls(panel);
    loaded = true;
   }
   return loaded;
  }


  /// <summary>
  /// Adds one widget to the panel's control collection at (x, y) with the given size, then applies
  /// the shared look: the default font, a white tint with the given alpha, the x/y scale and the
  /// alignment, which is centred unless told otherwise. When Add returns null, complete is cleared
  /// and null is returned. complete is never set back to true, so one failed widget marks the whole
  /// population incomplete while later widgets are still added.
  /// </summary>
  private Widget AddControl(Panel panel, string name, Widget.CommandCode code, string style, string tag,
      float x, float y, float width, float height, float alpha, float scaleX, float scaleY, ref bool complete,
      bool focusable = false, string caption = null, TextBlock.HorizontalAlign align = TextBlock.HorizontalAlign.Center)
  {
   // Name, command code, style and tag go straight to Add; this method applies no defaults to
   // them.
   Widget control = panel.GetControls().Add(name, code, style, tag, x, y, width, height);
   if (control == null)
   {
    complete = false;
    return null;
   }
   // Focus is only ever switched on here. A false flag leaves whatever focusability Add gave the
   // widget.
   if (focusable)
   {
    control.SetFocusable(true);
   }
   control.SetFont(StringTable.FontDefault());
   // Red, green and blue are fixed at 1, so only alpha varies between widgets, for example 0.7 for
   // most desktop widgets and 0.8 for Element04.
   control.SetColour(1f, 1f, 1f, alpha);
   control.SetScale(scaleX, scaleY);
   control.SetAlign(align);
   // The caption is optional; null leaves the widget with whatever text Add gave it.
   if (caption != null)
   {
    control.SetText(caption);
   }
   return control;
  }


  /// <summary>
  /// Создаёт панель для раскладки на Desktop
  /// </summary>
  public Panel BuildDesktopPanel(Workspace workspace)
  {
   // Cleared before AddPanel so that a failed add leaves CurrentPanel null rather than pointing at
   // a panel from an earlier build.
   CurrentPanel = null;
   // BIx is 0 and BIy is 640 in all five builders, and BIY plus BIZ is always 480: here 30 + 450,
   // for phone portrait 50 + 430, phone landscape 55 + 425, tablet portrait 35 + 445 and tablet
   // landscape 40 + 440. Desktop and both tablet layouts pass StyleText for Bic; the phone layouts
   // pass StyleDefault.
   Panel.PageOptions options = new Panel.PageOptions()
   {
    BIX = Panel.PageKind.Standard,
    BIx = 0f,
    BIY = 30f,
    BIy = 640f,
    BIZ = 450f,
    BIz = Panel.PageMode.Normal,
    BiA = true,
    Bia = false,
    BiB = true,
    BiC = StringTable.StyleDefault(),
    BiF = StringTable.StyleDefault(),
    BiG = null,
    Bic = StringTable.StyleText(),
    BiD = StringTable.FontDefault(),
    Bib = StringTable.Text373(),
    Bie = StringTable.PageFrameStyle(),
    Bif = null,
    Big = StringTable.PageGroup(),
    BiH = StringTable.PageSkin(),
    Bih = null
   };
   // The workspace is switched to desktop here even if BuildLayout set another value, so the
   // workspace layout always matches the panel built below.
   workspace.SetLayout(DeviceProfile.Layout.Desktop);
   CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
   // A failed add is logged and returns null before anything is populated or attached.
   if (CurrentPanel == null)
   {
    Log.Error(StringTable.ErrorPanelFailed());
    return null;
   }
   // Panel look shared by all five builders: white at alpha 0.8, scale 1 by 1, centred and placed
   // at the origin.
   CurrentPanel.SetColour(1f, 1f, 1f, 0.8f);
   CurrentPanel.SetScale(1f, 1f);
   CurrentPanel.SetAlign(TextBlock.HorizontalAlign.Center);
   CurrentPanel.SetPosition(0f, 0f);

   // A failed population is only logged. The partly filled panel is still attached and returned,
   // and the Element fields of widgets that failed stay null.
   if (!PopulateDesktopControls(CurrentPanel)) { Log.Error(StringTable.ErrorPopulateFailed()); }
   // Attaching comes after population, so the screen receives a panel that already holds its
   // widgets.
   CurrentPanel.AttachTo(this);
   return CurrentPanel;
  }


  /// <summary>
  /// Places the 64 desktop widgets, Element01 to Element64, on the panel and stores them. It nulls
  /// exactly those fields before checking the panel, so a null panel still leaves them cleared;
  /// Element65 to Element86 are not touched. It returns false for a null panel or when any widget
  /// could not be added.
  /// </summary>
  public bool PopulateDesktopControls(Panel panel)
  {
   Element01 = null;
   Element02 = null;
   Element03 = null;
   Element04 = null;
   Element05 = null;
   Element06 = null;
   Element07 = null;
   Element08 = null;
   Element09 = null;
   Element10 = null;
   Element11 = null;
   Element12 = null;
   Element13 = null;
   Element14 = null;
   Element15 = null;
   Element16 = null;
   Element17 = null;
   Element18 = null;
   Element19 = null;
   Element20 = null;
   Element21 = null;
   Element22 = null;
   Element23 = null;
   Element24 = null;
   Element25 = null;
   Element26 = null;
   Element27 = null;
   Element28 = null;
   Element29 = null;
   Element30 = null;
   Element31 = null;
   Element32 = null;
   Element33 = null;
   Element34 = null;
   Element35 = null;
   Element36 = null;
   Element37 = null;
   Element38 = null;
   Element39 = null;
   Element40 = null;
   Element41 = null;
   Element42 = null;
   Element43 = null;
   Element44 = null;
   Element45 = null;
   Element46 = null;
   Element47 = null;
   Element48 = null;
   Element49 = null;
   Element50 = null;
   Element51 = null;
   Element52 = null;
   Element53 = null;
   Element54 = null;
   Element55 = null;
   Element56 = null;
   Element57 = null;
   Element58 = null;
   Element59 = null;
   Element60 = null;
   Element61 = null;
   Element62 = null;
   Element63 = null;
   Element64 = null;

   if (panel == null)
   {
    Log.Error(StringTable.ErrorNullPanel());
    return false;
   }

   // This flag is shared by every AddControl call below through ref and starts true, so any single
   // failure turns it false.
   bool complete = true;

   // Element01 is a 465 by 350 frame at (88, 10). The title strip Element02 (99, 20, 443 wide) and
   // the large Element03 (99, 55, 181 by 230) sit inside it. Most widgets here use alpha 0.7 and
   // scale 1.1 by 1.2; those at alpha 0.8 use scale 1, except Element53 to Element64 at 1.3.
   Element01 = AddControl(panel, StringTable.Element01Name(), Widget.CommandCode.Two, StringTable.StyleFrame(), StringTable.Text29(), 88f, 10f, 465f, 350f, 0.7f, 1.1f, 1.2f, ref complete);
   Element02 = AddControl(panel, StringTable.Element02Name(), Widget.CommandCode.Nine, StringTable.StyleDefault(), StringTable.Text29(), 99f, 20f, 443f, 27f, 0.7f, 1.1f, 1.2f, ref complete);
   Element03 = AddControl(panel, StringTable.Element03Name(), Widget.CommandCode.Ten, StringTable.StyleDefault(), StringTable.ButtonTag(), 99f, 55f, 181f, 230f, 0.7f, 1.1f, 1.2f, ref complete);
   // Element04 sits under Element03, whose bottom edge is at 55 + 230 = 285, at y 295, and shares
   // that row with Element11 at x 225.
   Element04 = AddControl(panel, StringTable.Element04Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element04Tag(), 100f, 295f, 80f, 22f, 0.8f, 1f, 1f, ref complete, caption: StringTable.Element04Caption());
   // Element05 to Element07 form a row at y 55 to the right of Element03, which ends at x 99 + 181
   // = 280. They start at x 287, 435 and 504 with widths 129, 60 and 37; Element07 alone is drawn
   // at scale 0.9.
   Element05 = AddControl(panel, StringTable.Element05Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element05Tag(), 287f, 55f, 129f, 22f, 0.7f, 1.1f, 1.2f, ref complete, caption: StringTable.Element05Caption());
   Element06 = AddControl(panel, StringTable.Element06Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element06Name(), 435f, 55f, 60f, 22f, 0.7f, 1.1f, 1.2f, ref complete, caption: StringTable.Element06Caption());
   Element07 = AddControl(panel, StringTable.Element07Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element07Name(), 504f, 55f, 37f, 22f, 0.7f, 0.9f, 0.9f, ref complete, caption: StringTable.Element07Caption());
   // Element08 (257 by 175 at (285, 80)) spans x 285 to 542 and y 80 to 255. Element09 and
   // Element10 fall inside it, both at x 292.66 and stacked at y 199 and 227.
   Element08 = AddControl(panel, StringTable.Element08Name(), Widget.CommandCode.Two, StringTable.StylePanel(), StringTable.Text29(), 285f, 80f, 257f, 175f, 0.7f, 1.1f, 1.2f, ref complete);
   Element09 = AddControl(panel, StringTable.Text191(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text191(), 292.66f, 199f, 63f, 22f, 0.7f, 1.1f, 1.2f, ref complete, caption: StringTable.Element09Caption());
   Element10 = AddControl(panel, StringTable.Element10Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element10Name(), 292.66f, 227f, 63f, 22f, 0.7f, 1.1f, 1.2f, ref complete, caption: StringTable.Element10Caption());
   Element11 = AddControl(panel, StringTable.Element11Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element11Name(), 225f, 295f, 55f, 22f, 0.8f, 1f, 1f, ref complete, caption: StringTable.Element11Caption());
   // Element12, Element13 and Element14 share y 264 and height 21: a right-aligned text 155 wide
   // at x 290, then Element13 at x 450 and a 20-wide Element14 at x 527.06.
   Element12 = AddControl(panel, StringTable.Element12Name(), Widget.CommandCode.Two, StringTable.StyleText(), StringTable.Element12Tag(), 290f, 264f, 155f, 21f, 0.8f, 1f, 1f, ref complete, caption: StringTable.Element12Caption(), align: TextBlock.HorizontalAlign.Right);
   Element13 = AddControl(panel, StringTable.Element13Name(), Widget.CommandCode.Nine, StringTable.StyleDefault(), StringTable.ButtonTag(), 450f, 264f, 70f, 21f, 0.8f, 1f, 1f, ref complete);
   Element14 = AddControl(panel, StringTable.Element14Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text20(), 527.06f, 264f, 20f, 21f, 0.8f, 1f, 1f, ref complete);
   // The same pattern one row lower at y 330: a right-aligned Element15, a 255-wide Element16 and
   // a 20-wide Element17.
   Element15 = AddControl(panel, StringTable.Element15Name(), Widget.CommandCode.Two, StringTable.StyleText(), StringTable.Element15Tag(), 90f, 330f, 175f, 21f, 0.7f, 1.1f, 1.2f, ref complete, caption: StringTable.Element15Caption(), align: TextBlock.HorizontalAlign.Right);
   Element16 = AddControl(panel, StringTable.Element16Name(), Widget.CommandCode.Nine, StringTable.StyleDefault(), StringTable.Text29(), 265f, 330f, 255f, 21f, 0.7f, 1.1f, 1.2f, ref complete);
   Element17 = AddControl(panel, StringTable.Element17Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text20(), 527.35f, 330f, 20f, 21f, 0.7f, 1.1f, 1.2f, ref complete);
   // Element18 is a small frame near the left edge at (15.2, 355), 39.78 by 45.4.
   Element18 = AddControl(panel, StringTable.Element18Name(), Widget.CommandCode.Two, StringTable.StyleFrame(), StringTable.Text29(), 15.2f, 355f, 39.78f, 45.4f, 0.7f, 1.1f, 1.2f, ref complete);
   // Element19 and Element20 are the only desktop widgets made focusable.
   Element19 = AddControl(panel, StringTable.Element19Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element19Tag(), 95f, 375f, 75f, 20f, 0.8f, 1f, 1f, ref complete, focusable: true, caption: StringTable.Element19Caption());
   Element20 = AddControl(panel, StringTable.Element20Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 62.92f, 375f, 20.5f, 20f, 0.7f, 1.1f, 1.2f, ref complete, focusable: true);

   // Element21 to Element52 are 32 widgets of 15 by 17 in one row at y 405. They start at x 23.87
   // and step about 18.62, for example 23.87 + 18.62 = 42.49, written 42.5. The last one,
   // Element52, sits at 601.13, 31 steps on.
   Element21 = AddControl(panel, StringTable.Element21Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 23.87f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element22 = AddControl(panel, StringTable.Element22Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 42.5f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element23 = AddControl(panel, StringTable.Element23Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 61.12f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element24 = AddControl(panel, StringTable.Element24Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 79.74f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element25 = AddControl(panel, StringTable.Element25Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 98.36f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element26 = AddControl(panel, StringTable.Element26Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 116.98f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element27 = AddControl(panel, StringTable.Element27Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 135.6f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element28 = AddControl(panel, StringTable.Element28Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 154.22f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element29 = AddControl(panel, StringTable.Element29Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 172.84f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element30 = AddControl(panel, StringTable.Element30Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 191.46f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element31 = AddControl(panel, StringTable.Element31Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 210.08f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element32 = AddControl(panel, StringTable.Element32Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 228.71f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element33 = AddControl(panel, StringTable.Element33Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 247.33f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element34 = AddControl(panel, StringTable.Element34Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 265.95f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element35 = AddControl(panel, StringTable.Element35Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 284.57f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element36 = AddControl(panel, StringTable.Element36Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 303.19f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element37 = AddControl(panel, StringTable.Element37Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 321.81f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element38 = AddControl(panel, StringTable.Element38Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 340.43f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element39 = AddControl(panel, StringTable.Element39Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 359.05f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element40 = AddControl(panel, StringTable.Element40Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 377.67f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element41 = AddControl(panel, StringTable.Element41Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 396.29f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element42 = AddControl(panel, StringTable.Element42Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 414.92f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element43 = AddControl(panel, StringTable.Element43Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 433.54f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element44 = AddControl(panel, StringTable.Element44Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 452.16f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element45 = AddControl(panel, StringTable.Element45Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 470.78f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element46 = AddControl(panel, StringTable.Element46Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 489.4f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element47 = AddControl(panel, StringTable.Element47Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 508.02f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element48 = AddControl(panel, StringTable.Element48Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 526.64f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element49 = AddControl(panel, StringTable.Element49Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 545.26f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element50 = AddControl(panel, StringTable.Element50Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 563.88f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element51 = AddControl(panel, StringTable.Element51Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 582.5f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);
   Element52 = AddControl(panel, StringTable.Element52Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text29(), 601.13f, 405f, 15f, 17f, 0.7f, 1.1f, 1.2f, ref complete);

   // Element53 to Element64 are 12 widgets of 14 by 16 at y 420, from x 208.78 with a step of
   // about 29.78 (238.56 − 208.78 = 29.78). They are drawn at alpha 0.8 and scale 1.3 in both
   // directions.
   Element53 = AddControl(panel, StringTable.Element53Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 208.78f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element54 = AddControl(panel, StringTable.Element54Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 238.56f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element55 = AddControl(panel, StringTable.Element55Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 268.33f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element56 = AddControl(panel, StringTable.Element56Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 298.11f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element57 = AddControl(panel, StringTable.Element57Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 327.89f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element58 = AddControl(panel, StringTable.Element58Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 357.67f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element59 = AddControl(panel, StringTable.Element59Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 387.44f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element60 = AddControl(panel, StringTable.Element60Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 417.22f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element61 = AddControl(panel, StringTable.Element61Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 447f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element62 = AddControl(panel, StringTable.Element62Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 476.77f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element63 = AddControl(panel, StringTable.Element63Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 506.55f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);
   Element64 = AddControl(panel, StringTable.Element64Name(), Widget.CommandCode.One, StringTable.FontDefault(), StringTable.Text3(), 536.33f, 420f, 14f, 16f, 0.8f, 1.3f, 1.3f, ref complete);

   // One check after all the adds: complete is false if any AddControl returned null, even though
   // the widgets after the failed one were still placed.
   if (!complete)
   {
    Log.Error(StringTable.ErrorControlsFailed());
    return false;
   }
   return true;
  }


  /// <summary>
  /// Создаёт панель для раскладки на телефонах в портретном режиме
  /// </summary>
  public Panel BuildPhonePortraitPanel(Workspace workspace)
  {
   // Built the same way as BuildDesktopPanel, but with the phone-portrait page options and
   // population. Nulling CurrentPanel first again keeps a failed add from leaving an older panel
   // in the field.
   CurrentPanel = null;
   // Differs from the desktop options in BIY 50 and BIZ 430, still summing to 480, and in passing
   // StyleDefault rather than StyleText for Bic.
   Panel.PageOptions options = new Panel.PageOptions()
   {
    BIX = Panel.PageKind.Standard,
    BIx = 0f,
    BIY = 50f,
    BIy = 640f,
    BIZ = 430f,
    BIz = Panel.PageMode.Normal,
    BiA = true,
    Bia = false,
    BiB = true,
    BiC = StringTable.StyleDefault(),
    BiF = StringTable.StyleDefault(),
    BiG = null,
    Bic = StringTable.StyleDefault(),
    BiD = StringTable.FontDefault(),
    Bib = StringTable.Text373(),
    Bie = StringTable.PageFrameStyle(),
    Bif = null,
    Big = StringTable.PageGroup(),
    BiH = StringTable.PageSkin(),
    Bih = null
   };
   // Switches the workspace to phone portrait before the panel is added, so the workspace and the
   // panel agree even when this builder is called directly.
   workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
   CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
   if (CurrentPanel == null)
   {
    Log.Error(StringTable.ErrorPanelFailed());
    return null;
   }
   CurrentPanel.SetColour(1f, 1f, 1f, 0.8f);
   CurrentPanel.SetScale(1f, 1f);
   CurrentPanel.SetAlign(TextBlock.HorizontalAlign.Center);
   CurrentPanel.SetPosition(0f, 0f);

   // As on desktop, a failed population is only logged, and the panel is attached and returned
   // anyway.
   if (!PopulatePhonePortraitControls(CurrentPanel)) { Log.Error(StringTable.ErrorPopulateFailed()); }
   CurrentPanel.AttachTo(this);
   return CurrentPanel;
  }


  /// <summary>
  /// Places 39 widgets: Element03, Element08, Element12 to Element14, Element21 to Element32 and
  /// Element65 to Element86. It nulls exactly those fields first; Element01, Element02 and the
  /// other fields this layout does not use keep whatever they held. It returns false for a null
  /// panel or any failed add.
  /// </summary>
  public bool PopulatePhonePortraitControls(Panel panel)
  {
   Element03 = null;
   Element08 = null;
   Element65 = null;
   Element21 = null;
   Element22 = null;
   Element23 = null;
   Element24 = null;
   Element25 = null;
   Element26 = null;
   Element27 = null;
   Element28 = null;
   Element29 = null;
   Element30 = null;
   Element31 = null;
   Element32 = null;
   Element66 = null;
   Element13 = null;
   Element12 = null;
   Element14 = null;
   Element67 = null;
   Element68 = null;
   Element69 = null;
   Element70 = null;
   Element71 = null;
   Element72 = null;
   Element73 = null;
   Element74 = null;
   Element75 = null;
   Element76 = null;
   Element77 = null;
   Element78 = null;
   Element79 = null;
   Element80 = null;
   Element81 = null;
   Element82 = null;
   Element83 = null;
   Element84 = null;
   Element85 = null;
   Element86 = null;

   if (panel == null)
   {
    Log.Error(StringTable.ErrorNullPanel());
    return false;
   }

   bool complete = true;

   // Two large blocks sit side by side at the top: Element03 (295 by 205 at x 30) and Element08
   // (285 by 206 at x 345). Element65 (610 by 110 at y 315) lies below them. Everything here uses
   // alpha 0.8 and scale 1 except Element66.
   Element03 = AddControl(panel, StringTable.Element03Name(), Widget.CommandCode.Ten, StringTable.StyleDefault(), StringTable.ButtonTag(), 30f, 19f, 295f, 205f, 0.8f, 1f, 1f, ref complete);
   Element08 = AddControl(panel, StringTable.Element08Name(), Widget.CommandCode.Two, StringTable.StylePanel(), StringTable.Text29(), 345f, 17f, 285f, 206f, 0.8f, 1f, 1f, ref complete);
   Element65 = AddControl(panel, StringTable.Element65Name(), Widget.CommandCode.Two, StringTable.StylePanel(), StringTable.Text29(), 15f, 315f, 610f, 110f, 0.8f, 1f, 1f, ref complete);

   // Element21 to Element26 sit at y 325, every 74 units from x 30 (30, 104, ... 400). Element27
   // to Element32 sit at y 375 at x 30, 105, 180, 250, 325 and 400. Both rows of 50 by 40 fit
   // inside Element65, whose bottom edge is 315 + 110 = 425 against 375 + 40 = 415.
   Element21 = AddControl(panel, StringTable.Element21Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 30f, 325f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element22 = AddControl(panel, StringTable.Element22Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 104f, 325f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element23 = AddControl(panel, StringTable.Element23Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 178f, 325f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element24 = AddControl(panel, StringTable.Element24Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 252f, 325f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element25 = AddControl(panel, StringTable.Element25Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 326f, 325f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element26 = AddControl(panel, StringTable.Element26Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 400f, 325f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element27 = AddControl(panel, StringTable.Element27Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 30f, 375f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element28 = AddControl(panel, StringTable.Element28Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 105f, 375f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element29 = AddControl(panel, StringTable.Element29Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 180f, 375f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element30 = AddControl(panel, StringTable.Element30Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 250f, 375f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element31 = AddControl(panel, StringTable.Element31Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 325f, 375f, 50f, 40f, 0.8f, 1f, 1f, ref complete);
   Element32 = AddControl(panel, StringTable.Element32Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 400f, 375f, 50f, 40f, 0.8f, 1f, 1f, ref complete);

   // Element66 (140 by 45 at x 475) fills the space to the right of both rows and is the only
   // widget in this layout drawn at alpha 0.7 and scale 0.75 by 0.9.
   Element66 = AddControl(panel, StringTable.Element66Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element66Tag(), 475f, 348f, 140f, 45f, 0.7f, 0.75f, 0.9f, ref complete, focusable: true, caption: StringTable.Element66Caption());
   // Element13 and Element14 share y 262 and height 45. Element12's text sits just above them at y
   // 238, 20 high, using the compact tag and caption instead of the desktop ones.
   Element13 = AddControl(panel, StringTable.Element13Name(), Widget.CommandCode.Nine, StringTable.StyleDefault(), StringTable.ButtonTag(), 170f, 262f, 300f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element12 = AddControl(panel, StringTable.Element12Name(), Widget.CommandCode.Two, StringTable.StyleText(), StringTable.Element12CompactTag(), 80f, 238f, 480f, 20f, 0.8f, 1f, 1f, ref complete, caption: StringTable.Element12CompactCaption());
   Element14 = AddControl(panel, StringTable.Element14Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text20(), 485f, 262f, 50f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);

   // Element67 to Element86 form a 5 by 4 grid of focusable 48 by 45 widgets inside Element08.
   // Columns start at 353.79 and step 55; rows are at 23, 73, 123 and 173, a step of 50. The last
   // row uses the whole numbers 354 to 574. The last cell ends at 573.79 + 48 = 621.79, inside
   // Element08's right edge at 630.
   Element67 = AddControl(panel, StringTable.Element67Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 353.79f, 23f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element68 = AddControl(panel, StringTable.Element68Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 408.79f, 23f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element69 = AddControl(panel, StringTable.Element69Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 463.79f, 23f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element70 = AddControl(panel, StringTable.Element70Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 518.79f, 23f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element71 = AddControl(panel, StringTable.Element71Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 573.79f, 23f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element72 = AddControl(panel, StringTable.Element72Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 353.79f, 73f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element73 = AddControl(panel, StringTable.Element73Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 408.79f, 73f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element74 = AddControl(panel, StringTable.Element74Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 463.79f, 73f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element75 = AddControl(panel, StringTable.Element75Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 518.79f, 73f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element76 = AddControl(panel, StringTable.Element76Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 573.79f, 73f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element77 = AddControl(panel, StringTable.Element77Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 353.79f, 123f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element78 = AddControl(panel, StringTable.Element78Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 408.79f, 123f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element79 = AddControl(panel, StringTable.Element79Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 463.79f, 123f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element80 = AddControl(panel, StringTable.Element80Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 518.79f, 123f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element81 = AddControl(panel, StringTable.Element81Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 573.79f, 123f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element82 = AddControl(panel, StringTable.Element82Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 354f, 173f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element83 = AddControl(panel, StringTable.Element83Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 409f, 173f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element84 = AddControl(panel, StringTable.Element84Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 464f, 173f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element85 = AddControl(panel, StringTable.Element85Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 519f, 173f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element86 = AddControl(panel, StringTable.Element86Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 574f, 173f, 48f, 45f, 0.8f, 1f, 1f, ref complete, focusable: true);

   // Same single check as the other layouts: any null from AddControl makes the whole population
   // report false.
   if (!complete)
   {
    Log.Error(StringTable.ErrorControlsFailed());
    return false;
   }
   return true;
  }


  /// <summary>
  /// Создаёт панель для раскладки на телефонах в альбомном режиме
  /// </summary>
  public Panel BuildPhoneLandscapePanel(Workspace workspace)
  {
   // Same construction as the other builders, with the phone-landscape page options and
   // population.
   CurrentPanel = null;
   // Differs from the desktop options in BIY 55 and BIZ 425, which sum to 480, and in passing
   // StyleDefault for Bic.
   Panel.PageOptions options = new Panel.PageOptions()
   {
    BIX = Panel.PageKind.Standard,
    BIx = 0f,
    BIY = 55f,
    BIy = 640f,
    BIZ = 425f,
    BIz = Panel.PageMode.Normal,
    BiA = true,
    Bia = false,
    BiB = true,
    BiC = StringTable.StyleDefault(),
    BiF = StringTable.StyleDefault(),
    BiG = null,
    Bic = StringTable.StyleDefault(),
    BiD = StringTable.FontDefault(),
    Bib = StringTable.Text373(),
    Bie = StringTable.PageFrameStyle(),
    Bif = null,
    Big = StringTable.PageGroup(),
    BiH = StringTable.PageSkin(),
    Bih = null
   };
   // The workspace layout is set to phone landscape before the panel is added.
   workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
   CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
   if (CurrentPanel == null)
   {
    Log.Error(StringTable.ErrorPanelFailed());
    return null;
   }
   CurrentPanel.SetColour(1f, 1f, 1f, 0.8f);
   CurrentPanel.SetScale(1f, 1f);
   CurrentPanel.SetAlign(TextBlock.HorizontalAlign.Center);
   CurrentPanel.SetPosition(0f, 0f);

   // A failed population is logged, and the panel is still attached and returned.
   if (!PopulatePhoneLandscapeControls(CurrentPanel)) { Log.Error(StringTable.ErrorPopulateFailed()); }
   CurrentPanel.AttachTo(this);
   return CurrentPanel;
  }


  /// <summary>
  /// Fills the same 39 fields as the phone-portrait method, arranged for a wider shape. The button
  /// row sits under Element03 on the left, and the grid and the widget rows move to the right.
  /// </summary>
  public bool PopulatePhoneLandscapeControls(Panel panel)
  {
   Element03 = null;
   Element08 = null;
   Element65 = null;
   Element21 = null;
   Element22 = null;
   Element23 = null;
   Element24 = null;
   Element25 = null;
   Element26 = null;
   Element27 = null;
   Element28 = null;
   Element29 = null;
   Element30 = null;
   Element31 = null;
   Element32 = null;
   Element66 = null;
   Element13 = null;
   Element12 = null;
   Element14 = null;
   Element67 = null;
   Element68 = null;
   Element69 = null;
   Element70 = null;
   Element71 = null;
   Element72 = null;
   Element73 = null;
   Element74 = null;
   Element75 = null;
   Element76 = null;
   Element77 = null;
   Element78 = null;
   Element79 = null;
   Element80 = null;
   Element81 = null;
   Element82 = null;
   Element83 = null;
   Element84 = null;
   Element85 = null;
   Element86 = null;

   if (panel == null)
   {
    Log.Error(StringTable.ErrorNullPanel());
    return false;
   }

   bool complete = true;

   // Element03 (230 by 258.6) fills the left side. Element08 (350.4 by 230) and, below it,
   // Element65 (370.4 by 145 at y 275) share the right side from about x 264.
   Element03 = AddControl(panel, StringTable.Element03Name(), Widget.CommandCode.Ten, StringTable.StyleDefault(), StringTable.ButtonTag(), 24.65f, 16.4f, 230f, 258.6f, 0.8f, 1f, 1f, ref complete);
   Element08 = AddControl(panel, StringTable.Element08Name(), Widget.CommandCode.Two, StringTable.StylePanel(), StringTable.Text29(), 264.95f, 16.4f, 350.4f, 230f, 0.8f, 1f, 1f, ref complete);
   Element65 = AddControl(panel, StringTable.Element65Name(), Widget.CommandCode.Two, StringTable.StylePanel(), StringTable.Text29(), 264.3f, 275f, 370.4f, 145f, 0.8f, 1f, 1f, ref complete);

   // Seven widgets of 42 by 60 at y 283 (Element21 to Element27) and five at y 351 (Element28 to
   // Element32). Columns start at x 272.43 and step about 52.1 (324.53 − 272.43 = 52.10); the
   // second row reuses the first five x positions.
   Element21 = AddControl(panel, StringTable.Element21Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 272.43f, 283f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element22 = AddControl(panel, StringTable.Element22Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 324.53f, 283f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element23 = AddControl(panel, StringTable.Element23Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 376.62f, 283f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element24 = AddControl(panel, StringTable.Element24Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 428.72f, 283f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element25 = AddControl(panel, StringTable.Element25Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 480.81f, 283f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element26 = AddControl(panel, StringTable.Element26Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 532.91f, 283f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element27 = AddControl(panel, StringTable.Element27Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 585f, 283f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element28 = AddControl(panel, StringTable.Element28Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 272.43f, 351f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element29 = AddControl(panel, StringTable.Element29Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 324.53f, 351f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element30 = AddControl(panel, StringTable.Element30Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 376.62f, 351f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element31 = AddControl(panel, StringTable.Element31Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 428.72f, 351f, 42f, 60f, 0.8f, 1f, 1f, ref complete);
   Element32 = AddControl(panel, StringTable.Element32Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 480.81f, 351f, 42f, 60f, 0.8f, 1f, 1f, ref complete);

   // Element66 takes the space left after the five-widget second row, at x 542 and y 356, and is
   // focusable along with Element13 and Element14.
   Element66 = AddControl(panel, StringTable.Element66Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element66Tag(), 542f, 356f, 85f, 50f, 0.7f, 0.75f, 0.9f, ref complete, focusable: true, caption: StringTable.Element66Caption());
   // Element13 and Element14 sit under Element03 at y 360.28, 50 high. Element12's compact text is
   // directly above them at y 323.05, 34.79 high, ending at 357.84.
   Element13 = AddControl(panel, StringTable.Element13Name(), Widget.CommandCode.Nine, StringTable.StyleDefault(), StringTable.ButtonTag(), 10f, 360.28f, 189.87f, 50f, 0.8f, 1f, 1f, ref complete, focusable: true);
   Element12 = AddControl(panel, StringTable.Element12Name(), Widget.CommandCode.Two, StringTable.StyleText(), StringTable.Element12CompactTag(), 10f, 323.05f, 189.87f, 34.79f, 0.8f, 1f, 1f, ref complete, caption: StringTable.Element12CompactCaption());
   Element14 = AddControl(panel, StringTable.Element14Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text20(), 209.52f, 360.28f, 41.97f, 50f, 0.8f, 1f, 1f, ref complete, focusable: true);

   // Element67 to Element86 form rows of 40 by 63 widgets. Columns start at 273.08 and step about
   // 48.76. Seven widgets sit at y 27.52, seven at 100.52 and the last six at 174. Unlike the
   // portrait grid, none of them are made focusable.
   Element67 = AddControl(panel, StringTable.Element67Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 273.08f, 27.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element68 = AddControl(panel, StringTable.Element68Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 321.84f, 27.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element69 = AddControl(panel, StringTable.Element69Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 370.6f, 27.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element70 = AddControl(panel, StringTable.Element70Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 419.37f, 27.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element71 = AddControl(panel, StringTable.Element71Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 468.13f, 27.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element72 = AddControl(panel, StringTable.Element72Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 516.89f, 27.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element73 = AddControl(panel, StringTable.Element73Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 565.65f, 27.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element74 = AddControl(panel, StringTable.Element74Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 273.08f, 100.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element75 = AddControl(panel, StringTable.Element75Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 321.84f, 100.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element76 = AddControl(panel, StringTable.Element76Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 370.6f, 100.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element77 = AddControl(panel, StringTable.Element77Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 419.37f, 100.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element78 = AddControl(panel, StringTable.Element78Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 468.13f, 100.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element79 = AddControl(panel, StringTable.Element79Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 516.89f, 100.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element80 = AddControl(panel, StringTable.Element80Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 565.65f, 100.52f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element81 = AddControl(panel, StringTable.Element81Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 273.08f, 174f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element82 = AddControl(panel, StringTable.Element82Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 321.84f, 174f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element83 = AddControl(panel, StringTable.Element83Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 370.6f, 174f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element84 = AddControl(panel, StringTable.Element84Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 419.37f, 174f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element85 = AddControl(panel, StringTable.Element85Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 468.13f, 174f, 40f, 63f, 0.8f, 1f, 1f, ref complete);
   Element86 = AddControl(panel, StringTable.Element86Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 516.89f, 174f, 40f, 63f, 0.8f, 1f, 1f, ref complete);

   // As elsewhere, a single failed add makes this return false after every widget has been tried.
   if (!complete)
   {
    Log.Error(StringTable.ErrorControlsFailed());
    return false;
   }
   return true;
  }


  /// <summary>
  /// Создаёт панель для раскладки на планшетах в портретном режиме
  /// </summary>
  public Panel BuildTabletPortraitPanel(Workspace workspace)
  {
   // Same construction as the other builders, with the tablet-portrait page options and
   // population.
   CurrentPanel = null;
   // Differs from the desktop options only in BIY 35 and BIZ 445, still summing to 480; Bic is
   // StyleText as on desktop.
   Panel.PageOptions options = new Panel.PageOptions()
   {
    BIX = Panel.PageKind.Standard,
    BIx = 0f,
    BIY = 35f,
    BIy = 640f,
    BIZ = 445f,
    BIz = Panel.PageMode.Normal,
    BiA = true,
    Bia = false,
    BiB = true,
    BiC = StringTable.StyleDefault(),
    BiF = StringTable.StyleDefault(),
    BiG = null,
    Bic = StringTable.StyleText(),
    BiD = StringTable.FontDefault(),
    Bib = StringTable.Text373(),
    Bie = StringTable.PageFrameStyle(),
    Bif = null,
    Big = StringTable.PageGroup(),
    BiH = StringTable.PageSkin(),
    Bih = null
   };
   // The workspace layout is set to tablet portrait before the panel is added.
   workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
   CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
   if (CurrentPanel == null)
   {
    Log.Error(StringTable.ErrorPanelFailed());
    return null;
   }
   CurrentPanel.SetColour(1f, 1f, 1f, 0.8f);
   CurrentPanel.SetScale(1f, 1f);
   CurrentPanel.SetAlign(TextBlock.HorizontalAlign.Center);
   CurrentPanel.SetPosition(0f, 0f);

   // A failed population is logged, and the panel is still attached and returned.
   if (!PopulateTabletPortraitControls(CurrentPanel)) { Log.Error(StringTable.ErrorPopulateFailed()); }
   CurrentPanel.AttachTo(this);
   return CurrentPanel;
  }


  /// <summary>
  /// Fills the phone layouts' 39 fields plus the frame Element01, so 40 fields are nulled and then
  /// refilled. The desktop-only fields other than Element01 are left as they were.
  /// </summary>
  public bool PopulateTabletPortraitControls(Panel panel)
  {
   Element01 = null;
   Element03 = null;
   Element08 = null;
   Element65 = null;
   Element21 = null;
   Element22 = null;
   Element23 = null;
   Element24 = null;
   Element25 = null;
   Element26 = null;
   Element27 = null;
   Element28 = null;
   Element29 = null;
   Element30 = null;
   Element31 = null;
   Element32 = null;
   Element66 = null;
   Element13 = null;
   Element12 = null;
   Element14 = null;
   Element67 = null;
   Element68 = null;
   Element69 = null;
   Element70 = null;
   Element71 = null;
   Element72 = null;
   Element73 = null;
   Element74 = null;
   Element75 = null;
   Element76 = null;
   Element77 = null;
   Element78 = null;
   Element79 = null;
   Element80 = null;
   Element81 = null;
   Element82 = null;
   Element83 = null;
   Element84 = null;
   Element85 = null;
   Element86 = null;

   if (panel == null)
   {
    Log.Error(StringTable.ErrorNullPanel());
    return false;
   }

   bool complete = true;

   // Element01 is a 615 by 385 frame at (10, 5) around the rest. Element03 and Element08 stand
   // side by side at the top, and Element65 (545 by 90 at y 295) encloses the two widget rows.
   Element01 = AddControl(panel, StringTable.Element01Name(), Widget.CommandCode.Two, StringTable.StyleFrame(), StringTable.Text29(), 10f, 5f, 615f, 385f, 0.7f, 1.1f, 1.2f, ref complete);
   Element03 = AddControl(panel, StringTable.Element03Name(), Widget.CommandCode.Ten, StringTable.StyleDefault(), StringTable.ButtonTag(), 25f, 15f, 270f, 210f, 0.7f, 0.9f, 0.9f, ref complete);
   Element08 = AddControl(panel, StringTable.Element08Name(), Widget.CommandCode.Two, StringTable.StylePanel(), StringTable.Text29(), 315f, 10f, 295f, 220f, 0.7f, 1.1f, 1.2f, ref complete);
   Element65 = AddControl(panel, StringTable.Element65Name(), Widget.CommandCode.Two, StringTable.StylePanel(), StringTable.Text29(), 47.5f, 295f, 545f, 90f, 0.7f, 1.1f, 1.2f, ref complete);

   // Two rows of six 53 by 37 widgets, with x starting at 65 and stepping 69 (65, 134, ... 410),
   // at y 300 and 345. The first row uses alpha 0.7 and scale 1.1 by 1.2, the second alpha 1 and
   // scale 1.
   Element21 = AddControl(panel, StringTable.Element21Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 65f, 300f, 53f, 37f, 0.7f, 1.1f, 1.2f, ref complete);
   Element22 = AddControl(panel, StringTable.Element22Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 134f, 300f, 53f, 37f, 0.7f, 1.1f, 1.2f, ref complete);
   Element23 = AddControl(panel, StringTable.Element23Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 203f, 300f, 53f, 37f, 0.7f, 1.1f, 1.2f, ref complete);
   Element24 = AddControl(panel, StringTable.Element24Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 272f, 300f, 53f, 37f, 0.7f, 1.1f, 1.2f, ref complete);
   Element25 = AddControl(panel, StringTable.Element25Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 341f, 300f, 53f, 37f, 0.7f, 1.1f, 1.2f, ref complete);
   Element26 = AddControl(panel, StringTable.Element26Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 410f, 300f, 53f, 37f, 0.7f, 1.1f, 1.2f, ref complete);
   Element27 = AddControl(panel, StringTable.Element27Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 65f, 345f, 53f, 37f, 1f, 1f, 1f, ref complete);
   Element28 = AddControl(panel, StringTable.Element28Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 134f, 345f, 53f, 37f, 1f, 1f, 1f, ref complete);
   Element29 = AddControl(panel, StringTable.Element29Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 203f, 345f, 53f, 37f, 1f, 1f, 1f, ref complete);
   Element30 = AddControl(panel, StringTable.Element30Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 272f, 345f, 53f, 37f, 1f, 1f, 1f, ref complete);
   Element31 = AddControl(panel, StringTable.Element31Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 341f, 345f, 53f, 37f, 1f, 1f, 1f, ref complete);
   Element32 = AddControl(panel, StringTable.Element32Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 410f, 345f, 53f, 37f, 1f, 1f, 1f, ref complete);

   // Element66, Element13 and Element14 are focusable in this layout. Element12's text at y 230,
   // 20 high, ends where Element13 and Element14 begin at y 250.
   Element66 = AddControl(panel, StringTable.Element66Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element66Tag(), 485f, 326f, 95f, 30f, 0.7f, 0.75f, 0.9f, ref complete, focusable: true, caption: StringTable.Element66Caption());
   Element13 = AddControl(panel, StringTable.Element13Name(), Widget.CommandCode.Nine, StringTable.StyleDefault(), StringTable.ButtonTag(), 170f, 250f, 300f, 30f, 0.7f, 0.9f, 0.9f, ref complete, focusable: true);
   Element12 = AddControl(panel, StringTable.Element12Name(), Widget.CommandCode.Two, StringTable.StyleText(), StringTable.Element12CompactTag(), 80f, 230f, 480f, 20f, 0.7f, 0.9f, 0.9f, ref complete, caption: StringTable.Element12CompactCaption());
   Element14 = AddControl(panel, StringTable.Element14Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text20(), 485f, 250f, 50f, 30f, 0.7f, 0.9f, 0.9f, ref complete, focusable: true);

   // Element67 to Element86 form a 5 by 4 grid of 50 by 46 widgets inside Element08. Columns are
   // at 328.79 plus multiples of 55, and rows at y 17, 70, 124 and 178. The last cell ends at
   // 548.79 + 50 = 598.79, inside Element08's right edge at 610.
   Element67 = AddControl(panel, StringTable.Element67Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 328.79f, 17f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element68 = AddControl(panel, StringTable.Element68Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 383.79f, 17f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element69 = AddControl(panel, StringTable.Element69Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 438.79f, 17f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element70 = AddControl(panel, StringTable.Element70Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 493.79f, 17f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element71 = AddControl(panel, StringTable.Element71Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 548.79f, 17f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element72 = AddControl(panel, StringTable.Element72Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 328.79f, 70f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element73 = AddControl(panel, StringTable.Element73Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 383.79f, 70f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element74 = AddControl(panel, StringTable.Element74Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 438.79f, 70f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element75 = AddControl(panel, StringTable.Element75Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 493.79f, 70f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element76 = AddControl(panel, StringTable.Element76Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 548.79f, 70f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element77 = AddControl(panel, StringTable.Element77Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 328.79f, 124f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element78 = AddControl(panel, StringTable.Element78Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 383.79f, 124f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element79 = AddControl(panel, StringTable.Element79Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 438.79f, 124f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element80 = AddControl(panel, StringTable.Element80Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 493.79f, 124f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element81 = AddControl(panel, StringTable.Element81Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 548.79f, 124f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element82 = AddControl(panel, StringTable.Element82Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 328.79f, 178f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element83 = AddControl(panel, StringTable.Element83Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 383.79f, 178f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element84 = AddControl(panel, StringTable.Element84Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 438.79f, 178f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element85 = AddControl(panel, StringTable.Element85Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 493.79f, 178f, 50f, 46f, 0.8f, 1f, 1f, ref complete);
   Element86 = AddControl(panel, StringTable.Element86Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 548.79f, 178f, 50f, 46f, 0.8f, 1f, 1f, ref complete);

   // Any failed add makes the method return false, though every widget was attempted.
   if (!complete)
   {
    Log.Error(StringTable.ErrorControlsFailed());
    return false;
   }
   return true;
  }


  /// <summary>
  /// Создаёт панель для раскладки на планшетах в альбомном режиме
  /// </summary>
  public Panel BuildTabletLandscapePanel(Workspace workspace)
  {
   // Same construction as the other builders, with the tablet-landscape page options and
   // population.
   CurrentPanel = null;
   // Differs from the desktop options only in BIY 40 and BIZ 440, which sum to 480; Bic is
   // StyleText.
   Panel.PageOptions options = new Panel.PageOptions()
   {
    BIX = Panel.PageKind.Standard,
    BIx = 0f,
    BIY = 40f,
    BIy = 640f,
    BIZ = 440f,
    BIz = Panel.PageMode.Normal,
    BiA = true,
    Bia = false,
    BiB = true,
    BiC = StringTable.StyleDefault(),
    BiF = StringTable.StyleDefault(),
    BiG = null,
    Bic = StringTable.StyleText(),
    BiD = StringTable.FontDefault(),
    Bib = StringTable.Text373(),
    Bie = StringTable.PageFrameStyle(),
    Bif = null,
    Big = StringTable.PageGroup(),
    BiH = StringTable.PageSkin(),
    Bih = null
   };
   // The workspace layout is set to tablet landscape before the panel is added.
   workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
   CurrentPanel = workspace.AddPanel(StringTable.PanelName(), ref options);
   if (CurrentPanel == null)
   {
    Log.Error(StringTable.ErrorPanelFailed());
    return null;
   }
   CurrentPanel.SetColour(1f, 1f, 1f, 0.8f);
   CurrentPanel.SetScale(1f, 1f);
   CurrentPanel.SetAlign(TextBlock.HorizontalAlign.Center);
   CurrentPanel.SetPosition(0f, 0f);

   // A failed population is logged, and the panel is still attached and returned.
   if (!PopulateTabletLandscapeControls(CurrentPanel)) { Log.Error(StringTable.ErrorPopulateFailed()); }
   CurrentPanel.AttachTo(this);
   return CurrentPanel;
  }


  /// <summary>
  /// Fills the same 40 fields as the tablet-portrait method, but puts all twelve small widgets in a
  /// single row.
  /// </summary>
  public bool PopulateTabletLandscapeControls(Panel panel)
  {
   Element01 = null;
   Element03 = null;
   Element08 = null;
   Element65 = null;
   Element21 = null;
   Element22 = null;
   Element23 = null;
   Element24 = null;
   Element25 = null;
   Element26 = null;
   Element27 = null;
   Element28 = null;
   Element29 = null;
   Element30 = null;
   Element31 = null;
   Element32 = null;
   Element66 = null;
   Element13 = null;
   Element12 = null;
   Element14 = null;
   Element67 = null;
   Element68 = null;
   Element69 = null;
   Element70 = null;
   Element71 = null;
   Element72 = null;
   Element73 = null;
   Element74 = null;
   Element75 = null;
   Element76 = null;
   Element77 = null;
   Element78 = null;
   Element79 = null;
   Element80 = null;
   Element81 = null;
   Element82 = null;
   Element83 = null;
   Element84 = null;
   Element85 = null;
   Element86 = null;

   if (panel == null)
   {
    Log.Error(StringTable.ErrorNullPanel());
    return false;
   }

   bool complete = true;

   // Frame Element01 starts at (21.89, 5) and is 596.23 wide, so it ends at 618.12. Element65
   // below it at y 315 is 594 by 55, tall enough for one row of 45-high widgets.
   Element01 = AddControl(panel, StringTable.Element01Name(), Widget.CommandCode.Two, StringTable.StyleFrame(), StringTable.Text29(), 21.89f, 5f, 596.23f, 370f, 0.7f, 1.1f, 1.2f, ref complete);
   Element03 = AddControl(panel, StringTable.Element03Name(), Widget.CommandCode.Ten, StringTable.StyleDefault(), StringTable.ButtonTag(), 53.38f, 20f, 252.83f, 210f, 0.7f, 0.9f, 0.9f, ref complete);
   Element08 = AddControl(panel, StringTable.Element08Name(), Widget.CommandCode.Two, StringTable.StylePanel(), StringTable.Text29(), 332.79f, 15f, 261.83f, 240f, 0.7f, 0.9f, 0.9f, ref complete);
   Element65 = AddControl(panel, StringTable.Element65Name(), Widget.CommandCode.Two, StringTable.StylePanel(), StringTable.Text29(), 23f, 315f, 594f, 55f, 0.7f, 1.1f, 1.2f, ref complete);

   // All twelve of Element21 to Element32 share one row at y 320, each 35 by 45. They start at x
   // 30 and step about 49.545, so Element32 lands at 30 + 11 × 49.545 = 575. The first six use
   // alpha 0.7 and scale 1.1 by 1.2, the last six alpha 1 and scale 1.
   Element21 = AddControl(panel, StringTable.Element21Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 30f, 320f, 35f, 45f, 0.7f, 1.1f, 1.2f, ref complete);
   Element22 = AddControl(panel, StringTable.Element22Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 79.55f, 320f, 35f, 45f, 0.7f, 1.1f, 1.2f, ref complete);
   Element23 = AddControl(panel, StringTable.Element23Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 129.09f, 320f, 35f, 45f, 0.7f, 1.1f, 1.2f, ref complete);
   Element24 = AddControl(panel, StringTable.Element24Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 178.64f, 320f, 35f, 45f, 0.7f, 1.1f, 1.2f, ref complete);
   Element25 = AddControl(panel, StringTable.Element25Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 228.18f, 320f, 35f, 45f, 0.7f, 1.1f, 1.2f, ref complete);
   Element26 = AddControl(panel, StringTable.Element26Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 277.73f, 320f, 35f, 45f, 0.7f, 1.1f, 1.2f, ref complete);
   Element27 = AddControl(panel, StringTable.Element27Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 327.27f, 320f, 35f, 45f, 1f, 1f, 1f, ref complete);
   Element28 = AddControl(panel, StringTable.Element28Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 376.82f, 320f, 35f, 45f, 1f, 1f, 1f, ref complete);
   Element29 = AddControl(panel, StringTable.Element29Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 426.36f, 320f, 35f, 45f, 1f, 1f, 1f, ref complete);
   Element30 = AddControl(panel, StringTable.Element30Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 475.91f, 320f, 35f, 45f, 1f, 1f, 1f, ref complete);
   Element31 = AddControl(panel, StringTable.Element31Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 525.45f, 320f, 35f, 45f, 1f, 1f, 1f, ref complete);
   Element32 = AddControl(panel, StringTable.Element32Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text29(), 575f, 320f, 35f, 45f, 1f, 1f, 1f, ref complete);

   // None of Element66, Element13 or Element14 is made focusable in this layout, unlike in the
   // tablet-portrait one.
   Element66 = AddControl(panel, StringTable.Element66Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Element66Tag(), 535f, 285f, 75f, 25f, 0.7f, 0.75f, 0.9f, ref complete, caption: StringTable.Element66Caption());
   // Element13 at y 267 and Element14 at y 272 sit under Element12's text, which starts at y 245
   // and is 24.91 high.
   Element13 = AddControl(panel, StringTable.Element13Name(), Widget.CommandCode.Nine, StringTable.StyleDefault(), StringTable.ButtonTag(), 52.48f, 267f, 204.87f, 38.79f, 0.7f, 0.9f, 0.9f, ref complete);
   Element12 = AddControl(panel, StringTable.Element12Name(), Widget.CommandCode.Two, StringTable.StyleText(), StringTable.Element12CompactTag(), 48.38f, 245f, 266.83f, 24.91f, 0.7f, 0.9f, 0.9f, ref complete, caption: StringTable.Element12CompactCaption());
   Element14 = AddControl(panel, StringTable.Element14Name(), Widget.CommandCode.One, StringTable.StyleDefault(), StringTable.Text20(), 264.52f, 272f, 41.97f, 30f, 0.7f, 0.9f, 0.9f, ref complete);

   // Element67 to Element86 form a 5 by 4 grid of 44 by 55 widgets inside Element08. Columns are
   // at 341.79 plus multiples of 50, and rows at y 24, 81, 138 and 195, a step of 57. The last row
   // uses the whole x values 342 to 542.
   Element67 = AddControl(panel, StringTable.Element67Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 341.79f, 24f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element68 = AddControl(panel, StringTable.Element68Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 391.79f, 24f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element69 = AddControl(panel, StringTable.Element69Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 441.79f, 24f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element70 = AddControl(panel, StringTable.Element70Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 491.79f, 24f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element71 = AddControl(panel, StringTable.Element71Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 541.79f, 24f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element72 = AddControl(panel, StringTable.Element72Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 341.79f, 81f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element73 = AddControl(panel, StringTable.Element73Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 391.79f, 81f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element74 = AddControl(panel, StringTable.Element74Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 441.79f, 81f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element75 = AddControl(panel, StringTable.Element75Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 491.79f, 81f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element76 = AddControl(panel, StringTable.Element76Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 541.79f, 81f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element77 = AddControl(panel, StringTable.Element77Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 341.79f, 138f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element78 = AddControl(panel, StringTable.Element78Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 391.79f, 138f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element79 = AddControl(panel, StringTable.Element79Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 441.79f, 138f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element80 = AddControl(panel, StringTable.Element80Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 491.79f, 138f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element81 = AddControl(panel, StringTable.Element81Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 541.79f, 138f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element82 = AddControl(panel, StringTable.Element82Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 342f, 195f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element83 = AddControl(panel, StringTable.Element83Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 392f, 195f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element84 = AddControl(panel, StringTable.Element84Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 442f, 195f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element85 = AddControl(panel, StringTable.Element85Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 492f, 195f, 44f, 55f, 0.8f, 1f, 1f, ref complete);
   Element86 = AddControl(panel, StringTable.Element86Name(), Widget.CommandCode.Two, StringTable.StyleDefault(), StringTable.Text29(), 542f, 195f, 44f, 55f, 0.8f, 1f, 1f, ref complete);

   // A single failed add makes this return false after all widgets have been attempted.
   if (!complete)
   {
    Log.Error(StringTable.ErrorControlsFailed());
    return false;
   }
   return true;
  }


  /// <summary>
  /// Drops every widget reference along with the root and the panel; CurrentLayout is not changed.
  /// Both constructors run it first, so a new screen starts with all of these null. It only clears
  /// fields and does not remove anything from the workspace or the panel.
  /// </summary>
  public override void A()
  {
   // The root and panel are cleared together with the widgets, so no field keeps pointing into a
   // previous build.
   CurrentRoot = null;
   CurrentPanel = null;
   Element01 = null;
   Element02 = null;
   Element03 = null;
   Element04 = null;
   Element05 = null;
   Element06 = null;
   Element07 = null;
   Element08 = null;
   Element09 = null;
   Element10 = null;
   Element11 = null;
   Element12 = null;
   Element13 = null;
   Element14 = null;
   Element15 = null;
   Element16 = null;
   Element17 = null;
   Element18 = null;
   Element19 = null;
   Element20 = null;
   Element21 = null;
   Element22 = null;
   Element23 = null;
   Element24 = null;
   Element25 = null;
   Element26 = null;
   Element27 = null;
   Element28 = null;
   Element29 = null;
   Element30 = null;
   Element31 = null;
   Element32 = null;
   Element33 = null;
   Element34 = null;
   Element35 = null;
   Element36 = null;
   Element37 = null;
   Element38 = null;
   Element39 = null;
   Element40 = null;
   Element41 = null;
   Element42 = null;
   Element43 = null;
   Element44 = null;
   Element45 = null;
   Element46 = null;
   Element47 = null;
   Element48 = null;
   Element49 = null;
   Element50 = null;
   Element51 = null;
   Element52 = null;
   Element53 = null;
   Element54 = null;
   Element55 = null;
   Element56 = null;
   Element57 = null;
   Element58 = null;
   Element59 = null;
   Element60 = null;
   Element61 = null;
   Element62 = null;
   Element63 = null;
   Element64 = null;
   Element65 = null;
   Element66 = null;
   Element67 = null;
   Element68 = null;
   Element69 = null;
   Element70 = null;
   Element71 = null;
   Element72 = null;
   Element73 = null;
   Element74 = null;
   Element75 = null;
   Element76 = null;
   Element77 = null;
   Element78 = null;
   Element79 = null;
   Element80 = null;
   Element81 = null;
   Element82 = null;
   Element83 = null;
   Element84 = null;
   Element85 = null;
   Element86 = null;
  }
 }
}
