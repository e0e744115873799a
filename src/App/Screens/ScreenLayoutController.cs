/*
 * Builds and rebuilds one screen's widget tree for five device layouts: desktop, phone portrait,
 * phone landscape, tablet portrait and tablet landscape. BuildRoot creates a workspace from a view
 * factory and picks one of five Create*Page methods from the GUI manager's layout. Each
 * Create*Page method adds a panel and calls its matching Build*Controls method. That method fills
 * the ten shared widget fields with fixed positions, fonts, colours and targets. ApplyLayout
 * reruns a builder on an existing panel. The constructors clear every reference through A() and
 * then attach to the context, which copies the host's profile into LayoutSettings.
 */
using System;

using App.Sessions;

using Core;
using DeviceProfile = Core.DeviceProfile;
using App.Screens2;
using App.Toolkit;

using Resources;

namespace App.Screens
{
    public class ScreenLayoutController : ScreenBase
    {
        /// <summary>
        /// Holds the host's profile. It is set to null first in each constructor, then filled by
        /// Attach or from Host once a host exists. A() does not clear it.
        /// </summary>
        public DeviceProfile LayoutSettings;
        /// <summary>
        /// Holds the workspace from the last successful BuildRoot. BuildRoot sets it to null on
        /// entry, so it is null after any failed build.
        /// </summary>
        public Workspace RootContainer;
        /// <summary>
        /// Holds the panel made by the last Create*Page call. Each of those methods sets it to null
        /// first, so it stays null when AddPanel fails.
        /// </summary>
        public Panel CurrentPage;
        /// <summary>
        /// These ten widgets are shared by every layout builder. Each Build*Controls call sets all
        /// of them to null and then reassigns them, so they always refer to the controls of the
        /// most recent build. A widget whose creation failed stays null.
        /// </summary>
        public Widget PrimaryButton, SecondaryButton, ThirdButton, FourthButton, FifthButton, BackButton, TitleLabel, SubmitButton, FooterLabel, CloseButton;
        /// <summary>
        /// Clears state, attaches to the context when one is given, and then takes LayoutSettings
        /// from Host. The Host check also covers the case where context is null, so the profile is
        /// still copied if the base constructor already set a host.
        /// </summary>
        public ScreenLayoutController(GuiManager manager, ScreenContext context) : base(manager, context)
        {
            this.LayoutSettings = null;

            // A() sets every container and widget reference to null before any attach, so no
            // builder output exists yet when Attach runs.
            this.A();

            if (context != null)
            {
                this.Attach(context);
            }
            if (this.Host != null)
            {
                // Runs after Attach. When Attach ran, this sets the same profile again.
                this.LayoutSettings = this.Host.Profile;
            }
        }
        /// <summary>
        /// Does the same steps as the constructor above but without a GUI manager: clear the
        /// references, attach when a context is given, then copy the host profile.
        /// </summary>
        public ScreenLayoutController(ScreenContext context) : base(context)
        {
            this.LayoutSettings = null;

            this.A();

            if (context != null)
            {
                this.Attach(context);
            }
            if (this.Host != null)
            {
                this.LayoutSettings = this.Host.Profile;
            }
        }
        /// <summary>
        /// Attaches to a context that must supply a host. The base class attaches first, then Host
        /// and LayoutSettings are taken from the context. Host is set before its profile is read,
        /// so LayoutSettings always matches the host just assigned.
        /// </summary>
        public void Attach(ScreenContext context)
        {
            Log.Assert(context != null && context.GetHost() != null, StringTable.Text29());
            base.Attach(context);
            this.Host = context.GetHost();
            this.LayoutSettings = this.Host.Profile;
        }
        /// <summary>
        /// Attaches this screen and then asks the context to take it, passing the input event
        /// through. The context's result is returned as is.
        /// </summary>
        public bool AttachTo(ScreenContext context, InputEvent inputEvent)
        {
            Log.Assert(context != null, StringTable.Text29());
            Attach(context);
            // Attach has already set Host and LayoutSettings at this point, so the context
            // receives a fully attached screen.
            return context.AttachScreen(inputEvent, this);
        }
        /// <summary>
        /// This override has an empty body, so the data argument is ignored.
        /// </summary>
        public override void A(Object data)
        {
        }
        /// <summary>
        /// This override has an empty body.
        /// </summary>
        public override void a()
        {
        }
        /// <summary>
        /// This override has an empty body, so messages passed here are not handled.
        /// </summary>
        public override void A(Message message)
        {
        }
        /// <summary>
        /// Returns false for every control and request, without looking at either argument.
        /// </summary>
        public override bool A(Widget control, Widget.PendingRequest request)
        {
            return false;
        }
        /// <summary>
        /// Returns true only when BuildRoot produces a workspace. A null manager is logged and
        /// returns false before any factory is requested. The manager's own view factory is passed
        /// in, so BuildRoot tries that factory first.
        /// </summary>
        public override bool A(GuiManager manager)
        {
            if (manager == null)
            {
                Log.Error(StringTable.NullGuiManagerText());
                return false;
            }
            // BuildRoot returns null on a null manager, a missing factory or a failed workspace. A
            // page or control failure inside a non-null workspace still counts as success here.
            if ((BuildRoot(manager, manager.GetViewFactory())) == null)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Creates the root workspace and one layout page inside it. The factory argument takes
        /// precedence. If it is null, the manager's factory is used. The result is stored in
        /// RootContainer and returned, or null is returned when no workspace could be made.
        /// </summary>
        public Workspace BuildRoot(GuiManager manager, ViewFactory factory)
        {
            // Cleared first so that every early return leaves RootContainer null rather than
            // pointing at an older workspace.
            this.RootContainer = null;

            if (manager == null)
            {
                Log.Error(StringTable.NullGuiManagerText());
                return null;
            }

            ViewFactory viewFactory;
            // A caller-supplied factory is used without being checked against the manager's own
            // factory.
            if (factory != null) viewFactory = factory;
            else
            {
                // This fallback fetches the manager's factory again. A(GuiManager) passes that
                // same factory, so when it returned null there, this call is reached and asked a
                // second time.
                viewFactory = manager.GetViewFactory();
                if (viewFactory == null)
                {
                    Log.Error(StringTable.MissingFactoryText());
                    return null;
                }
            }

            // Every workspace gets the same name from the string table, whatever the layout.
            Workspace workspace = viewFactory.CreateWorkspace(StringTable.WorkspaceName());

            if (workspace != null)
            {
                // The workspace first takes the manager's layout. Each Create*Page method then
                // sets its own layout again. For a layout none of the branches match, this value
                // is replaced by Desktop when the desktop page is built.
                bool handled = false; workspace.SetLayout(manager.GetLayout());
                // The branches test the layout one at a time and each one sets handled. Only one
                // of the five values can match, so exactly one page is built. The Panel returned
                // by Create*Page is not checked, so a failed page still leaves a non-null
                // workspace.
                if (manager.GetLayout() == DeviceProfile.Layout.Desktop) { CreateDesktopPage(workspace); handled = true; }
                if (manager.GetLayout() == DeviceProfile.Layout.PhonePortrait) { CreatePhonePortraitPage(workspace); handled = true; }
                if (manager.GetLayout() == DeviceProfile.Layout.PhoneLandscape) { CreatePhoneLandscapePage(workspace); handled = true; }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletPortrait) { CreateTabletPortraitPage(workspace); handled = true; }
                if (manager.GetLayout() == DeviceProfile.Layout.TabletLandscape) { CreateTabletLandscapePage(workspace); handled = true; }
                if (!handled && manager.GetLayout() == DeviceProfile.Layout.TabletPortrait) { CreatePhonePortraitPage(workspace); handled = true; }
                if (!handled && manager.GetLayout() == DeviceProfile.Layout.TabletLandscape) { CreatePhoneLandscapePage(workspace); handled = true; }
                // Any layout value outside the five listed is shown with the desktop page. For
                // example, a layout that matches none of the branches reaches here with handled
                // false and gets CreateDesktopPage.
                if (!handled) { CreateDesktopPage(workspace); handled = true; }
            }
            else
            {
                Log.Error(StringTable.WorkspaceFailedText());
                return null;
            }

            // Set only after the workspace exists and a page has been attempted, so RootContainer
            // is never assigned a null workspace.
            RootContainer = workspace;

            return workspace;
        }

