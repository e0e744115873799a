/*
 * Builds a details screen in the same way as DashboardView. A(GuiManager) calls CreateNavigator to
 * get a workspace from a view factory, CreateNavigator calls CreateWindow to add one panel, and
 * CreateWindow calls BuildControls to place eleven widgets on it. Navigator, Window and the widget
 * fields are the shared results. A() clears them all, and each builder clears its own fields
 * before working, so failures leave nulls. Host comes from the attached context, set through a
 * constructor, Attach or Display. Most item widgets here are auto-sized.
 */
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using DeviceProfile = Core.DeviceProfile;

namespace App.Screens2
{
    /// <summary>
    /// The build flow and failure rules match DashboardView; the workspace name, titles and widget
    /// set differ.
    /// </summary>
    public class DetailsView : ScreenBase
    {
        /// <summary>
        /// Profile read from CurrentContext, null until a context is attached.
        /// </summary>
        public DeviceProfile Host;
        /// <summary>
        /// Workspace from the latest CreateNavigator call, or null after a failure or after A().
        /// </summary>
        public Workspace Navigator;
        /// <summary>
        /// Panel from the latest CreateWindow call, or null if AddPanel failed.
        /// </summary>
        public Panel Window;

        // Window Items
        public Widget MainPanel;
        /// <summary>
        /// Set only by BuildControls. Each of these, like MainPanel, is null when its CreateTextBox
        /// call returned null.
        /// </summary>
        public Widget FirstItemField;
        public Widget FirstItemLabel;
        public Widget SecondItemField;
        public Widget SecondItemLabel;
        public Widget ThirdItemField;
        public Widget ThirdItemLabel;
        public Widget FourthItemField;
        public Widget FourthItemLabel;
        public Widget NoteLabel;
        public Widget FooterLabel;

