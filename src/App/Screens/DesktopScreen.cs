/*
 * Builds one information screen whose controls are placed differently for each device layout.
 * Opening through A(GuiManager) goes to BuildScene, which picks a view factory, creates a
 * workspace, reads the layout from the manager and calls one Build...Panel method. Each
 * Build...Panel method creates the main panel through CreateMainPanel and then calls the matching
 * Populate method, which recreates every control reference with fixed positions, scales and flags.
 * The workspace, the panel and every control are kept in public fields, so each build replaces the
 * previous references and A() clears them all. ApplyContext and DispatchInput take a context, keep
 * its session and refresh the remembered device from that session.
 */
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens
{
    /// <summary>
    /// Information screen; lays out its controls for the layout of the current device.
    /// </summary>
    public class DesktopScreen : ScreenBase
    {
        #region Class Properties
        #region Variables
        /// <summary>
        /// Device copied from the session by the constructors and by ApplyContext; it stays null
        /// while no session is known. The layout methods here do not read it: BuildScene asks the
        /// manager for the layout instead.
        /// </summary>
        public DeviceProfile CurrentDevice;
        /// <summary>
        /// Workspace from the latest BuildScene. It is cleared when each build starts and assigned
        /// only when the build reaches its end, so any early return leaves it null.
        /// </summary>
        public Workspace ActiveScene;
        /// <summary>
        /// Panel created by CreateMainPanel and then filled and returned by the Build...Panel
        /// methods. It is set to null before each AddPanel call, so a failed creation leaves null
        /// here rather than the previous panel.
        /// </summary>
        public Panel MainPanel;
        #endregion

        #region Public controls
        /// <summary>
        /// The control fields are filled by the Populate methods. Each call first nulls all of them
        /// and then stores whatever the widget factory returns. After a partial failure, some
        /// fields therefore hold new controls while others stay null.
        /// </summary>
        public Widget Background;
        public Widget Title;
        public Widget Subtitle;
        public Widget Caption;
        public Widget Body;
        public Widget Highlight;
        public Widget Footer;
        public Widget ButtonA;
        public Widget ButtonB;
        public Widget ButtonC;
        public Widget ButtonD;
        public Widget ButtonE;
        public Widget ButtonF;
        public Widget CloseButton;
        public Widget Badge;
        public Widget Frame;
        /// <summary>
        /// The only control made with AddIcon instead of AddTextBox. It is styled through
        /// StyleMessage rather than ApplyStyle.
        /// </summary>
        public Icon Message;
        #endregion
        #endregion

        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopScreen" /> class.
        /// </summary>
        public DesktopScreen(GuiManager pManager, ScreenContext pContext)
            : base(pManager, pContext)
        {
            // The device is cleared here, and A() then drops the scene, panel and control
            // references, so the screen holds no references before any context is applied.
            this.CurrentDevice = null;
            this.A();

            // Attempt to apply the screen context;
            if (pContext != null)
            {
                // ApplyContext asserts that the context has a session, runs the base handling,
                // stores the session and copies its device.
                this.ApplyContext(pContext);
            }

            // Remember the current device;
            if (this.Session != null)
            {
                // This runs even when no context was given, so a session already present on the
                // screen still supplies the device. After ApplyContext it simply reads the same
                // device again.
                this.CurrentDevice = this.Session.Device;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="DesktopScreen" /> class.
        /// </summary>
        public DesktopScreen(ScreenContext pContext)
            : base(pContext)
        {
            // Same sequence as the constructor that takes a manager. Only the base call differs:
            // it receives the context alone.
            this.CurrentDevice = null;
            this.A();

            // Attempt to apply the screen context;
            if (pContext != null)
            {
                this.ApplyContext(pContext);
            }

            // Remember the current device;
            if (this.Session != null)
            {
                this.CurrentDevice = this.Session.Device;
            }
        }

        /// <summary>
        /// Applies the screen context and takes the current device from its session.
        /// </summary>
        public void ApplyContext(ScreenContext pContext)
        {
            // One assertion covers both the context and the session it returns, with a single
            // message for either case.
            Log.Assert(pContext != null && pContext.GetSession() != null, StringTable.Text29());
            // The base handling runs first; only then are the session and its device stored here.
            // The method is declared without override, so a call made through a ScreenBase
            // reference reaches the base version and does not refresh Session or CurrentDevice.
            base.ApplyContext(pContext);
            this.Session = pContext.GetSession();
            this.CurrentDevice = this.Session.Device;
        }

        /// <summary>
        /// Applies the context and hands the input on to it.
        /// </summary>
        public bool DispatchInput(ScreenContext pContext, InputEvent pInput)
        {
            // The context is applied before dispatch, so Session and CurrentDevice already match
            // this context when it handles the input.
            Log.Assert(pContext != null, StringTable.Text29());
            this.ApplyContext(pContext);
            // The context receives both the input and this screen, and its boolean result is
            // returned unchanged.
            return pContext.Dispatch(pInput, this);
        }

        /// <summary>
        /// Empty override: the data argument has no effect on this screen.
        /// </summary>
        public override void A(object pData)
        {
        }

        /// <summary>
        /// Empty override with no effect.
        /// </summary>
        public override void a()
        {
        }

        /// <summary>
        /// Messages are ignored by this screen.
        /// </summary>
        public override void A(Message pMessage)
        {
        }

        /// <summary>
        /// Reports false for every widget and request without looking at either argument.
        /// </summary>
        public override bool A(Widget pWidget, Widget.PendingRequest pRequest)
        {
            return false;
        }

        /// <summary>
        /// Opens the screen with the view factory of the manager.
        /// </summary>
        public override bool A(GuiManager pManager)
        {
            // A missing manager is logged and reported as a failed open before any factory or
            // workspace is requested.
            if (pManager == null)
            {
                Log.Error(StringTable.NullManagerError());
                return false;
            }

            // The manager's factory is passed straight to BuildScene. If it is null, BuildScene
            // asks the manager again and logs the missing factory. Opening fails only when no
            // workspace results. A main panel that could not be created or filled still counts as
            // success, because BuildScene returns the workspace in those cases.
            if (this.BuildScene(pManager, pManager.GetViewFactory()) == null)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Creates the workspace and builds the panel that fits the current layout.
        /// </summary>
        public Workspace BuildScene(GuiManager pManager, ViewFactory pFactory)
        {
            // Cleared before any check, so an early return leaves no stale workspace from an
            // earlier build.
            this.ActiveScene = null;

            if (pManager == null)
            {
                Log.Error(StringTable.NullManagerError());
                return null;
            }

            // Use the given factory, or else the one of the manager;
            ViewFactory factory;
            // A supplied factory is used as is. The manager is only asked for its factory when
            // none is supplied, and only that fallback can produce the null-factory error.
            if (pFactory != null)
            {
                factory = pFactory;
            }
            else
            {
                factory = pManager.GetViewFactory();
                if (factory == null)
                {
                    Log.Error(StringTable.NullFactoryError());
                    return null;
                }
            }

            // The workspace is named with the same page name that CreateMainPanel later puts into
            // the panel options as Bib.
            Workspace workspace = factory.CreateWorkspace(StringTable.PageName());
            if (workspace == null)
            {
                Log.Error(StringTable.WorkspaceError());
                return null;
            }

            // The manager decides the layout; CurrentDevice plays no part. The layout is set on
            // the workspace here, and CreateMainPanel sets the layout it is given again just
            // before adding the panel.
            DeviceProfile.Layout layout = pManager.GetLayout();
            workspace.SetLayout(layout);

            // The separate if statements do not stop after a match; handled records whether any
            // branch ran. Example: for Desktop, BuildDesktopPanel runs, handled becomes true, and
            // the four later comparisons are false.
            bool handled = false;
            if (layout == DeviceProfile.Layout.Desktop)
            {
                // The Build...Panel return value is not checked, so a null panel here does not
                // stop the workspace from being stored and returned.
                this.BuildDesktopPanel(workspace);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.PhonePortrait)
            {
                this.BuildPhonePortraitPanel(workspace);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.PhoneLandscape)
            {
                this.BuildPhoneLandscapePanel(workspace);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.TabletPortrait)
            {
                this.BuildTabletPortraitPanel(workspace);
                handled = true;
            }
            if (layout == DeviceProfile.Layout.TabletLandscape)
            {
                this.BuildTabletLandscapePanel(workspace);
                handled = true;
            }

            // Fall back to the desktop layout;
            if (!handled)
            {
                // A layout value that matches none of the five comparisons still gets the desktop
                // panel. CreateMainPanel then sets Desktop on the workspace, replacing the layout
                // set a few lines above.
                this.BuildDesktopPanel(workspace);
            }

            // Stored only at the end, after a branch has run. A later A() call clears this field
            // but does not touch the workspace object.
            this.ActiveScene = workspace;
            return workspace;
        }

        /// <summary>
        /// Fills the given panel with the controls for the given layout.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout pLayout, Panel pPanel)
        {
            // Unlike BuildScene, this creates no workspace and no main panel: it fills the panel
            // it is given. The panel's owner is not set here either.
            if (pPanel == null)
            {
                // A null panel produces only an info call with a null entry and a false result; no
                // control fields are touched.
                Log.Info((Log.LogEntry)null);
                return false;
            }

            // Same branch-and-fallback pattern as BuildScene, but it calls the Populate methods
            // directly.
            bool handled = false;
            if (pLayout == DeviceProfile.Layout.Desktop)
            {
                this.PopulateDesktop(pPanel);
                handled = true;
            }
            if (pLayout == DeviceProfile.Layout.PhonePortrait)
            {
                this.PopulatePhonePortrait(pPanel);
                handled = true;
            }
            if (pLayout == DeviceProfile.Layout.PhoneLandscape)
            {
                this.PopulatePhoneLandscape(pPanel);
                handled = true;
            }
            if (pLayout == DeviceProfile.Layout.TabletPortrait)
            {
                this.PopulateTabletPortrait(pPanel);
                handled = true;
            }
            if (pLayout == DeviceProfile.Layout.TabletLandscape)
            {
                this.PopulateTabletLandscape(pPanel);
                handled = true;
            }

            // Fall back to the desktop layout;
            if (!handled)
            {
                // The fallback also sets handled, so every non-null panel ends with handled true.
                // The boolean returned by the Populate call is never used, so a population that
                // logged a failure still makes this method return true.
                this.PopulateDesktop(pPanel);
                handled = true;
            }

            return handled;
        }

        /// <summary>
        /// Adds the main panel to the workspace for the given layout.
        /// </summary>
        private Panel CreateMainPanel(Workspace pWorkspace, DeviceProfile.Layout pLayout, float pY, float pHeight, string pLabelStyle)
        {
            // Reset first, so MainPanel is null if AddPanel returns null.
            this.MainPanel = null;

            // Most options are the same for every layout. Only BIY, BIZ and Bic come from the
            // parameters, and BIy is fixed at 640. Every caller passes a pY and pHeight that add
            // up to 480: desktop 30 + 450, phone portrait 50 + 430, phone landscape 55 + 425,
            // tablet portrait 35 + 445 and tablet landscape 40 + 440. BiC and BiF both receive the
            // button style.
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = pY,
                BIy = 640f,
                BIZ = pHeight,
                BIz = Panel.PageMode.Normal,
                BiA = true,
                Bia = false,
                BiB = true,
                BiC = StringTable.ButtonStyle(),
                BiF = StringTable.ButtonStyle(),
                BiG = null,
                Bic = pLabelStyle,
                BiD = StringTable.FontName(),
                Bib = StringTable.PageName(),
                Bie = StringTable.PanelSkin(),
                Bif = null,
                Big = StringTable.PanelImage(),
                BiH = StringTable.PanelTag(),
                Bih = null
            };

            // The layout is set before AddPanel, so the workspace carries it when the panel is
            // added. pWorkspace is dereferenced without a check, so callers must pass a workspace.
            pWorkspace.SetLayout(pLayout);
            // options is passed by ref, so AddPanel works on this local variable itself. The panel
            // is registered under the panel name from the string table.
            this.MainPanel = pWorkspace.AddPanel(StringTable.PanelName(), ref options);
            if (this.MainPanel == null)
            {
                Log.Error(StringTable.PanelError());
                return null;
            }

            // The panel gets white with alpha 0.7, the alpha most controls also receive from
            // ApplyStyle. Unit scale, centred alignment and a zero offset are set after creation
            // rather than through the options.
            this.MainPanel.SetColour(1f, 1f, 1f, 0.7f);
            this.MainPanel.SetScale(1f, 1f);
            this.MainPanel.SetAlign(TextBlock.HorizontalAlign.Center);
            this.MainPanel.SetOffset(0f, 0f);
            return this.MainPanel;
        }

        /// <summary>
        /// Builds the main panel for the desktop layout.
        /// </summary>
        public Panel BuildDesktopPanel(Workspace pWorkspace)
        {
            // Desktop is the only layout that passes the label style for Bic; the other four pass
            // the button style. If the panel cannot be created, the error is already logged by
            // CreateMainPanel and no population is attempted.
            if (this.CreateMainPanel(pWorkspace, DeviceProfile.Layout.Desktop, 30f, 450f, StringTable.LabelStyle()) == null)
            {
                return null;
            }

            // A population failure is logged but not returned. The panel keeps whatever controls
            // were created and is still owned and returned, so BuildScene treats the build as
            // done.
            if (!this.PopulateDesktop(this.MainPanel))
            {
                Log.Error(StringTable.PopulateError());
            }

            // The owner is set after population in every Build method, so it is set even when some
            // controls are missing.
            this.MainPanel.SetOwner(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Builds the main panel for the phone portrait layout.
        /// </summary>
        public Panel BuildPhonePortraitPanel(Workspace pWorkspace)
        {
            // Phone portrait passes 50 and 430 to the panel options and the button style for Bic;
            // otherwise it follows the same create, populate, own and return sequence as the
            // desktop build.
            if (this.CreateMainPanel(pWorkspace, DeviceProfile.Layout.PhonePortrait, 50f, 430f, StringTable.ButtonStyle()) == null)
            {
                return null;
            }

            if (!this.PopulatePhonePortrait(this.MainPanel))
            {
                Log.Error(StringTable.PopulateError());
            }

            // Reached whether or not PopulatePhonePortrait succeeded; only a failed panel creation
            // returns null.
            this.MainPanel.SetOwner(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Builds the main panel for the phone landscape layout.
        /// </summary>
        public Panel BuildPhoneLandscapePanel(Workspace pWorkspace)
        {
            // Phone landscape passes 55 and 425 with the button style for Bic.
            if (this.CreateMainPanel(pWorkspace, DeviceProfile.Layout.PhoneLandscape, 55f, 425f, StringTable.ButtonStyle()) == null)
            {
                return null;
            }

            if (!this.PopulatePhoneLandscape(this.MainPanel))
            {
                Log.Error(StringTable.PopulateError());
            }

            // As in the other Build methods, the owner is set and the panel returned even after a
            // logged population failure.
            this.MainPanel.SetOwner(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Builds the main panel for the tablet portrait layout.
        /// </summary>
        public Panel BuildTabletPortraitPanel(Workspace pWorkspace)
        {
            // Tablet portrait passes 35 and 445 with the button style for Bic.
            if (this.CreateMainPanel(pWorkspace, DeviceProfile.Layout.TabletPortrait, 35f, 445f, StringTable.ButtonStyle()) == null)
            {
                return null;
            }

            if (!this.PopulateTabletPortrait(this.MainPanel))
            {
                Log.Error(StringTable.PopulateError());
            }

            // Ownership and return follow population regardless of its result.
            this.MainPanel.SetOwner(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Builds the main panel for the tablet landscape layout.
        /// </summary>
        public Panel BuildTabletLandscapePanel(Workspace pWorkspace)
        {
            // Tablet landscape passes 40 and 440 with the button style for Bic.
            if (this.CreateMainPanel(pWorkspace, DeviceProfile.Layout.TabletLandscape, 40f, 440f, StringTable.ButtonStyle()) == null)
            {
                return null;
            }

            if (!this.PopulateTabletLandscape(this.MainPanel))
            {
                Log.Error(StringTable.PopulateError());
            }

            // Same ending as the other four Build methods, so all five leave MainPanel owned by
            // this screen whenever it exists.
            this.MainPanel.SetOwner(this);
            return this.MainPanel;
        }

        /// <summary>
        /// Sets the font, colour, scale and alignment shared by all controls.
        /// </summary>
        private void ApplyStyle(Widget pWidget, float pAlpha, float pScaleX, float pScaleY)
        {
            // The order is font, colour, scale, then centred alignment, and the colour is always
            // white with the given alpha. pWidget is not checked here; every caller calls this
            // only inside its own non-null branch.
            pWidget.SetFont(StringTable.FontName());
            // Typical arguments across the layouts: titles get alpha 0.8 with scale 1.6 by 1.74,
            // labels 0.7 with 0.9 by 0.9, and the small buttons 0.7 with 0.75 by 0.9.
            pWidget.SetColour(1f, 1f, 1f, pAlpha);
            pWidget.SetScale(pScaleX, pScaleY);
            pWidget.SetAlign(TextBlock.HorizontalAlign.Center);
        }

        /// <summary>
        /// Sets the font, colour, scale and alignment of the message icon.
        /// </summary>
        private bool StyleMessage()
        {
            // A null icon returns false without styling anything, and each Populate method turns
            // that into an overall failure.
            if (this.Message == null)
            {
                return false;
            }

            // The icon always gets the shared font, alpha 0.7 and scale 0.9 by 0.9, whatever the
            // layout, while text boxes get their scale per call.
            this.Message.SetFont(StringTable.FontName());
            this.Message.SetColour(1f, 1f, 1f, 0.7f);
            this.Message.SetScale(0.9f, 0.9f);
            ((Widget)this.Message).SetAlign(TextBlock.HorizontalAlign.Center);
            // The alignment call goes through Widget rather than Icon.
            return true;
        }

        /// <summary>
        /// Clears the references to the controls of the panel.
        /// </summary>
        private void ResetWidgetReferences()
        {
            // Only the references are dropped. Controls already added to a panel are not removed
            // or hidden here. All seventeen fields, including Message, become null.
            this.Background = null;
            this.Title = null;
            this.Subtitle = null;
            this.Caption = null;
            this.Body = null;
            this.Highlight = null;
            this.Footer = null;
            this.ButtonA = null;
            this.ButtonB = null;
            this.ButtonC = null;
            this.ButtonD = null;
            this.ButtonE = null;
            this.ButtonF = null;
            this.CloseButton = null;
            this.Badge = null;
            this.Frame = null;
            this.Message = null;
        }

        /// <summary>
        /// Adds the controls for the desktop layout.
        /// </summary>
        public bool PopulateDesktop(Panel pPanel)
        {
            // The references are cleared before the null check, so even a call with a null panel
            // leaves every control field null.
            this.ResetWidgetReferences();

            if (pPanel == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            // success only records failures and never stops the sequence. All seventeen controls
            // are attempted even after an early one fails, and a single error is logged at the
            // end.
            bool success = true;

            // Background
            this.Background = pPanel.GetWidgetFactory().AddTextBox(StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 160f, 5f, 320f, 392.1f);
            // Background stays visible only in the desktop layout; the other four layouts hide it
            // right after styling. Text and box controls are created with CommandCode.Two, while
            // the buttons and the badge use CommandCode.One.
            if (this.Background != null)
            {
                this.ApplyStyle(this.Background, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Title
            this.Title = pPanel.GetWidgetFactory().AddTextBox(StringTable.TitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 165f, 10f, 310f, 25f);
            if (this.Title != null)
            {
                // The title's alpha 0.8 and scale 1.6 by 1.74 are identical in all five layouts.
                this.ApplyStyle(this.Title, 0.8f, 1.6f, 1.74f);
            }
            else
            {
                success = false;
            }

            // Subtitle
            this.Subtitle = pPanel.GetWidgetFactory().AddTextBox(StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.SubtitleName(), 231.25f, 45f, 177.5f, 17f);
            if (this.Subtitle != null)
            {
                this.ApplyStyle(this.Subtitle, 0.7f, 0.9f, 0.9f);
                // Actions are attached only to Subtitle, Highlight, buttons C to F and Badge.
                // Buttons A and B and the close button get no action in any layout.
                this.Subtitle.SetAction(StringTable.SubtitleAction());
            }
            else
            {
                success = false;
            }

            // Caption
            this.Caption = pPanel.GetWidgetFactory().AddTextBox(StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.CaptionText(), 177.5f, 375f, 285f, 15f);
            if (this.Caption != null)
            {
                this.ApplyStyle(this.Caption, 0.7f, 0.9f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Body
            this.Body = pPanel.GetWidgetFactory().AddTextBox(StringTable.BodyName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 177.5f, 300f, 285f, 60f);
            if (this.Body != null)
            {
                this.ApplyStyle(this.Body, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Highlight
            this.Highlight = pPanel.GetWidgetFactory().AddTextBox(StringTable.HighlightName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HighlightText(), 233.75f, 310f, 172.5f, 18f);
            if (this.Highlight != null)
            {
                this.ApplyStyle(this.Highlight, 0.7f, 0.9f, 0.9f);
                this.Highlight.SetAction(StringTable.HighlightAction());
                // The highlight alpha differs per layout: 0.546521 here, 0.5008106 in phone
                // portrait, 0.5922363 in phone landscape, 0.5580932 in tablet portrait and
                // 0.503999 in tablet landscape.
                this.Highlight.SetHighlightColour(1f, 1f, 1f, 0.546521f);
            }
            else
            {
                success = false;
            }

            // Footer
            this.Footer = pPanel.GetWidgetFactory().AddTextBox(StringTable.FooterName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.FooterText(), 233.75f, 330f, 172.5f, 25f);
            if (this.Footer != null)
            {
                this.ApplyStyle(this.Footer, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Button A
            this.ButtonA = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonAName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonAText(), 580f, 5f, 55f, 25f);
            if (this.ButtonA != null)
            {
                // Buttons A and B and the close button share the scale 0.75 by 0.9. In this
                // layout, buttons C to F use 1 by 1, whereas every other layout gives them 0.75 by
                // 0.9.
                this.ApplyStyle(this.ButtonA, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button B
            this.ButtonB = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonBName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonBText(), 580f, 35f, 55f, 25f);
            if (this.ButtonB != null)
            {
                this.ApplyStyle(this.ButtonB, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button C
            this.ButtonC = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonCName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonCText(), 125f, 415f, 90f, 25f);
            if (this.ButtonC != null)
            {
                // The first values of buttons C, D, F and E here are 125, 225, 325 and 425, a step
                // of 100, so F comes before E in that order. All four share the final pair 90 and
                // 25.
                this.ApplyStyle(this.ButtonC, 0.7f, 1f, 1f);
                this.ButtonC.SetAction(StringTable.ButtonCAction());
            }
            else
            {
                success = false;
            }

            // Button D
            this.ButtonD = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonDName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonDText(), 225f, 415f, 90f, 25f);
            if (this.ButtonD != null)
            {
                this.ApplyStyle(this.ButtonD, 0.7f, 1f, 1f);
                this.ButtonD.SetAction(StringTable.ButtonDAction());
            }
            else
            {
                success = false;
            }

            // Button E
            this.ButtonE = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonEName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonEText(), 425f, 415f, 90f, 25f);
            if (this.ButtonE != null)
            {
                this.ApplyStyle(this.ButtonE, 0.7f, 1f, 1f);
                this.ButtonE.SetAction(StringTable.ButtonEAction());
            }
            else
            {
                success = false;
            }

            // Button F
            this.ButtonF = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonFName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonFName(), 325f, 415f, 90f, 25f);
            if (this.ButtonF != null)
            {
                this.ApplyStyle(this.ButtonF, 0.7f, 1f, 1f);
                this.ButtonF.SetAction(StringTable.ButtonFAction());
            }
            else
            {
                success = false;
            }

            // Close button
            this.CloseButton = pPanel.GetWidgetFactory().AddTextBox(StringTable.CloseName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CloseName(), 580f, 65f, 55f, 25f);
            if (this.CloseButton != null)
            {
                this.ApplyStyle(this.CloseButton, 0.7f, 0.75f, 0.9f);
                // The close button is created and styled but then hidden in desktop. It stays
                // visible in both phone layouts and is hidden in both tablet layouts.
                this.CloseButton.Hide();
            }
            else
            {
                success = false;
            }

            // Badge
            this.Badge = pPanel.GetWidgetFactory().AddTextBox(StringTable.BadgeName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BadgeText(), 408f, 310f, 50f, 20f);
            if (this.Badge != null)
            {
                // SetMultiline is called before ApplyStyle. In the desktop layout, the badge is
                // the only multiline control.
                this.Badge.SetMultiline(true);
                this.ApplyStyle(this.Badge, 0.7f, 1f, 1f);
                this.Badge.SetAction(StringTable.BadgeAction());
            }
            else
            {
                success = false;
            }

            // Frame
            this.Frame = pPanel.GetWidgetFactory().AddTextBox(StringTable.FrameName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 177.5f, 75.97f, 285f, 211.89f);
            if (this.Frame != null)
            {
                // Frame uses the box style with the same text argument as Background and Body, and
                // it is styled like the body.
                this.ApplyStyle(this.Frame, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Message
            this.Message = pPanel.GetWidgetFactory().AddIcon(StringTable.MessageName(), StringTable.MessageStyle(), 179.5f, 77.97f, 281f, 207.89f);
            // The icon's first two values are the Frame's plus 2 (179.5 against 177.5, 77.97
            // against 75.97) and its last two are the Frame's minus 4 (281 against 285, 207.89
            // against 211.89). The other four layouts pass the Frame's four values unchanged.
            if (!this.StyleMessage())
            {
                success = false;
            }

            // One missing control makes the whole call return false, yet the controls that were
            // created stay on the panel and in their fields.
            if (!success)
            {
                Log.Error(StringTable.WidgetsError());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the controls for the phone portrait layout.
        /// </summary>
        public bool PopulatePhonePortrait(Panel pPanel)
        {
            // Same structure and failure handling as PopulateDesktop. Only positions, scales,
            // visibility and multiline flags differ.
            this.ResetWidgetReferences();

            if (pPanel == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            bool success = true;

            // Background
            this.Background = pPanel.GetWidgetFactory().AddTextBox(StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 20f, 25f, 70f, 35f);
            if (this.Background != null)
            {
                // Phone portrait gives the hidden background full alpha and a 2.2 by 1.5 scale.
                // The hidden backgrounds of the other layouts keep alpha 0.7 and unit scale.
                this.ApplyStyle(this.Background, 1f, 2.2f, 1.5f);
                this.Background.Hide();
            }
            else
            {
                success = false;
            }

            // Title
            this.Title = pPanel.GetWidgetFactory().AddTextBox(StringTable.TitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 55f, 10f, 530f, 35f);
            if (this.Title != null)
            {
                this.ApplyStyle(this.Title, 0.8f, 1.6f, 1.74f);
            }
            else
            {
                success = false;
            }

            // Subtitle
            this.Subtitle = pPanel.GetWidgetFactory().AddTextBox(StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.SubtitleName(), 190.01f, 55f, 259.99f, 28.91f);
            if (this.Subtitle != null)
            {
                this.ApplyStyle(this.Subtitle, 0.7f, 0.9f, 0.9f);
                this.Subtitle.SetAction(StringTable.SubtitleAction());
            }
            else
            {
                success = false;
            }

            // Caption
            this.Caption = pPanel.GetWidgetFactory().AddTextBox(StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.CaptionText(), 110.75f, 335f, 418.5f, 25f);
            if (this.Caption != null)
            {
                this.ApplyStyle(this.Caption, 0.7f, 0.9f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Body
            this.Body = pPanel.GetWidgetFactory().AddTextBox(StringTable.BodyName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 25f, 190f, 595f, 90f);
            if (this.Body != null)
            {
                this.ApplyStyle(this.Body, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Highlight
            this.Highlight = pPanel.GetWidgetFactory().AddTextBox(StringTable.HighlightName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HighlightText(), 182.5f, 195f, 275f, 18f);
            if (this.Highlight != null)
            {
                this.ApplyStyle(this.Highlight, 0.7f, 0.9f, 0.9f);
                this.Highlight.SetAction(StringTable.HighlightAction());
                // Same highlight handling as desktop, with its own alpha.
                this.Highlight.SetHighlightColour(1f, 1f, 1f, 0.5008106f);
            }
            else
            {
                success = false;
            }

            // Footer
            this.Footer = pPanel.GetWidgetFactory().AddTextBox(StringTable.FooterName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.FooterText(), 30f, 245f, 585f, 25f);
            if (this.Footer != null)
            {
                this.ApplyStyle(this.Footer, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Button A
            this.ButtonA = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonAName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonAText(), 250f, 295f, 140f, 25f);
            if (this.ButtonA != null)
            {
                // Buttons A and B and the close button share the second value 295 and the final
                // pair 140 and 25 in this layout. Their first values are 250, 397.5 and 100.
                this.ApplyStyle(this.ButtonA, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button B
            this.ButtonB = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonBName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonBText(), 397.5f, 295f, 140f, 25f);
            if (this.ButtonB != null)
            {
                this.ApplyStyle(this.ButtonB, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button C
            this.ButtonC = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonCName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonCText(), 340f, 375f, 160f, 45f);
            if (this.ButtonC != null)
            {
                // All four of buttons C to F are multiline here and share the last value 45. Their
                // first values are C 340, D 10, F 180 and E 510, so the order by first value is D,
                // F, C, E.
                this.ButtonC.SetMultiline(true);
                this.ApplyStyle(this.ButtonC, 0.7f, 0.75f, 0.9f);
                this.ButtonC.SetAction(StringTable.ButtonCAction());
            }
            else
            {
                success = false;
            }

            // Button D
            this.ButtonD = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonDName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonDText(), 10f, 375f, 160f, 45f);
            if (this.ButtonD != null)
            {
                this.ButtonD.SetMultiline(true);
                this.ApplyStyle(this.ButtonD, 0.7f, 0.75f, 0.9f);
                this.ButtonD.SetAction(StringTable.ButtonDAction());
            }
            else
            {
                success = false;
            }

            // Button E
            this.ButtonE = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonEName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonEText(), 510f, 375f, 120f, 45f);
            if (this.ButtonE != null)
            {
                this.ButtonE.SetMultiline(true);
                this.ApplyStyle(this.ButtonE, 0.7f, 0.75f, 0.9f);
                this.ButtonE.SetAction(StringTable.ButtonEAction());
            }
            else
            {
                success = false;
            }

            // Button F
            this.ButtonF = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonFName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonFName(), 180f, 375f, 145f, 45f);
            if (this.ButtonF != null)
            {
                this.ButtonF.SetMultiline(true);
                this.ApplyStyle(this.ButtonF, 0.7f, 0.75f, 0.9f);
                this.ButtonF.SetAction(StringTable.ButtonFAction());
            }
            else
            {
                success = false;
            }

            // Close button
            this.CloseButton = pPanel.GetWidgetFactory().AddTextBox(StringTable.CloseName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CloseName(), 100f, 295f, 140f, 25f);
            if (this.CloseButton != null)
            {
                // Unlike desktop, the close button is left visible in phone portrait.
                this.ApplyStyle(this.CloseButton, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Badge
            this.Badge = pPanel.GetWidgetFactory().AddTextBox(StringTable.BadgeName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BadgeText(), 470f, 195f, 145f, 45f);
            if (this.Badge != null)
            {
                // The badge is multiline here as in desktop, and it is set before styling in the
                // same way.
                this.Badge.SetMultiline(true);
                this.ApplyStyle(this.Badge, 0.7f, 1f, 1f);
                this.Badge.SetAction(StringTable.BadgeAction());
            }
            else
            {
                success = false;
            }

            // Frame
            this.Frame = pPanel.GetWidgetFactory().AddTextBox(StringTable.FrameName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 25f, 95.97f, 595f, 87.67f);
            if (this.Frame != null)
            {
                // Frame and Message use exactly the same four values in this layout: 25, 95.97,
                // 595 and 87.67.
                this.ApplyStyle(this.Frame, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Message
            this.Message = pPanel.GetWidgetFactory().AddIcon(StringTable.MessageName(), StringTable.MessageStyle(), 25f, 95.97f, 595f, 87.67f);
            if (!this.StyleMessage())
            {
                success = false;
            }

            if (!success)
            {
                Log.Error(StringTable.WidgetsError());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the controls for the phone landscape layout.
        /// </summary>
        public bool PopulatePhoneLandscape(Panel pPanel)
        {
            // Same structure again. In this layout, the badge is the only multiline control, as in
            // desktop.
            this.ResetWidgetReferences();

            if (pPanel == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            bool success = true;

            // Background
            this.Background = pPanel.GetWidgetFactory().AddTextBox(StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 10f, 35f, 68.35f, 55f);
            if (this.Background != null)
            {
                this.ApplyStyle(this.Background, 0.7f, 1f, 1f);
                // The background is styled with the usual alpha 0.7 and unit scale, then hidden.
                this.Background.Hide();
            }
            else
            {
                success = false;
            }

            // Title
            this.Title = pPanel.GetWidgetFactory().AddTextBox(StringTable.TitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 112.5f, 10f, 415f, 45f);
            if (this.Title != null)
            {
                this.ApplyStyle(this.Title, 0.8f, 1.6f, 1.74f);
            }
            else
            {
                success = false;
            }

            // Subtitle
            this.Subtitle = pPanel.GetWidgetFactory().AddTextBox(StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.SubtitleName(), 247.5f, 60f, 145f, 28.91f);
            if (this.Subtitle != null)
            {
                this.ApplyStyle(this.Subtitle, 0.7f, 0.9f, 0.9f);
                this.Subtitle.SetAction(StringTable.SubtitleAction());
            }
            else
            {
                success = false;
            }

            // Caption
            this.Caption = pPanel.GetWidgetFactory().AddTextBox(StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.CaptionText(), 135f, 325f, 370f, 34.79f);
            if (this.Caption != null)
            {
                this.ApplyStyle(this.Caption, 0.7f, 0.9f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Body
            this.Body = pPanel.GetWidgetFactory().AddTextBox(StringTable.BodyName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 100f, 200f, 440f, 110f);
            if (this.Body != null)
            {
                this.ApplyStyle(this.Body, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Highlight
            this.Highlight = pPanel.GetWidgetFactory().AddTextBox(StringTable.HighlightName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HighlightText(), 250f, 205f, 140f, 26.55f);
            if (this.Highlight != null)
            {
                this.ApplyStyle(this.Highlight, 0.7f, 0.9f, 0.9f);
                this.Highlight.SetAction(StringTable.HighlightAction());
                this.Highlight.SetHighlightColour(1f, 1f, 1f, 0.5922363f);
            }
            else
            {
                success = false;
            }

            // Footer
            this.Footer = pPanel.GetWidgetFactory().AddTextBox(StringTable.FooterName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.FooterText(), 100f, 265f, 440f, 25f);
            if (this.Footer != null)
            {
                this.ApplyStyle(this.Footer, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Button A
            this.ButtonA = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonAName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonAText(), 540f, 10f, 90f, 35f);
            if (this.ButtonA != null)
            {
                // Buttons A and B and the close button share the first value 540 and the pair 90
                // and 35. Their second values are 10, 50 and 90, a step of 40.
                this.ApplyStyle(this.ButtonA, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button B
            this.ButtonB = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonBName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonBText(), 540f, 50f, 90f, 35f);
            if (this.ButtonB != null)
            {
                this.ApplyStyle(this.ButtonB, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button C
            this.ButtonC = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonCName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonCText(), 10f, 370f, 120f, 45f);
            if (this.ButtonC != null)
            {
                // Buttons C, D, F and E use first values 10, 176.67, 343.33 and 510, steps of
                // about 166.67. All four share 120 and 45, and none is multiline in this layout.
                this.ApplyStyle(this.ButtonC, 0.7f, 0.75f, 0.9f);
                this.ButtonC.SetAction(StringTable.ButtonCAction());
            }
            else
            {
                success = false;
            }

            // Button D
            this.ButtonD = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonDName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonDText(), 176.67f, 370f, 120f, 45f);
            if (this.ButtonD != null)
            {
                this.ApplyStyle(this.ButtonD, 0.7f, 0.75f, 0.9f);
                this.ButtonD.SetAction(StringTable.ButtonDAction());
            }
            else
            {
                success = false;
            }

            // Button E
            this.ButtonE = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonEName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonEText(), 510f, 370f, 120f, 45f);
            if (this.ButtonE != null)
            {
                this.ApplyStyle(this.ButtonE, 0.7f, 0.75f, 0.9f);
                this.ButtonE.SetAction(StringTable.ButtonEAction());
            }
            else
            {
                success = false;
            }

            // Button F
            this.ButtonF = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonFName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonFName(), 343.33f, 370f, 120f, 45f);
            if (this.ButtonF != null)
            {
                this.ApplyStyle(this.ButtonF, 0.7f, 0.75f, 0.9f);
                this.ButtonF.SetAction(StringTable.ButtonFAction());
            }
            else
            {
                success = false;
            }

            // Close button
            this.CloseButton = pPanel.GetWidgetFactory().AddTextBox(StringTable.CloseName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CloseName(), 540f, 90f, 90f, 35f);
            if (this.CloseButton != null)
            {
                // The close button stays visible in phone landscape, as in phone portrait.
                this.ApplyStyle(this.CloseButton, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Badge
            this.Badge = pPanel.GetWidgetFactory().AddTextBox(StringTable.BadgeName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BadgeText(), 400f, 205f, 138f, 50f);
            if (this.Badge != null)
            {
                // The badge is multiline, with the same action and styling as in the other
                // layouts.
                this.Badge.SetMultiline(true);
                this.ApplyStyle(this.Badge, 0.7f, 1f, 1f);
                this.Badge.SetAction(StringTable.BadgeAction());
            }
            else
            {
                success = false;
            }

            // Frame
            this.Frame = pPanel.GetWidgetFactory().AddTextBox(StringTable.FrameName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 113.7f, 95.97f, 412.61f, 100f);
            if (this.Frame != null)
            {
                this.ApplyStyle(this.Frame, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Message
            this.Message = pPanel.GetWidgetFactory().AddIcon(StringTable.MessageName(), StringTable.MessageStyle(), 113.7f, 95.97f, 412.61f, 100f);
            // As in phone portrait, the icon reuses the Frame's four values: 113.7, 95.97, 412.61
            // and 100.
            if (!this.StyleMessage())
            {
                success = false;
            }

            if (!success)
            {
                Log.Error(StringTable.WidgetsError());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the controls for the tablet portrait layout.
        /// </summary>
        public bool PopulateTabletPortrait(Panel pPanel)
        {
            // Same structure as the other Populate methods, with tablet portrait values.
            this.ResetWidgetReferences();

            if (pPanel == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            bool success = true;

            // Background
            this.Background = pPanel.GetWidgetFactory().AddTextBox(StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 15f, 10f, 70f, 31.25f);
            if (this.Background != null)
            {
                this.ApplyStyle(this.Background, 0.7f, 1f, 1f);
                // The background is hidden here as in every layout except desktop.
                this.Background.Hide();
            }
            else
            {
                success = false;
            }

            // Title
            this.Title = pPanel.GetWidgetFactory().AddTextBox(StringTable.TitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 133.75f, 5f, 372.5f, 25f);
            if (this.Title != null)
            {
                this.ApplyStyle(this.Title, 0.8f, 1.6f, 1.74f);
            }
            else
            {
                success = false;
            }

            // Subtitle
            this.Subtitle = pPanel.GetWidgetFactory().AddTextBox(StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.SubtitleName(), 248f, 45f, 145f, 11f);
            if (this.Subtitle != null)
            {
                this.ApplyStyle(this.Subtitle, 0.7f, 0.9f, 0.9f);
                this.Subtitle.SetAction(StringTable.SubtitleAction());
            }
            else
            {
                success = false;
            }

            // Caption
            this.Caption = pPanel.GetWidgetFactory().AddTextBox(StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.CaptionText(), 130.65f, 375f, 375f, 20f);
            if (this.Caption != null)
            {
                this.ApplyStyle(this.Caption, 0.7f, 0.9f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Body
            this.Body = pPanel.GetWidgetFactory().AddTextBox(StringTable.BodyName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 60f, 270f, 520f, 60f);
            if (this.Body != null)
            {
                this.ApplyStyle(this.Body, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Highlight
            this.Highlight = pPanel.GetWidgetFactory().AddTextBox(StringTable.HighlightName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HighlightText(), 198.75f, 275f, 242.5f, 15f);
            if (this.Highlight != null)
            {
                this.ApplyStyle(this.Highlight, 0.7f, 0.9f, 0.9f);
                this.Highlight.SetAction(StringTable.HighlightAction());
                this.Highlight.SetHighlightColour(1f, 1f, 1f, 0.5580932f);
            }
            else
            {
                success = false;
            }

            // Footer
            this.Footer = pPanel.GetWidgetFactory().AddTextBox(StringTable.FooterName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.FooterText(), 95f, 305f, 450f, 20f);
            if (this.Footer != null)
            {
                this.ApplyStyle(this.Footer, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Button A
            this.ButtonA = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonAName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonAText(), 520f, 10f, 105f, 20f);
            if (this.ButtonA != null)
            {
                // Buttons A and B sit at first value 520 with second values 10 and 35. The close
                // button also uses 520 with second value 25 and the same pair 105 and 20, and it
                // is hidden further down.
                this.ApplyStyle(this.ButtonA, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button B
            this.ButtonB = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonBName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonBText(), 520f, 35f, 105f, 20f);
            if (this.ButtonB != null)
            {
                this.ApplyStyle(this.ButtonB, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button C
            this.ButtonC = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonCName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonCText(), 15f, 410f, 120f, 30f);
            if (this.ButtonC != null)
            {
                // Buttons C to F are all multiline here. Their first values are 15, 176.67, 343.33
                // and 505, all with second value 410 and the pair 120 and 30.
                this.ButtonC.SetMultiline(true);
                this.ApplyStyle(this.ButtonC, 0.7f, 0.75f, 0.9f);
                this.ButtonC.SetAction(StringTable.ButtonCAction());
            }
            else
            {
                success = false;
            }

            // Button D
            this.ButtonD = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonDName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonDText(), 176.67f, 410f, 120f, 30f);
            if (this.ButtonD != null)
            {
                this.ButtonD.SetMultiline(true);
                this.ApplyStyle(this.ButtonD, 0.7f, 0.75f, 0.9f);
                this.ButtonD.SetAction(StringTable.ButtonDAction());
            }
            else
            {
                success = false;
            }

            // Button E
            this.ButtonE = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonEName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonEText(), 505f, 410f, 120f, 30f);
            if (this.ButtonE != null)
            {
                this.ButtonE.SetMultiline(true);
                this.ApplyStyle(this.ButtonE, 0.7f, 0.75f, 0.9f);
                this.ButtonE.SetAction(StringTable.ButtonEAction());
            }
            else
            {
                success = false;
            }

            // Button F
            this.ButtonF = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonFName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonFName(), 343.33f, 410f, 120f, 30f);
            if (this.ButtonF != null)
            {
                this.ButtonF.SetMultiline(true);
                this.ApplyStyle(this.ButtonF, 0.7f, 0.75f, 0.9f);
                this.ButtonF.SetAction(StringTable.ButtonFAction());
            }
            else
            {
                success = false;
            }

            // Close button
            this.CloseButton = pPanel.GetWidgetFactory().AddTextBox(StringTable.CloseName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CloseName(), 520f, 25f, 105f, 20f);
            if (this.CloseButton != null)
            {
                this.ApplyStyle(this.CloseButton, 0.7f, 0.75f, 0.9f);
                // Hidden, as in the desktop and tablet landscape layouts.
                this.CloseButton.Hide();
            }
            else
            {
                success = false;
            }

            // Badge
            this.Badge = pPanel.GetWidgetFactory().AddTextBox(StringTable.BadgeName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BadgeText(), 465f, 275f, 107.5f, 30f);
            if (this.Badge != null)
            {
                // The badge is multiline, its first value 465 following the highlight's 198.75 on
                // the same second value 275.
                this.Badge.SetMultiline(true);
                this.ApplyStyle(this.Badge, 0.7f, 1f, 1f);
                this.Badge.SetAction(StringTable.BadgeAction());
            }
            else
            {
                success = false;
            }

            // Frame
            this.Frame = pPanel.GetWidgetFactory().AddTextBox(StringTable.FrameName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 60f, 65.97f, 520f, 200f);
            if (this.Frame != null)
            {
                this.ApplyStyle(this.Frame, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Message
            this.Message = pPanel.GetWidgetFactory().AddIcon(StringTable.MessageName(), StringTable.MessageStyle(), 60f, 65.97f, 520f, 200f);
            // The icon again copies the Frame's four values: 60, 65.97, 520 and 200.
            if (!this.StyleMessage())
            {
                success = false;
            }

            if (!success)
            {
                Log.Error(StringTable.WidgetsError());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds the controls for the tablet landscape layout.
        /// </summary>
        public bool PopulateTabletLandscape(Panel pPanel)
        {
            // Same structure, with tablet landscape values and the one extra subtitle call below.
            this.ResetWidgetReferences();

            if (pPanel == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }

            bool success = true;

            // Background
            this.Background = pPanel.GetWidgetFactory().AddTextBox(StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.ImageStyle(), StringTable.Text29(), 15f, 15f, 50f, 50f);
            if (this.Background != null)
            {
                this.ApplyStyle(this.Background, 0.7f, 1f, 1f);
                this.Background.Hide();
            }
            else
            {
                success = false;
            }

            // Title
            this.Title = pPanel.GetWidgetFactory().AddTextBox(StringTable.TitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.TitleText(), 145f, 10f, 350f, 30f);
            if (this.Title != null)
            {
                this.ApplyStyle(this.Title, 0.8f, 1.6f, 1.74f);
            }
            else
            {
                success = false;
            }

            // Subtitle
            this.Subtitle = pPanel.GetWidgetFactory().AddTextBox(StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.SubtitleName(), 207.5f, 55f, 225f, 20f);
            if (this.Subtitle != null)
            {
                this.ApplyStyle(this.Subtitle, 0.7f, 0.9f, 0.9f);
                this.Subtitle.SetAction(StringTable.SubtitleAction());
                // Subtitle gets a highlight colour only in this layout, using the same 0.503999
                // alpha given to Highlight below.
                this.Subtitle.SetHighlightColour(1f, 1f, 1f, 0.503999f);
            }
            else
            {
                success = false;
            }

            // Caption
            this.Caption = pPanel.GetWidgetFactory().AddTextBox(StringTable.CaptionName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.CaptionText(), 125.5f, 360f, 385f, 20f);
            if (this.Caption != null)
            {
                this.ApplyStyle(this.Caption, 0.7f, 0.9f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Body
            this.Body = pPanel.GetWidgetFactory().AddTextBox(StringTable.BodyName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 107.35f, 270f, 425f, 70f);
            if (this.Body != null)
            {
                this.ApplyStyle(this.Body, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Highlight
            this.Highlight = pPanel.GetWidgetFactory().AddTextBox(StringTable.HighlightName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.HighlightText(), 179.64f, 275f, 280f, 14.13f);
            if (this.Highlight != null)
            {
                this.ApplyStyle(this.Highlight, 0.7f, 0.9f, 0.9f);
                this.Highlight.SetAction(StringTable.HighlightAction());
                this.Highlight.SetHighlightColour(1f, 1f, 1f, 0.503999f);
            }
            else
            {
                success = false;
            }

            // Footer
            this.Footer = pPanel.GetWidgetFactory().AddTextBox(StringTable.FooterName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.FooterText(), 120f, 310f, 400f, 25f);
            if (this.Footer != null)
            {
                this.ApplyStyle(this.Footer, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Button A
            this.ButtonA = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonAName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonAText(), 550f, 10f, 80f, 30f);
            if (this.ButtonA != null)
            {
                // Buttons A and B share first value 550 with second values 10 and 45. The close
                // button uses 555 and 45 with the same 80 and 30 pair and is hidden later.
                this.ApplyStyle(this.ButtonA, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button B
            this.ButtonB = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonBName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonBText(), 550f, 45f, 80f, 30f);
            if (this.ButtonB != null)
            {
                this.ApplyStyle(this.ButtonB, 0.7f, 0.75f, 0.9f);
            }
            else
            {
                success = false;
            }

            // Button C
            this.ButtonC = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonCName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonCText(), 10f, 395f, 120f, 35f);
            if (this.ButtonC != null)
            {
                // Buttons C to F are multiline here, with first values 10, 175, 345 and 510 and
                // the shared pair 120 and 35.
                this.ButtonC.SetMultiline(true);
                this.ApplyStyle(this.ButtonC, 0.7f, 0.75f, 0.9f);
                this.ButtonC.SetAction(StringTable.ButtonCAction());
            }
            else
            {
                success = false;
            }

            // Button D
            this.ButtonD = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonDName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonDText(), 175f, 395f, 120f, 35f);
            if (this.ButtonD != null)
            {
                this.ButtonD.SetMultiline(true);
                this.ApplyStyle(this.ButtonD, 0.7f, 0.75f, 0.9f);
                this.ButtonD.SetAction(StringTable.ButtonDAction());
            }
            else
            {
                success = false;
            }

            // Button E
            this.ButtonE = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonEName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonEText(), 510f, 395f, 120f, 35f);
            if (this.ButtonE != null)
            {
                this.ButtonE.SetMultiline(true);
                this.ApplyStyle(this.ButtonE, 0.7f, 0.75f, 0.9f);
                this.ButtonE.SetAction(StringTable.ButtonEAction());
            }
            else
            {
                success = false;
            }

            // Button F
            this.ButtonF = pPanel.GetWidgetFactory().AddTextBox(StringTable.ButtonFName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ButtonFName(), 345f, 395f, 120f, 35f);
            if (this.ButtonF != null)
            {
                this.ButtonF.SetMultiline(true);
                this.ApplyStyle(this.ButtonF, 0.7f, 0.75f, 0.9f);
                this.ButtonF.SetAction(StringTable.ButtonFAction());
            }
            else
            {
                success = false;
            }

            // Close button
            this.CloseButton = pPanel.GetWidgetFactory().AddTextBox(StringTable.CloseName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CloseName(), 555f, 45f, 80f, 30f);
            if (this.CloseButton != null)
            {
                this.ApplyStyle(this.CloseButton, 0.7f, 0.75f, 0.9f);
                // The close button is hidden in tablet landscape, as in tablet portrait and
                // desktop.
                this.CloseButton.Hide();
            }
            else
            {
                success = false;
            }

            // Badge
            this.Badge = pPanel.GetWidgetFactory().AddTextBox(StringTable.BadgeName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.BadgeText(), 445f, 275f, 84f, 33f);
            if (this.Badge != null)
            {
                // The badge is not multiline in this layout, unlike in the other four.
                this.ApplyStyle(this.Badge, 0.7f, 1f, 1f);
                this.Badge.SetAction(StringTable.BadgeAction());
            }
            else
            {
                success = false;
            }

            // Frame
            this.Frame = pPanel.GetWidgetFactory().AddTextBox(StringTable.FrameName(), Widget.CommandCode.Two, StringTable.BoxStyle(), StringTable.Text29(), 107.35f, 85.97f, 425f, 180f);
            if (this.Frame != null)
            {
                this.ApplyStyle(this.Frame, 0.7f, 1f, 1f);
            }
            else
            {
                success = false;
            }

            // Message
            this.Message = pPanel.GetWidgetFactory().AddIcon(StringTable.MessageName(), StringTable.MessageStyle(), 107.35f, 85.97f, 425f, 180f);
            // The icon uses the Frame's values 107.35, 85.97, 425 and 180, and a failed icon fails
            // the whole call like any other control.
            if (!this.StyleMessage())
            {
                success = false;
            }

            if (!success)
            {
                Log.Error(StringTable.WidgetsError());
                return false;
            }

            return true;
        }

        /// <summary>
        /// Clears the workspace, the main panel and all of the controls.
        /// </summary>
        public override void A()
        {
            // Drops the scene, panel and control references without touching the workspace, the
            // panel or the controls themselves. Both constructors call it before applying a
            // context, and a later BuildScene or Populate call fills the fields again.
            this.ActiveScene = null;
            this.MainPanel = null;
            this.ResetWidgetReferences();
        }
    }
}
