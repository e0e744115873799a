using App.Sessions;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Screens2;

namespace App.Screens {
  /** 
   * A Screen that shows information about the game.
   */  
  public class SimpleScreen : ScreenBase {
    /// <summary>
    /// Set from the attached context's view in Attach and in both constructors; stays null while no
    /// context has been attached.
    /// </summary>
    public DeviceProfile ActiveView = null;
    /// <summary>
    /// Set only after CreateRootFrom succeeds, so a failed load leaves it null rather than holding
    /// an older workspace.
    /// </summary>
    public Workspace RootPanel = null;
    /// <summary>
    /// Holds the background panel from CreateContent; it is null whenever that panel could not be
    /// added.
    /// </summary>
    public Panel Content = null;
    /// <summary>
    /// BuildControls sets every control reference below. A control that fails to be created stays
    /// null, so callers must check each one before use.
    /// </summary>
    public Widget FormPanel = null;
    public Widget NameLabel = null;
    public Widget NameField = null;
    public Widget EmailField = null;
    public Widget PhoneLabel = null;
    public Widget PhoneField = null;
    public Widget AddressLabel = null;
    public Widget AddressField = null;
    public Widget SubmitButton = null;
    public Widget FooterLabel = null;
    
    /** 
     * Constructor.
     * 
     * @param  manager  Instance of the GuiManager that holds this Screen.
     * @param  context  Instance of the ScreenContext to use for this Screen.
     */
    public SimpleScreen(GuiManager manager, ScreenContext context) : base(manager, context) {
      // Fields are reset before attaching so that a null context leaves the screen in its initial
      // state with no view.
      this.ActiveView = null;
      A();
      
      if(context != null) {
        // Attach asserts that the context and its C() are non-null, so a context is only passed in
        // when one is given.
        Attach(context);
      }
      
      // Attach has already set ActiveView. This covers an xA that the base constructor set when no
      // context was attached here.
      if(this.xA != null) {
        this.ActiveView = this.xA.vP;
      }
    }
    
    /** 
     * Constructor.
     * 
     * @param  context  Instance of the ScreenContext to use for this Screen.
     */
    public SimpleScreen(ScreenContext context) : base(context) {
      // Same start-up order as the two-argument constructor: reset, attach if possible, then take
      // the view from xA.
      this.ActiveView = null;
      A();
      
      if(context != null) {
        Attach(context);
      }
      
      if(this.xA != null) {
        this.ActiveView = this.xA.vP;
      }
    }

    /**
     * Sets this Screen to use the given object.
     * 
     * @param  context  Instance of the ScreenContext to use for this Screen.
     */
    public void Attach(ScreenContext context) {
      // Both the context and its C() must be present. ActiveView is read through C() two lines
      // further down.
      Log.B(
           (context != null && context.C() != null),
           Resources.StringTable.Text29());
      
      // The base class gets the context first; xA and ActiveView are then filled from that same
      // context.
      base.A(context);
      this.xA = context.C();
      this.ActiveView = xA.vP;
    }
    
    /**
     * Attaches this Screen to the given context and passes the given input event to it.
     * 
     * @param  context     The instance of ScreenContext containing this Screen.
     * @param  inputEvent  The input event to pass on.
     * 
     * @return  the result reported by the context.
     */
    public bool AttachAndDispatch(ScreenContext context, InputEvent inputEvent) {
      // Only the context is checked here; Attach then checks its C().
      Log.B(
           (context != null),
           Resources.StringTable.Text29());
      
      // The screen is attached before the event is passed on, so the context receives this screen
      // with its view already set.
      this.Attach(context);
      return context.A(inputEvent, this);
    }

    /**
     * Method that gets called with additional data for this screen.
     * 
     * @param  obj  Additional data that may be needed by this screen.
     */
    public override void A(object obj) {
      // Do nothing.
    }
    
    /**
     * Method used to clean up this screen when being changed for another screen.
     */
    public override void a() {
      // Do nothing.
    }
    
    /**
     * Handles a message sent to this screen.
     * 
     * @param  message  The message.
     */
    public override void A(Message message) {
      // Do nothing.
    }
    
    /**
     * Handles an event raised by a control.
     * 
     * @param  control  The control that raised the event.
     * @param  request  The pending request.
     * 
     * @return  false, the event is not handled here.
     */
    public override bool A(Widget control, Widget.PendingRequest request) {
      // Control events are never consumed by this screen; it always reports them as not handled.
      return false;
    }
    
