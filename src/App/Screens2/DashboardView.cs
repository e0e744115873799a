/*
 * Builds a dashboard screen out of one workspace, one panel and thirteen widgets, and keeps each
 * of them in a public field. The build path runs from A(GuiManager) to CreateFrame, which asks a
 * view factory for the workspace. CreateFrame then calls CreateWindow, which adds the panel, and
 * CreateWindow calls BuildControls, which fills the panel with widgets. ApplyLayout can also run
 * BuildControls on any panel it is given. Frame, Window and the widget fields are shared state:
 * A() clears all of them, and each builder clears its own fields before it starts, so a failed
 * step leaves null rather than an older object. Host is only ever set from CurrentContext, by
 * Attach or at the end of a constructor.
 */
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = Core.DeviceProfile;

namespace App.Screens2
{
    /// <summary>
    /// Each build method stores its result in a field and also returns it, so callers can read
    /// either the return value or the field afterwards.
    /// </summary>
    public class DashboardView : ScreenBase
    {
        /// <summary>
        /// Profile of the current context. It is set by Attach and read again at the end of each
        /// constructor, and it stays null when no context is available.
        /// </summary>
        public DeviceProfile Host;
        /// <summary>
        /// Workspace from the latest CreateFrame call. It is null until that call gets a workspace
        /// from the factory, and null again after A().
        /// </summary>
        public Workspace Frame;
        /// <summary>
        /// Panel added by the latest CreateWindow call. It is null if AddPanel failed, and after
        /// A().
        /// </summary>
        public Panel Window;

        // Window Items
        public Widget MainPanel;
        /// <summary>
        /// These fields, with MainPanel above, are set only by BuildControls and cleared by it and
        /// by A(). Any of them is null when its CreateTextBox call returned null.
        /// </summary>
        public Widget TitleLabel;
        public Widget FirstNameField;
        public Widget FirstNameLabel;
        public Widget FirstNameButton;
        public Widget SecondNameField;
        public Widget SecondNameLabel;
        public Widget SecondNameButton;
        public Widget ThirdNameField;
        public Widget ThirdNameLabel;
        public Widget ThirdNameButton;
        public Widget SubmitButton;
        public Widget StatusLabel;

