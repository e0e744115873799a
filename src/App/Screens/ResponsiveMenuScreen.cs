/*
 * Builds a menu screen whose page and widgets are positioned differently for desktop, phone and
 * tablet layouts inside a 640 by 480 area. Initialization goes through BuildLayout, which gets a
 * workspace from the view factory and picks one of five page creators from the manager's layout.
 * Each creator calls CreatePage, which adds the panel, colours it and hands it to the matching
 * Layout...Widgets method. Those methods clear the widget fields with BeginWidgets, add eight text
 * boxes through AddBox and StyleBox, and report through EndWidgets. The workspace, page and widget
 * fields are shared state that every rebuild overwrites and A() clears.
 */
using System;

using App.Sessions;
using App.Toolkit;
using App.Screens2;
using Core;
using DeviceProfile = Core.DeviceProfile;
using Resources;

namespace App.Screens
{
    ///<summary>Represents menu screen that lays itself out for desktop, phone and tablet devices.</summary>
    public class ResponsiveMenuScreen : ScreenBase
    {
        ///<summary>Represents device profile the screen is shown on.</summary>
        public DeviceProfile Display;
        ///<summary>Represents workspace that holds the displayed page.</summary>
        public Workspace ActivePanel;

        ///<summary>Represents page whose elements are displayed.</summary>
        public Panel CurrentPage;
        ///<summary>Represents background image.</summary>
        public Widget Background;
        ///<summary>Represents title text area.</summary>
        public Widget TitleLabel;
        ///<summary>Represents subtitle text area.</summary>
        public Widget SubtitleLabel;
        ///<summary>Represents description text area.</summary>
        public Widget DescriptionLabel;
        ///<summary>Represents content text area.</summary>
        public Widget ContentBox;
        ///<summary>Represents confirm button.</summary>
        public Widget ConfirmButton;
        ///<summary>Represents cancel button.</summary>
        public Widget CancelButton;
        ///<summary>Represents help button.</summary>
        public Widget HelpButton;

        ///<summary>Creates menu screen.</summary>
        public ResponsiveMenuScreen( GuiManager manager, ScreenContext context ) : base( manager, context )
        {
            // Display starts null and A() clears the remaining fields before any context is
            // attached; Display is then taken from the parent context's vP only when a parent
            // context exists.
            Display = null;
            A();
            // AttachSource already sets Display when a context is given; the check below also
            // covers a ParentContext that is set without a context being passed in.
            if( context != null ) AttachSource( context );
            if( ParentContext != null )
                Display = ParentContext.vP;
        }

        ///<summary>Creates menu screen.</summary>
        public ResponsiveMenuScreen( ScreenContext context ) : base( context )
        {
            // Same sequence as the other constructor; only the base constructor differs, running
            // without a manager.
            Display = null;
            A();
            if( context != null ) AttachSource( context );
            if( ParentContext != null )
                Display = ParentContext.vP;
        }

        ///<summary>Sets screen parameters.</summary>
        public void AttachSource( ScreenContext context )
        {
            // Requires both the context and its parent. The base AttachSource runs first, then the
            // parent becomes ParentContext and supplies Display, so Display follows the most
            // recently attached context.
            Log.Assert( context != null && context.GetParent() != null, StringTable.Text29() );
            base.AttachSource( context );
            ParentContext = context.GetParent();
            Display = ParentContext.vP;
        }

        ///<summary>Sets screen parameters and attaches the screen to its context.</summary>
        public bool AttachWithTransition( ScreenContext context, InputEvent input )
        {
            // Parameters are set before context.Attach, so the screen already holds its parent
            // context and Display when it is attached; the result of Attach is returned unchanged.
            Log.Assert( context != null, StringTable.Text29() );
            AttachSource( context );
            return context.Attach( input, this );
        }

        /// <summary>
        /// This override and the next two are empty and do nothing with their arguments.
        /// </summary>
        public override void A( object value )
        {
        }

        public override void a()
        {
        }

        public override void A( Message message )
        {
        }

        /// <summary>
        /// Ignores both arguments and always returns false.
        /// </summary>
        public override bool A( Widget box, Widget.PendingRequest request )
        {
            return false;
        }

