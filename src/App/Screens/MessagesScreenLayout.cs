using System;
using System.Linq;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;
namespace App.Screens
{
    /// <summary>
    /// Defines the UI components of a screen, such as its layer, labels and buttons, and lays out its page for the different device types.
    /// </summary>
    public class MessagesScreenLayout : ScreenBase
    {
        /// <summary>
        /// Holds the current device profile.
        /// </summary>
        public DeviceProfile CurrentDevice;
        /// <summary>
        /// Holds the layer built for the screen.
        /// </summary>
        public Workspace ActiveLayer;
        /// <summary>
        /// The page that is active in the screen.
        /// </summary>
        public Panel ContentPanel;
        /// <summary>
        /// Holds the title of the current page being displayed.
        /// </summary>
        public Widget HeaderLabel;
        /// <summary>
        /// Holds the message to the player of the current page being displayed.
        /// </summary>
        public Widget FooterLabel;
        /// <summary>
        /// The primary button of the current page.
        /// </summary>
        public Widget PrimaryButton;
        /// <summary>
        /// The secondary button of the current page.
        /// </summary>
        public Widget SecondaryButton;
        /// <summary>
        /// The close button of the current page.
        /// </summary>
        public Widget CloseButton;
        /// <summary>
        /// Initializes a new instance of the MessagesScreenLayout class.
        /// </summary>
        /// <param name="manager">The GUI manager.</param>
        /// <param name="context">The screen context to bind, or null.</param>
        public MessagesScreenLayout(GuiManager manager, ScreenContext context) : base(manager, context)
        {
            // Initialize variables to defaults.
            CurrentDevice = null;
            // Initialize the interface.
            this.A();
            // Bind the screen context.
            if (context != null)
                this.BindSource(context);
            // When no context is given, CurrentDevice is still taken from xA if xA is already set.
            // Otherwise it stays null.
            if (xA != null)
                CurrentDevice = xA.vP;
        }
        /// <summary>
        /// Initializes a new instance of the MessagesScreenLayout class.
        /// </summary>
        /// <param name="context">The screen context to bind, or null.</param>
        public MessagesScreenLayout(ScreenContext context) : base(context)
        {
            // Initialize variables to defaults.
            CurrentDevice = null;
            // Initialize the interface.
            this.A();
            // Bind the screen context.
            if (context != null)
                this.BindSource(context);
            // As in the other constructor, without a context CurrentDevice comes from xA only when
            // xA is already set.
            if (xA != null)
                CurrentDevice = xA.vP;
        }
        /// <summary>
        /// Requires a non-null context whose C() is non-null. The base is bound first, then xA and
        /// CurrentDevice are both taken from the same C() result. After this call they describe the
        /// same environment.
        /// </summary>
        public void BindSource(ScreenContext context)
        {
            // Check for an invalid context.
            Log.B(context != null && context.C() != null, StringTable.Text29());
            // Bind the context.
            base.A(context);
            // Hold onto the environment.
            xA = context.C();
            // Hold onto the current device profile.
            CurrentDevice = xA.vP;
        }
        public bool TryBindTo(ScreenContext context, InputEvent input)
        {
            Log.B(context != null, StringTable.Text29());
            // Binding runs before the dispatch, so context.A already sees this screen's xA and
            // CurrentDevice as taken from the context.
            this.BindSource(context);
            // The result of context.A is returned as is. This method adds no success check of its
            // own.
            return context.A(input, this);
        }
        public override void A(object data)
        {
        }
        public override void a()
        {
        }
        public override void A(Message message)
        {
        }
        /// <summary>
        /// Returns false for every control and request, so this screen reports no control event as
        /// handled.
        /// </summary>
        public override bool A(Widget control, Widget.PendingRequest request)
        {
            return false;
        }
        public override bool A(GuiManager manager)
        {
            if (manager == null)
            {
                Log.e(StringTable.gP());
                return false;
            }
            // manager.l() is passed as the factory. If it returns null, BuildLayer asks
            // manager.l() again and fails with its own message. Success here means only that a
            // layer exists, not that its page or controls were added.
            if (this.BuildLayer(manager, manager.l()) == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// ActiveLayer is cleared first and set only at the end, so every early return leaves it
        /// null. Null is returned only for a null manager, a missing factory or a failed layer
        /// creation. A page that could not be added still returns the layer.
        /// </summary>
        public Workspace BuildLayer(GuiManager manager, ViewFactory factory)
        {
            // Initialize the layer.
            ActiveLayer = null;
            // Check for an invalid manager.
            if (manager == null)
            {
                Log.e(StringTable.gP());
                return null;
            }
            // Use the given factory, else the manager's.
            ViewFactory source = null;
            // An explicit factory wins. manager.l() is consulted only when factory is null.
            if (factory != null) source = factory; else
            {
                source = manager.l();
                if (source == null)
                {
                    Log.e(StringTable.aRr());
                    return null;
                }
            }
            Workspace layer = source.A(StringTable.aXG());
            if (layer != null)
            {
                // The checks below are separate ifs on the same value, so at most one matches.
                // handled only decides whether the desktop fallback runs.
                bool handled = false;
                // This layout does not stick. Each Add method calls SetLayout again with its own
                // value, so for Any, Desktop or any unlisted value the workspace ends up set to
                // Desktop.
                layer.SetLayout(manager.B());
                // If the screen is for any layout, use the desktop layout.
                if ((manager.B() == DeviceProfile.Layout.Any))
                {
                    this.AddDesktopPanel(layer);
                    handled = true;
                }
                // If the screen is created for a cell phone displayed in portrait mode, always show it in portrait mode.
                if ((manager.B() == DeviceProfile.Layout.PhonePortrait))
                {
                    this.AddPhonePortraitPanel(layer);
                    handled = true;
                }
                // If the screen is created for a cell phone displayed in landscape mode, always show it in landscape mode.
                if ((manager.B() == DeviceProfile.Layout.PhoneLandscape))
                {
                    this.AddPhoneLandscapePanel(layer);
                    handled = true;
                }
                // If the screen is created for a tablet displayed in portrait mode, always show it in portrait mode.
                if ((manager.B() == DeviceProfile.Layout.TabletPortrait))
                {
                    this.AddTabletPortraitPanel(layer);
                    handled = true;
                }
                // If the screen is created for a tablet displayed in landscape mode, always show it in landscape mode.
                if ((manager.B() == DeviceProfile.Layout.TabletLandscape))
                {
                    this.AddTabletLandscapePanel(layer);
                    handled = true;
                }
                // If none of the above have been set up, use the desktop layout.
                if (!handled)
                {
                    // Reached for Desktop and for any value not listed above, since Desktop has no
                    // branch of its own.
                    this.AddDesktopPanel(layer);
                    handled = true;
                }
            }
            // Check for no layer created, return without showing the new page.
            else
            {
                Log.e(StringTable.aXg());
                return null;
            }
            // Set whenever a layer exists, after the page step, even if that step returned null.
            ActiveLayer = layer;
            return layer;
        }
        /// <summary>
        /// Lays out the page for the given device layout.
        /// </summary>
        /// <param name="layout">The device layout to apply.</param>
        /// <param name="panel">Provides the Panel object so that new objects can be created on the page.</param>
        /// <returns>True if a layout was applied.</returns>
        public bool ArrangeForLayout(DeviceProfile.Layout layout, Panel panel)
        {
            // Unlike the other methods, a null panel is reported through Log.b with a
            // null entry rather than with a StringTable message.
            if (panel == null)
            {
                Log.b((Log.LogEntry)null);
                return false;
            }
            // This method only places controls on an existing panel. Unlike the Add methods, it
            // neither calls SetLayout nor calls A(this) on the panel.
            Boolean applied = false;
            // If the page is for any layout, use the desktop layout.
            if ((layout == DeviceProfile.Layout.Any))
            {
                this.LayoutDesktop(panel);
                applied = true;
            }
            // If the page is created for a cell phone displayed in portrait mode, always show it in portrait mode.
            if (((layout != DeviceProfile.Layout.Any) && (layout == DeviceProfile.Layout.PhonePortrait)))
            {
                this.LayoutPhonePortrait(panel);
                applied = true;
            }
            // If the page is created for a cell phone displayed in landscape mode, always show it in landscape mode.
            if (((layout != DeviceProfile.Layout.Any) && (layout == DeviceProfile.Layout.PhoneLandscape)))
            {
                this.LayoutPhoneLandscape(panel);
                applied = true;
            }
            // If the page is created for a tablet displayed in portrait mode, always show it in portrait mode.
            if (((layout != DeviceProfile.Layout.Any) && (layout == DeviceProfile.Layout.TabletPortrait)))
            {
                this.LayoutTabletPortrait(panel);
                applied = true;
            }
            // If the page is created for a tablet displayed in landscape mode, always show it in landscape mode.
            if (((layout != DeviceProfile.Layout.Any) && (layout == DeviceProfile.Layout.TabletLandscape)))
            {
                this.LayoutTabletLandscape(panel);
                applied = true;
            }
            // If none of the above have been set up, use the desktop layout.
            if (!applied)
            {
                this.LayoutDesktop(
                            panel
                            );
                applied = true;
            }
            // True whenever panel is non-null. The bool returned by the chosen Layout method is
            // not passed on, so a partly built page still reports true.
            return applied;
        }
        /// <summary>
        /// Adds the page for the desktop layout.
        /// </summary>
        /// <param name="workspace">The workspace the page is added to.</param>
        public Panel AddDesktopPanel(Workspace workspace)
        {
            // Initialize the page.
            ContentPanel = null;
            // Define the general properties of the new page object.
            Panel.PageOptions options = new Panel.PageOptions()
             {
                BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 30f, BIy = 640f, BIZ = 450f, BIz = Panel.PageMode.Normal, BiA = true, Bia = true, BiB = true, BiC = StringTable.FF(), BiF = StringTable.FF(), BiG = StringTable.FF(), Bic = StringTable.aCb(), BiD = StringTable.Ss(), Bib = StringTable.aXG(), Bie = StringTable.dP(), Bif = StringTable.aXH(), Big = StringTable.aXh(), BiH = StringTable.aRT(), Bih = null
             };
            // Set the workspace to the device layout.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            // Attempt to add the page.
            ContentPanel = workspace.AddPanel(StringTable.aRt(), ref options);
            // A null page returns before styling and layout, leaving ContentPanel null. The
            // options above differ across the five Add methods only in BIY, BIZ and Bic. BIY plus
            // BIZ is 480 in each (30 + 450 here), and BIy is 640 throughout.
            if (ContentPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }
            // These four calls are the same in all five Add methods. Change them together to keep
            // the pages alike.
            ContentPanel.A(1, 1, 1, 0.8f);
            ContentPanel.A(1, 1);
            ContentPanel.A(TextBlock.HorizontalAlign.Center);
            ContentPanel.B(0, 0);
            // A failed layout is only logged. The page is still attached and returned, with one or
            // both labels possibly null.
            if (!this.LayoutDesktop(ContentPanel))
            {
                Log.e(StringTable.aRu());
            }
            // Runs after the controls are placed, whether or not placing them succeeded.
            ContentPanel.A(this);
            return ContentPanel;
        }
        /// <summary>
        /// Displays a title and message on the page.
        /// </summary>
        /// <param name="panel">Provides the Panel object so that new objects can be created on the page.</param>
        public bool LayoutDesktop(Panel panel)
        {
            // Initialize display objects.
            HeaderLabel = null;
            // Only the two labels are reset. PrimaryButton, SecondaryButton and CloseButton keep
            // whatever an earlier phone layout assigned.
            FooterLabel = null;
            // Check for an invalid page.
            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }
            // Initialize variables.
            bool ok = true;
            // The title of the page.
            HeaderLabel = panel.ax().A(StringTable.aXI(), Widget.CommandCode.Two, StringTable.aPO(), StringTable.Text29(), 5, 4, 630, 443);
            // Each control is created and styled on its own, so a failure of one does not stop the
            // next. ok collects the failures and is checked once at the end. The last four
            // arguments line up as x, y, width and height: this header spans 4 to 447 vertically
            // on a page whose BIZ is 450.
            if (HeaderLabel != null)
            {
                HeaderLabel.a(StringTable.Ss());
                HeaderLabel.B(0, 0, 0, 0.7f);
                HeaderLabel.B(0.9f, 1.8f);
                HeaderLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The message of the page.
            FooterLabel = panel.ax().A(StringTable.aXi(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 10, 8, 620, 30);
            if (FooterLabel != null)
            {
                FooterLabel.a(StringTable.Ss());
                FooterLabel.B(1f, 1f, 1f, 0.8f);
                FooterLabel.B(1, 1);
                FooterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // A false result can still leave one label assigned and the other null.
            if (!ok)
            {
                Log.e(StringTable.aRW());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds the page for a cell phone in portrait mode.
        /// </summary>
        /// <param name="workspace">The workspace the page is added to.</param>
        public Panel AddPhonePortraitPanel(Workspace workspace)
        {
            // Initialize the page.
            ContentPanel = null;
            // Define the general properties of the new page object.
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 50f,
                BIy = 640f,
                BIZ = 430f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.FF(),
                BiF = StringTable.FF(),
                BiG = StringTable.FF(),
                Bic = StringTable.FF(),
                BiD = StringTable.Ss(),
                Bib = StringTable.aXG(),
                Bie = StringTable.dP(),
                Bif = StringTable.aXH(),
                Big = StringTable.aXh(),
                BiH = StringTable.aRT(),
                Bih = null
            };
            // Set the workspace to the device layout.
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            // Attempt to add the page.
            ContentPanel = workspace.AddPanel(StringTable.aRt(), ref options);
            // Phone pages pass FF for Bic where the desktop and tablet pages pass aCb. Here BIY
            // plus BIZ is 50 + 430 = 480.
            if (ContentPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }
            ContentPanel.A(1, 1, 1, 0.8f);
            ContentPanel.A(1, 1);
            ContentPanel.A(TextBlock.HorizontalAlign.Center);
            ContentPanel.B(0, 0);
            // As on desktop, a failed layout is only logged, and the partly built page is still
            // attached and returned.
            if (!this.LayoutPhonePortrait(ContentPanel))
            {
                Log.e(StringTable.aRu());
            }
            ContentPanel.A(this);
            return ContentPanel;
        }
        /// <summary>
        /// Displays the buttons on the page.
        /// </summary>
        /// <param name="panel">Provides the Panel object so that new objects can be created on the page.</param>
        public bool LayoutPhonePortrait(Panel panel)
        {
            // Initialize display objects.
            PrimaryButton = null;
            // Only the three buttons are reset. HeaderLabel and FooterLabel keep values from an
            // earlier desktop or tablet layout.
            SecondaryButton = null;
            CloseButton = null;
            // Check for an invalid page.
            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }
            // Initialize variables.
            bool ok = true;
            // The primary button.
            PrimaryButton = panel.ax().A(StringTable.aXJ(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXj(), 30, 10, 580, 45);
            // The buttons share a right edge of 610: primary 30 + 580, close 545 + 65. The
            // secondary ends at 30 + 500 = 530, leaving a gap of 15 before the close button at
            // 545.
            if (PrimaryButton != null)
            {
                // Phone portrait calls E(true) on each button. The phone landscape layout does
                // not.
                PrimaryButton.E(true);
                PrimaryButton.a(StringTable.Ss());
                PrimaryButton.B(1, 1, 1, 0.8f);
                PrimaryButton.B(1, 1);
                PrimaryButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The secondary button.
            SecondaryButton = panel.ax().A(StringTable.aXK(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 30, 380, 500, 45);
            // The secondary button shares CommandCode.Nine with FooterLabel, and the close button
            // shares CommandCode.One with the primary button. The code alone does not tell them
            // apart.
            if (SecondaryButton != null)
            {
                SecondaryButton.E(true);
                SecondaryButton.a(StringTable.Ss());
                SecondaryButton.B(1f, 1f, 1f, 0.7f);
                SecondaryButton.B(0.75f, 0.9f);
                SecondaryButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The close button.
            CloseButton = panel.ax().A(StringTable.aXk(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text20(), 545, 380, 65, 45);
            if (CloseButton != null)
            {
                CloseButton.E(true);
                CloseButton.a(StringTable.Ss());
                CloseButton.B(1, 1, 1, 0.8f);
                CloseButton.B(1, 1);
                CloseButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // A false result can leave some buttons assigned and others null.
            if (!ok)
            {
                Log.e(StringTable.aRW());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds the page for a cell phone in landscape mode.
        /// </summary>
        /// <param name="workspace">The workspace the page is added to.</param>
        public Panel AddPhoneLandscapePanel(Workspace workspace)
        {
            // Initialize the page.
            ContentPanel = null;
            // Define the general properties of the new page object.
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 55f,
                BIy = 640f,
                BIZ = 425f,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = true,
                BiB = true,
                BiC = StringTable.FF(),
                BiF = StringTable.FF(),
                BiG = StringTable.FF(),
                Bic = StringTable.FF(),
                BiD = StringTable.Ss(),
                Bib = StringTable.aXG(),
                Bie = StringTable.dP(),
                Bif = StringTable.aXH(),
                Big = StringTable.aXh(),
                BiH = StringTable.aRT(),
                Bih = null
            };
            // Set the workspace to the device layout.
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            // Attempt to add the page.
            ContentPanel = workspace.AddPanel(StringTable.aRt(), ref options);
            // Only BIY and BIZ differ from phone portrait: 55 + 425 = 480.
            if (ContentPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }
            ContentPanel.A(1, 1, 1, 0.8f);
            ContentPanel.A(1, 1);
            ContentPanel.A(TextBlock.HorizontalAlign.Center);
            ContentPanel.B(0, 0);
            if (!this.LayoutPhoneLandscape(ContentPanel))
            {
                Log.e(StringTable.aRu());
            }
            ContentPanel.A(this);
            return ContentPanel;
        }
        /// <summary>
        /// Displays the buttons on the page.
        /// </summary>
        /// <param name="panel">Provides the Panel object so that new objects can be created on the page.</param>
        public bool LayoutPhoneLandscape(Panel panel)
        {
            // Initialize display objects.
            PrimaryButton = null;
            // Same reset rule as phone portrait: the labels are left untouched.
            SecondaryButton = null;
            CloseButton = null;
            // Check for an invalid page.
            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }
            // Initialize variables.
            bool ok = true;
            // The primary button.
            PrimaryButton = panel.ax().A(StringTable.aXJ(), Widget.CommandCode.One, StringTable.FF(), StringTable.aXj(), 140, 10, 360, 45);
            // The buttons share a right edge of 500: primary 140 + 360, close 455 + 45. The
            // secondary ends at 140 + 305 = 445, leaving a gap of 10 before the close button at
            // 455.
            if (PrimaryButton != null)
            {
                PrimaryButton.a(StringTable.Ss());
                PrimaryButton.B(1, 1, 1, 0.8f);
                PrimaryButton.B(1, 1);
                PrimaryButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The secondary button.
            SecondaryButton = panel.ax().A(StringTable.aXK(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 140, 370, 305, 45);
            if (SecondaryButton != null)
            {
                SecondaryButton.a(StringTable.Ss());
                SecondaryButton.B(1f, 1f, 1f, 0.7f);
                SecondaryButton.B(0.75f, 0.9f);
                SecondaryButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The close button.
            CloseButton = panel.ax().A(StringTable.aXk(), Widget.CommandCode.One, StringTable.FF(), StringTable.Text20(), 455, 370, 45, 45);
            if (CloseButton != null)
            {
                CloseButton.a(StringTable.Ss());
                CloseButton.B(1, 1, 1, 0.8f);
                CloseButton.B(1, 1);
                CloseButton.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            if (!ok)
            {
                Log.e(StringTable.aRW());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds the page for a tablet in portrait mode.
        /// </summary>
        /// <param name="workspace">The workspace the page is added to.</param>
        public Panel AddTabletPortraitPanel(Workspace workspace)
        {
            // Initialize the page.
            ContentPanel = null;
            // Define the general properties of the new page object.
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 35f, BIy = 640f, BIZ = 445f, BIz = Panel.PageMode.Normal, BiA = true, Bia = true, BiB = true, BiC = StringTable.FF(), BiF = StringTable.FF(), BiG = StringTable.FF(), Bic = StringTable.aCb(), BiD = StringTable.Ss(), Bib = StringTable.aXG(), Bie = StringTable.dP(), Bif = StringTable.aXH(), Big = StringTable.aXh(), BiH = StringTable.aRT(), Bih = null
            };
            // Set the workspace to the device layout.
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            // Attempt to add the page.
            ContentPanel = workspace.AddPanel(StringTable.aRt(), ref options);
            // Same failure handling as the desktop page: a null page returns before styling, and a
            // failed layout below is only logged.
            if (ContentPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }
            ContentPanel.A(1, 1, 1, 0.8f);
            ContentPanel.A(1, 1);
            ContentPanel.A(TextBlock.HorizontalAlign.Center);
            ContentPanel.B(0, 0);
            if (!this.LayoutTabletPortrait(ContentPanel))
            {
                Log.e(StringTable.aRu());
            }
            ContentPanel.A(this);
            return ContentPanel;
        }
        /// <summary>
        /// Displays a title and message on the page.
        /// </summary>
        /// <param name="panel">Provides the Panel object so that new objects can be created on the page.</param>
        public bool LayoutTabletPortrait(Panel panel)
        {
            // Initialize display objects.
            HeaderLabel = null;
            // Only the labels are reset here, as in LayoutDesktop.
            FooterLabel = null;
            // Check for an invalid page.
            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }
            // Initialize variables.
            bool ok = true;
            // The title of the page.
            HeaderLabel = panel.ax().A(StringTable.aXI(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Text29(), 10, 5, 620, 435);
            // The tablet layouts pass aPM where the desktop layout passes aPO. The header also
            // starts at 10, 5 rather than 5, 4.
            if (HeaderLabel != null)
            {
                HeaderLabel.a(StringTable.Ss());
                HeaderLabel.B(0, 0, 0, 0.7f);
                HeaderLabel.B(0.9f, 1.8f);
                HeaderLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The message of the page.
            FooterLabel = panel.ax().A(StringTable.aXi(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 20, 10, 600, 30);
            if (FooterLabel != null)
            {
                // Only the tablet portrait footer calls E(true). The desktop and tablet landscape
                // footers do not.
                FooterLabel.E(true);
                FooterLabel.a(StringTable.Ss());
                FooterLabel.B(1f, 1f, 1f, 0.7f);
                FooterLabel.B(0.75f, 0.9f);
                FooterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            if (!ok)
            {
                Log.e(StringTable.aRW());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Adds the page for a tablet in landscape mode.
        /// </summary>
        /// <param name="workspace">The workspace the page is added to.</param>
        public Panel AddTabletLandscapePanel(Workspace workspace)
        {
            // Initialize the page.
            ContentPanel = null;
            // Define the general properties of the new page object.
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard, BIx = 0f, BIY = 40f, BIy = 640f, BIZ = 440f, BIz = Panel.PageMode.Normal, BiA = true, Bia = true, BiB = true, BiC = StringTable.FF(), BiF = StringTable.FF(), BiG = StringTable.FF(), Bic = StringTable.aCb(), BiD = StringTable.Ss(), Bib = StringTable.aXG(), Bie = StringTable.dP(), Bif = StringTable.aXH(), Big = StringTable.aXh(), BiH = StringTable.aRT(), Bih = null
            };
            // Set the workspace to the device layout.
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            // Attempt to add the page.
            ContentPanel = workspace.AddPanel(StringTable.aRt(), ref options);
            // The options differ from tablet portrait only in BIY and BIZ: 40 + 440 = 480.
            if (ContentPanel == null)
            {
                Log.e(StringTable.aRU());
                return null;
            }
            ContentPanel.A(1, 1, 1, 0.8f);
            ContentPanel.A(1, 1);
            ContentPanel.A(TextBlock.HorizontalAlign.Center);
            ContentPanel.B(0, 0);
            if (!this.LayoutTabletLandscape(ContentPanel))
            {
                Log.e(StringTable.aRu());
            }
            ContentPanel.A(this);
            return ContentPanel;
        }
        /// <summary>
        /// Displays a title and message on the page.
        /// </summary>
        /// <param name="panel">Provides the Panel object so that new objects can be created on the page.</param>
        public bool LayoutTabletLandscape(Panel panel)
        {
            // Initialize display objects.
            HeaderLabel = null;
            FooterLabel = null;
            // Check for an invalid page.
            if (panel == null)
            {
                Log.e(StringTable.GR());
                return false;
            }
            // Initialize variables.
            bool ok = true;
            // The title of the page.
            HeaderLabel = panel.ax().A(StringTable.aXI(), Widget.CommandCode.Two, StringTable.aPM(), StringTable.Text29(), 10, 5, 620, 430);
            // The header is 5 shorter than in tablet portrait (430 against 435). The footer below
            // is taller, 40 against 30, and starts lower, at 15 against 10.
            if (HeaderLabel != null)
            {
                HeaderLabel.a(StringTable.Ss());
                HeaderLabel.B(0, 0, 0, 0.7f);
                HeaderLabel.B(0.9f, 1.8f);
                HeaderLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            // The message of the page.
            FooterLabel = panel.ax().A(StringTable.aXi(), Widget.CommandCode.Nine, StringTable.FF(), StringTable.Text29(), 20, 15, 600, 40);
            if (FooterLabel != null)
            {
                FooterLabel.a(StringTable.Ss());
                FooterLabel.B(1f, 1f, 1f, 0.7f);
                FooterLabel.B(0.75f, 0.9f);
                FooterLabel.A(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }
            if (!ok)
            {
                Log.e(StringTable.aRW());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Clears control references only. CurrentDevice and xA are left as they are, so the
        /// constructors reset CurrentDevice separately.
        /// </summary>
        public override void A()
        {
            // Initialize the screen's controls.
            ActiveLayer = null;
            ContentPanel = null;
            HeaderLabel = null;
            FooterLabel = null;
            PrimaryButton = null;
            SecondaryButton = null;
            CloseButton = null;
        }
    }
}