    /**
     * Constructs the the view for the current resolution of the game.
     * 
     * @return  true if successful; false otherwise.
     */
    public override bool A(GuiManager manager) {
      // With no manager there is no factory to build from, so loading fails at once after logging.
      if(manager == null) {
        Log.e(Resources.StringTable.gP());
        return false;
      }
      
      // The manager's own factory is passed in. CreateRootFrom also falls back to manager.l() if
      // that factory is null.
      if(this.CreateRootFrom(manager, manager.l()) == null) {
        return false;
      }
      
      return true;
    }
    
    /**
     * Constructs the the view for the current resolution of the game using the given view factory.
     * 
     * @param  manager  The instance of the GuiManager for the application.
     * @param  factory  Identifies which resolution we are using for the view.
     * 
     * @return  The Workspace instance representing the screen data, or null if an error occurred.
     */
    public Workspace CreateRootFrom(GuiManager manager, ViewFactory factory) {
      // Cleared first, so RootPanel is only non-null once a workspace has been fully set up.
      this.RootPanel = null; // We'll assume failure.
      
      // Can't do anything like this without a manager.
      if(manager == null) {
        Log.e(Resources.StringTable.gP());
        return null;
      }
      
      // Can't do anything like this without a view factory.
      ViewFactory viewFactory;
      
      // A factory passed in by the caller takes priority. The manager's factory is only used when
      // none is given.
      if(factory != null) {
        viewFactory = factory;
      }
      else {
        viewFactory = manager.l();
        
        if(viewFactory == null) {
          Log.e(Resources.StringTable.aRr());
          return null;
        }
      }
      
      // The workspace is created under a fixed resource name. A null result is logged below and
      // returns null.
      Workspace workspace = viewFactory.A(Resources.StringTable.qF());
      
      if(workspace != null) {
        bool foundW = false;
        
        // The workspace first takes the manager's current layout. CreateContent then switches it
        // to Desktop before adding the panel.
        workspace.SetLayout(manager.B());
        
        // This screen has a single design, so the desktop branch and the fallback both build the
        // same content.
        if(manager.B() == DeviceProfile.Layout.Desktop) {
          CreateContent(workspace);
          foundW = true;
        }
        
        // All other layouts use the desktop one.
        if(!foundW) {
          // Reached for every layout other than Desktop, so phones and tablets all get the 640x480
          // desktop form.
          CreateContent(workspace);
          foundW = true;
        }
      }
      else {
        Log.e(Resources.StringTable.axV());
        return null;
      }

      // Ok!
      this.RootPanel = workspace;
      return workspace;
    }
    
    /**
     * Constructs the controls for this screen for a specific layout type.
     * 
     * @param  layout  Determines which layout we are constructing.
     * @param  panel   The panel to use as the background for this screen.  
     * 
     * @return  true if successful; false otherwise.
     */
    public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel) {
      // The log call receives no entry here; the method still returns false without building
      // anything.
      if(panel == null) {
        Log.b((Log.LogEntry)null);
        return false;
      }

      bool foundW = false;

      // As in CreateRootFrom, every layout ends up in BuildControls. The return value is always
      // true once the panel is non-null, whatever BuildControls reports.
      if(layout == DeviceProfile.Layout.Desktop) {
        BuildControls(panel);
        foundW = true;
      }

      // All other layouts use the desktop one.
      if(!foundW) {
        BuildControls(panel);
        foundW = true;
      }

      return foundW;
    }
    
    /**
     * Loads and constructs the background and UI.
     * 
     * @param workspace  Identifies the Workspace to hold the background.
     * 
     * @return  The Panel that represents the constructed background; or null if it wasn't constructed.
     */
    public Panel CreateContent(Workspace workspace) {
      // Cleared first so a failed AddPanel leaves Content null instead of pointing at a previous
      // panel.
      this.Content = null; // We'll assume failure.
      
      // A full-screen background covering the whole 640x480 area from the origin (0,0).
      Panel.PageOptions backgroundData = new Panel.PageOptions {
        BIX = Panel.PageKind.Standard,
        BIx = 0.0F,
        BIY = 0.0F,
        BIy = 640.0F,
        BIZ = 480.0F,
        BIz = Panel.PageMode.Normal,
        BiA = false,
        Bia = false,
        BiB = false,
        BiC = Resources.StringTable.aCb(),
        BiF = null,
        BiG = null,
        Bic = Resources.StringTable.aCb(),
        BiD = Resources.StringTable.aBQ(),
        Bib = null,
        Bie = null,
        Bif = null,
        Big = null,
        BiH = null,
        Bih = null
      };
      
      // The layout is forced to Desktop before the panel is added, whatever layout the workspace
      // was given earlier.
      workspace.SetLayout(DeviceProfile.Layout.Desktop); // Ensure the layout is set for this.
      this.Content = workspace.AddPanel(Resources.StringTable.aRt(), ref backgroundData);
      
      if(this.Content == null) {
        Log.e(Resources.StringTable.aRU());
        return null;
      }
      
      // The fourth value is 1.0, giving a fully opaque background. The controls below use 0.7.
      this.Content.A(1.0F,
                     1.0F,
                     1.0F,
                     1.0F); // Not partially transparent.
      this.Content.A(1.0F,
                     1.0F); // We don't need to scale.
      
      this.Content.A(TextBlock.HorizontalAlign.Left);
      
      this.Content.B(0.0F,
                     0.0F); // Starting position.
      
      // Set up the background UI.
      if(!this.BuildControls(this.Content)) {
        Log.e(Resources.StringTable.aRu());
      }
      
      // The screen is registered with the panel only after its controls are built.
      this.Content.A(this); // Track this since we added it to our panel.

      return this.Content;
    }
    