        /// <summary>
        /// Rebuilds the controls for a layout on a panel that already exists. Unlike BuildRoot, it
        /// does not create a panel, change the workspace's layout or set the panel's controller. It
        /// returns true for any non-null page, even when the builder itself reports a failure,
        /// because that builder's result is not used.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel page)
        {
            // A null page returns false before any builder runs. The widget fields therefore keep
            // whatever they held before this call.
            if (page == null)
            {
                Log.Info((Log.LogEntry)null);
                return false;
            }

            bool applied = false;

            // Each matching branch sets applied, so the final fallback only runs for a layout
            // outside the five listed.
            if (layout == DeviceProfile.Layout.Desktop) { BuildDesktopControls(page); applied = true; }
            if (layout == DeviceProfile.Layout.PhonePortrait) { BuildPhonePortraitControls(page); applied = true; }
            if (layout == DeviceProfile.Layout.PhoneLandscape) { BuildPhoneLandscapeControls(page); applied = true; }
            if (layout == DeviceProfile.Layout.TabletPortrait) { BuildTabletPortraitControls(page); applied = true; }
            if (layout == DeviceProfile.Layout.TabletLandscape) { BuildTabletLandscapeControls(page); applied = true; }
            if (!applied && layout == DeviceProfile.Layout.TabletPortrait) { BuildPhonePortraitControls(page); applied = true; }
            if (!applied && layout == DeviceProfile.Layout.TabletLandscape) { BuildPhoneLandscapeControls(page); applied = true; }
            // As in BuildRoot, unknown layouts use the desktop controls.
            if (!applied) { BuildDesktopControls(page); applied = true; }

            // Always true here, because the fallback above sets applied whenever nothing else did.
            return applied;
        }
        /// <summary>
        /// Adds the desktop page to the workspace, styles it and fills it with the desktop
        /// controls. The result is null only when AddPanel fails. If some controls fail, an error
        /// is logged but the page is still returned with its controller set. The workspace is
        /// dereferenced without a null check, so callers must pass one.
        /// </summary>
        public Panel CreateDesktopPage(Workspace workspace)
        {
            // Cleared first so that a failed AddPanel leaves CurrentPage null.
            this.CurrentPage = null;
            // This options literal is the same in all five Create*Page methods. The layouts differ
            // only in the workspace layout set, the page colour and the builder called.
            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.BlankStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.BlankStyle(),
                BiD = StringTable.PanelBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };

            // The workspace layout is set before the panel is added. On the BuildRoot fallback
            // path this is what changes an unmatched layout to Desktop.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            // The options are passed by reference, so AddPanel may change the local copy. Each
            // call builds a fresh literal, so no change carries over into a later page.
            this.CurrentPage = workspace.AddPanel(StringTable.PageName(), ref options);
            if (this.CurrentPage == null)
            {
                Log.Error(StringTable.PageFailedText());
                return null;
            }
            // The desktop and phone pages use white (1, 1, 1, 1). The tablet pages use black, and
            // their titles use white text instead of the black text used here.
            this.CurrentPage.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            this.CurrentPage.SetScale(1.0f, 1.0f);
            this.CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            this.CurrentPage.SetOffset(0.0f, 0.0f);
            // A builder failure is only logged. The page is kept and returned, so some of the
            // widget fields may be null after this.
            if (!(BuildDesktopControls(this.CurrentPage)))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            // The controller is set whether or not every control was created.
            this.CurrentPage.SetController(this);