        public DetailsView(GuiManager w, ScreenContext context) : base(w, context)
        {
            Host = null;
            // Clears Navigator, Window and the widgets. Host is nulled separately because A() does
            // not touch it.
            A();
            if (context != null)
            {
                Attach(context);
            }
            // Without a context, Host is taken only from an already non-null CurrentContext;
            // otherwise it stays null.
            if (CurrentContext != null)
            {
                Host = CurrentContext.Profile;
            }
        }
        /// <summary>
        /// Same sequence as the constructor above, for a base built without a GuiManager.
        /// </summary>
        public DetailsView(ScreenContext context) : base(context)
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
        public void Attach(ScreenContext context)
        {
            // A null context or a null GetContext() result fails this assert, and the profile read
            // below has no further check.
            Log.Assert(context != null && context.GetContext() != null, StringTable.Text29());
            base.Attach(context);
            // Assigned after base.Attach, so the GetContext() value is the final one.
            CurrentContext = context.GetContext();
            Host = CurrentContext.Profile;
        }
        /// <summary>
        /// Attach runs first so Host and CurrentContext are current when context.Show receives this
        /// screen. Show's result is returned unchanged.
        /// </summary>
        public bool Display(ScreenContext context, InputEvent input)
        {
            Log.Assert(context != null, StringTable.Text29());
            Attach(context);
            return context.Show(input, this);
        }
        /// <summary>
        /// These overrides take no action. The widget-request override returns false for every
        /// control and request.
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
        /// True only if CreateNavigator returns a workspace. A null manager is logged and returns
        /// false before any factory lookup.
        /// </summary>
        public override bool A(GuiManager manager)
        {
            if (manager == null)
            {
                Log.Error(StringTable.NullManagerError());
                return false;
            }
            if (CreateNavigator(manager, manager.GetViewFactory()) == null)
            {
                return false;
            }
            return true;
        }
        public Workspace CreateNavigator(GuiManager manager, ViewFactory factory)
        {
            // Nulled on entry so that any failure below leaves no earlier workspace behind.
            Navigator = null;
            if (manager == null)
            {
                Log.Error(StringTable.NullManagerError());
                return null;
            }
            // The given factory is used when non-null; otherwise the manager's factory is used.
            // With neither, the method logs and returns null.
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
            // The workspace is named from DetailsWorkspaceName. A null workspace is logged with
            // the details error and returns null.
            Workspace workspace = Used_Factory.CreateWorkspace(StringTable.DetailsWorkspaceName());
            if (workspace != null)
            {
                bool Created = false;
                // The manager's layout is set here, then replaced by Desktop inside CreateWindow,
                // so the workspace ends with Desktop in every case.
                workspace.SetLayout(manager.GetLayout());
                // Either branch makes exactly one CreateWindow call, because the flag stops the
                // second call after the first.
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
                Log.Error(StringTable.DetailsCreateError());
                return null;
            }
            // Stored and returned even if CreateWindow returned null, so a non-null Navigator does
            // not prove that Window exists.
            Navigator = workspace;
            return workspace;
        }
        /// <summary>
        /// A non-null panel always gives true, whatever the layout and whatever BuildControls
        /// returns. A null panel gives false.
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
        /// The panel options match DashboardView's except for the title and tooltip strings.
        /// </summary>
        public Panel CreateWindow(Workspace workspace)
        {
            Window = null;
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
                Bib = StringTable.DetailsTitle(),
                Bie = StringTable.CloseStyle(),
                Bif = null,
                Big = StringTable.DetailsTooltip(),
                BiH = StringTable.CloseText(),
                Bih = null
            };
            // Forces the Desktop layout on the workspace before the panel is added.
            workspace.SetLayout(DeviceProfile.Layout.Desktop);
            Window = workspace.AddPanel(StringTable.MainPanelName(), ref options);
            // Without a panel, no widgets are built and null is returned.
            if (Window == null)
            {
                Log.Error(StringTable.PanelCreateError());
                return null;
            }
            Window.SetColour(1f, 1f, 1f, 0.7f);
            Window.SetScale(1f, 1f);
            Window.SetAlignment(TextBlock.HorizontalAlign.Center);
            Window.SetOffset(0f, 0f);
            // A widget failure is only logged; the owner is still set and the panel is returned.
            if (!BuildControls(Window))
            {
                Log.Error(StringTable.ControlsCreateError());
            }
            Window.SetOwner(this);
            return Window;
        }
        /// <summary>
        /// Places eleven widgets in a fixed order and keeps building after a failure. Returns true
        /// only when every CreateTextBox call gave a widget.
        /// </summary>
        public bool BuildControls(Panel panel)
        {
            // Fields are cleared before the null-panel check so that nothing from a previous build
            // survives a failed one.
            MainPanel = null;
            FirstItemField = null;
            FirstItemLabel = null;
            SecondItemField = null;
            SecondItemLabel = null;
            ThirdItemField = null;
            ThirdItemLabel = null;
            FourthItemField = null;
            FourthItemLabel = null;
            NoteLabel = null;
            FooterLabel = null;
            if (panel == null)
            {
                Log.Error(StringTable.NullPanelError());
                return false;
            }
            bool Done_Okay = true;

            // Each call passes a name, a command code, a style, a text and four numbers. Styling
            // follows only for a non-null widget.
            MainPanel = panel.GetControls().CreateTextBox(StringTable.BackgroundName(), Widget.CommandCode.One, StringTable.BackgroundStyle(), StringTable.Text29(),
                134.45f,
                5f,
                371.1f,
                305f);
            if (MainPanel != null)
            {
                MainPanel.SetFont(StringTable.FontName());
                MainPanel.SetColour(1f, 1f, 1f, 0.7f);
                MainPanel.SetScale(1f, 1f);
                MainPanel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            FirstItemField = panel.GetControls().CreateTextBox(StringTable.DetailsFirstItemFieldName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.DetailsFirstItemFieldText(),
                190.36f,
                25f,
                99.96f,
                20f);
            if (FirstItemField != null)
            {
                // Auto-size is turned on for all eight item fields and labels; the note and footer
                // widgets do not get it.
                FirstItemField.SetAutoSize(true);
                FirstItemField.SetFont(StringTable.FontName());
                FirstItemField.SetColour(1f, 1f, 1f, 0.7f);
                // Item fields are drawn at scale 0.9 and their labels at scale 1.
                FirstItemField.SetScale(0.9f, 0.9f);
                FirstItemField.SetAlignment(TextBlock.HorizontalAlign.Right);
                FirstItemField.SetTooltip(StringTable.DetailsFirstItemFieldTip());
            }
            else
                Done_Okay = false;

            FirstItemLabel = panel.GetControls().CreateTextBox(StringTable.DetailsFirstItemLabelName(), Widget.CommandCode.Three, StringTable.PlainStyle(), StringTable.EmptyText(),
                294.55f,
                25f,
                155.09f,
                20f);
            if (FirstItemLabel != null)
            {
                FirstItemLabel.SetAutoSize(true);
                FirstItemLabel.SetFont(StringTable.FontName());
                FirstItemLabel.SetColour(1f, 1f, 1f, 0.7f);
                FirstItemLabel.SetScale(1f, 1f);
                FirstItemLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            SecondItemField = panel.GetControls().CreateTextBox(StringTable.DetailsSecondItemFieldName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.DetailsSecondItemFieldText(),
                191.3f,
                55f,
                99.96f,
                20f);
            if (SecondItemField != null)
            {
                SecondItemField.SetAutoSize(true);
                SecondItemField.SetFont(StringTable.FontName());
                SecondItemField.SetColour(1f, 1f, 1f, 0.7f);
                SecondItemField.SetScale(0.9f, 0.9f);
                SecondItemField.SetAlignment(TextBlock.HorizontalAlign.Right);
                SecondItemField.SetTooltip(StringTable.DetailsSecondItemFieldTip());
            }
            else
                Done_Okay = false;

            SecondItemLabel = panel.GetControls().CreateTextBox(StringTable.DetailsSecondItemLabelName(), Widget.CommandCode.Seven, StringTable.PlainStyle(), StringTable.SharedValueText(),
                294.55f,
                55f,
                155.09f,
                20f);
            if (SecondItemLabel != null)
            {
                SecondItemLabel.SetAutoSize(true);
                SecondItemLabel.SetFont(StringTable.FontName());
                SecondItemLabel.SetColour(1f, 1f, 1f, 0.7f);
                SecondItemLabel.SetScale(1f, 1f);
                SecondItemLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            // In the first two pairs, field and label share the same second number (25, then 55).
            // In the third and fourth pairs, the label's second number is 25 higher than the
            // field's (100 to 125, 160 to 185).
            ThirdItemField = panel.GetControls().CreateTextBox(StringTable.DetailsThirdItemFieldName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.DetailsThirdItemFieldText(),
                141.46f,
                100f,
                357.08f,
                20f);
            if (ThirdItemField != null)
            {
                ThirdItemField.SetAutoSize(true);
                ThirdItemField.SetFont(StringTable.FontName());
                ThirdItemField.SetColour(1f, 1f, 1f, 0.7f);
                ThirdItemField.SetScale(0.9f, 0.9f);
                // The third and fourth fields are centred, while the first two are right-aligned.
                ThirdItemField.SetAlignment(TextBlock.HorizontalAlign.Center);
                ThirdItemField.SetTooltip(StringTable.DetailsThirdItemFieldTip());
            }
            else
                Done_Okay = false;

            ThirdItemLabel = panel.GetControls().CreateTextBox(StringTable.DetailsThirdItemLabelName(), Widget.CommandCode.Nine, StringTable.PlainStyle(), StringTable.Text29(),
                271.88f,
                125f,
                96.24f,
                20f);
            if (ThirdItemLabel != null)
            {
                ThirdItemLabel.SetAutoSize(true);
                ThirdItemLabel.SetFont(StringTable.FontName());
                ThirdItemLabel.SetColour(1f, 1f, 1f, 0.7f);
                ThirdItemLabel.SetScale(1f, 1f);
                ThirdItemLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            FourthItemField = panel.GetControls().CreateTextBox(StringTable.DetailsFourthItemFieldName(), Widget.CommandCode.Two, StringTable.LabelStyle(), StringTable.DetailsFourthItemFieldText(),
                141.46f,
                160f,
                357.08f,
                20f);
            if (FourthItemField != null)
            {
                FourthItemField.SetAutoSize(true);
                FourthItemField.SetFont(StringTable.FontName());
                FourthItemField.SetColour(1f, 1f, 1f, 0.7f);
                FourthItemField.SetScale(0.9f, 0.9f);
                FourthItemField.SetAlignment(TextBlock.HorizontalAlign.Center);
                FourthItemField.SetTooltip(StringTable.DetailsFourthItemFieldTip());
            }
            else
                Done_Okay = false;

            FourthItemLabel = panel.GetControls().CreateTextBox(StringTable.DetailsFourthItemLabelName(), Widget.CommandCode.Nine, StringTable.PlainStyle(), StringTable.Text29(),
                271.88f,
                185f,
                96.24f,
                20f);
            if (FourthItemLabel != null)
            {
                FourthItemLabel.SetAutoSize(true);
                FourthItemLabel.SetFont(StringTable.FontName());
                FourthItemLabel.SetColour(1f, 1f, 1f, 0.7f);
                FourthItemLabel.SetScale(1f, 1f);
                FourthItemLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            // The note starts with the EmptyText string, uses its own note style and has no
            // tooltip.
            NoteLabel = panel.GetControls().CreateTextBox(StringTable.DetailsNoteLabelName(), Widget.CommandCode.Two, StringTable.NoteStyle(), StringTable.EmptyText(),
                143.91f,
                225f,
                352.17f,
                25f);
            if (NoteLabel != null)
            {
                NoteLabel.SetFont(StringTable.FontName());
                NoteLabel.SetColour(1f, 1f, 1f, 0.7f);
                NoteLabel.SetScale(1f, 1f);
                NoteLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
            }
            else
                Done_Okay = false;

            // The footer is the last widget built, with command code One and a tooltip.
            FooterLabel = panel.GetControls().CreateTextBox(StringTable.DetailsFooterLabelName(), Widget.CommandCode.One, StringTable.PlainStyle(), StringTable.DetailsFooterLabelName(),
                276f,
                265f,
                88f,
                30f);
            if (FooterLabel != null)
            {
                FooterLabel.SetFont(StringTable.FontName());
                FooterLabel.SetColour(1f, 1f, 1f, 0.7f);
                FooterLabel.SetScale(1f, 1f);
                FooterLabel.SetAlignment(TextBlock.HorizontalAlign.Center);
                FooterLabel.SetTooltip(StringTable.DetailsFooterLabelTip());
            }
            else
                Done_Okay = false;

            // A single log entry reports failure; which widget failed shows only as a null field.
            if (!Done_Okay)
            {
                Log.Error(StringTable.BuildControlsError());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Nulls the workspace, the panel and all eleven widget fields, leaving Host unchanged.
        /// Both constructors call this before attaching.
        /// </summary>
        public override void A()
        {
            Navigator = null;
            Window = null;
            MainPanel = null;
            FirstItemField = null;
            FirstItemLabel = null;
            SecondItemField = null;
            SecondItemLabel = null;
            ThirdItemField = null;
            ThirdItemLabel = null;
            FourthItemField = null;
            FourthItemLabel = null;
            NoteLabel = null;
            FooterLabel = null;
        }
    }
}
