/*
 * Builds one screen of nine widgets inside a single panel: a title, three label/value pairs, a
 * fourth label and an action button. Each of the desktop, phone portrait, phone landscape, tablet
 * portrait and tablet landscape layouts has its own hard-coded arrangement. A(GuiManager) passes
 * the manager to CreateContainer, which gets a workspace from a view factory, reads the manager's
 * current layout and calls one Build*Panel method; that method adds the panel and calls the
 * matching Layout*Controls method to fill it. Each step stores its result in public fields
 * (CurrentContainer, CurrentPanel and the widget fields) and resets them to null first, so a
 * failed step leaves nulls rather than objects from an earlier build. ApplyLayout reruns only the
 * control step on a panel the caller supplies, and the manager and LayoutSpec come from the parent
 * context when one is attached.
 */
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = Core.DeviceProfile;
namespace App.Screens2
{
    /// <summary>
    /// Provides the layout (positions and sizes) for the components 
    /// </summary>
    public class ResponsivePage : ScreenBase
    {
        /// <summary>
        /// The device profile that decides which predefined layout to take
        /// </summary>
        public DeviceProfile LayoutSpec;

        /// <summary>
        /// The container that holds the panel
        /// </summary>
        public Workspace CurrentContainer;

        /// <summary>
        /// The already predefined panel
        /// </summary>
        public Panel CurrentPanel;

        /// <summary>
        /// The title text
        /// </summary>
        public Widget TitleLabel;

        /// <summary>
        /// The first label
        /// </summary>
        public Widget FirstLabel;

        /// <summary>
        /// The first value text
        /// </summary>
        public Widget FirstValue;

        /// <summary>
        /// The second label
        /// </summary>
        public Widget SecondLabel;

        /// <summary>
        /// The second value text
        /// </summary>
        public Widget SecondValue;

        /// <summary>
        /// The third label
        /// </summary>
        public Widget ThirdLabel;

        /// <summary>
        /// The third value text
        /// </summary>
        public Widget ThirdValue;

        /// <summary>
        /// The fourth label
        /// </summary>
        public Widget FourthLabel;