            return this.CurrentPage;
        }
        /// <summary>
        /// Creates the ten desktop widgets on the page and stores them in the shared fields. Each
        /// widget is created and styled on its own, so one failure does not stop the rest. The
        /// method returns false when any creation failed, or at once for a null page.
        /// </summary>
        public bool BuildDesktopControls(Panel page)
        {
            // All ten fields are cleared before the page check. A null page therefore leaves no
            // widgets from an earlier layout behind.
            this.PrimaryButton = null;
            this.SecondaryButton = null;
            this.ThirdButton = null;
            this.FourthButton = null;
            this.FifthButton = null;
            this.BackButton = null;
            this.TitleLabel = null;
            this.SubmitButton = null;
            this.FooterLabel = null;
            this.CloseButton = null;

            // When the page is null, false is returned with every widget field already null.
            if (page == null)
            {
                Log.Error(StringTable.NullPanelText());
                return false;
            }

            // This flag is cleared by any failed creation and checked only after all ten attempts.
            bool ok = true;

            // The last four numbers are 215, 430, 210 and 35. The first plus half the third is 215
            // + 105 = 320, which is half of the 640 in the page options. Most title, footer and
            // primary controls in this file meet the same 320 test.
            this.PrimaryButton = page.GetControls().AddTextBox(StringTable.PrimaryButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.PrimaryButtonName(),
                215.0f, 430.0f, 210.0f, 35.0f);
            if (this.PrimaryButton != null)
            {
                // Of all the builders, only the desktop primary button gets focus. No phone or
                // tablet builder calls SetFocus.
                this.PrimaryButton.SetFocus();
                this.PrimaryButton.SetFont(StringTable.FontName());
                this.PrimaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.PrimaryButton.SetTextScale(1.0f, 1.0f);
                this.PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.PrimaryButton.SetTarget(StringTable.PrimaryButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The secondary button's numbers (15, 430, 120) mirror the back button's (505, 430,
            // 120): 15 + 120 = 135 on one side and 640 − (505 + 120) = 15 on the other.
            this.SecondaryButton = page.GetControls().AddTextBox(StringTable.SecondaryButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.SecondaryButtonText(), 
                15.0f, 430.0f, 120.0f, 35.0f);
            if (this.SecondaryButton != null)
            {
                this.SecondaryButton.SetFont(StringTable.FontName());
                this.SecondaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SecondaryButton.SetTextScale(1.0f, 1.0f);
                this.SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SecondaryButton.SetTarget(StringTable.SecondaryButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The third, fourth and secondary buttons form a left column at 15, with the second
            // number at 340, 385 and 430, which is 45 apart.
            this.ThirdButton = page.GetControls().AddTextBox(StringTable.ThirdButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.ThirdButtonText(), 
                15.0f, 340.0f, 120.0f, 35.0f);
            if (this.ThirdButton != null)
            {
                this.ThirdButton.SetFont(StringTable.FontName());
                this.ThirdButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ThirdButton.SetTextScale(1.0f, 1.0f);
                this.ThirdButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.ThirdButton.SetTarget(StringTable.ThirdButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The fourth button sits between the third (340) and the secondary (430) in the left
            // column.
            this.FourthButton = page.GetControls().AddTextBox(StringTable.FourthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FourthButtonText(), 
                15.0f, 385.0f, 120.0f, 35.0f);
            if (this.FourthButton != null)
            {
                this.FourthButton.SetFont(StringTable.FontName());
                this.FourthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FourthButton.SetTextScale(1.0f, 1.0f);
                this.FourthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FourthButton.SetTarget(StringTable.FourthButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The fifth button and the back button form the right column at 505, with the second
            // number at 385 and 430, matching the left column's lower two rows.
            this.FifthButton = page.GetControls().AddTextBox(StringTable.FifthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FifthButtonName(), 
                505.0f, 385.0f, 120.0f, 35.0f);
            if (this.FifthButton != null)
            {
                this.FifthButton.SetFont(StringTable.FontName());
                this.FifthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FifthButton.SetTextScale(1.0f, 1.0f);
                this.FifthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FifthButton.SetTarget(StringTable.FifthButtonTarget());
            }
            else
            {
                ok = false;
            }

            this.BackButton = page.GetControls().AddTextBox(StringTable.BackButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.BackButtonText(), 
                505.0f, 430.0f, 120.0f, 35.0f);
            if (this.BackButton != null)
            {
                this.BackButton.SetFont(StringTable.FontName());
                this.BackButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BackButton.SetTextScale(1.0f, 1.0f);
                this.BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.BackButton.SetTarget(StringTable.BackButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The title uses command code Two and the blank style, so it is not styled as a
            // button. Its numbers 170 + 300 / 2 = 320 meet the same centring test, and its text is
            // drawn black at 0.7 horizontal scale.
            this.TitleLabel = page.GetControls().AddTextBox(StringTable.TitleLabelName(), 
                Widget.CommandCode.Two, 
                StringTable.BlankStyle(), 
                StringTable.Text29(), 
                170.0f, 10.0f, 300.0f, 90.0f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetFont(StringTable.FontName());
                this.TitleLabel.SetTextColour(0.0f, 0.0f, 0.0f, 0.7f);
                this.TitleLabel.SetTextScale(0.7f, 1.0f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }

            // The submit button uses command code Two and a separate submit style. Its first
            // number plus half its width is 375 + 37.5 = 412.5, so it does not meet the 320 test
            // used by the title and footer.
            this.SubmitButton = page.GetControls().AddTextBox(StringTable.SubmitButtonName(), 
                Widget.CommandCode.Two, 
                StringTable.SubmitStyle(), 
                StringTable.SubmitButtonText(), 
                375.0f, 445.0f, 75.0f, 30.0f);
            if (this.SubmitButton != null)
            {
                this.SubmitButton.SetFont(StringTable.FontName());
                this.SubmitButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetTextScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SubmitButton.SetTarget(StringTable.SubmitButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The footer uses command code Eight, and it is the only widget in every builder with
            // a highlight colour. Its numbers give 215 + 210 / 2 = 320. Its second number plus
            // fourth is 410 + 15 = 425, which ends before the primary button's 430.
            this.FooterLabel = page.GetControls().AddTextBox(StringTable.FooterLabelName(), 
                Widget.CommandCode.Eight, 
                StringTable.BlankStyle(), 
                StringTable.FooterLabelText(), 
                215.0f, 410.0f, 210.0f, 15.0f);
            if (this.FooterLabel != null)
            {
                this.FooterLabel.SetFont(StringTable.FontName());
                this.FooterLabel.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetTextScale(0.9f, 0.9f);
                this.FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.SetTarget(StringTable.FooterLabelTarget());
                this.FooterLabel.SetHighlightColour(1.0f, 1.0f, 1.0f, 0.8981103f);
            }
            else
            {
                ok = false;
            }

            // The close button's numbers give 595 + 40 = 635. It uses right alignment and has no
            // SetTarget call.
            this.CloseButton = page.GetControls().AddTextBox(StringTable.CloseButtonName(), 
                Widget.CommandCode.One, 
                StringTable.FontName(), 
                StringTable.Text29(), 
                595.0f, 5.0f, 40.0f, 35.0f);
            if (this.CloseButton != null)
            {
                this.CloseButton.SetFont(StringTable.FontName());
                this.CloseButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.CloseButton.SetTextScale(1.0f, 1.0f);
                this.CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            }
            else
            {
                ok = false;
            }

            // Any failed creation is logged once here and reported as false, even though the
            // widgets that did succeed stay on the page and in the fields.
            if (!ok)
            {
                Log.Error(StringTable.ControlsIncompleteText());
                return false;
            }

            return true;
        }
        /// <summary>
        /// Builds the phone portrait page in the same way as the desktop one. It uses the same
        /// options and the same white page colour, then calls the phone portrait builder. It
        /// returns null only when AddPanel fails.
        /// </summary>
        public Panel CreatePhonePortraitPage(Workspace workspace)
        {
            this.CurrentPage = null;
            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.BlankStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.BlankStyle(),
                BiD = StringTable.PanelBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // This sets the layout to match the page even when the workspace already has it from
            // BuildRoot.
            workspace.SetLayout(DeviceProfile.Layout.PhonePortrait);
            this.CurrentPage = workspace.AddPanel(StringTable.PageName(), ref options);
            if (this.CurrentPage == null)
            {
                Log.Error(StringTable.PageFailedText());
                return null;
            }
            // The page setup matches the desktop page exactly. Only the controls built afterwards
            // differ.
            this.CurrentPage.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            this.CurrentPage.SetScale(1.0f, 1.0f);
            this.CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            this.CurrentPage.SetOffset(0.0f, 0.0f);
            if (!(BuildPhonePortraitControls(this.CurrentPage)))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            this.CurrentPage.SetController(this);

            return this.CurrentPage;
        }
        /// <summary>
        /// Creates the phone portrait widgets. Compared with desktop, most buttons are larger and
        /// call SetAutoScale, the back button is hidden, and no widget gets focus. The clearing,
        /// per-widget failure tracking and return rules are the same as in the desktop builder.
        /// </summary>
        public bool BuildPhonePortraitControls(Panel page)
        {
            this.PrimaryButton = null;
            this.SecondaryButton = null;
            this.ThirdButton = null;
            this.FourthButton = null;
            this.FifthButton = null;
            this.BackButton = null;
            this.TitleLabel = null;
            this.SubmitButton = null;
            this.FooterLabel = null;
            this.CloseButton = null;

            if (page == null)
            {
                Log.Error(StringTable.NullPanelText());
                return false;
            }

            bool ok = true;

            // The primary button is 260 by 45 and meets the centring test: 190 + 130 = 320.
            // SetAutoScale is called on it here and in every later builder, but not in the desktop
            // one.
            this.PrimaryButton = page.GetControls().AddTextBox(StringTable.PrimaryButtonName(), 
                Widget.CommandCode.One,
                StringTable.ButtonStyle(), 
                StringTable.PrimaryButtonName(), 
                190.0f, 380.0f, 260.0f, 45.0f);
            if (this.PrimaryButton != null)
            {
                this.PrimaryButton.SetAutoScale(true);
                this.PrimaryButton.SetFont(StringTable.FontName());
                this.PrimaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.PrimaryButton.SetTextScale(1.0f, 1.0f);
                this.PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.PrimaryButton.SetTarget(StringTable.PrimaryButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The secondary and fourth buttons form a bottom row with the second number at 430.
            // The secondary spans 20 to 300, the fourth spans 340 to 620, which leaves 20 at each
            // outer edge.
            this.SecondaryButton = page.GetControls().AddTextBox(StringTable.SecondaryButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.SecondaryButtonText(), 
                20.0f, 430.0f, 280.0f, 45.0f);
            if (this.SecondaryButton != null)
            {
                this.SecondaryButton.SetAutoScale(true);
                this.SecondaryButton.SetFont(StringTable.FontName());
                this.SecondaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SecondaryButton.SetTextScale(1.0f, 1.0f);
                this.SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SecondaryButton.SetTarget(StringTable.SecondaryButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The third button shares the second number 380 with the primary and fifth buttons,
            // forming a middle row from 20 to 140.
            this.ThirdButton = page.GetControls().AddTextBox(StringTable.ThirdButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.ThirdButtonName(), 
                20.0f, 380.0f, 120.0f, 45.0f);
            if (this.ThirdButton != null)
            {
                this.ThirdButton.SetAutoScale(true);
                this.ThirdButton.SetFont(StringTable.FontName());
                this.ThirdButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ThirdButton.SetTextScale(1.0f, 1.0f);
                this.ThirdButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                // Both phone builders give the third button a different target from the desktop
                // and tablet builders.
                this.ThirdButton.SetTarget(StringTable.ThirdButtonAltTarget());
            }
            else
            {
                ok = false;
            }

            this.FourthButton = page.GetControls().AddTextBox(StringTable.FourthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FourthButtonText(), 
                340.0f, 430.0f, 280.0f, 45.0f);
            if (this.FourthButton != null)
            {
                this.FourthButton.SetAutoScale(true);
                this.FourthButton.SetFont(StringTable.FontName());
                this.FourthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FourthButton.SetTextScale(1.0f, 1.0f);
                this.FourthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FourthButton.SetTarget(StringTable.FourthButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The fifth button ends at 470 + 150 = 620, matching the fourth button's right edge.
            this.FifthButton = page.GetControls().AddTextBox(StringTable.FifthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FifthButtonName(), 
                470.0f, 380.0f, 150.0f, 45.0f);
            if (this.FifthButton != null)
            {
                this.FifthButton.SetAutoScale(true);
                this.FifthButton.SetFont(StringTable.FontName());
                this.FifthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FifthButton.SetTextScale(1.0f, 1.0f);
                this.FifthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FifthButton.SetTarget(StringTable.FifthButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The back button sits near the top left and is hidden straight after creation. It is
            // not given SetAutoScale.
            this.BackButton = page.GetControls().AddTextBox(StringTable.BackButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.BackButtonText(), 
                15.0f, 35.0f, 120.0f, 35.0f);
            if (this.BackButton != null)
            {
                this.BackButton.SetFont(StringTable.FontName());
                this.BackButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BackButton.SetTextScale(1.0f, 1.0f);
                this.BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.BackButton.SetTarget(StringTable.BackButtonTarget());
                // The button is still created, stored and given a target, so showing it later
                // needs no rebuild.
                this.BackButton.Hide();
            }
            else
            {
                ok = false;
            }

            // The title spans almost the full width: 10 + 620 / 2 = 320.
            this.TitleLabel = page.GetControls().AddTextBox(StringTable.TitleLabelName(), 
                Widget.CommandCode.Two, 
                StringTable.BlankStyle(),                 
                StringTable.Text29(),
                10.0f, 10.0f, 620.0f, 90.0f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetFont(StringTable.FontName());
                this.TitleLabel.SetTextColour(0.0f, 0.0f, 0.0f, 0.7f);
                this.TitleLabel.SetTextScale(0.7f, 1.0f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }

            // The submit button meets the centring test here, 197.5 + 122.5 = 320, unlike the
            // desktop one.
            this.SubmitButton = page.GetControls().AddTextBox(StringTable.SubmitButtonName(), 
                Widget.CommandCode.Two, 
                StringTable.SubmitStyle(), 
                StringTable.SubmitButtonText(), 
                197.5f, 305.0f, 245.0f, 35.0f);
            if (this.SubmitButton != null)
            {
                this.SubmitButton.SetFont(StringTable.FontName());
                this.SubmitButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetTextScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SubmitButton.SetTarget(StringTable.SubmitButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The footer is 515 wide: 62.5 + 257.5 = 320. Its second number 353 plus height 26
            // gives 379, just above the 380 row.
            this.FooterLabel = page.GetControls().AddTextBox(StringTable.FooterLabelName(), 
                Widget.CommandCode.Eight, 
                StringTable.BlankStyle(), 
                StringTable.FooterLabelText(), 
                62.5f, 353.0f, 515.0f, 26.0f);
            if (this.FooterLabel != null)
            {
                this.FooterLabel.SetFont(StringTable.FontName());
                this.FooterLabel.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetTextScale(0.9f, 0.9f);
                this.FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.SetTarget(StringTable.FooterLabelTarget());
                this.FooterLabel.SetHighlightColour(1.0f, 1.0f, 1.0f, 0.8981103f);
            }
            else
            {
                ok = false;
            }

            // The close button is larger than on desktop and ends at 540 + 90 = 630. It is the
            // only widget here besides the buttons that calls SetAutoScale.
            this.CloseButton = page.GetControls().AddTextBox(StringTable.CloseButtonName(), 
                Widget.CommandCode.One, 
                StringTable.FontName(), 
                StringTable.Text29(), 
                540.0f, 5.0f, 90.0f, 45.0f);
            if (this.CloseButton != null)
            {
                this.CloseButton.SetAutoScale(true);
                this.CloseButton.SetFont(StringTable.FontName());
                this.CloseButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.CloseButton.SetTextScale(1.0f, 1.0f);
                this.CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            }
            else
            {
                ok = false;
            }

            // Reports failure once if any of the ten creations failed, as in the desktop builder.
            if (!ok)
            {
                Log.Error(StringTable.ControlsIncompleteText());
                return false;
            }

            return true;
        }
        /// <summary>
        /// Builds the phone landscape page with the same options and white page colour as the
        /// desktop and phone portrait pages, then calls the phone landscape builder.
        /// </summary>
        public Panel CreatePhoneLandscapePage(Workspace workspace)
        {
            this.CurrentPage = null;

            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.BlankStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.BlankStyle(),
                BiD = StringTable.PanelBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };

            // The layout is set on the workspace before AddPanel, as in every Create*Page method.
            workspace.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            this.CurrentPage = workspace.AddPanel(StringTable.PageName(), ref options);
            if (this.CurrentPage == null)
            {
                Log.Error(StringTable.PageFailedText());
                return null;
            }
            this.CurrentPage.SetColour(1.0f, 1.0f, 1.0f, 1.0f);
            this.CurrentPage.SetScale(1.0f, 1.0f);
            this.CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            this.CurrentPage.SetOffset(0.0f, 0.0f);
            if (!(BuildPhoneLandscapeControls(this.CurrentPage)))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            this.CurrentPage.SetController(this);

            return this.CurrentPage;
        }
        /// <summary>
        /// Creates the phone landscape widgets. The pattern follows phone portrait, with heights of
        /// 50, the rows moved up, a smaller title and a square close button. The clearing and
        /// return rules match the other builders.
        /// </summary>
        public bool BuildPhoneLandscapeControls(Panel page)
        {
            this.PrimaryButton = null;
            this.SecondaryButton = null;
            this.ThirdButton = null;
            this.FourthButton = null;
            this.FifthButton = null;
            this.BackButton = null;
            this.TitleLabel = null;
            this.SubmitButton = null;
            this.FooterLabel = null;
            this.CloseButton = null;

            if (page == null)
            {
                Log.Error(StringTable.NullPanelText());
                return false;
            }

            bool ok = true;

            // Primary button: 197.5 + 245 / 2 = 320, on the 355 row.
            this.PrimaryButton = page.GetControls().AddTextBox(StringTable.PrimaryButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.PrimaryButtonName(), 
                197.5f, 355.0f, 245.0f, 50.0f);
            if (this.PrimaryButton != null)
            {
                this.PrimaryButton.SetAutoScale(true);
                this.PrimaryButton.SetFont(StringTable.FontName());
                this.PrimaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.PrimaryButton.SetTextScale(1.0f, 1.0f);
                this.PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.PrimaryButton.SetTarget(StringTable.PrimaryButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The secondary and fourth buttons again span 20 to 300 and 340 to 620, here on the
            // 420 row.
            this.SecondaryButton = page.GetControls().AddTextBox(StringTable.SecondaryButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.SecondaryButtonText(), 
                20.0f, 420.0f, 280.0f, 50.0f);
            if (this.SecondaryButton != null)
            {
                this.SecondaryButton.SetAutoScale(true);
                this.SecondaryButton.SetFont(StringTable.FontName());
                this.SecondaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SecondaryButton.SetTextScale(1.0f, 1.0f);
                this.SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SecondaryButton.SetTarget(StringTable.SecondaryButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The third button is wider than in portrait: it spans 20 to 165.
            this.ThirdButton = page.GetControls().AddTextBox(StringTable.ThirdButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.ThirdButtonName(), 
                20.0f, 355.0f, 145.0f, 50.0f);
            if (this.ThirdButton != null)
            {
                this.ThirdButton.SetAutoScale(true);
                this.ThirdButton.SetFont(StringTable.FontName());
                this.ThirdButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ThirdButton.SetTextScale(1.0f, 1.0f);
                this.ThirdButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                // This uses the same alternate target as the phone portrait third button.
                this.ThirdButton.SetTarget(StringTable.ThirdButtonAltTarget());
            }
            else
            {
                ok = false;
            }

            this.FourthButton = page.GetControls().AddTextBox(StringTable.FourthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FourthButtonText(), 
                340.0f, 420.0f, 280.0f, 50.0f);
            if (this.FourthButton != null)
            {
                this.FourthButton.SetAutoScale(true);
                this.FourthButton.SetFont(StringTable.FontName());
                this.FourthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FourthButton.SetTextScale(1.0f, 1.0f);
                this.FourthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FourthButton.SetTarget(StringTable.FourthButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The fifth button spans 490 to 620, matching the right edge of the row below.
            this.FifthButton = page.GetControls().AddTextBox(StringTable.FifthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FifthButtonName(), 
                490.0f, 355.0f, 130.0f, 50.0f);
            if (this.FifthButton != null)
            {
                this.FifthButton.SetAutoScale(true);
                this.FifthButton.SetFont(StringTable.FontName());
                this.FifthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FifthButton.SetTextScale(1.0f, 1.0f);
                this.FifthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FifthButton.SetTarget(StringTable.FifthButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The back button is hidden as in phone portrait, but placed at 40 instead of 15.
            this.BackButton = page.GetControls().AddTextBox(StringTable.BackButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.BackButtonText(), 
                40.0f, 35.0f, 120.0f, 35.0f);
            if (this.BackButton != null)
            {
                this.BackButton.SetFont(StringTable.FontName());
                this.BackButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BackButton.SetTextScale(1.0f, 1.0f);
                this.BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.BackButton.SetTarget(StringTable.BackButtonTarget());
                this.BackButton.Hide();
            }
            else
            {
                ok = false;
            }

            // The title's second number is 0, and it is centred by 120 + 400 / 2 = 320.
            this.TitleLabel = page.GetControls().AddTextBox(StringTable.TitleLabelName(), 
                Widget.CommandCode.Two, 
                StringTable.BlankStyle(), 
                StringTable.Text29(), 
                120.0f, 0.0f, 400.0f, 90.0f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetFont(StringTable.FontName());
                this.TitleLabel.SetTextColour(0.0f, 0.0f, 0.0f, 0.7f);
                this.TitleLabel.SetTextScale(0.7f, 1.0f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }

            // The submit button is 160 by 52 and centred by 240 + 80 = 320. It is placed well
            // above the button rows, at 230.
            this.SubmitButton = page.GetControls().AddTextBox(StringTable.SubmitButtonName(), 
                Widget.CommandCode.Two, 
                StringTable.SubmitStyle(), 
                StringTable.SubmitButtonText(), 
                240.0f, 230.0f, 160.0f, 52.0f);
            if (this.SubmitButton != null)
            {
                this.SubmitButton.SetFont(StringTable.FontName());
                this.SubmitButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetTextScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SubmitButton.SetTarget(StringTable.SubmitButtonTarget());
            }
            else
            {
                ok = false;
            }

            // Footer: 147.5 + 345 / 2 = 320. It ends at 312 + 29 = 341, above the 355 row.
            this.FooterLabel = page.GetControls().AddTextBox(StringTable.FooterLabelName(), 
                Widget.CommandCode.Eight, 
                StringTable.BlankStyle(), 
                StringTable.FooterLabelText(), 
                147.5f, 312.0f, 345.0f, 29.0f);
            if (this.FooterLabel != null)
            {
                this.FooterLabel.SetFont(StringTable.FontName());
                this.FooterLabel.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetTextScale(0.9f, 0.9f);
                this.FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.SetTarget(StringTable.FooterLabelTarget());
                this.FooterLabel.SetHighlightColour(1.0f, 1.0f, 1.0f, 0.8981103f);
            }
            else
            {
                ok = false;
            }

            // The close button is a 50 by 50 square ending at 585 + 50 = 635.
            this.CloseButton = page.GetControls().AddTextBox(StringTable.CloseButtonName(), 
                Widget.CommandCode.One, 
                StringTable.FontName(), 
                StringTable.Text29(), 
                585.0f, 5.0f, 50.0f, 50.0f);
            if (this.CloseButton != null)
            {
                this.CloseButton.SetAutoScale(true);
                this.CloseButton.SetFont(StringTable.FontName());
                this.CloseButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.CloseButton.SetTextScale(1.0f, 1.0f);
                this.CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            }
            else
            {
                ok = false;
            }

            // Same final check as the other builders.
            if (!ok)
            {
                Log.Error(StringTable.ControlsIncompleteText());
                return false;
            }

            return true;
        }
        /// <summary>
        /// Builds the tablet portrait page with the shared options but a black page colour, then
        /// calls the tablet portrait builder. It returns null only when AddPanel fails. A failed
        /// builder is logged but the page is still returned.
        /// </summary>
        public Panel CreateTabletPortraitPage(Workspace workspace)
        {
            this.CurrentPage = null;

            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.BlankStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.BlankStyle(),
                BiD = StringTable.PanelBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };

            // As in the other Create*Page methods, the workspace layout is set before the panel is
            // added.
            workspace.SetLayout(DeviceProfile.Layout.TabletPortrait);
            this.CurrentPage = workspace.AddPanel(StringTable.PageName(), ref options);
            if (this.CurrentPage == null)
            {
                Log.Error(StringTable.PageFailedText());
                return null;
            }
            // Black, in contrast to the white desktop and phone pages. The tablet titles switch to
            // white text to match.
            this.CurrentPage.SetColour(0.0f, 0.0f, 0.0f, 1.0f);
            this.CurrentPage.SetScale(1.0f, 1.0f);
            this.CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            this.CurrentPage.SetOffset(0.0f, 0.0f);
            if (!(BuildTabletPortraitControls(this.CurrentPage)))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            this.CurrentPage.SetController(this);

            return this.CurrentPage;
        }
        /// <summary>
        /// Creates the tablet portrait widgets. It uses the desktop column positions with 140-wide,
        /// 30-tall autoscaled buttons, a hidden back button, a white title, and a bordered close
        /// button. The clearing and failure rules match the other builders.
        /// </summary>
        public bool BuildTabletPortraitControls(Panel page)
        {
            this.PrimaryButton = null;
            this.SecondaryButton = null;
            this.ThirdButton = null;
            this.FourthButton = null;
            this.FifthButton = null;
            this.BackButton = null;
            this.TitleLabel = null;
            this.SubmitButton = null;
            this.FooterLabel = null;
            this.CloseButton = null;

            if (page == null)
            {
                Log.Error(StringTable.NullPanelText());
                return false;
            }

            bool ok = true;

            // Primary button: 195 + 250 / 2 = 320, on the same 430 row as the desktop one.
            this.PrimaryButton = page.GetControls().AddTextBox(StringTable.PrimaryButtonName(), 
                Widget.CommandCode.One,
                StringTable.ButtonStyle(), 
                StringTable.PrimaryButtonName(), 
                195.0f, 430.0f, 250.0f, 30.0f);
            if (this.PrimaryButton != null)
            {
                this.PrimaryButton.SetAutoScale(true);
                this.PrimaryButton.SetFont(StringTable.FontName());
                this.PrimaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.PrimaryButton.SetTextScale(1.0f, 1.0f);
                this.PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.PrimaryButton.SetTarget(StringTable.PrimaryButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The secondary, third and fourth buttons reuse the desktop left column (15; second
            // numbers 430, 340 and 385), but at width 140.
            this.SecondaryButton = page.GetControls().AddTextBox(StringTable.SecondaryButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.SecondaryButtonText(), 
                15.0f, 430.0f, 140.0f, 30.0f);
            if (this.SecondaryButton != null)
            {
                this.SecondaryButton.SetAutoScale(true);
                this.SecondaryButton.SetFont(StringTable.FontName());
                this.SecondaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SecondaryButton.SetTextScale(1.0f, 1.0f);
                this.SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SecondaryButton.SetTarget(StringTable.SecondaryButtonTarget());
            }
            else
            {
                ok = false;
            }

            // This builder gives the third button its regular target, as the desktop builder does.
            this.ThirdButton = page.GetControls().AddTextBox(StringTable.ThirdButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.ThirdButtonText(), 
                15.0f, 340.0f, 140.0f, 30.0f);
            if (this.ThirdButton != null)
            {
                this.ThirdButton.SetAutoScale(true);
                this.ThirdButton.SetFont(StringTable.FontName());
                this.ThirdButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ThirdButton.SetTextScale(1.0f, 1.0f);
                this.ThirdButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.ThirdButton.SetTarget(StringTable.ThirdButtonTarget());
            }
            else
            {
                ok = false;
            }

            this.FourthButton = page.GetControls().AddTextBox(StringTable.FourthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FourthButtonText(), 
                15.0f, 385.0f, 140.0f, 30.0f);
            if (this.FourthButton != null)
            {
                this.FourthButton.SetAutoScale(true);
                this.FourthButton.SetFont(StringTable.FontName());
                this.FourthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FourthButton.SetTextScale(1.0f, 1.0f);
                this.FourthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FourthButton.SetTarget(StringTable.FourthButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The fifth button ends at 485 + 140 = 625, mirroring the 15 margin of the left
            // column.
            this.FifthButton = page.GetControls().AddTextBox(StringTable.FifthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FifthButtonName(), 
                485.0f, 430.0f, 140.0f, 30.0f);
            if (this.FifthButton != null)
            {
                this.FifthButton.SetAutoScale(true);
                this.FifthButton.SetFont(StringTable.FontName());
                this.FifthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FifthButton.SetTextScale(1.0f, 1.0f);
                this.FifthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FifthButton.SetTarget(StringTable.FifthButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The back button is hidden straight after creation and sits near the top left at 35,
            // 20.
            this.BackButton = page.GetControls().AddTextBox(StringTable.BackButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.BackButtonText(), 
                35.0f, 20.0f, 140.0f, 35.0f);
            if (this.BackButton != null)
            {
                this.BackButton.SetFont(StringTable.FontName());
                this.BackButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BackButton.SetTextScale(1.0f, 1.0f);
                this.BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.BackButton.Hide();
            }
            else
            {
                ok = false;
            }

            // The title uses white text at full alpha and unscaled, which stands out on the black
            // page. Centring: 120 + 400 / 2 = 320.
            this.TitleLabel = page.GetControls().AddTextBox(StringTable.TitleLabelName(), 
                Widget.CommandCode.Two, 
                StringTable.BlankStyle(), 
                StringTable.Text29(), 
                120.0f, 10.0f, 400.0f, 90.0f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetFont(StringTable.FontName());
                this.TitleLabel.SetTextColour(1.0f, 1.0f, 1.0f, 1.0f);
                this.TitleLabel.SetTextScale(1.0f, 1.0f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            {
                ok = false;
            }

            // Submit: 222.5 + 195 / 2 = 320. This is the only builder that calls SetAutoScale on
            // the submit button.
            this.SubmitButton = page.GetControls().AddTextBox(StringTable.SubmitButtonName(), 
                Widget.CommandCode.Two, 
                StringTable.SubmitStyle(), 
                StringTable.SubmitButtonText(), 
                222.5f, 350.0f, 195.0f, 30.0f);
            if (this.SubmitButton != null)
            {
                this.SubmitButton.SetAutoScale(true);
                this.SubmitButton.SetFont(StringTable.FontName());
                this.SubmitButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetTextScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SubmitButton.SetTarget(StringTable.SubmitButtonTarget());
            }
            else
            {
                ok = false;
            }

            // Footer: 200 + 240 / 2 = 320. It ends at 410 + 20 = 430, where the bottom row begins.
            this.FooterLabel = page.GetControls().AddTextBox(StringTable.FooterLabelName(), 
                Widget.CommandCode.Eight, 
                StringTable.BlankStyle(), 
                StringTable.FooterLabelText(), 
                200.0f, 410.0f, 240.0f, 20.0f);
            if (this.FooterLabel != null)
            {
                this.FooterLabel.SetFont(StringTable.FontName());
                this.FooterLabel.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetTextScale(0.9f, 0.9f);
                this.FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.SetTarget(StringTable.FooterLabelTarget());
                this.FooterLabel.SetHighlightColour(1.0f, 1.0f, 1.0f, 0.8981103f);
            }
            else
            {
                ok = false;
            }

            // The close button ends at 575 + 60 = 635, the same right edge as on desktop.
            this.CloseButton = page.GetControls().AddTextBox(StringTable.CloseButtonName(), 
                Widget.CommandCode.One, 
                StringTable.FontName(), 
                StringTable.Text29(), 
                575.0f, 5.0f, 60.0f, 30.0f);
            if (this.CloseButton != null)
            {
                // Only this builder turns on a border, and only for the close button.
                this.CloseButton.SetBorder(true);
                this.CloseButton.SetAutoScale(true);
                this.CloseButton.SetFont(StringTable.FontName());
                this.CloseButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.CloseButton.SetTextScale(1.0f, 1.0f);
                this.CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            }
            else
            {
                ok = false;
            }

            // Same final check as the other builders.
            if (!ok)
            {
                Log.Error(StringTable.ControlsIncompleteText());
                return false;
            }

            return true;
        }
        /// <summary>
        /// Builds the tablet landscape page with the shared options and the same black page colour
        /// as tablet portrait, then calls the tablet landscape builder.
        /// </summary>
        public Panel CreateTabletLandscapePage(Workspace workspace)
        {
            this.CurrentPage = null;
            Panel.PageOptions options = new Panel.PageOptions
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0.0f,
                BIY = 0.0f,
                BIy = 640.0f,
                BIZ = 480.0f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.BlankStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.BlankStyle(),
                BiD = StringTable.PanelBackground(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // The layout is set before the panel is added, so the workspace reports tablet
            // landscape while the controls are built.
            workspace.SetLayout(DeviceProfile.Layout.TabletLandscape);
            this.CurrentPage = workspace.AddPanel(StringTable.PageName(), ref options);
            if (this.CurrentPage == null)
            {
                Log.Error(StringTable.PageFailedText());
                return null;
            }
            // Black, as in tablet portrait. The title below uses white text to match.
            this.CurrentPage.SetColour(0.0f, 0.0f, 0.0f, 1.0f);
            this.CurrentPage.SetScale(1.0f, 1.0f);
            this.CurrentPage.SetAlignment(TextBlock.HorizontalAlign.Left);
            this.CurrentPage.SetOffset(0.0f, 0.0f);
            if (!(BuildTabletLandscapeControls(this.CurrentPage)))
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            this.CurrentPage.SetController(this);

            return this.CurrentPage;
        }
        /// <summary>
        /// Creates the tablet landscape widgets. The third and fourth buttons sit on opposite
        /// sides, 130-wide buttons are autoscaled, the back button is hidden, and the close button
        /// uses desktop geometry. The clearing and failure rules match the other builders.
        /// </summary>
        public bool BuildTabletLandscapeControls(Panel page)
        {
            this.PrimaryButton = null;
            this.SecondaryButton = null;
            this.ThirdButton = null;
            this.FourthButton = null;
            this.FifthButton = null;
            this.BackButton = null;
            this.TitleLabel = null;
            this.SubmitButton = null;
            this.FooterLabel = null;
            this.CloseButton = null;

            if (page == null)
            {
                Log.Error(StringTable.NullPanelText());
                return false;
            }

            bool ok = true;

            // Primary: 195 + 125 = 320, on the 430 row.
            this.PrimaryButton = page.GetControls().AddTextBox(StringTable.PrimaryButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.PrimaryButtonName(), 
                195.0f, 430.0f, 250.0f, 35.0f);
            if (this.PrimaryButton != null)
            {
                this.PrimaryButton.SetAutoScale(true);
                this.PrimaryButton.SetFont(StringTable.FontName());
                this.PrimaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.PrimaryButton.SetTextScale(1.0f, 1.0f);
                this.PrimaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.PrimaryButton.SetTarget(StringTable.PrimaryButtonTarget());
            }
            else
            {
                ok = false;
            }

            // The secondary spans 15 to 145, mirroring the fifth button's 495 to 625 on the same
            // 430 row.
            this.SecondaryButton = page.GetControls().AddTextBox(StringTable.SecondaryButtonName(), 
                Widget.CommandCode.One,
                StringTable.ButtonStyle(), 
                StringTable.SecondaryButtonText(), 
                15.0f, 430.0f, 130.0f, 35.0f);
            if (this.SecondaryButton != null)
            {
                this.SecondaryButton.SetAutoScale(true);
                this.SecondaryButton.SetFont(StringTable.FontName());
                this.SecondaryButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SecondaryButton.SetTextScale(1.0f, 1.0f);
                this.SecondaryButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SecondaryButton.SetTarget(StringTable.SecondaryButtonTarget());
            }
            else 
            { 
                ok = false;
            }

            // Here the third button moves to the right column at 495. The fourth takes the left
            // slot, so the 385 row is the mirrored pair 15–145 and 495–625.
            this.ThirdButton = page.GetControls().AddTextBox(StringTable.ThirdButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.ThirdButtonText(), 
                495.0f, 385.0f, 130.0f, 35.0f);
            if (this.ThirdButton != null)
            {
                this.ThirdButton.SetAutoScale(true);
                this.ThirdButton.SetFont(StringTable.FontName());
                this.ThirdButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.ThirdButton.SetTextScale(1.0f, 1.0f);
                this.ThirdButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.ThirdButton.SetTarget(StringTable.ThirdButtonTarget());
            }
            else
            {
                ok = false;
            }

            this.FourthButton = page.GetControls().AddTextBox(StringTable.FourthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FourthButtonText(), 
                15.0f, 385.0f, 130.0f, 35.0f);
            if (this.FourthButton != null)
            {
                this.FourthButton.SetAutoScale(true);
                this.FourthButton.SetFont(StringTable.FontName());
                this.FourthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FourthButton.SetTextScale(1.0f, 1.0f);
                this.FourthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FourthButton.SetTarget(StringTable.FourthButtonTarget());
            }
            else
            {
                ok = false;
            }

            this.FifthButton = page.GetControls().AddTextBox(StringTable.FifthButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.FifthButtonName(), 
                495.0f, 430.0f, 130.0f, 35.0f);
            if (this.FifthButton != null)
            {
                this.FifthButton.SetAutoScale(true);
                this.FifthButton.SetFont(StringTable.FontName());
                this.FifthButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FifthButton.SetTextScale(1.0f, 1.0f);
                this.FifthButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FifthButton.SetTarget(StringTable.FifthButtonTarget());
            }
            else 
            {
                ok = false;
            }

            // The back button calls SetAutoScale here, which the other builders do not do for it.
            // It is hidden straight after creation.
            this.BackButton = page.GetControls().AddTextBox(StringTable.BackButtonName(), 
                Widget.CommandCode.One, 
                StringTable.ButtonStyle(), 
                StringTable.BackButtonText(), 
                25.0f, 35.0f, 130.0f, 35.0f);
            if (this.BackButton != null)
            {
                this.BackButton.SetAutoScale(true);
                this.BackButton.SetFont(StringTable.FontName());
                this.BackButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.BackButton.SetTextScale(1.0f, 1.0f);
                this.BackButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.BackButton.Hide();
            }
            else 
            { 
                ok = false; 
            }

            // Title: 150 + 340 / 2 = 320, in white at full alpha.
            this.TitleLabel = page.GetControls().AddTextBox(StringTable.TitleLabelName(), 
                Widget.CommandCode.Two, 
                StringTable.BlankStyle(), 
                StringTable.Text29(), 
                150.0f, 10.0f, 340.0f, 90.0f);
            if (this.TitleLabel != null)
            {
                this.TitleLabel.SetFont(StringTable.FontName());
                this.TitleLabel.SetTextColour(1.0f, 1.0f, 1.0f, 1.0f);
                this.TitleLabel.SetTextScale(1.0f, 1.0f);
                this.TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
            { 
                ok = false;
            }

            // The submit button has no SetAutoScale, unlike tablet portrait. Its first number plus
            // half its width is 235 + 72.5 = 307.5.
            this.SubmitButton = page.GetControls().AddTextBox(StringTable.SubmitButtonName(), 
                Widget.CommandCode.Two, 
                StringTable.SubmitStyle(), 
                StringTable.SubmitButtonText(), 
                235.0f, 295.0f, 145.0f, 30.0f);
            if (this.SubmitButton != null)
            {
                this.SubmitButton.SetFont(StringTable.FontName());
                this.SubmitButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.SubmitButton.SetTextScale(1.0f, 1.0f);
                this.SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.SubmitButton.SetTarget(StringTable.SubmitButtonTarget());
            }
            else 
            { 
                ok = false;
            }

            // Footer: 195 + 250 / 2 = 320. It ends at 405 + 20 = 425, above the 430 row.
            this.FooterLabel = page.GetControls().AddTextBox(StringTable.FooterLabelName(), 
                Widget.CommandCode.Eight, 
                StringTable.BlankStyle(), 
                StringTable.FooterLabelText(), 
                195.0f, 405.0f, 250.0f, 20.0f);
            if (this.FooterLabel != null)
            {
                this.FooterLabel.SetFont(StringTable.FontName());
                this.FooterLabel.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.FooterLabel.SetTextScale(0.9f, 0.9f);
                this.FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                this.FooterLabel.SetTarget(StringTable.FooterLabelTarget());
                this.FooterLabel.SetHighlightColour(1.0f, 1.0f, 1.0f, 0.8981103f);
            }
            else
            {
                ok = false;
            }

            // The close button uses the same four numbers as on desktop (595, 5, 40, 35), with
            // SetAutoScale added.
            this.CloseButton = page.GetControls().AddTextBox(StringTable.CloseButtonName(), 
                Widget.CommandCode.One, 
                StringTable.FontName(), 
                StringTable.Text29(), 
                595.0f, 5.0f, 40.0f, 35.0f);
            if (this.CloseButton != null)
            {
                this.CloseButton.SetAutoScale(true);
                this.CloseButton.SetFont(StringTable.FontName());
                this.CloseButton.SetTextColour(1.0f, 1.0f, 1.0f, 0.7f);
                this.CloseButton.SetTextScale(1.0f, 1.0f);
                this.CloseButton.SetAlignment(TextBlock.HorizontalAlign.Right);
            }
            else
            {
                ok = false;
            }

            // Same final check as the other builders.
            if (!ok)
            {
                Log.Error(StringTable.ControlsIncompleteText());
                return false;
            }

            return true;
        }
        /// <summary>
        /// Sets all twelve references to null: the workspace, the page and the ten widgets.
        /// LayoutSettings is left as it is. The constructors call this before attaching, and no
        /// other shown method calls it.
        /// </summary>
        public override void A()
        {
            this.RootContainer = null;
            this.CurrentPage = null;
            this.PrimaryButton = null;
            this.SecondaryButton = null;
            this.ThirdButton = null;
            this.FourthButton = null;
            this.FifthButton = null;
            this.BackButton = null;
            this.TitleLabel = null;
            this.SubmitButton = null;
            this.FooterLabel = null;
            this.CloseButton = null;
        }
    }
}