        ///<summary>Initializes screen.</summary>
        public override bool A( GuiManager manager )
        {
            // A null manager is logged and reported as false; otherwise success depends only on
            // BuildLayout returning a workspace, which BuildLayout also stores in ActivePanel.
            if( manager == null )
            {
                Log.Error( StringTable.ErrorNullManager() );
                return false;
            }
            // The manager's own factory is passed in; if it is null, BuildLayout looks it up again
            // and logs the failure.
            if( BuildLayout( manager, manager.GetViewFactory() ) == null ) return false;
            return true;
        }

        ///<summary>Creates workspace with the page that suits the device layout.</summary>
        public Workspace BuildLayout( GuiManager manager, ViewFactory factory )
        {
            // ActivePanel is cleared first so that any early return leaves it null rather than
            // pointing at an older workspace.
            ActivePanel = null;
            if( manager == null )
            {
                Log.Error( StringTable.ErrorNullManager() );
                return null;
            }
            // An explicitly passed factory wins; the manager's factory is only a fallback.
            ViewFactory source = factory;
            if( source == null )
            {
                source = manager.GetViewFactory();
                if( source == null )
                {
                    Log.Error( StringTable.ErrorNullFactory() );
                    return null;
                }
            }

            Workspace workspace = source.CreateWorkspace( StringTable.MenuWorkspaceName() );
            if( workspace == null )
            {
                Log.Error( StringTable.ErrorWorkspaceCreation() );
                return null;
            }

            // The manager's layout is applied to the workspace and then read again to choose the
            // page. Each creator sets the workspace layout once more through CreatePage, so the
            // final workspace layout is the creator's own, e.g. Desktop for any value outside the
            // four phone and tablet cases.
            workspace.SetLayout( manager.GetLayout() );
            switch( manager.GetLayout() )
            {
                case DeviceProfile.Layout.PhonePortrait: CreatePhonePortraitPage( workspace ); break;
                case DeviceProfile.Layout.PhoneLandscape: CreatePhoneLandscapePage( workspace ); break;
                case DeviceProfile.Layout.TabletPortrait: CreateTabletPortraitPage( workspace ); break;
                case DeviceProfile.Layout.TabletLandscape: CreateTabletLandscapePage( workspace ); break;
                default: CreateDesktopPage( workspace ); break;
            }

            // The page creator's result is not checked, so the workspace is stored and returned
            // even if adding the page failed; that shows only in the log and in CurrentPage being
            // null.
            ActivePanel = workspace;
            return workspace;
        }

        ///<summary>Lays out elements of the page for the desired layout.</summary>
        public bool ApplyLayout( DeviceProfile.Layout layout, Panel page )
        {
            // Re-lays the widgets on an existing page without creating a new page; a null page is
            // logged with a null entry and returns false.
            if( page == null )
            {
                Log.Info( (Log.LogEntry)null );
                return false;
            }
            // Returns true whenever the page is non-null, whatever the chosen layout method
            // reports; as in BuildLayout, any unlisted layout falls to desktop.
            switch( layout )
            {
                case DeviceProfile.Layout.PhonePortrait: LayoutPhonePortraitWidgets( page ); break;
                case DeviceProfile.Layout.PhoneLandscape: LayoutPhoneLandscapeWidgets( page ); break;
                case DeviceProfile.Layout.TabletPortrait: LayoutTabletPortraitWidgets( page ); break;
                case DeviceProfile.Layout.TabletLandscape: LayoutTabletLandscapeWidgets( page ); break;
                default: LayoutDesktopWidgets( page ); break;
            }
            return true;
        }

        ///<summary>Creates desktop page in the workspace.</summary>
        public Panel CreateDesktopPage( Workspace workspace )
        {
            // The four numbers are the page's red, green, blue and alpha: desktop passes all
            // zeros, so its page colour is black with zero alpha.
            return CreatePage( workspace, DeviceProfile.Layout.Desktop, 0f, 0f, 0f, 0f, LayoutDesktopWidgets );
        }

        ///<summary>Creates phone portrait page in the workspace.</summary>
        public Panel CreatePhonePortraitPage( Workspace workspace )
        {
            // Phone pages use opaque white (1, 1, 1, 1).
            return CreatePage( workspace, DeviceProfile.Layout.PhonePortrait, 1f, 1f, 1f, 1f, LayoutPhonePortraitWidgets );
        }

        ///<summary>Creates phone landscape page in the workspace.</summary>
        public Panel CreatePhoneLandscapePage( Workspace workspace )
        {
            // Same page colour as phone portrait; only the widget layout differs.
            return CreatePage( workspace, DeviceProfile.Layout.PhoneLandscape, 1f, 1f, 1f, 1f, LayoutPhoneLandscapeWidgets );
        }