    /** 
     * Initializes the UI for the background.
     * 
     * @param panel  The panel to use as the background for this screen.  
     * 
     * @return  true if successful; false otherwise.
     */
    public bool BuildControls(Panel panel) {
      // All references are cleared first, so a failed build never leaves controls from an earlier
      // build in place.
      this.FormPanel    = null;
      this.NameLabel    = null;
      this.NameField    = null;
      this.EmailField   = null;
      this.PhoneLabel   = null;
      this.PhoneField   = null;
      this.AddressLabel = null;
      this.AddressField = null;
      this.SubmitButton = null;
      this.FooterLabel  = null;
      
      // With no panel, every control reference stays null and nothing is created.
      if(panel == null) {
        Log.e(Resources.StringTable.GR());
        return false;
      }
      
      // Any single control that fails clears this flag, but the remaining controls are still
      // created; the result is reported once at the end.
      bool success = true;
      
      // The form frame spans x 145 to 495 (145 + 350) and y 130 to 350 (130 + 220) inside the
      // 640x480 background. All the rows below sit inside it.
      this.FormPanel = panel.ax().A(
          (Resources.StringTable.aRV()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aPI()),
          (Resources.StringTable.Text29()),
          145.0F, 130.0F, 350.0F, 220.0F);
      if(this.FormPanel != null) {
        this.FormPanel.a(Resources.StringTable.Ss());
        // Each control gets the same colour with 0.7 in the fourth place, matching the other form
        // controls.
        this.FormPanel.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.FormPanel.B(
            1.0F,
            1.0F);
        this.FormPanel.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }
        
      // Labels run from x 150 to 285 (150 + 135) and are right-aligned, so their text ends 5 units
      // before the fields start at x 290.
      this.NameLabel = panel.ax().A(
          (Resources.StringTable.axv()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aCb()),
          (Resources.StringTable.axW()),
          
          150.0F, 148.0F,
          135.0F, 24.0F
          );
      if(this.NameLabel != null) {
        this.NameLabel.a(Resources.StringTable.Ss());
        this.NameLabel.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NameLabel.B(
            1.0F,
            1.0F);
        this.NameLabel.A((TextBlock.HorizontalAlign.Right));
        this.NameLabel.C((Resources.StringTable.axw()));
      }
      else {
        success = false;
      }

      // Rows are about 36.33 apart: y 148, 184.33, 220.67 and 257. This field ends at x 488.57
      // (290 + 198.57), inside the frame's right edge at 495.
      this.NameField = panel.ax().A(
          (Resources.StringTable.axX()),
          Widget.CommandCode.Nine,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text26()),

          290.0F, 148.0F,
          198.57F, 24.0F
          );
      if(this.NameField != null) {
        this.NameField.a(Resources.StringTable.Ss());
        this.NameField.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NameField.B(
            1.0F,
            1.0F);
        this.NameField.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      // This field shares the name row's x and width and sits one row step lower (148 + 36.33 =
      // 184.33). No label is created for this row.
      this.EmailField = panel.ax().A(
          (Resources.StringTable.aGi()),
          Widget.CommandCode.Seven,
          (Resources.StringTable.FF()),
          (Resources.StringTable.aud()),
          290.0F, 184.33F,
          198.57F, 24.0F
          );
      if(this.EmailField != null) {
        this.EmailField.a(Resources.StringTable.Ss());
        this.EmailField.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.EmailField.B(
            1.0F,
            1.0F);
        this.EmailField.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      this.PhoneLabel = panel.ax().A(
          (Resources.StringTable.axx()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aCb()),
          (Resources.StringTable.axY()),

          150.0F, 220.67F,
          135.0F, 24.0F
          );
      if(this.PhoneLabel != null) {
        this.PhoneLabel.a(Resources.StringTable.Ss());
        this.PhoneLabel.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.PhoneLabel.B(
            1.0F,
            1.0F);
        this.PhoneLabel.A((TextBlock.HorizontalAlign.Right));
        this.PhoneLabel.C((Resources.StringTable.axy()));
      }
      else {
        success = false;
      }

      // Narrower than the fields above: it ends at x 375.07 (290 + 85.07).
      this.PhoneField = panel.ax().A(
          (Resources.StringTable.axZ()),
          Widget.CommandCode.Seven,
          (Resources.StringTable.FF()),
          (Resources.StringTable.aud()),

          290.0F, 220.67F,
          85.07F, 24.0F
          );
      if(this.PhoneField != null) {
        this.PhoneField.a(Resources.StringTable.Ss());
        this.PhoneField.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.PhoneField.B(
            1.0F,
            1.0F);
        this.PhoneField.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      this.AddressLabel = panel.ax().A(
          (Resources.StringTable.axz()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aCb()),
          (Resources.StringTable.aYA()),

          150.0F, 257.0F,
          135.0F, 24.0F
          );
      if(this.AddressLabel != null) {
        this.AddressLabel.a(Resources.StringTable.Ss());
        this.AddressLabel.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.AddressLabel.B(
            1.0F,
            1.0F);
        this.AddressLabel.A((TextBlock.HorizontalAlign.Right));
        this.AddressLabel.C((Resources.StringTable.aYa()));
      }
      else {
        success = false;
      }

      // Ends at x 450 (290 + 160), leaving a 5-unit gap before the submit button at x 455 on the
      // same row.
      this.AddressField = panel.ax().A(
          (Resources.StringTable.aYB()),
          Widget.CommandCode.Seven,
          (Resources.StringTable.FF()),
          (Resources.StringTable.aud()),

          290.0F, 257.0F,
          160.0F, 24.0F
          );
      if(this.AddressField != null) {
        this.AddressField.a(Resources.StringTable.Ss());
        this.AddressField.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.AddressField.B(
            1.0F,
            1.0F);
        this.AddressField.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      // Ends at x 484.46 (455 + 29.46), within the frame's right edge at 495.
      this.SubmitButton = panel.ax().A(
          (Resources.StringTable.aYb()),
          Widget.CommandCode.One,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text20()),

          455.0F, 257.0F,
          29.46F, 24.0F
          );
      if(this.SubmitButton != null) {
        this.SubmitButton.a(Resources.StringTable.Ss());
        this.SubmitButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.SubmitButton.B(
            1.0F,
            1.0F);
        this.SubmitButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      // Centred horizontally: 268.9 + 102.19 / 2 ≈ 320, half of the 640 width. It sits below the
      // frame, which ends at y 350 less than its own height.
      this.FooterLabel = panel.ax().A(
          (Resources.StringTable.aYC()),
          Widget.CommandCode.One,
          (Resources.StringTable.FF()),
          (Resources.StringTable.aYC()),

          268.9F, 310.27F,
          102.19F, 23.6F
          );
      if(this.FooterLabel != null) {
        this.FooterLabel.a(Resources.StringTable.Ss());
        this.FooterLabel.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.FooterLabel.B(
            1.0F,
            1.0F);
        this.FooterLabel.A((TextBlock.HorizontalAlign.Center));
        this.FooterLabel.C((Resources.StringTable.aYc()));
      }
      else {
        success = false;
      }


      // Logged once for all failed controls. Any controls that were created stay assigned even
      // though the method returns false.
      if(!(success)) {
        Log.e(Resources.StringTable.aRW());
        return false;
      }
      
      return true;
    }
    
    /**
     * Method to clean up this object and set it to its initial state.
     */
    public override void A() {
      // Called from both constructors before attaching, so every reference starts null. The view
      // reference is left to the constructors and Attach.
      this.RootPanel = null;
      
      this.Content = null;
      
      this.FormPanel    = null;
      this.NameLabel    = null;
      this.NameField    = null;
      this.EmailField   = null;
      this.PhoneLabel   = null;
      this.PhoneField   = null;
      this.AddressLabel = null;
      this.AddressField = null;
      this.SubmitButton = null;
      this.FooterLabel  = null;
    }
  }
}