        public DashboardView(GuiManager w, ScreenContext context) : base(w, context)
        {
            Host = null;
            // A() clears Frame, Window and every widget field but not Host, which is why Host is
            // nulled on its own above.
            A();
            if (context != null)
            {
                Attach(context);
            }
            // When Attach ran, this assigns the same profile again. When it did not, Host stays
            // null unless CurrentContext is already non-null.
            if (CurrentContext != null)
            {
                Host = CurrentContext.Profile;
            }
        }
        /// <summary>
        /// Same steps as the constructor above, but no GuiManager is passed to the base.
        /// </summary>
        public DashboardView(ScreenContext context) : base(context)
        {
            Host = null;
            A();
            if (context != null)
            {
                Attach(context);
            }
            if (CurrentContext != null)
            {
                Host = CurrentContext.Profile;
            }
        }
        /// <summary>
        /// Replaces the attached context and the profile taken from it.
        /// </summary>
        public void Attach(ScreenContext context)
        {
            // Both the context and its GetContext() result must be non-null, because the lines
            // below read CurrentContext.Profile without another check.
            Log.Assert(context != null && context.GetContext() != null, StringTable.Text29());
            base.Attach(context);
            // This is assigned after base.Attach, so the value from GetContext() is the one that
            // remains, whatever the base call assigned.
            CurrentContext = context.GetContext();
            Host = CurrentContext.Profile;
        }
        /// <summary>
        /// Attaches the context, then returns the result of context.Show for this screen and the
        /// given input. The assert here is repeated inside Attach, which also checks GetContext().
        /// </summary>
        public bool Display(ScreenContext context, InputEvent input)
        {
            Log.Assert(context != null, StringTable.Text29());
            Attach(context);
            return context.Show(input, this);
        }
        /// <summary>
        /// The next four overrides have empty bodies, except the widget-request one, which returns
        /// false for every control and request.
        /// </summary>
        public override void A(object data)
        {
        }
        public override void a()
        {
        }
        public override void A(Message message)
        {
        }
        public override bool A(Widget control, Widget.PendingRequest request)
        {
            return false;
        }
        /// <summary>
        /// Returns true only when CreateFrame returns a workspace. The factory passed is the
        /// manager's own, so if it is null, CreateFrame fetches the same one again and logs the
        /// factory error. For example, a non-null manager with no factory gives one error log and
        /// false.
        /// </summary>
        public override bool A(GuiManager manager)
        {
            if (manager == null)
            {
                Log.Error(StringTable.NullManagerError());
                return false;
            }
            if (CreateFrame(manager, manager.GetViewFactory()) == null)
            {
                return false;
            }
            return true;
        }
        public Workspace CreateFrame(GuiManager manager, ViewFactory factory)
        {
            // Cleared first so that every early return leaves Frame null.
            Frame = null;
            if (manager == null)
            {
                Log.Error(StringTable.NullManagerError());
                return null;
            }
            // An explicit factory takes priority. A null one falls back to the manager's, and if
            // that is also null, nothing is created.
            ViewFactory Used_Factory;
            if (factory != null)
            {
                Used_Factory = factory;
            }
            else
            {
                Used_Factory = manager.GetViewFactory();
                if (Used_Factory == null)
                {
                    Log.Error(StringTable.NullFactoryError());
                    return null;
                }
            }
            // The workspace name comes from the string table. A null workspace is logged below and
            // gives null.
            Workspace workspace = Used_Factory.CreateWorkspace(StringTable.Text191());
            if (workspace != null)
            {
                bool Created = false;
                // The manager's layout is applied first, but CreateWindow then sets Desktop on the
                // same workspace. After this block the workspace layout is therefore Desktop,
                // whatever the manager reported.
                workspace.SetLayout(manager.GetLayout());
                // Desktop and every other layout both end in exactly one CreateWindow call,
                // because the flag below blocks a second call.
                if (manager.GetLayout() == DeviceProfile.Layout.Desktop)
                {
                    CreateWindow(workspace);
                    Created = true;
                }
                if (!Created)
                {
                    CreateWindow(workspace);
                }
            }
            else
            {
                Log.Error(StringTable.DashboardCreateError());
                return null;
            }
            // Frame is set even when CreateWindow returned null, so check Window to know whether
            // the panel exists.
            Frame = workspace;
            return workspace;
        }
        /// <summary>
        /// Returns true for any layout when panel is non-null, since both branches call
        /// BuildControls and set Applied. BuildControls' own result is not passed on. A null panel
        /// returns false and builds nothing.
        /// </summary>
        public bool ApplyLayout(DeviceProfile.Layout layout, Panel panel)
        {
            if (panel == null)
            {
                Log.Info((Log.LogEntry)null);
                return false;
            }
            bool Applied = false;
            if (layout == DeviceProfile.Layout.Desktop)
            {
                BuildControls(panel);
                Applied = true;
            }
            if (!Applied)
            {
                BuildControls(panel);
                Applied = true;
            }
            return Applied;
        }
        /// <summary>
        /// Adds the single panel to the workspace and fills it with widgets.
        /// </summary>
        public Panel CreateWindow(Workspace workspace)
        {
            // Cleared first so that a failed AddPanel leaves Window null.
            Window = null;
            // Page options for AddPanel. The strings come from the string table, and the struct is
            // passed by reference below.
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
                BiC = StringTable.PlainStyle(),
                BiF = StringTable.PlainStyle(),
                BiG = null,
                Bic = StringTable.LabelStyle(),
                BiD = StringTable.FontName(),
                Bib = StringTable.DashboardTitle(),
                Bie = StringTable.CloseStyle(),
                Bif = null,
                Big = StringTable.DashboardTooltip(),
                BiH = StringTable.CloseText(),
                Bih = null
            };
            // Overrides whatever layout CreateFrame just set on this workspace.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            Window = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            if (Window == null)
            {
                Log.Error(StringTable.PanelCreateError());
                return null;
            }
            // The panel gets the same colour values (1, 1, 1, 0.7), scale and centre alignment as
            // the widgets in BuildControls. Only the panel gets an offset.
            Window.SetColour(1f, 1f, 1f, 0.7f);
            Window.SetScale(1f, 1f);
            Window.SetAlignment(TextBlock.HorizontalAlign.Center);
            Window.SetOffset(0f, 0f);
            // A widget failure is logged, but the panel is still given this screen as owner and
            // returned.
            if (!BuildControls(Window))
            {
                Log.Error(StringTable.ControlsCreateError());
            }
            Window.SetOwner(this);
            return Window;
        }
        /// <summary>
        /// Creates thirteen widgets on the panel in a fixed order and stores each in its field.
        /// Returns true only if all thirteen were created. A null result from CreateTextBox marks
        /// failure, but the remaining widgets are still built.
        /// </summary>
        public bool BuildControls(Panel panel)
        {
            // All widget fields are nulled before the panel check. A null panel or a failed widget
            // therefore leaves null, never a widget from an earlier build.
            MainPanel = null;
            TitleLabel = null;
            FirstNameField = null;
            FirstNameLabel = null;
            FirstNameButton = null;
            SecondNameField = null;
            SecondNameLabel = null;
            SecondNameButton = null;
            ThirdNameField = null;
            ThirdNameLabel = null;
            ThirdNameButton = null;
            SubmitButton = null;
            StatusLabel = null;
            if (panel == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }
            // Stays true until any CreateTextBox call returns null.
            bool Done_Okay = true;

            // Each widget is made by CreateTextBox from a name, a command code, a style, a text
            // and four numbers. Font, colour, scale and alignment are set only if the widget
            // exists.
            MainPanel = panel.GetControls().CreateTextBox(StringTable.BackgroundName(), Widget.CommandCode.One, StringTable.BackgroundStyle(), StringTable.Text29(),
                86f,
                5f,
                465f,
                311f);
            if (MainPanel != null)
            {
                MainPanel.SetFont(StringTable.FontName());
                MainPanel.SetColour(1f, 1f, 1f, 0.7f);
                MainPanel.SetScale(1f, 1f);
                MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            TitleLabel = panel.GetControls().CreateTextBox(StringTable.DashboardTitleName(), Widget.CommandCode.Two, StringTable.TitleStyle(), StringTable.DashboardTitleText(),
                94f,
                10f,
                449f,
                155f);
            if (TitleLabel != null)
            {
                TitleLabel.SetFont(StringTable.FontName());
                TitleLabel.SetColour(1f, 1f, 1f, 0.7f);
                // The title is the only widget here drawn at scale 0.9; all the others use 1.
                TitleLabel.SetScale(0.9f, 0.9f);
                TitleLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            // The three name groups (field, label, button) repeat the same first, third and fourth
            // numbers. They differ only in the second number: 175, 200 and 225, in steps of 25.
            FirstNameField = panel.GetControls().CreateTextBox(StringTable.DashboardFirstNameFieldName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.DashboardFirstNameFieldText(),
                101.22f,
                175f,
                135f,
                21f);
            if (FirstNameField != null)
            {
                FirstNameField.SetFont(StringTable.FontName());
                FirstNameField.SetColour(1f, 1f, 1f, 0.7f);
                FirstNameField.SetScale(1f, 1f);
                // Name fields are right-aligned and carry a tooltip, while their labels and
                // buttons are centred and have none.
                FirstNameField.SetAlignment(TextBlock.HorizontalAlign.Right);
                FirstNameField.SetTooltip(StringTable.DashboardFirstNameFieldTip());
            }
            else
                Done_Okay = false;

            // Labels use command code Seven here and Nine in the second and third groups, while
            // buttons use One.
            FirstNameLabel = panel.GetControls().CreateTextBox(StringTable.DashboardFirstNameLabelName(), Widget.CommandCode.Seven, StringTable.PlainStyle(), StringTable.SharedValueText(),
                240f,
                175f,
                215f,
                21f);
            if (FirstNameLabel != null)
            {
                FirstNameLabel.SetFont(StringTable.FontName());
                FirstNameLabel.SetColour(1f, 1f, 1f, 0.7f);
                FirstNameLabel.SetScale(1f, 1f);
                FirstNameLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            FirstNameButton = panel.GetControls().CreateTextBox(StringTable.DashboardFirstNameButtonName(), Widget.CommandCode.One, StringTable.PlainStyle(), StringTable.Text20(),
                463f,
                175f,
                23.02f,
                21f);
            if (FirstNameButton != null)
            {
                FirstNameButton.SetFont(StringTable.FontName());
                FirstNameButton.SetColour(1f, 1f, 1f, 0.7f);
                FirstNameButton.SetScale(1f, 1f);
                FirstNameButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            SecondNameField = panel.GetControls().CreateTextBox(StringTable.DashboardSecondNameFieldName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.DashboardSecondNameFieldText(),
                101.22f,
                200f,
                135f,
                21f);
            if (SecondNameField != null)
            {
                SecondNameField.SetFont(StringTable.FontName());
                SecondNameField.SetColour(1f, 1f, 1f, 0.7f);
                SecondNameField.SetScale(1f, 1f);
                SecondNameField.SetAlignment(TextBlock.HorizontalAlign.Right);
                SecondNameField.SetTooltip(StringTable.DashboardSecondNameFieldTip());
            }
            else
                Done_Okay = false;

            SecondNameLabel = panel.GetControls().CreateTextBox(StringTable.DashboardSecondNameLabelName(), Widget.CommandCode.Nine, StringTable.PlainStyle(), StringTable.Text29(),
                240f,
                200f,
                215f,
                21f);
            if (SecondNameLabel != null)
            {
                SecondNameLabel.SetFont(StringTable.FontName());
                SecondNameLabel.SetColour(1f, 1f, 1f, 0.7f);
                SecondNameLabel.SetScale(1f, 1f);
                SecondNameLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            SecondNameButton = panel.GetControls().CreateTextBox(StringTable.DashboardSecondNameButtonName(), Widget.CommandCode.One, StringTable.PlainStyle(), StringTable.Text20(),
                463f,
                200f,
                23.02f,
                21f);
            if (SecondNameButton != null)
            {
                SecondNameButton.SetFont(StringTable.FontName());
                SecondNameButton.SetColour(1f, 1f, 1f, 0.7f);
                SecondNameButton.SetScale(1f, 1f);
                SecondNameButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            ThirdNameField = panel.GetControls().CreateTextBox(StringTable.DashboardThirdNameFieldName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.DashboardThirdNameFieldText(),
                101.22f,
                225f,
                135f,
                21f);
            if (ThirdNameField != null)
            {
                ThirdNameField.SetFont(StringTable.FontName());
                ThirdNameField.SetColour(1f, 1f, 1f, 0.7f);
                ThirdNameField.SetScale(1f, 1f);
                ThirdNameField.SetAlignment(TextBlock.HorizontalAlign.Right);
                ThirdNameField.SetTooltip(StringTable.DashboardThirdNameFieldTip());
            }
            else
                Done_Okay = false;

            ThirdNameLabel = panel.GetControls().CreateTextBox(StringTable.DashboardThirdNameLabelName(), Widget.CommandCode.Nine, StringTable.PlainStyle(), StringTable.DashboardThirdNameLabelText(),
                240f,
                225f,
                215f,
                21f);
            if (ThirdNameLabel != null)
            {
                ThirdNameLabel.SetFont(StringTable.FontName());
                ThirdNameLabel.SetColour(1f, 1f, 1f, 0.7f);
                ThirdNameLabel.SetScale(1f, 1f);
                ThirdNameLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            ThirdNameButton = panel.GetControls().CreateTextBox(StringTable.DashboardThirdNameButtonName(), Widget.CommandCode.One, StringTable.PlainStyle(), StringTable.Text20(),
                463f,
                225f,
                23.02f,
                21f);
            if (ThirdNameButton != null)
            {
                ThirdNameButton.SetFont(StringTable.FontName());
                ThirdNameButton.SetColour(1f, 1f, 1f, 0.7f);
                ThirdNameButton.SetScale(1f, 1f);
                ThirdNameButton.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            // The submit button and status label come after the three groups, with second numbers
            // 255 and 290.
            SubmitButton = panel.GetControls().CreateTextBox(StringTable.DashboardSubmitButtonName(), Widget.CommandCode.One, StringTable.PlainStyle(), StringTable.DashboardSubmitButtonText(),
                226.5f,
                255f,
                187f,
                28f);
            if (SubmitButton != null)
            {
                SubmitButton.SetFont(StringTable.FontName());
                SubmitButton.SetColour(1f, 1f, 1f, 0.7f);
                SubmitButton.SetScale(1f, 1f);
                SubmitButton.SetAlignment(TextBlock.HorizontalAlign.Center);
                SubmitButton.SetTooltip(StringTable.DashboardSubmitButtonTip());
            }
            else
                Done_Okay = false;

            StatusLabel = panel.GetControls().CreateTextBox(StringTable.DashboardStatusLabelName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.DashboardStatusLabelText(),
                89f,
                290f,
                465f,
                18f);
            if (StatusLabel != null)
            {
                StatusLabel.SetFont(StringTable.FontName());
                StatusLabel.SetColour(1f, 1f, 1f, 0.7f);
                StatusLabel.SetScale(1f, 1f);
                StatusLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                StatusLabel.SetTooltip(StringTable.DashboardStatusLabelTip());
            }
            else
                Done_Okay = false;

            // One error log covers any number of failed widgets, and the caller only sees false.
            if (!Done_Okay)
            {
                Log.Error(StringTable.BuildControlsError());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Clears every build result: the workspace, the panel and all thirteen widget fields. Host
        /// is left unchanged. Both constructors call this before Attach.
        /// </summary>
        public override void A()
        {
            Frame = null;
            Window = null;
            MainPanel = null;
            TitleLabel = null;
            FirstNameField = null;
            FirstNameLabel = null;
            FirstNameButton = null;
            SecondNameField = null;
            SecondNameLabel = null;
            SecondNameButton = null;
            ThirdNameField = null;
            ThirdNameLabel = null;
            ThirdNameButton = null;
            SubmitButton = null;
            StatusLabel = null;
        }
    }
}
