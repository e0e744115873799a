using App.Sessions;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Screens2;

namespace App.Screens {
  /** 
   * A Screen that shows instructions on how to play the game to the user.
   */  
  public class ResponsiveScreen : ScreenBase {
    /// <summary>
    /// The same screen shape as SimpleScreen, but the controls are built per layout. Controls a
    /// layout does not create stay null.
    /// </summary>
    public DeviceProfile ActiveView = null;
    public Workspace RootPanel = null;
    public Panel Content = null;
    /// <summary>
    /// Only the desktop and tablet builders create this. After a phone build it keeps whatever
    /// value it had before.
    /// </summary>
    public Widget HeaderLabel = null;
    public Widget NameField = null;
    public Widget BackButton = null;
    public Widget NextButton = null;
    
    /** 
     * Constructor.
     * 
     * @param  manager  Instance of the GuiManager that holds this Screen.
     * @param  context  Instance of the ScreenContext to use for this Screen.
     */
    public ResponsiveScreen(GuiManager manager, ScreenContext context) : base(manager, context) {
      // Fields are reset before attaching so that a null context leaves the screen with no view
      // and no controls.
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
     * Constructor.
     * 
     * @param  context  Instance of the ScreenContext to use for this Screen.
     */
    public ResponsiveScreen(ScreenContext context) : base(context) {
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
      
      Workspace workspace = viewFactory.A(Resources.StringTable.QU());
      
      if(workspace != null) {
        bool foundW = false;
        
        // Each Create*Content method below sets the layout again for itself, so this value only
        // matters if no branch runs.
        workspace.SetLayout(manager.B());
        
        // We'll start with the least "specific".
        if(manager.B() == DeviceProfile.Layout.Desktop) {
          CreateDesktopContent(workspace);
          foundW = true;
        }
        
        // Phones get a short translucent strip at the top rather than the full 640x480 background.
        if(manager.B() == DeviceProfile.Layout.PhonePortrait) {
          CreatePhonePortraitContent(workspace);
          foundW = true;
        }
        if(manager.B() == DeviceProfile.Layout.PhoneLandscape) {
          CreatePhoneLandscapeContent(workspace);
          foundW = true;
        }

        if(manager.B() == DeviceProfile.Layout.TabletPortrait) {
          CreateTabletPortraitContent(workspace);
          foundW = true;
        }
        if(manager.B() == DeviceProfile.Layout.TabletLandscape) {
          CreateTabletLandscapeContent(workspace);
          foundW = true;
        }
        
        // Phone Portrait to Tablet Portrait
        if(!foundW
           && manager.B() == DeviceProfile.Layout.TabletPortrait) {
          CreatePhonePortraitContent(workspace);
          foundW = true;
        }

        // Phone Landscape to Tablet Landscape
        if(!foundW
           && manager.B() == DeviceProfile.Layout.TabletLandscape) {
          CreatePhoneLandscapeContent(workspace);
          foundW = true;
        }
        
        // All other layouts use the desktop one.
        if(!foundW) {
          CreateDesktopContent(workspace);
          foundW = true;
        }
      }
      else {
        Log.e(Resources.StringTable.axS());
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
      // The log call receives no entry here; the method returns false without building anything.
      if(panel == null) {
        Log.b((Log.LogEntry)null);
        return false;
      }

      bool foundW = false;

      // Uses the same order as CreateRootFrom. The return value is true for any non-null panel,
      // whatever the Build* method reports.
      if(layout == DeviceProfile.Layout.Desktop) {
        BuildDesktopControls(panel);
        foundW = true;
      }

      if(layout == DeviceProfile.Layout.PhonePortrait) {
        BuildPhonePortraitControls(panel);
        foundW = true;
      }
      if(layout == DeviceProfile.Layout.PhoneLandscape) {
        BuildPhoneLandscapeControls(panel);
        foundW = true;
      }
      
      if(layout == DeviceProfile.Layout.TabletPortrait) {
        BuildTabletPortraitControls(panel);
        foundW = true;
      }
      if(layout == DeviceProfile.Layout.TabletLandscape) {
        BuildTabletLandscapeControls(panel);
        foundW = true;
      }

      // Phone Portrait to Tablet Portrait
      if(!foundW
         && layout == DeviceProfile.Layout.TabletPortrait) {
        BuildPhonePortraitControls(panel);
        foundW = true;
      }
      
      // Phone Landscape to Tablet Landscape
      if(!foundW
         && layout == DeviceProfile.Layout.TabletLandscape) {
        BuildPhoneLandscapeControls(panel);
        foundW = true;
      }

      // All other layouts use the desktop one.
      if(!foundW) {
        BuildDesktopControls(panel);
        foundW = true;
      }

      return foundW;
    }
    
    /**
     * Loads and constructs the background and UI for desktop.
     * 
     * @param workspace  Identifies the Workspace to hold the background.
     * 
     * @return  The Panel that represents the constructed background; or null if it wasn't constructed.
     */
    public Panel CreateDesktopContent(Workspace workspace) {
      // Cleared first so a failed AddPanel leaves Content null instead of pointing at a previous
      // panel.
      this.Content = null; // We'll assume failure.
      
      // A full-screen background covering the whole 640x480 area from the origin (0,0), the same
      // as the tablet backgrounds.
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
      
      // The layout is set before AddPanel, so the panel is added under the layout this builder is
      // meant for.
      workspace.SetLayout(DeviceProfile.Layout.Desktop); // Ensure the layout is set for this.
      this.Content = workspace.AddPanel(Resources.StringTable.aRt(), ref backgroundData);
      
      if(this.Content == null) {
        Log.e(Resources.StringTable.aRU());
        return null;
      }
      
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
      if(!this.BuildDesktopControls(this.Content)) {
        Log.e(Resources.StringTable.aRu());
      }
      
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
    public bool BuildDesktopControls(Panel panel) {
      // All references are cleared first, so a failed build never leaves controls from an earlier
      // layout in place.
      this.HeaderLabel = null;
      
      this.NameField    = null;
      this.BackButton    = null;
      this.NextButton    = null;
      
      if(panel == null) {
        Log.e(Resources.StringTable.GR());
        return false;
      }
      
      bool success = true;
      
      // Centred horizontally: x 101 to 539 (101 + 438) has its midpoint at 320, half of the 640
      // width.
      this.HeaderLabel = panel.ax().A(
          (Resources.StringTable.aRV()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aPI()),
          (Resources.StringTable.Text29()),
          
          101.0F, 200.0F,
          438.0F, 55.0F);
      if(this.HeaderLabel != null) {
        this.HeaderLabel.a(Resources.StringTable.Ss());
        this.HeaderLabel.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.HeaderLabel.B(
            1.0F,
            1.0F);
        this.HeaderLabel.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }
        
      // The name, back and next controls share row y 215 and height 22. The gaps between them are
      // about 3.4 (381.6 to 385) and 6 (502 to 508).
      this.NameField = panel.ax().A(
          (Resources.StringTable.axs()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aCb()),
          (Resources.StringTable.axT()),
          
          108.6F, 215.0F,
          273.0F, 22.0F);
      if(this.NameField != null) {
        this.NameField.a(Resources.StringTable.Ss());
        this.NameField.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NameField.B(
            1.0F,
            1.0F);
        this.NameField.A((TextBlock.HorizontalAlign.Right));
        this.NameField.C((Resources.StringTable.axt()));
      }
      else {
        success = false;
      }

      this.BackButton = panel.ax().A(
          (Resources.StringTable.axU()),
          Widget.CommandCode.Nine,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text26()),
          
          385.0F, 215.0F,
          117.0F, 22.0F);
      if(this.BackButton != null) {
        this.BackButton.a(Resources.StringTable.Ss());
        this.BackButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.BackButton.B(
            1.0F,
            1.0F);
        this.BackButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      // Ends at x 529 (508 + 21), just inside the header's right edge at 539.
      this.NextButton = panel.ax().A(
          (Resources.StringTable.axu()),
          Widget.CommandCode.One,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text20()),
          
          508.0F, 215.0F,
          21.0F, 22.0F);
      if(this.NextButton != null) {
        this.NextButton.a(Resources.StringTable.Ss());
        this.NextButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NextButton.B(
            1.0F,
            1.0F);
        this.NextButton.A((TextBlock.HorizontalAlign.Center));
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
     * Loads and constructs the background and UI for phone in portrait mode.
     * 
     * @param workspace  Identifies the Workspace to hold the background.
     * 
     * @return  The Panel that represents the constructed background; or null if it wasn't constructed.
     */
    public Panel CreatePhonePortraitContent(Workspace workspace) {
      this.Content = null; // We'll assume failure.
      
      // A strip starting at y 50 that is 115 tall and the full 640 wide. Unlike the full-screen
      // backgrounds, it sets the extra resource fields.
      Panel.PageOptions backgroundData = new Panel.PageOptions {
        BIX = Panel.PageKind.Standard,
        BIx = 0.0F,
        BIY = 50.0F,
        BIy = 640.0F,
        BIZ = 115.0F,
        BIz = Panel.PageMode.Normal,
        BiA = true,
        Bia = false,
        BiB = true,
        BiC = Resources.StringTable.FF(),
        BiF = Resources.StringTable.FF(),
        BiG = null,
        Bic = Resources.StringTable.FF(),
        BiD = Resources.StringTable.Ss(),
        Bib = Resources.StringTable.QV(),
        Bie = Resources.StringTable.dP(),
        Bif = null,
        Big = Resources.StringTable.Qv(),
        BiH = Resources.StringTable.aRT(),
        Bih = null
      };
      
      // The layout is set before AddPanel, so the panel is added under the layout this builder is
      // meant for.
      workspace.SetLayout(DeviceProfile.Layout.PhonePortrait); // Ensure the layout is set for this.
      this.Content = workspace.AddPanel(Resources.StringTable.aRt(), ref backgroundData);
      
      if(this.Content == null) {
        Log.e(Resources.StringTable.aRU());
        return null;
      }
      
      // The fourth value is 0.7, giving a partially transparent strip instead of the opaque
      // full-screen background.
      this.Content.A(1.0F,
                     1.0F,
                     1.0F,
                     0.7F); // Partially transparent.
      this.Content.A(1.0F,
                1.0F); // We don't need to scale.
      
      this.Content.A(TextBlock.HorizontalAlign.Center);
      
      this.Content.B(0.0F,
                 0.0F); // Starting position.
      
      // Set up the background UI.
      if(!this.BuildPhonePortraitControls(this.Content)) {
        Log.e(Resources.StringTable.aRu());
      }
      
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
    public bool BuildPhonePortraitControls(Panel panel) {
      // HeaderLabel is not cleared or created on phones, so it may still hold a control from an
      // earlier build.
      this.NameField    = null;
      this.BackButton    = null;
      this.NextButton    = null;
      
      if(panel == null) {
        Log.e(Resources.StringTable.GR());
        return false;
      }
      
      bool success = true;
      
      // Centred with an equal 36.15 margin on each side: 36.15 + 567.69 = 603.84, leaving 36.16 to
      // 640.
      this.NameField = panel.ax().A(
          (Resources.StringTable.axs()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aCb()),
          (Resources.StringTable.axT()),
          
          36.15F, 20.0F,
          567.69F, 20.0F);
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
        this.NameField.C((Resources.StringTable.axt()));
      }
      else {
        success = false;
      }

      // Ends at x 460.78 (180 + 280.78). The next button starts 58.35 further right, at 519.13.
      this.BackButton = panel.ax().A(
          (Resources.StringTable.axU()),
          Widget.CommandCode.Nine,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text26()),
          
          180.0F, 50.0F,
          
          280.78F, 45.0F);
      if(this.BackButton != null) {
        // E(true) is applied to both buttons in this layout but not to the phone landscape
        // buttons.
        this.BackButton.E(true);
        this.BackButton.a(Resources.StringTable.Ss());
        this.BackButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.BackButton.B(
            1.0F,
            1.0F);
        this.BackButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      // Ends at x 580.83 (519.13 + 61.7).
      this.NextButton = panel.ax().A(
          (Resources.StringTable.axu()),
          Widget.CommandCode.One,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text20()),
          
          519.13F, 50.0F,
          
          61.7F, 45.0F);
      if(this.NextButton != null) {
        this.NextButton.E(true);
        this.NextButton.a(Resources.StringTable.Ss());
        this.NextButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NextButton.B(
            1.0F,
            1.0F);
        this.NextButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }


      if(!(success)) {
        Log.e(Resources.StringTable.aRW());
        return false;
      }
      
      return true;
    }

    /**
     * Loads and constructs the background and UI for phone in landscape mode.
     * 
     * @param workspace  Identifies the Workspace to hold the background.
     * 
     * @return  The Panel that represents the constructed background; or null if it wasn't constructed.
     */
    public Panel CreatePhoneLandscapeContent(Workspace workspace) {
      this.Content = null; // We'll assume failure.
      
      // Slightly lower and taller than the portrait strip: it starts at y 55 and is 150 tall.
      Panel.PageOptions backgroundData = new Panel.PageOptions {
        BIX = Panel.PageKind.Standard,
        BIx = 0.0F,
        BIY = 55.0F,
        BIy = 640.0F,
        BIZ = 150.0F,
        BIz = Panel.PageMode.Normal,
        BiA = true,
        Bia = false,
        BiB = true,
        BiC = Resources.StringTable.FF(),
        BiF = Resources.StringTable.FF(),
        BiG = null,
        Bic = Resources.StringTable.FF(),
        BiD = Resources.StringTable.Ss(),
        Bib = Resources.StringTable.QV(),
        Bie = Resources.StringTable.dP(),
        Bif = null,
        Big = Resources.StringTable.Qv(),
        BiH = Resources.StringTable.aRT(),
        Bih = null
      };
      
      // The layout is set before AddPanel, so the panel is added under the layout this builder is
      // meant for.
      workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape); // Ensure the layout is set for this.
      this.Content = workspace.AddPanel(Resources.StringTable.aRt(), ref backgroundData);
      
      if(this.Content == null) {
        Log.e(Resources.StringTable.aRU());
        return null;
      }
      
      this.Content.A(1.0F,
                     1.0F,
                     1.0F,
                     0.7F); // Partially transparent.
      this.Content.A(1.0F,
                1.0F); // We don't need to scale.
      
      this.Content.A(TextBlock.HorizontalAlign.Center);
      
      this.Content.B(0.0F,
                 0.0F); // Starting position.
      
      // Set up the background UI.
      if(!this.BuildPhoneLandscapeControls(this.Content)) {
        Log.e(Resources.StringTable.aRu());
      }
      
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
    public bool BuildPhoneLandscapeControls(Panel panel) {
      this.NameField    = null;
      this.BackButton    = null;
      this.NextButton    = null;
      
      if(panel == null) {
        Log.e(Resources.StringTable.GR());
        return false;
      }
      
      bool success = true;
      
      // Same centred span as portrait (36.15 to 603.84), but placed at y 25 with height 35.
      this.NameField = panel.ax().A(
          (Resources.StringTable.axs()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aCb()),
          (Resources.StringTable.axT()),
          
          36.15F, 25.0F,
          567.69F, 35.0F);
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
        this.NameField.C((Resources.StringTable.axt()));
      }
      else {
        success = false;
      }
      
      // The buttons start at y 65 and are 65 tall, ending at y 130, which is within the strip's
      // height of 150.
      this.BackButton = panel.ax().A(
          (Resources.StringTable.axU()),
          Widget.CommandCode.Nine,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text26()),
          180.0F, 65.0F,
          
          280.78F, 65.0F);
      if(this.BackButton != null) {
        this.BackButton.a(Resources.StringTable.Ss());
        this.BackButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.BackButton.B(
            1.0F,
            1.0F);
        this.BackButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      this.NextButton = panel.ax().A(
          (Resources.StringTable.axu()),
          Widget.CommandCode.One,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text20()),
          519.13F, 65.0F,
          
          61.7F, 65.0F);
      if(this.NextButton != null) {
        this.NextButton.a(Resources.StringTable.Ss());
        this.NextButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NextButton.B(
            1.0F,
            1.0F);
        this.NextButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }


      if(!(success)) {
        Log.e(Resources.StringTable.aRW());
        return false;
      }
      
      return true;
    }

    /**
     * Loads and constructs the background and UI for tablet in portrait mode.
     * 
     * @param workspace  Identifies the Workspace to hold the background.
     * 
     * @return  The Panel that represents the constructed background; or null if it wasn't constructed.
     */
    public Panel CreateTabletPortraitContent(Workspace workspace) {
      this.Content = null; // We'll assume failure.
      
      // Full-screen and opaque like the desktop background. Only the layout and the control
      // positions differ.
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
      
      // The layout is set before AddPanel, so the panel is added under the layout this builder is
      // meant for.
      workspace.SetLayout(DeviceProfile.Layout.TabletPortrait); // Ensure the layout is set for this.
      this.Content = workspace.AddPanel(Resources.StringTable.aRt(), ref backgroundData);
      
      if(this.Content == null) {
        Log.e(Resources.StringTable.aRU());
        return null;
      }
      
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
      if(!this.BuildTabletPortraitControls(this.Content)) {
        Log.e(Resources.StringTable.aRu());
      }
      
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
    public bool BuildTabletPortraitControls(Panel panel) {
      this.HeaderLabel = null;
      
      this.NameField    = null;
      this.BackButton    = null;
      this.NextButton    = null;
      
      if(panel == null) {
        Log.e(Resources.StringTable.GR());
        return false;
      }
      
      bool success = true;
      
      // Spans x 25 to 610 (25 + 585). The 1.8 and 2.3 scaling below enlarges the header, unlike
      // the 1.0 used everywhere else.
      this.HeaderLabel = panel.ax().A(
          (Resources.StringTable.aRV()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aPI()),
          (Resources.StringTable.Text29()),
          
          25.0F, 30.0F,
          585.0F, 55.0F);
      if(this.HeaderLabel != null) {
        this.HeaderLabel.a(Resources.StringTable.Ss());
        // Fully opaque text, where every other control here uses 0.7.
        this.HeaderLabel.B(1.0F,
                      1.0F, 
                      1.0F,
                      1.0F); // Make it easier to read.
        this.HeaderLabel.B(
            1.8F,
            2.3F);
        this.HeaderLabel.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }
        
      // Right-aligned text ending at x 365 (30 + 335), 15 units before the back button at x 380.
      this.NameField = panel.ax().A(
          (Resources.StringTable.axs()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aCb()),
          (Resources.StringTable.axT()),
          
          30.0F, 45.0F,
          335.0F, 25.0F);
      if(this.NameField != null) {
        this.NameField.a(Resources.StringTable.Ss());
        this.NameField.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NameField.B(
            1.0F,
            1.0F);
        this.NameField.A((TextBlock.HorizontalAlign.Right));
        this.NameField.C((Resources.StringTable.axt()));
      }
      else {
        success = false;
      }

      // Ends at x 525.16 (380 + 145.16). The next button follows at x 555.
      this.BackButton = panel.ax().A(
          (Resources.StringTable.axU()),
          Widget.CommandCode.Nine,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text26()),
          
          380.0F, 45.0F,
          
          145.16F, 25.0F);
      if(this.BackButton != null) {
        this.BackButton.a(Resources.StringTable.Ss());
        this.BackButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.BackButton.B(
            1.0F,
            1.0F);
        this.BackButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      // Ends at x 594.56 (555 + 39.56), inside the header's right edge at 610.
      this.NextButton = panel.ax().A(
          (Resources.StringTable.axu()),
          Widget.CommandCode.One,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text20()),
          
          555.0F, 45.0F,
          
          39.56F, 25.0F);
      if(this.NextButton != null) {
        this.NextButton.a(Resources.StringTable.Ss());
        this.NextButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NextButton.B(
            1.0F,
            1.0F);
        this.NextButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      if(!(success)) {
        Log.e(Resources.StringTable.aRW());
        return false;
      }
      
      return true;
    }

    /**
     * Loads and constructs the background and UI for tablet in landscape mode.
     * 
     * @param workspace  Identifies the Workspace to hold the background.
     * 
     * @return  The Panel that represents the constructed background; or null if it wasn't constructed.
     */
    public Panel CreateTabletLandscapeContent(Workspace workspace) {
      this.Content = null; // We'll assume failure.
      
      // Full-screen and opaque like the desktop background. Only the layout and the control
      // positions differ.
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
      
      // The layout is set before AddPanel, so the panel is added under the layout this builder is
      // meant for.
      workspace.SetLayout(DeviceProfile.Layout.TabletLandscape); // Ensure the layout is set for this.
      this.Content = workspace.AddPanel(Resources.StringTable.aRt(), ref backgroundData);
      
      if(this.Content == null) {
        Log.e(Resources.StringTable.aRU());
        return null;
      }
      
      this.Content.A(1.0F,
                     1.0F,
                     1.0F,
                     1.0F); // Not partially transparent.
      this.Content.A(1.0F,
                1.0F); // We don't need to scale.
      
      // The only full-screen background that is centre-aligned; the desktop and tablet portrait
      // ones are left-aligned.
      this.Content.A(TextBlock.HorizontalAlign.Center);
      
      this.Content.B(0.0F,
                 0.0F); // Starting position.
      
      // Set up the background UI.
      if(!this.BuildTabletLandscapeControls(this.Content)) {
        Log.e(Resources.StringTable.aRu());
      }
      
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
    public bool BuildTabletLandscapeControls(Panel panel) {
      this.HeaderLabel = null;
      
      this.NameField    = null;
      this.BackButton    = null;
      this.NextButton    = null;
      
      if(panel == null) {
        Log.e(Resources.StringTable.GR());
        return false;
      }
      
      bool success = true;
      
      // Spans x 55 to 585 (55 + 530), centred on 320. It uses the same enlarged 1.8 and 2.3
      // scaling as tablet portrait.
      this.HeaderLabel = panel.ax().A(
          (Resources.StringTable.aRV()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aPI()),
          (Resources.StringTable.Text29()),
          
          55.0F, 35.0F,
          530.0F, 65.0F);
      if(this.HeaderLabel != null) {
        this.HeaderLabel.a(Resources.StringTable.Ss());
        this.HeaderLabel.B(1.0F,
                      1.0F, 
                      1.0F,
                      1.0F); // Make it easier to read.
        this.HeaderLabel.B(
            1.8F,
            2.3F);
        this.HeaderLabel.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }
        
      // Ends at x 355 (65 + 290), leaving a 10-unit gap before the back button at x 365.
      this.NameField = panel.ax().A(
          (Resources.StringTable.axs()),
          Widget.CommandCode.Two,
          (Resources.StringTable.aCb()),
          (Resources.StringTable.axT()),
          
          65.0F, 50.0F,
          290.0F, 35.0F);
      if(this.NameField != null) {
        this.NameField.E(true);
        this.NameField.a(Resources.StringTable.Ss());
        this.NameField.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NameField.B(
            1.0F,
            1.0F);
        this.NameField.A((TextBlock.HorizontalAlign.Right));
        this.NameField.C((Resources.StringTable.axt()));
      }
      else {
        success = false;
      }

      // Ends at x 510.16 (365 + 145.16). The next button starts at x 535.
      this.BackButton = panel.ax().A(
          (Resources.StringTable.axU()),
          Widget.CommandCode.Nine,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text26()),
          
          365.0F, 50.0F,
          
          145.16F, 35.0F);
      if(this.BackButton != null) {
        this.BackButton.E(true);
        this.BackButton.a(Resources.StringTable.Ss());
        this.BackButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.BackButton.B(
            1.0F,
            1.0F);
        this.BackButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

      // A 35 by 35 square ending at x 570, inside the header's right edge at 585.
      this.NextButton = panel.ax().A(
          (Resources.StringTable.axu()),
          Widget.CommandCode.One,
          (Resources.StringTable.FF()),
          (Resources.StringTable.Text20()),
          
          535.0F, 50.0F,
          
          35.0F, 35.0F);
      if(this.NextButton != null) {
        this.NextButton.E(true);
        this.NextButton.a(Resources.StringTable.Ss());
        this.NextButton.B(1.0F,
                        1.0F, 
                        1.0F,
                        0.7F);
        this.NextButton.B(
            1.0F,
            1.0F);
        this.NextButton.A((TextBlock.HorizontalAlign.Center));
      }
      else {
        success = false;
      }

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
      
      this.HeaderLabel = null;
      
      this.NameField    = null;
      this.BackButton    = null;
      this.NextButton    = null;
    }
  }
}