        /// <summary>
        /// The action button
        /// </summary>
        public Widget ActionButton;

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponsivePage" /> class.
        /// </summary>
        public ResponsivePage(GuiManager manager, ScreenContext parent) : base(manager, parent)
        {
            // LayoutSpec is cleared first so it stays null unless a manager is found below. A()
            // then nulls the container, the panel and all nine widget fields, so a new page starts
            // with no references at all.
            LayoutSpec = null;
            A();
            // A null parent is accepted here: the page is then created unattached, and the
            // assertion inside AttachContext is never reached on this path.
            if (parent != null)
            {
                AttachContext(parent);
            }
            // With a parent, Manager has just been set from it by AttachContext; without one,
            // Manager holds whatever the base class left, so LayoutSpec can stay null after
            // construction.
            if (Manager != null)
            {
                // When a parent was given, this repeats the assignment AttachContext already made;
                // without a parent it is the only place the constructor can set LayoutSpec.
                LayoutSpec = Manager.Profile;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="ResponsivePage" /> class.
        /// </summary>
        public ResponsivePage(ScreenContext parent) : base(parent)
        {
            // Same sequence as the other constructor. The only difference is the base call, which
            // receives no manager, so Manager here comes from the parent through AttachContext or
            // from the base class.
            LayoutSpec = null;
            A();
            if (parent != null)
            {
                AttachContext(parent);
            }
            if (Manager != null)
            {
                LayoutSpec = Manager.Profile;
            }
        }

        /// <summary>
        /// Sets the parent of the current page
        /// </summary>
        /// <param name="parent"> The new parent to be set </param>
        public void AttachContext(ScreenContext parent)
        {
            // Both the parent and its manager are checked because the next lines read
            // parent.GetManager() and then that manager's Profile. The same string table entry
            // serves as the assertion message here and in BindContext.
            Log.Assert(parent != null && parent.GetManager() != null, StringTable.Text29());
            // The base attach runs before Manager is replaced, so after this method Manager and
            // LayoutSpec reflect the parent passed most recently.
            base.AttachContext(parent);
            Manager = parent.GetManager();
            // LayoutSpec is copied from the manager's Profile at attach time; if the manager later
            // assigns a different Profile, LayoutSpec keeps the old one until AttachContext runs
            // again.
            LayoutSpec = Manager.Profile;
        }

        /// <summary>
        /// Sets the parent and registers the child with it.
        /// </summary>
        /// <param name="parent"> The new parent to be set </param>
        public bool BindContext(ScreenContext parent, InputEvent child)
        {
            // Only the parent is asserted here; AttachContext, called next, adds the check on the
            // parent's manager.
            Log.Assert(parent != null, StringTable.Text29());
            AttachContext(parent);
            // The result comes straight from parent.Register with the child and this page; the
            // page adds no check of its own on child, and the attach has already happened whatever
            // Register returns.
            return(parent.Register(child, this));
        }

        /// <summary>
        /// Empty override: the value passed in is ignored.
        /// </summary>
        public override void A(object value)
        {
        }

        /// <summary>
        /// Empty override; nothing happens when it is called.
        /// </summary>
        public override void a()
        {
        }

        /// <summary>
        /// Empty override: every message reaching this page is ignored.
        /// </summary>
        public override void A(Message message)
        {
        }

        /// <summary>
        /// Neither the sender nor the request is examined.
        /// </summary>
        public override bool A(Widget sender, Widget.PendingRequest request)
        {
            // False is returned for every call, whatever widget or request is passed.
            return(false);
        }

        /// <summary>
        /// Creates the container and the panel for the current layout
        /// </summary>
        public override bool A(GuiManager manager)
        {
            // A null manager is logged and reported as false before any factory or container is
            // touched.
            if (manager == null)
            {
                Log.Error(StringTable.MissingManagerText());
                return(false);
            }
            // The manager's own factory is passed in. If that is null, CreateContainer looks it up
            // from the same manager again, gets null, logs the missing-factory error and returns
            // null, so this method returns false.
            if (CreateContainer(manager, manager.GetViewFactory()) == null)
            {
                return(false);
            }
            // True means only that a container was created. A panel that failed inside it is
            // logged by its builder and leaves CurrentPanel null, but does not change this result.
            return(true);
        }

        /// <summary>
        /// Creates the container and fills it with the panel that fits the current layout
        /// </summary>
        /// <param name="manager"> The manager that gives the layout </param>
        /// <param name="factory"> The factory to use, or null for the manager's own </param>
        /// <returns> Returns the container, or null if it could not be created </returns>
        public Workspace CreateContainer(GuiManager manager, ViewFactory factory)
        {
            // Cleared first so that every early return below leaves CurrentContainer null rather
            // than holding the container of an earlier call.
            CurrentContainer = null;
            if (manager == null)
            {
                Log.Error(StringTable.MissingManagerText());
                return null;
            }

            // A factory supplied by the caller takes priority; a null one falls back to the
            // manager's factory, and only when both are null does creation fail.
            ViewFactory viewFactory = factory;
            if (viewFactory == null)
            {
                viewFactory = manager.GetViewFactory();
                if (viewFactory == null)
                {
                    Log.Error(StringTable.MissingFactoryText());
                    return null;
                }
            }

            // The workspace is named from the string table. A null result is the only failure this
            // method can detect for the container itself.
            Workspace container = viewFactory.CreateWorkspace(StringTable.ContainerName());
            // Error checking for {Create container}
            if (container == null)
            {
                Log.Error(StringTable.ContainerFailedText());
                return null;
            }

            // The layout is read from the manager on every call; LayoutSpec is not consulted here.
            DeviceProfile.Layout layout = manager.GetLayout();
            // Set on the container before dispatch. Each builder then sets it again to its own
            // layout, which matters for the fallback: an unlisted layout value is stored here
            // first, then BuildDesktopPanel overwrites it with Desktop.
            container.SetLayout(layout);
            bool status = false;
            // Checks for all types of platforms/layouts
            if (layout == DeviceProfile.Layout.Desktop)
            {
                // The panel returned by the builder is not checked. On failure the builder logs
                // and leaves CurrentPanel null, yet the container is still stored and returned
                // below.
                BuildDesktopPanel(container);
                status = true;
            }
            if (layout == DeviceProfile.Layout.PhonePortrait)
            {
                BuildPhonePortraitPanel(container);
                status = true;
            }
            if (layout == DeviceProfile.Layout.PhoneLandscape)
            {
                BuildPhoneLandscapePanel(container);
                status = true;
            }
            if (layout == DeviceProfile.Layout.TabletPortrait)
            {
                BuildTabletPortraitPanel(container);
                status = true;
            }
            if (layout == DeviceProfile.Layout.TabletLandscape)
            {
                BuildTabletLandscapePanel(container);
                status = true;
            }
            if ((layout == DeviceProfile.Layout.TabletPortrait && status == false))
            {
                BuildPhonePortraitPanel(container);
                status = true;
            }
            if ((layout == DeviceProfile.Layout.TabletLandscape && status == false))
            {
                BuildPhoneLandscapePanel(container);
                status = true;
            }
            // Any layout value outside the five named ones reaches this branch and gets the
            // desktop panel, so a builder is always tried before the container is returned.
            if (status == false)
            {
                BuildDesktopPanel(container);
                status = true;
            }

            // Reached on every path past the container check, including when the panel failed;
            // callers must inspect CurrentPanel to know whether the panel and its controls exist.
            CurrentContainer = container;
            return(container);
        }

        /// <summary>
        /// Lays out the controls of the given panel for the given layout
        /// </summary>
        /// <param name="layout"> The layout to set to </param>
        /// <returns> Returns if the layout is fully valid </returns>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel frameLayout)
        {
            // With no panel, an entry is logged with a null value and false is returned. The
            // widget fields are left untouched here, unlike the Layout*Controls methods, which
            // null them before their own check.
            if (frameLayout == null)
            {
                Log.Info((Log.LogEntry)null);
                return(false);
            }

            // Same dispatch as CreateContainer, but it calls only the control methods on the panel
            // given. No container or panel is created, and neither CurrentPanel nor the
            // container's stored layout is updated.
            bool status = false;
            // Checks for all types of platforms/layouts
            if (layout == DeviceProfile.Layout.Desktop)
            {
                // The bool returned by the control method is discarded. Example: if CreateTextBox
                // returns null for the title, LayoutDesktopControls logs and returns false, yet
                // status is still set to true here.
                LayoutDesktopControls(frameLayout);
                status = true;
            }
            if (layout == DeviceProfile.Layout.PhonePortrait)
            {
                LayoutPhonePortraitControls(frameLayout);
                status = true;
            }
            if (layout == DeviceProfile.Layout.PhoneLandscape)
            {
                LayoutPhoneLandscapeControls(frameLayout);
                status = true;
            }
            if (layout == DeviceProfile.Layout.TabletPortrait)
            {
                LayoutTabletPortraitControls(frameLayout);
                status = true;
            }
            if (layout == DeviceProfile.Layout.TabletLandscape)
            {
                LayoutTabletLandscapeControls(frameLayout);
                status = true;
            }
            if ((layout == DeviceProfile.Layout.TabletPortrait && status == false))
            {
                LayoutPhonePortraitControls(frameLayout);
                status = true;
            }
            if ((layout == DeviceProfile.Layout.TabletLandscape && status == false))
            {
                LayoutPhoneLandscapeControls(frameLayout);
                status = true;
            }
            // Layout values outside the five named ones get the desktop controls, matching the
            // fallback in CreateContainer.
            if (status == false)
            {
                LayoutDesktopControls(frameLayout);
                status = true;
            }

            // Past the null check this is true on every path, so false from this method only ever
            // means that no panel was supplied.
            return(status);
        }

        /// <summary>
        /// Creates the panel for the desktop layout
        /// </summary>
        /// <param name="layoutPartner"> The container the panel will be added to </param>
        public Panel BuildDesktopPanel(Workspace layoutPartner)
        {
            // Cleared first so that a failed AddPanel leaves CurrentPanel null instead of the
            // panel of an earlier build.
            CurrentPanel = null;

            // A fresh options object is filled on every call; none of its values depend on the
            // page's state or on LayoutSpec.
            Panel.PageOptions data = new Panel.PageOptions();
            data.BIX = Panel.PageKind.Standard;
            // These four numbers are the only options that differ between the five builders. Here
            // 162.5 + 315 + 162.5 = 640 and 102.5 + 275 + 102.5 = 480, whereas the four other
            // builders use 0 for BIx and 640 for BIy.
            data.BIx = 162.5f;
            data.BIY = 102.5f;
            data.BIy = 315f;
            data.BIZ = 275f;
            // From here on every option is identical in all five builders, so a change to skin,
            // font, background, border, frame or effect has to be made in each of them.
            data.BIz = Panel.PageMode.Centered;
            data.BiA = true;
            data.Bia = false;
            data.BiB = true;
            data.BiC = StringTable.DefaultSkin();
            data.BiF = StringTable.DefaultSkin();
            // BiG, Bif and Bih are left null in every layout.
            data.BiG = null;
            data.Bic = StringTable.DefaultSkin();
            data.BiD = StringTable.DefaultFont();
            data.Bib = StringTable.PanelBackground();
            data.Bie = StringTable.PanelBorder();
            data.Bif = null;
            data.Big = StringTable.PanelFrame();
            data.BiH = StringTable.PanelEffect();
            data.Bih = null;

            // The container's layout is set before the panel is added, so the container carries
            // Desktop whichever value CreateContainer stored before calling this builder.
            layoutPartner.SetLayout(DeviceProfile.Layout.Desktop);
            // data is passed by ref, so AddPanel may change it; it is a local and is not read
            // again afterwards. Every builder uses the same panel name.
            CurrentPanel = layoutPartner.AddPanel(StringTable.PanelName(), ref data);
            // Error checking for {Create background for desktop}
            if (CurrentPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            // Colour 1, 1, 1 with alpha 0.7, unit scale, centre alignment and zero offset, the
            // same in all five builders; the widgets use the same colour and scale.
            CurrentPanel.SetColour(1f, 1f, 1f, 0.7f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            CurrentPanel.SetOffset(0f, 0f);
            // Add the controls to the panel
            if (LayoutDesktopControls(CurrentPanel) == false)
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            // The owner is set even when some controls are missing; it is skipped only when the
            // panel itself could not be added.
            CurrentPanel.SetOwner(this);

            // The returned object is the same one held in CurrentPanel, so callers can use either.
            return(CurrentPanel);
        }

        /// <summary>
        /// Adds the controls to the panel of the desktop layout
        /// </summary>
        /// <param name="layout"> The panel the controls will be added to </param>
        public bool LayoutDesktopControls(Panel layout)
        {
            // All nine widget fields are nulled before anything else, so after a null panel or a
            // failed creation no field still points at a widget from a previous layout or build.
            TitleLabel = null;
            FirstLabel = null;
            FirstValue = null;
            SecondLabel = null;
            SecondValue = null;
            ThirdLabel = null;
            ThirdValue = null;
            FourthLabel = null;
            ActionButton = null;

            // Error checking for {Setting the parameters for the desktop}
            if (layout == null)
            {
                // Returns before any widget is created, leaving all nine fields null.
                Log.Error(StringTable.MissingPanelText());
                return(false);
            }

            // Create every component for the desktop layout, and error check
            bool status = true;

            // Each CreateTextBox call takes a name, a command code, a skin, a text and four
            // numbers. A null result only clears status, so all nine creations are attempted even
            // after an early one fails. The title uses the same string table entry for its name
            // and its text.
            TitleLabel = layout.GetControls().CreateTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.TitleName(), 125f, 235f, 65f, 30f);
            // Unlike the other four layouts, the desktop title and action button are not given
            // SetEnabled(true); every other widget here is.
            if (TitleLabel != null) {
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetTooltip(StringTable.TitleTooltip());
            } else {
                status = false;
            }
            // Labels use ButtonSkin and CommandCode.Two, values use DefaultSkin and
            // CommandCode.Three, and the title and action button share CommandCode.One. This
            // pattern holds in every layout.
            FirstLabel = layout.GetControls().CreateTextBox(StringTable.FirstLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FirstLabelText(), 10f, 10f, 85f, 20f);
            if (FirstLabel != null) {
                FirstLabel.SetEnabled(true);
                FirstLabel.SetFont(StringTable.DefaultFont());
                FirstLabel.SetColour(1f, 1f, 1f, 0.7f);
                FirstLabel.SetScale(1f, 1f);
                FirstLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                FirstLabel.SetTooltip(StringTable.FirstLabelTooltip());
            } else {
                status = false;
            }
            // Value boxes start with the Text29 entry as their text and, unlike the labels, are
            // given no tooltip.
            FirstValue = layout.GetControls().CreateTextBox(StringTable.FirstValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 105f, 10f, 200f, 20f);
            if (FirstValue != null) {
                FirstValue.SetEnabled(true);
                FirstValue.SetFont(StringTable.DefaultFont());
                FirstValue.SetColour(1f, 1f, 1f, 0.7f);
                FirstValue.SetScale(1f, 1f);
                FirstValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            // The three label/value rows keep their first number fixed (10 for labels, 105 for
            // values) and raise the second by 35 each row: 10, 45, 80.
            SecondLabel = layout.GetControls().CreateTextBox(StringTable.SecondLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.SecondLabelText(), 10f, 45f, 85f, 20f);
            if (SecondLabel != null) {
                SecondLabel.SetEnabled(true);
                SecondLabel.SetFont(StringTable.DefaultFont());
                SecondLabel.SetColour(1f, 1f, 1f, 0.7f);
                SecondLabel.SetScale(1f, 1f);
                SecondLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SecondLabel.SetTooltip(StringTable.SecondLabelTooltip());
            } else {
                status = false;
            }
            // Label first number plus its third number is 10 + 85 = 95, ten below the value's 105;
            // the other layouts keep a gap between these same numbers of 15, 20, 25 and 5.
            SecondValue = layout.GetControls().CreateTextBox(StringTable.SecondValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 105f, 45f, 200f, 20f);
            if (SecondValue != null) {
                SecondValue.SetEnabled(true);
                SecondValue.SetFont(StringTable.DefaultFont());
                SecondValue.SetColour(1f, 1f, 1f, 0.7f);
                SecondValue.SetScale(1f, 1f);
                SecondValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            ThirdLabel = layout.GetControls().CreateTextBox(StringTable.ThirdLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.ThirdLabelText(), 10f, 80f, 85f, 20f);
            if (ThirdLabel != null) {
                ThirdLabel.SetEnabled(true);
                ThirdLabel.SetFont(StringTable.DefaultFont());
                ThirdLabel.SetColour(1f, 1f, 1f, 0.7f);
                ThirdLabel.SetScale(1f, 1f);
                ThirdLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ThirdLabel.SetTooltip(StringTable.ThirdLabelTooltip());
            } else {
                status = false;
            }
            ThirdValue = layout.GetControls().CreateTextBox(StringTable.ThirdValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 105f, 80f, 200f, 20f);
            if (ThirdValue != null) {
                ThirdValue.SetEnabled(true);
                ThirdValue.SetFont(StringTable.DefaultFont());
                ThirdValue.SetColour(1f, 1f, 1f, 0.7f);
                ThirdValue.SetScale(1f, 1f);
                ThirdValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            // The fourth label differs from the other labels: it is left aligned, set apart from
            // the three rows, and is the only widget given a hover colour, alpha 0.63 against the
            // 0.7 used elsewhere.
            FourthLabel = layout.GetControls().CreateTextBox(StringTable.FourthLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FourthLabelText(), 5f, 245f, 75f, 20f);
            if (FourthLabel != null) {
                FourthLabel.SetEnabled(true);
                FourthLabel.SetFont(StringTable.DefaultFont());
                FourthLabel.SetColour(1f, 1f, 1f, 0.7f);
                FourthLabel.SetScale(1f, 1f);
                FourthLabel.SetAlignment(TextBlock.HorizontalAlign.Left);
                FourthLabel.SetTooltip(StringTable.FourthLabelTooltip());
                FourthLabel.SetHoverColour(1f, 1f, 1f, 0.63f);
            } else {
                status = false;
            }
            // The action button is created last and, like the title, uses DefaultSkin and
            // CommandCode.One; its text and tooltip come from their own string table entries.
            ActionButton = layout.GetControls().CreateTextBox(StringTable.ActionButtonName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.ActionButtonText(), 260f, 105f, 45f, 15f);
            if (ActionButton != null) {
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.7f);
                ActionButton.SetScale(1f, 1f);
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetTooltip(StringTable.ActionButtonTooltip());
            } else {
                status = false;
            }

            // Error checking for {Creating every component for the desktop layout}
            if (status == false)
            {
                // One combined error covers any number of failed widgets. The widgets that were
                // created stay assigned and configured even though false is returned.
                Log.Error(StringTable.ControlsIncompleteText());
                return(false);
            }

            return(true);
        }

        /// <summary>
        /// Creates the panel for the mobile phone portrait layout
        /// </summary>
        /// <param name="layoutPartner"> The container the panel will be added to </param>
        public Panel BuildPhonePortraitPanel(Workspace layoutPartner)
        {
            // Cleared first for the same reason as in the desktop builder: a failed AddPanel must
            // not leave the previous panel in CurrentPanel.
            CurrentPanel = null;

            Panel.PageOptions data = new Panel.PageOptions();
            data.BIX = Panel.PageKind.Standard;
            // Here BIY + BIZ = 50 + 430 = 480, the same total as the other phone and tablet
            // builders (55 + 425, 35 + 445, 40 + 440).
            data.BIx = 0f;
            data.BIY = 50f;
            data.BIy = 640f;
            data.BIZ = 430f;
            data.BIz = Panel.PageMode.Centered;
            data.BiA = true;
            data.Bia = false;
            data.BiB = true;
            data.BiC = StringTable.DefaultSkin();
            data.BiF = StringTable.DefaultSkin();
            data.BiG = null;
            data.Bic = StringTable.DefaultSkin();
            data.BiD = StringTable.DefaultFont();
            data.Bib = StringTable.PanelBackground();
            data.Bie = StringTable.PanelBorder();
            data.Bif = null;
            data.Big = StringTable.PanelFrame();
            data.BiH = StringTable.PanelEffect();
            data.Bih = null;

            // PhonePortrait is set on the container before the panel is added, in the same order
            // as the desktop builder.
            layoutPartner.SetLayout(DeviceProfile.Layout.PhonePortrait);
            CurrentPanel = layoutPartner.AddPanel(StringTable.PanelName(), ref data);
            // Error checking for {Create background for phone potrait}
            if (CurrentPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            CurrentPanel.SetColour(1f, 1f, 1f, 0.7f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            CurrentPanel.SetOffset(0f, 0f);
            // Add the controls to the panel
            if (LayoutPhonePortraitControls(CurrentPanel) == false)
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            CurrentPanel.SetOwner(this);

            return(CurrentPanel);
        }

        /// <summary>
        /// Adds the controls to the panel of the mobile phone portrait layout
        /// </summary>
        /// <param name="layout"> The panel the controls will be added to </param>
        public bool LayoutPhonePortraitControls(Panel layout)
        {
            // Same reset as the desktop method, so switching layouts through ApplyLayout replaces
            // all nine fields rather than mixing widgets from two layouts.
            TitleLabel = null;
            FirstLabel = null;
            FirstValue = null;
            SecondLabel = null;
            SecondValue = null;
            ThirdLabel = null;
            ThirdValue = null;
            FourthLabel = null;
            ActionButton = null;

            // Error checking for {Setting the parameters for the portrait mobile}
            if (layout == null)
            {
                Log.Error(StringTable.MissingPanelText());
                return(false);
            }

            // Create every component for the portrait layout, and error check
            bool status = true;

            // Unlike desktop, the title is enabled here. Its numbers 237.5 and 165 give 237.5 +
            // 165 / 2 = 320, half of the 640 in this panel's options.
            TitleLabel = layout.GetControls().CreateTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.TitleName(), 237.5f, 375f, 165f, 45f);
            if (TitleLabel != null) {
                TitleLabel.SetEnabled(true);
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetTooltip(StringTable.TitleTooltip());
            } else {
                status = false;
            }
            // Rows in this layout are larger and further apart: second numbers 10, 60, 110, a step
            // of 50, with 45 as the last number of every widget.
            FirstLabel = layout.GetControls().CreateTextBox(StringTable.FirstLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FirstLabelText(), 10f, 10f, 220f, 45f);
            if (FirstLabel != null) {
                FirstLabel.SetEnabled(true);
                FirstLabel.SetFont(StringTable.DefaultFont());
                FirstLabel.SetColour(1f, 1f, 1f, 0.7f);
                FirstLabel.SetScale(1f, 1f);
                FirstLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                FirstLabel.SetTooltip(StringTable.FirstLabelTooltip());
            } else {
                status = false;
            }
            // Label 10 + 220 = 230 leaves 15 before the value's first number, 245.
            FirstValue = layout.GetControls().CreateTextBox(StringTable.FirstValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 245f, 10f, 375f, 45f);
            if (FirstValue != null) {
                FirstValue.SetEnabled(true);
                FirstValue.SetFont(StringTable.DefaultFont());
                FirstValue.SetColour(1f, 1f, 1f, 0.7f);
                FirstValue.SetScale(1f, 1f);
                FirstValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            SecondLabel = layout.GetControls().CreateTextBox(StringTable.SecondLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.SecondLabelText(), 10f, 60f, 220f, 45f);
            if (SecondLabel != null) {
                SecondLabel.SetEnabled(true);
                SecondLabel.SetFont(StringTable.DefaultFont());
                SecondLabel.SetColour(1f, 1f, 1f, 0.7f);
                SecondLabel.SetScale(1f, 1f);
                SecondLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SecondLabel.SetTooltip(StringTable.SecondLabelTooltip());
            } else {
                status = false;
            }
            SecondValue = layout.GetControls().CreateTextBox(StringTable.SecondValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 245f, 60f, 375f, 45f);
            if (SecondValue != null) {
                SecondValue.SetEnabled(true);
                SecondValue.SetFont(StringTable.DefaultFont());
                SecondValue.SetColour(1f, 1f, 1f, 0.7f);
                SecondValue.SetScale(1f, 1f);
                SecondValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            ThirdLabel = layout.GetControls().CreateTextBox(StringTable.ThirdLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.ThirdLabelText(), 10f, 110f, 220f, 45f);
            if (ThirdLabel != null) {
                ThirdLabel.SetEnabled(true);
                ThirdLabel.SetFont(StringTable.DefaultFont());
                ThirdLabel.SetColour(1f, 1f, 1f, 0.7f);
                ThirdLabel.SetScale(1f, 1f);
                ThirdLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ThirdLabel.SetTooltip(StringTable.ThirdLabelTooltip());
            } else {
                status = false;
            }
            ThirdValue = layout.GetControls().CreateTextBox(StringTable.ThirdValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 245f, 110f, 375f, 45f);
            if (ThirdValue != null) {
                ThirdValue.SetEnabled(true);
                ThirdValue.SetFont(StringTable.DefaultFont());
                ThirdValue.SetColour(1f, 1f, 1f, 0.7f);
                ThirdValue.SetScale(1f, 1f);
                ThirdValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            // The fourth label shares the title's second number, 375, and like every fourth label
            // it gets the 0.63 hover alpha.
            FourthLabel = layout.GetControls().CreateTextBox(StringTable.FourthLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FourthLabelText(), 10f, 375f, 215f, 45f);
            if (FourthLabel != null) {
                FourthLabel.SetEnabled(true);
                FourthLabel.SetFont(StringTable.DefaultFont());
                FourthLabel.SetColour(1f, 1f, 1f, 0.7f);
                FourthLabel.SetScale(1f, 1f);
                FourthLabel.SetAlignment(TextBlock.HorizontalAlign.Left);
                FourthLabel.SetTooltip(StringTable.FourthLabelTooltip());
                FourthLabel.SetHoverColour(1f, 1f, 1f, 0.63f);
            } else {
                status = false;
            }
            // Every widget in this layout, the action button included, is explicitly enabled.
            ActionButton = layout.GetControls().CreateTextBox(StringTable.ActionButtonName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.ActionButtonText(), 495f, 165f, 120f, 45f);
            if (ActionButton != null) {
                ActionButton.SetEnabled(true);
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.7f);
                ActionButton.SetScale(1f, 1f);
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetTooltip(StringTable.ActionButtonTooltip());
            } else {
                status = false;
            }

            // Error checking for {Creating every component for the portrait layout}
            if (status == false)
            {
                // As on desktop, any number of failed widgets produces this single error while the
                // successful widgets stay in place.
                Log.Error(StringTable.ControlsIncompleteText());
                return(false);
            }

            return(true);
        }

        /// <summary>
        /// Creates the panel for the mobile phone landscape layout
        /// </summary>
        /// <param name="layoutPartner"> The container the panel will be added to </param>
        public Panel BuildPhoneLandscapePanel(Workspace layoutPartner)
        {
            // Cleared first so that a failed AddPanel leaves no stale panel behind.
            CurrentPanel = null;

            Panel.PageOptions data = new Panel.PageOptions();
            data.BIX = Panel.PageKind.Standard;
            data.BIx = 0f;
            // BIY and BIZ are 55 and 425, five away from phone portrait in each direction, so
            // their sum stays 480.
            data.BIY = 55f;
            data.BIy = 640f;
            data.BIZ = 425f;
            data.BIz = Panel.PageMode.Centered;
            data.BiA = true;
            data.Bia = false;
            data.BiB = true;
            data.BiC = StringTable.DefaultSkin();
            data.BiF = StringTable.DefaultSkin();
            data.BiG = null;
            data.Bic = StringTable.DefaultSkin();
            data.BiD = StringTable.DefaultFont();
            data.Bib = StringTable.PanelBackground();
            data.Bie = StringTable.PanelBorder();
            data.Bif = null;
            data.Big = StringTable.PanelFrame();
            data.BiH = StringTable.PanelEffect();
            data.Bih = null;

            // PhoneLandscape is stored on the container before the panel is added.
            layoutPartner.SetLayout(DeviceProfile.Layout.PhoneLandscape);
            CurrentPanel = layoutPartner.AddPanel(StringTable.PanelName(), ref data);
            // Error checking for {Create background for phone landscape}
            if (CurrentPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            CurrentPanel.SetColour(1f, 1f, 1f, 0.7f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            CurrentPanel.SetOffset(0f, 0f);
            // Add the controls to the panel
            if (LayoutPhoneLandscapeControls(CurrentPanel) == false)
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            CurrentPanel.SetOwner(this);

            return(CurrentPanel);
        }

        /// <summary>
        /// Adds the controls to the panel of the mobile phone landscape layout
        /// </summary>
        /// <param name="layout"> The panel the controls will be added to </param>
        public bool LayoutPhoneLandscapeControls(Panel layout)
        {
            // Reset before the null check so a missing panel leaves every widget field null.
            TitleLabel = null;
            FirstLabel = null;
            FirstValue = null;
            SecondLabel = null;
            SecondValue = null;
            ThirdLabel = null;
            ThirdValue = null;
            FourthLabel = null;
            ActionButton = null;

            // Error checking for {Setting the parameters for the landscape mobile}
            if (layout == null)
            {
                Log.Error(StringTable.MissingPanelText());
                return(false);
            }

            // Create every component for the landscape layout, and error check
            bool status = true;

            // 240 + 160 / 2 = 320: the title's first number moves with its width so that it keeps
            // the same midpoint as in portrait.
            TitleLabel = layout.GetControls().CreateTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.TitleName(), 240f, 355f, 160f, 50f);
            if (TitleLabel != null) {
                TitleLabel.SetEnabled(true);
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetTooltip(StringTable.TitleTooltip());
            } else {
                status = false;
            }
            // Rows step by 60 here: 20, 80, 140. Labels at 15 with 170 give 185, leaving 20 before
            // the values at 205.
            FirstLabel = layout.GetControls().CreateTextBox(StringTable.FirstLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FirstLabelText(), 15f, 20f, 170f, 50f);
            if (FirstLabel != null) {
                FirstLabel.SetEnabled(true);
                FirstLabel.SetFont(StringTable.DefaultFont());
                FirstLabel.SetColour(1f, 1f, 1f, 0.7f);
                FirstLabel.SetScale(1f, 1f);
                FirstLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                FirstLabel.SetTooltip(StringTable.FirstLabelTooltip());
            } else {
                status = false;
            }
            FirstValue = layout.GetControls().CreateTextBox(StringTable.FirstValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 205f, 20f, 405f, 50f);
            if (FirstValue != null) {
                FirstValue.SetEnabled(true);
                FirstValue.SetFont(StringTable.DefaultFont());
                FirstValue.SetColour(1f, 1f, 1f, 0.7f);
                FirstValue.SetScale(1f, 1f);
                FirstValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            SecondLabel = layout.GetControls().CreateTextBox(StringTable.SecondLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.SecondLabelText(), 15f, 80f, 170f, 50f);
            if (SecondLabel != null) {
                SecondLabel.SetEnabled(true);
                SecondLabel.SetFont(StringTable.DefaultFont());
                SecondLabel.SetColour(1f, 1f, 1f, 0.7f);
                SecondLabel.SetScale(1f, 1f);
                SecondLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SecondLabel.SetTooltip(StringTable.SecondLabelTooltip());
            } else {
                status = false;
            }
            SecondValue = layout.GetControls().CreateTextBox(StringTable.SecondValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 205f, 80f, 405f, 50f);
            if (SecondValue != null) {
                SecondValue.SetEnabled(true);
                SecondValue.SetFont(StringTable.DefaultFont());
                SecondValue.SetColour(1f, 1f, 1f, 0.7f);
                SecondValue.SetScale(1f, 1f);
                SecondValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            ThirdLabel = layout.GetControls().CreateTextBox(StringTable.ThirdLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.ThirdLabelText(), 15f, 140f, 170f, 50f);
            if (ThirdLabel != null) {
                ThirdLabel.SetEnabled(true);
                ThirdLabel.SetFont(StringTable.DefaultFont());
                ThirdLabel.SetColour(1f, 1f, 1f, 0.7f);
                ThirdLabel.SetScale(1f, 1f);
                ThirdLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ThirdLabel.SetTooltip(StringTable.ThirdLabelTooltip());
            } else {
                status = false;
            }
            ThirdValue = layout.GetControls().CreateTextBox(StringTable.ThirdValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 205f, 140f, 405f, 50f);
            if (ThirdValue != null) {
                ThirdValue.SetEnabled(true);
                ThirdValue.SetFont(StringTable.DefaultFont());
                ThirdValue.SetColour(1f, 1f, 1f, 0.7f);
                ThirdValue.SetScale(1f, 1f);
                ThirdValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            // The fourth label matches the title's second number, 355, in this layout.
            FourthLabel = layout.GetControls().CreateTextBox(StringTable.FourthLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FourthLabelText(), 5f, 355f, 160f, 50f);
            if (FourthLabel != null) {
                FourthLabel.SetEnabled(true);
                FourthLabel.SetFont(StringTable.DefaultFont());
                FourthLabel.SetColour(1f, 1f, 1f, 0.7f);
                FourthLabel.SetScale(1f, 1f);
                FourthLabel.SetAlignment(TextBlock.HorizontalAlign.Left);
                FourthLabel.SetTooltip(StringTable.FourthLabelTooltip());
                FourthLabel.SetHoverColour(1f, 1f, 1f, 0.63f);
            } else {
                status = false;
            }
            // The action button's second number, 200, lies between the third row (140) and the
            // title (355).
            ActionButton = layout.GetControls().CreateTextBox(StringTable.ActionButtonName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.ActionButtonText(), 525f, 200f, 85f, 50f);
            if (ActionButton != null) {
                ActionButton.SetEnabled(true);
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.7f);
                ActionButton.SetScale(1f, 1f);
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetTooltip(StringTable.ActionButtonTooltip());
            } else {
                status = false;
            }

            // Error checking for {Creating every component for the landscape layout}
            if (status == false)
            {
                // Returns false after one combined error; the widgets that were created stay
                // assigned.
                Log.Error(StringTable.ControlsIncompleteText());
                return(false);
            }

            return(true);
        }

        /// <summary>
        /// Creates the panel for the tablet portrait layout
        /// </summary>
        /// <param name="layoutPartner"> The container the panel will be added to </param>
        public Panel BuildTabletPortraitPanel(Workspace layoutPartner)
        {
            // Cleared first; on a failed AddPanel this builder returns null and CurrentPanel stays
            // null.
            CurrentPanel = null;

            Panel.PageOptions data = new Panel.PageOptions();
            data.BIX = Panel.PageKind.Standard;
            data.BIx = 0f;
            // 35 + 445 = 480, keeping the total shared by the non-desktop builders.
            data.BIY = 35f;
            data.BIy = 640f;
            data.BIZ = 445f;
            data.BIz = Panel.PageMode.Centered;
            data.BiA = true;
            data.Bia = false;
            data.BiB = true;
            data.BiC = StringTable.DefaultSkin();
            data.BiF = StringTable.DefaultSkin();
            data.BiG = null;
            data.Bic = StringTable.DefaultSkin();
            data.BiD = StringTable.DefaultFont();
            data.Bib = StringTable.PanelBackground();
            data.Bie = StringTable.PanelBorder();
            data.Bif = null;
            data.Big = StringTable.PanelFrame();
            data.BiH = StringTable.PanelEffect();
            data.Bih = null;

            // TabletPortrait is stored on the container before the panel is added.
            layoutPartner.SetLayout(DeviceProfile.Layout.TabletPortrait);
            CurrentPanel = layoutPartner.AddPanel(StringTable.PanelName(), ref data);
            // Error checking for {Create background for tablet potrait}
            if (CurrentPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            CurrentPanel.SetColour(1f, 1f, 1f, 0.7f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            CurrentPanel.SetOffset(0f, 0f);
            // Add the controls to the panel
            if (LayoutTabletPortraitControls(CurrentPanel) == false)
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            CurrentPanel.SetOwner(this);

            return(CurrentPanel);
        }

        /// <summary>
        /// Adds the controls to the panel of the tablet portrait layout
        /// </summary>
        /// <param name="layout"> The panel the controls will be added to </param>
        public bool LayoutTabletPortraitControls(Panel layout)
        {
            // Reset first, as in the other control methods, so fields never mix widgets from two
            // layouts.
            TitleLabel = null;
            FirstLabel = null;
            FirstValue = null;
            SecondLabel = null;
            SecondValue = null;
            ThirdLabel = null;
            ThirdValue = null;
            FourthLabel = null;
            ActionButton = null;

            // Error checking for {Setting the parameters for the portrait tablet}
            if (layout == null)
            {
                Log.Error(StringTable.MissingPanelText());
                return(false);
            }

            // Create every component for the portrait layout, and error check
            bool status = true;

            // Same 237.5 and 165 as phone portrait, so the same 320 midpoint, but with 395 as the
            // second number and 30 as the last.
            TitleLabel = layout.GetControls().CreateTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.TitleName(), 237.5f, 395f, 165f, 30f);
            if (TitleLabel != null) {
                TitleLabel.SetEnabled(true);
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetTooltip(StringTable.TitleTooltip());
            } else {
                status = false;
            }
            // Rows step by 35 as on desktop (10, 45, 80). Labels start at 45, and 45 + 160 = 205
            // leaves 25 before the values at 230.
            FirstLabel = layout.GetControls().CreateTextBox(StringTable.FirstLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FirstLabelText(), 45f, 10f, 160f, 30f);
            if (FirstLabel != null) {
                FirstLabel.SetEnabled(true);
                FirstLabel.SetFont(StringTable.DefaultFont());
                FirstLabel.SetColour(1f, 1f, 1f, 0.7f);
                FirstLabel.SetScale(1f, 1f);
                FirstLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                FirstLabel.SetTooltip(StringTable.FirstLabelTooltip());
            } else {
                status = false;
            }
            FirstValue = layout.GetControls().CreateTextBox(StringTable.FirstValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 230f, 10f, 305f, 30f);
            if (FirstValue != null) {
                FirstValue.SetEnabled(true);
                FirstValue.SetFont(StringTable.DefaultFont());
                FirstValue.SetColour(1f, 1f, 1f, 0.7f);
                FirstValue.SetScale(1f, 1f);
                FirstValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            SecondLabel = layout.GetControls().CreateTextBox(StringTable.SecondLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.SecondLabelText(), 45f, 45f, 160f, 30f);
            if (SecondLabel != null) {
                SecondLabel.SetEnabled(true);
                SecondLabel.SetFont(StringTable.DefaultFont());
                SecondLabel.SetColour(1f, 1f, 1f, 0.7f);
                SecondLabel.SetScale(1f, 1f);
                SecondLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SecondLabel.SetTooltip(StringTable.SecondLabelTooltip());
            } else {
                status = false;
            }
            SecondValue = layout.GetControls().CreateTextBox(StringTable.SecondValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 230f, 45f, 305f, 30f);
            if (SecondValue != null) {
                SecondValue.SetEnabled(true);
                SecondValue.SetFont(StringTable.DefaultFont());
                SecondValue.SetColour(1f, 1f, 1f, 0.7f);
                SecondValue.SetScale(1f, 1f);
                SecondValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            ThirdLabel = layout.GetControls().CreateTextBox(StringTable.ThirdLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.ThirdLabelText(), 45f, 80f, 160f, 30f);
            if (ThirdLabel != null) {
                ThirdLabel.SetEnabled(true);
                ThirdLabel.SetFont(StringTable.DefaultFont());
                ThirdLabel.SetColour(1f, 1f, 1f, 0.7f);
                ThirdLabel.SetScale(1f, 1f);
                ThirdLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ThirdLabel.SetTooltip(StringTable.ThirdLabelTooltip());
            } else {
                status = false;
            }
            ThirdValue = layout.GetControls().CreateTextBox(StringTable.ThirdValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 230f, 80f, 305f, 30f);
            if (ThirdValue != null) {
                ThirdValue.SetEnabled(true);
                ThirdValue.SetFont(StringTable.DefaultFont());
                ThirdValue.SetColour(1f, 1f, 1f, 0.7f);
                ThirdValue.SetScale(1f, 1f);
                ThirdValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            // The fourth label shares the title's 395 and keeps its 0.63 hover alpha.
            FourthLabel = layout.GetControls().CreateTextBox(StringTable.FourthLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FourthLabelText(), 15f, 395f, 150f, 30f);
            if (FourthLabel != null) {
                FourthLabel.SetEnabled(true);
                FourthLabel.SetFont(StringTable.DefaultFont());
                FourthLabel.SetColour(1f, 1f, 1f, 0.7f);
                FourthLabel.SetScale(1f, 1f);
                FourthLabel.SetAlignment(TextBlock.HorizontalAlign.Left);
                FourthLabel.SetTooltip(StringTable.FourthLabelTooltip());
                FourthLabel.SetHoverColour(1f, 1f, 1f, 0.63f);
            } else {
                status = false;
            }
            // The action button's second number, 80, equals that of the third row.
            ActionButton = layout.GetControls().CreateTextBox(StringTable.ActionButtonName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.ActionButtonText(), 545f, 80f, 75f, 30f);
            if (ActionButton != null) {
                ActionButton.SetEnabled(true);
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.7f);
                ActionButton.SetScale(1f, 1f);
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetTooltip(StringTable.ActionButtonTooltip());
            } else {
                status = false;
            }

            // Error checking for {Creating every component for the portrait layout}
            if (status == false)
            {
                // Any failed creation leads here; one error is logged for all of them.
                Log.Error(StringTable.ControlsIncompleteText());
                return(false);
            }

            return(true);
        }

        /// <summary>
        /// Creates the panel for the tablet landscape layout
        /// </summary>
        /// <param name="layoutPartner"> The container the panel will be added to </param>
        public Panel BuildTabletLandscapePanel(Workspace layoutPartner)
        {
            // Cleared first so a failed AddPanel leaves CurrentPanel null.
            CurrentPanel = null;

            Panel.PageOptions data = new Panel.PageOptions();
            data.BIX = Panel.PageKind.Standard;
            data.BIx = 0f;
            // 40 + 440 = 480, the same total as the other non-desktop builders.
            data.BIY = 40f;
            data.BIy = 640f;
            data.BIZ = 440f;
            data.BIz = Panel.PageMode.Centered;
            data.BiA = true;
            data.Bia = false;
            data.BiB = true;
            data.BiC = StringTable.DefaultSkin();
            data.BiF = StringTable.DefaultSkin();
            data.BiG = null;
            data.Bic = StringTable.DefaultSkin();
            data.BiD = StringTable.DefaultFont();
            data.Bib = StringTable.PanelBackground();
            data.Bie = StringTable.PanelBorder();
            data.Bif = null;
            data.Big = StringTable.PanelFrame();
            data.BiH = StringTable.PanelEffect();
            data.Bih = null;

            // TabletLandscape is stored on the container before the panel is added.
            layoutPartner.SetLayout(DeviceProfile.Layout.TabletLandscape);
            CurrentPanel = layoutPartner.AddPanel(StringTable.PanelName(), ref data);
            // Error checking for {Create background for tablet landscape}
            if (CurrentPanel == null)
            {
                Log.Error(StringTable.PanelFailedText());
                return null;
            }
            CurrentPanel.SetColour(1f, 1f, 1f, 0.7f);
            CurrentPanel.SetScale(1f, 1f);
            CurrentPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            CurrentPanel.SetOffset(0f, 0f);
            // Add the controls to the panel
            if (LayoutTabletLandscapeControls(CurrentPanel) == false)
            {
                Log.Error(StringTable.ControlsFailedText());
            }
            CurrentPanel.SetOwner(this);

            return(CurrentPanel);
        }

        /// <summary>
        /// Adds the controls to the panel of the tablet landscape layout
        /// </summary>
        /// <param name="layout"> The panel the controls will be added to </param>
        public bool LayoutTabletLandscapeControls(Panel layout)
        {
            // Reset first so a missing panel or a failed creation leaves no widget from an earlier
            // layout in these fields.
            TitleLabel = null;
            FirstLabel = null;
            FirstValue = null;
            SecondLabel = null;
            SecondValue = null;
            ThirdLabel = null;
            ThirdValue = null;
            FourthLabel = null;
            ActionButton = null;

            // Error checking for {Setting the parameters for the landscape tablet}
            if (layout == null)
            {
                Log.Error(StringTable.MissingPanelText());
                return(false);
            }

            // Create every component for the landscape layout, and error check
            bool status = true;

            // 265 + 110 / 2 = 320, the same midpoint as the other non-desktop titles, with a
            // narrower 110.
            TitleLabel = layout.GetControls().CreateTextBox(StringTable.TitleName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.TitleName(), 265f, 395f, 110f, 35f);
            if (TitleLabel != null) {
                TitleLabel.SetEnabled(true);
                TitleLabel.SetFont(StringTable.DefaultFont());
                TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                TitleLabel.SetScale(1f, 1f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                TitleLabel.SetTooltip(StringTable.TitleTooltip());
            } else {
                status = false;
            }
            // Rows step by 45: 30, 75, 120. 50 + 130 = 180 leaves only 5 before the values at 185,
            // the smallest gap of the five layouts.
            FirstLabel = layout.GetControls().CreateTextBox(StringTable.FirstLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FirstLabelText(), 50f, 30f, 130f, 35f);
            if (FirstLabel != null) {
                FirstLabel.SetEnabled(true);
                FirstLabel.SetFont(StringTable.DefaultFont());
                FirstLabel.SetColour(1f, 1f, 1f, 0.7f);
                FirstLabel.SetScale(1f, 1f);
                FirstLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                FirstLabel.SetTooltip(StringTable.FirstLabelTooltip());
            } else {
                status = false;
            }
            FirstValue = layout.GetControls().CreateTextBox(StringTable.FirstValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 185f, 30f, 355f, 35f);
            if (FirstValue != null) {
                FirstValue.SetEnabled(true);
                FirstValue.SetFont(StringTable.DefaultFont());
                FirstValue.SetColour(1f, 1f, 1f, 0.7f);
                FirstValue.SetScale(1f, 1f);
                FirstValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            SecondLabel = layout.GetControls().CreateTextBox(StringTable.SecondLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.SecondLabelText(), 50f, 75f, 130f, 35f);
            if (SecondLabel != null) {
                SecondLabel.SetEnabled(true);
                SecondLabel.SetFont(StringTable.DefaultFont());
                SecondLabel.SetColour(1f, 1f, 1f, 0.7f);
                SecondLabel.SetScale(1f, 1f);
                SecondLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                SecondLabel.SetTooltip(StringTable.SecondLabelTooltip());
            } else {
                status = false;
            }
            SecondValue = layout.GetControls().CreateTextBox(StringTable.SecondValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 185f, 75f, 355f, 35f);
            if (SecondValue != null) {
                SecondValue.SetEnabled(true);
                SecondValue.SetFont(StringTable.DefaultFont());
                SecondValue.SetColour(1f, 1f, 1f, 0.7f);
                SecondValue.SetScale(1f, 1f);
                SecondValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            ThirdLabel = layout.GetControls().CreateTextBox(StringTable.ThirdLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.ThirdLabelText(), 50f, 120f, 130f, 35f);
            if (ThirdLabel != null) {
                ThirdLabel.SetEnabled(true);
                ThirdLabel.SetFont(StringTable.DefaultFont());
                ThirdLabel.SetColour(1f, 1f, 1f, 0.7f);
                ThirdLabel.SetScale(1f, 1f);
                ThirdLabel.SetAlignment(TextBlock.HorizontalAlign.Right);
                ThirdLabel.SetTooltip(StringTable.ThirdLabelTooltip());
            } else {
                status = false;
            }
            ThirdValue = layout.GetControls().CreateTextBox(StringTable.ThirdValueName(), Widget.CommandCode.Three, StringTable.DefaultSkin(), StringTable.Text29(), 185f, 120f, 355f, 35f);
            if (ThirdValue != null) {
                ThirdValue.SetEnabled(true);
                ThirdValue.SetFont(StringTable.DefaultFont());
                ThirdValue.SetColour(1f, 1f, 1f, 0.7f);
                ThirdValue.SetScale(1f, 1f);
                ThirdValue.SetAlignment(TextBlock.HorizontalAlign.Left);
            } else {
                status = false;
            }
            // The fourth label uses 390, five less than the title's 395, rather than matching it
            // as the portrait layouts do.
            FourthLabel = layout.GetControls().CreateTextBox(StringTable.FourthLabelName(), Widget.CommandCode.Two, StringTable.ButtonSkin(), StringTable.FourthLabelText(), 10f, 390f, 125f, 35f);
            if (FourthLabel != null) {
                FourthLabel.SetEnabled(true);
                FourthLabel.SetFont(StringTable.DefaultFont());
                FourthLabel.SetColour(1f, 1f, 1f, 0.7f);
                FourthLabel.SetScale(1f, 1f);
                FourthLabel.SetAlignment(TextBlock.HorizontalAlign.Left);
                FourthLabel.SetTooltip(StringTable.FourthLabelTooltip());
                FourthLabel.SetHoverColour(1f, 1f, 1f, 0.63f);
            } else {
                status = false;
            }
            // The action button's second number, 120, equals that of the third row, as in tablet
            // portrait.
            ActionButton = layout.GetControls().CreateTextBox(StringTable.ActionButtonName(), Widget.CommandCode.One, StringTable.DefaultSkin(), StringTable.ActionButtonText(), 550f, 120f, 65f, 35f);
            if (ActionButton != null) {
                ActionButton.SetEnabled(true);
                ActionButton.SetFont(StringTable.DefaultFont());
                ActionButton.SetColour(1f, 1f, 1f, 0.7f);
                ActionButton.SetScale(1f, 1f);
                ActionButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                ActionButton.SetTooltip(StringTable.ActionButtonTooltip());
            } else {
                status = false;
            }

            // Error checking for {Creating every component for the landscape layout}
            if (status == false)
            {
                // One combined error is logged for any failures, and the created widgets stay
                // assigned.
                Log.Error(StringTable.ControlsIncompleteText());
                return(false);
            }

            return(true);
        }

        /// <summary>
        /// Clears all of the components of this class
        /// </summary>
        public override void A()
        {
            // Also called by both constructors before attaching. LayoutSpec and Manager are not
            // touched, and only this page's references are dropped; the widgets, panel and
            // container objects themselves are not removed from anything here.
            CurrentContainer = null;
            CurrentPanel = null;
            TitleLabel = null;
            FirstLabel = null;
            FirstValue = null;
            SecondLabel = null;
            SecondValue = null;
            ThirdLabel = null;
            ThirdValue = null;
            FourthLabel = null;
            ActionButton = null;
        }
    }
}