        ///<summary>Creates tablet portrait page in the workspace.</summary>
        public Panel CreateTabletPortraitPage( Workspace workspace )
        {
            // Tablet pages use opaque black (0, 0, 0, 1).
            return CreatePage( workspace, DeviceProfile.Layout.TabletPortrait, 0f, 0f, 0f, 1f, LayoutTabletPortraitWidgets );
        }

        ///<summary>Creates tablet landscape page in the workspace.</summary>
        public Panel CreateTabletLandscapePage( Workspace workspace )
        {
            return CreatePage( workspace, DeviceProfile.Layout.TabletLandscape, 0f, 0f, 0f, 1f, LayoutTabletLandscapeWidgets );
        }

        ///<summary>Lays out elements for desktop.</summary>
        public bool LayoutDesktopWidgets( Panel page )
        {
            // BeginWidgets nulls all eight widget fields first, so after a failed layout none of
            // them still points at a widget from an earlier page.
            if( !BeginWidgets( page ) ) return false;
            // ok is combined with & rather than &&, so every box is still added and styled after
            // an earlier failure; StyleBox returns false only for a null box.
            bool ok = true;
            // Coordinates are x, y, width and height within the 640 by 480 area this background
            // covers. Labels and content use CommandCode.Two, buttons CommandCode.One.
            Background = AddBox( page, StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 0f, 0f, 640f, 480f );
            ok &= StyleBox( Background, false, 1f, 1f, 1f );
            // Desktop keeps 100-unit side margins: 100 + 440 = 540, leaving 100 to the right edge
            // at 640.
            TitleLabel = AddBox( page, StringTable.TitleText(), Widget.CommandCode.Two, StringTable.TitleStyle(), StringTable.TitleText(), 100f, 10f, 440f, 40f );
            ok &= StyleBox( TitleLabel, false, 0.7f, 1f, 1f );
            SubtitleLabel = AddBox( page, StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.SubtitleText(), 100f, 50f, 440f, 40f );
            ok &= StyleBox( SubtitleLabel, false, 0.7f, 1f, 1f );
            DescriptionLabel = AddBox( page, StringTable.DescriptionText(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.DescriptionText(), 100f, 90f, 440f, 40f );
            ok &= StyleBox( DescriptionLabel, false, 0.8f, 1.6f, 1.74f );
            // The content box runs from 137.5 to 342.5 (137.5 + 205), leaving a gap before the
            // button row at 365.
            ContentBox = AddBox( page, StringTable.ContentName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 100f, 137.5f, 440f, 205f );
            ok &= StyleBox( ContentBox, false, 0.7f, 1f, 1f );
            // Confirm is centred: 275 + 90 / 2 = 320, half of 640. Cancel starts at the left
            // margin and Help ends at 540 (480 + 60), the right margin.
            ConfirmButton = AddBox( page, StringTable.ConfirmText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ConfirmText(), 275f, 365f, 90f, 30f );
            // Desktop buttons pass false, so SetInteractive is never called on them and they keep
            // whatever interactive state AddTextBox gives them.
            ok &= StyleBox( ConfirmButton, false, 0.7f, 1f, 1f );
            CancelButton = AddBox( page, StringTable.CancelText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelText(), 100f, 365f, 60f, 30f );
            ok &= StyleBox( CancelButton, false, 0.7f, 1f, 1f );
            HelpButton = AddBox( page, StringTable.HelpName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpText(), 480f, 365f, 60f, 30f );
            ok &= StyleBox( HelpButton, false, 0.7f, 1f, 1f );
            return EndWidgets( ok );
        }

        ///<summary>Lays out elements for phone in portrait orientation.</summary>
        public bool LayoutPhonePortraitWidgets( Panel page )
        {
            if( !BeginWidgets( page ) ) return false;
            bool ok = true;
            Background = AddBox( page, StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 0f, 0f, 640f, 480f );
            // Phone backgrounds are scaled 2.5 by 1.5 instead of 1 by 1.
            ok &= StyleBox( Background, false, 1f, 2.5f, 1.5f );
            // Portrait margins narrow to 40: 40 + 560 = 600, leaving 40 on the right.
            TitleLabel = AddBox( page, StringTable.TitleText(), Widget.CommandCode.Two, StringTable.TitleStyle(), StringTable.TitleText(), 40f, 10f, 560f, 40f );
            ok &= StyleBox( TitleLabel, false, 0.7f, 1f, 1f );
            SubtitleLabel = AddBox( page, StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.SubtitleText(), 40f, 50f, 560f, 40f );
            ok &= StyleBox( SubtitleLabel, false, 0.7f, 1f, 1f );
            DescriptionLabel = AddBox( page, StringTable.DescriptionText(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.DescriptionText(), 40f, 90f, 560f, 40f );
            // On phones the description uses alpha 0.75 and scale 1.3 by 1.42, against 0.8 and 1.6
            // by 1.74 on desktop and tablets.
            ok &= StyleBox( DescriptionLabel, false, 0.75f, 1.3f, 1.42f );
            ContentBox = AddBox( page, StringTable.ContentName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 40f, 140f, 560f, 280f );
            ok &= StyleBox( ContentBox, false, 0.7f, 1f, 1f );
            // Buttons are larger than on desktop; Confirm stays centred (220 + 100 = 320), and the
            // row spans 430 to 475, inside the 480 height.
            ConfirmButton = AddBox( page, StringTable.ConfirmText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ConfirmText(), 220f, 430f, 200f, 45f );
            // Passing true makes StyleBox call SetInteractive(true) on each phone and tablet
            // button.
            ok &= StyleBox( ConfirmButton, true, 0.7f, 1f, 1f );
            CancelButton = AddBox( page, StringTable.CancelText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelText(), 50f, 430f, 100f, 45f );
            ok &= StyleBox( CancelButton, true, 0.7f, 1f, 1f );
            HelpButton = AddBox( page, StringTable.HelpName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpText(), 490f, 430f, 100f, 45f );
            ok &= StyleBox( HelpButton, true, 0.7f, 1f, 1f );
            return EndWidgets( ok );
        }

        ///<summary>Lays out elements for phone in landscape orientation.</summary>
        public bool LayoutPhoneLandscapeWidgets( Panel page )
        {
            if( !BeginWidgets( page ) ) return false;
            bool ok = true;
            Background = AddBox( page, StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 0f, 0f, 640f, 480f );
            ok &= StyleBox( Background, false, 1f, 2.5f, 1.5f );
            // Landscape layouts use 10-unit margins, so boxes are 620 wide (10 + 620 = 630).
            TitleLabel = AddBox( page, StringTable.TitleText(), Widget.CommandCode.Two, StringTable.TitleStyle(), StringTable.TitleText(), 10f, 10f, 620f, 40f );
            ok &= StyleBox( TitleLabel, false, 0.7f, 1f, 1f );
            SubtitleLabel = AddBox( page, StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.SubtitleText(), 10f, 50f, 620f, 40f );
            ok &= StyleBox( SubtitleLabel, false, 0.7f, 1f, 1f );
            DescriptionLabel = AddBox( page, StringTable.DescriptionText(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.DescriptionText(), 10f, 90f, 620f, 40f );
            ok &= StyleBox( DescriptionLabel, false, 0.75f, 1.3f, 1.42f );
            // Content ends at 390 (140 + 250), and the 50-high buttons fill 400 to 450.
            ContentBox = AddBox( page, StringTable.ContentName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 10f, 140f, 620f, 250f );
            ok &= StyleBox( ContentBox, false, 0.7f, 1f, 1f );
            ConfirmButton = AddBox( page, StringTable.ConfirmText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ConfirmText(), 220f, 400f, 200f, 50f );
            ok &= StyleBox( ConfirmButton, true, 0.7f, 1f, 1f );
            CancelButton = AddBox( page, StringTable.CancelText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelText(), 20f, 400f, 100f, 50f );
            ok &= StyleBox( CancelButton, true, 0.7f, 1f, 1f );
            HelpButton = AddBox( page, StringTable.HelpName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpText(), 520f, 400f, 100f, 50f );
            ok &= StyleBox( HelpButton, true, 0.7f, 1f, 1f );
            return EndWidgets( ok );
        }

        ///<summary>Lays out elements for tablet in portrait orientation.</summary>
        public bool LayoutTabletPortraitWidgets( Panel page )
        {
            if( !BeginWidgets( page ) ) return false;
            bool ok = true;
            // Tablets keep the unscaled background, as on desktop.
            Background = AddBox( page, StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 0f, 0f, 640f, 480f );
            ok &= StyleBox( Background, false, 1f, 1f, 1f );
            TitleLabel = AddBox( page, StringTable.TitleText(), Widget.CommandCode.Two, StringTable.TitleStyle(), StringTable.TitleText(), 40f, 10f, 560f, 40f );
            ok &= StyleBox( TitleLabel, false, 0.7f, 1f, 1f );
            SubtitleLabel = AddBox( page, StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.SubtitleText(), 40f, 50f, 560f, 40f );
            ok &= StyleBox( SubtitleLabel, false, 0.7f, 1f, 1f );
            DescriptionLabel = AddBox( page, StringTable.DescriptionText(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.DescriptionText(), 40f, 90f, 560f, 40f );
            ok &= StyleBox( DescriptionLabel, false, 0.8f, 1.6f, 1.74f );
            ContentBox = AddBox( page, StringTable.ContentName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 40f, 140f, 560f, 285f );
            ok &= StyleBox( ContentBox, false, 0.7f, 1f, 1f );
            // Buttons are 30 high and run from 435 to 465, just below the content's end at 425
            // (140 + 285).
            ConfirmButton = AddBox( page, StringTable.ConfirmText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ConfirmText(), 220f, 435f, 200f, 30f );
            ok &= StyleBox( ConfirmButton, true, 0.7f, 1f, 1f );
            CancelButton = AddBox( page, StringTable.CancelText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelText(), 50f, 435f, 100f, 30f );
            ok &= StyleBox( CancelButton, true, 0.7f, 1f, 1f );
            HelpButton = AddBox( page, StringTable.HelpName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpText(), 490f, 435f, 100f, 30f );
            ok &= StyleBox( HelpButton, true, 0.7f, 1f, 1f );
            return EndWidgets( ok );
        }

        ///<summary>Lays out elements for tablet in landscape orientation.</summary>
        public bool LayoutTabletLandscapeWidgets( Panel page )
        {
            if( !BeginWidgets( page ) ) return false;
            bool ok = true;
            Background = AddBox( page, StringTable.BackgroundName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 0f, 0f, 640f, 480f );
            ok &= StyleBox( Background, false, 1f, 1f, 1f );
            TitleLabel = AddBox( page, StringTable.TitleText(), Widget.CommandCode.Two, StringTable.TitleStyle(), StringTable.TitleText(), 10f, 10f, 620f, 40f );
            ok &= StyleBox( TitleLabel, false, 0.7f, 1f, 1f );
            SubtitleLabel = AddBox( page, StringTable.SubtitleName(), Widget.CommandCode.Two, StringTable.DefaultStyle(), StringTable.SubtitleText(), 10f, 50f, 620f, 40f );
            ok &= StyleBox( SubtitleLabel, false, 0.7f, 1f, 1f );
            DescriptionLabel = AddBox( page, StringTable.DescriptionText(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.DescriptionText(), 10f, 90f, 620f, 40f );
            ok &= StyleBox( DescriptionLabel, false, 0.8f, 1.6f, 1.74f );
            // Content ends at 430 (140 + 290); the 35-high buttons run from 435 to 470.
            ContentBox = AddBox( page, StringTable.ContentName(), Widget.CommandCode.Two, StringTable.PlainStyle(), StringTable.Text29(), 10f, 140f, 620f, 290f );
            ok &= StyleBox( ContentBox, false, 0.7f, 1f, 1f );
            ConfirmButton = AddBox( page, StringTable.ConfirmText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.ConfirmText(), 220f, 435f, 200f, 35f );
            ok &= StyleBox( ConfirmButton, true, 0.7f, 1f, 1f );
            // Cancel (20 to 120) and Help (520 to 620) mirror each other around the centre at 320.
            CancelButton = AddBox( page, StringTable.CancelText(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.CancelText(), 20f, 435f, 100f, 35f );
            ok &= StyleBox( CancelButton, true, 0.7f, 1f, 1f );
            HelpButton = AddBox( page, StringTable.HelpName(), Widget.CommandCode.One, StringTable.ButtonStyle(), StringTable.HelpText(), 520f, 435f, 100f, 35f );
            ok &= StyleBox( HelpButton, true, 0.7f, 1f, 1f );
            return EndWidgets( ok );
        }

        ///<summary>Clears references to workspace, page and its elements.</summary>
        public override void A()
        {
            // Unlike BeginWidgets, this also clears the workspace and page; the constructors call
            // it before attaching a context.
            ActivePanel = null;
            CurrentPage = null;
            Background = null;
            TitleLabel = null;
            SubtitleLabel = null;
            DescriptionLabel = null;
            ContentBox = null;
            ConfirmButton = null;
            CancelButton = null;
            HelpButton = null;
        }

        ///<summary>Adds page for the layout to the workspace and lays out its elements.</summary>
        private Panel CreatePage( Workspace workspace, DeviceProfile.Layout layout, float red, float green, float blue, float alpha, Func<Panel, bool> layoutWidgets )
        {
            // CurrentPage is cleared first so that a failed AddPanel leaves it null.
            CurrentPage = null;
            // The options are built fresh for each page and passed by reference to AddPanel.
            Panel.PageOptions options = new Panel.PageOptions()
            {
                BIX = Panel.PageKind.Standard,
                BIx = 0f,
                BIY = 0f,
                BIy = 640f,
                BIZ = 480f,
                BIz = Panel.PageMode.Normal,
                BiA = false,
                Bia = false,
                BiB = false,
                BiC = StringTable.DefaultStyle(),
                BiF = null,
                BiG = null,
                Bic = StringTable.DefaultStyle(),
                BiD = StringTable.DefaultTexture(),
                Bib = null,
                Bie = null,
                Bif = null,
                Big = null,
                BiH = null,
                Bih = null
            };
            // The workspace layout is set to this page's layout before the panel is added.
            workspace.SetLayout( layout );
            CurrentPage = workspace.AddPanel( StringTable.MenuPanelName(), ref options );
            if( CurrentPage == null )
            {
                Log.Error( StringTable.ErrorPanelCreation() );
                return null;
            }
            // Page-wide settings are the creator's colour, unit scale, left alignment and zero
            // offset; StyleBox centres the widgets separately.
            CurrentPage.SetColour( red, green, blue, alpha );
            CurrentPage.SetScale( 1f, 1f );
            CurrentPage.SetAlignment( TextBlock.HorizontalAlign.Left );
            CurrentPage.SetOffset( 0f, 0f );
            // A layout failure is only logged; the page is still linked to this screen and
            // returned, possibly with some widget fields null.
            if( !layoutWidgets( CurrentPage ) )
                Log.Error( StringTable.ErrorWidgetLayout() );
            // SetScreen runs after the widgets exist, as the last step before returning.
            CurrentPage.SetScreen( this );
            return CurrentPage;
        }

        ///<summary>Clears element references and checks the page.</summary>
        private bool BeginWidgets( Panel page )
        {
            Background = null;
            TitleLabel = null;
            SubtitleLabel = null;
            DescriptionLabel = null;
            ContentBox = null;
            ConfirmButton = null;
            CancelButton = null;
            HelpButton = null;
            // The fields are nulled before the page check, so even a null page leaves no widgets
            // from a previous layout.
            if( page == null )
            {
                Log.Error( StringTable.ErrorNullPanel() );
                return false;
            }
            return true;
        }

        ///<summary>Reports failed element creation.</summary>
        private static bool EndWidgets( bool ok )
        {
            // Turns the combined result into the layout method's return value, logging one error
            // however many boxes failed.
            if( !ok )
            {
                Log.Error( StringTable.ErrorWidgetCreation() );
                return false;
            }
            return true;
        }

        ///<summary>Adds text area to the page.</summary>
        private static Widget AddBox( Panel page, string name, Widget.CommandCode code, string style, string text, float x, float y, float width, float height )
        {
            // page is not checked here; each layout method reaches this only after BeginWidgets
            // has rejected a null page.
            return page.GetWidgets().AddTextBox( name, code, style, text, x, y, width, height );
        }

        ///<summary>Sets font, colour, scale and alignment of the text area.</summary>
        private static bool StyleBox( Widget box, bool interactive, float alpha, float scaleX, float scaleY )
        {
            // A null box, e.g. when AddTextBox returned null, fails only this box's result; the
            // remaining boxes are still styled.
            if( box == null ) return false;
            // false does not turn interaction off; it only skips this call.
            if( interactive ) box.SetInteractive( true );
            box.SetFont( StringTable.FontName() );
            // Text colour is always white; only the alpha varies, e.g. 1 for backgrounds and 0.7
            // for most labels and buttons.
            box.SetColour( 1f, 1f, 1f, alpha );
            box.SetScale( scaleX, scaleY );
            box.SetAlignment( TextBlock.HorizontalAlign.Center );
            return true;
        }
    }
}
