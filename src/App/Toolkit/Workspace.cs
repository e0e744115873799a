/*
 * Keeps the panels of one screen in five lists, one per device layout, and runs focus, input
 * routing, drawing and an optional opening animation over them. Nearly every method uses only the
 * list for the current layout, indexed by casting the layout to a byte. The focused panel is
 * always the first active panel in that list. Adding, removing or clearing panels calls Rearrange,
 * which resets panel states and recomputes whether a visible modal panel exists. DrawPanels,
 * ProcessFocus and HandleNavigation all read that result. Commands and pointer events go to the
 * first active panel; the close callback and input filter can take over some of them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Core;
using App.Screens2;
using Resources;
using PanelHost = App.Toolkit.ViewFactory;
using Animator = Core.SpriteRenderer;

namespace App.Toolkit
{
    /// <summary>
    /// A workspace of panels, kept per layout
    /// </summary>
    public class Workspace
    {
        #region Fields

        /// <summary>
        /// Set by ActivateAll and cleared by Deactivate. SetLayout reads it to restore the state
        /// after switching layouts, and UpdateLayout only activates a lone panel while it is set.
        /// </summary>
        private bool activated;

        /// <summary>
        /// Path of the opening animation file; LoadPage sets it and OpenPage reads it. It is null
        /// when no opening is wanted or after a failed load.
        /// </summary>
        private string _opening;

        /// <summary>
        /// Whether the opening dims the background
        /// </summary>
        private bool opening_fade;

        /// <summary>
        /// Mode stored by LoadPage and passed to CardPile.Load by OpenPage; LoadPage also compares
        /// it to detect a repeated request.
        /// </summary>
        private CardPile.LoadMode _openingTransition;

        /// <summary>
        /// Duration stored by LoadPage alongside the transition mode.
        /// </summary>
        private sbyte _openingTransition2;

        /// <summary>
        /// Last loaded opening animation
        /// </summary>
        private CardPile cutscene;

        /// <summary>
        /// Gate for ProcessFocus and every Handle method; each returns false at once while it is
        /// cleared. The constructor sets it last.
        /// </summary>
        private bool inputEnabled;

        /// <summary>
        /// The layout whose panels are in use
        /// </summary>
        private Core.DeviceProfile.Layout currentLayout;

        /// <summary>
        /// True means that the currentLayout has been set.
        /// </summary>
        private bool currentLayoutSet;

        /// <summary>
        /// Recomputed only in Rearrange: true when any panel of the current layout is Modal and
        /// visible. ProcessFocus, HandleNavigation and DrawPanels read it, so it can be stale until
        /// the next Rearrange.
        /// </summary>
        private bool hasModal;

        /// <summary>
        /// When set and a modal panel exists, DrawPanels fades the background at 0.5 before drawing
        /// the modal panels.
        /// </summary>
        private bool dimming;

        /// <summary>
        /// Consulted first by HandleInput; a true result consumes the command before any panel sees
        /// it.
        /// </summary>
        private Workspace.InputFilter inputFilter;

        /// <summary>
        /// Invoked by HandleNavigation when the pointer leaves Bounds or no direction or return is
        /// given, and by HandleAction on an unhandled Back.
        /// </summary>
        private Workspace.CloseCallback closeCallback;

        /// <summary>
        /// Accumulates elapsed time while the keyboard is in use. Rearrange resets it to 0, and
        /// UpdateHover sets it to -2 after wrapping, which delays the next step until the timer
        /// climbs back to 0.
        /// </summary>
        private float focusTimer;

        /// <summary>
        /// The panel UpdateHover is currently stepping through with the keyboard; null until the
        /// first keyboard update or after Rearrange.
        /// </summary>
        private Panel focusCycled;

        public GuiManager Context;

        public PanelHost Host;

        public string Title;

        /// <summary>
        /// Five lists, one per layout value cast to byte, so layout values must lie in 0 to 4.
        /// Index 0 of a list is the bottom panel and AddPanel appends new panels at the end.
        /// </summary>
        public List<Panel>[] Layers;

        /// <summary>
        /// Set by SetViewport; makes DrawPanels switch to CameraViewport before drawing and restore
        /// the renderer's viewport afterwards.
        /// </summary>
        public bool ViewportOverridden;

        public Microsoft.Xna.Framework.Graphics.Viewport ScreenViewport;

        public Microsoft.Xna.Framework.Graphics.Viewport CameraViewport;

        /// <summary>
        /// When set, HandleNavigation first checks the pointer against Bounds. SelectFirst and
        /// SetViewport set it.
        /// </summary>
        public bool HasBounds;

        public Engine.Dimension Bounds;

        public bool IsShown;

        public uint Revision;

        /// <summary>
        /// Panel whose own link HandleInput follows on Back; null disables that behaviour.
        /// </summary>
        public Panel PinnedPanel;

        public bool IsSuspended;

        public bool IsPaused;

        public bool IsDirty;

        #endregion

        #region Methods

        /// <summary>
        /// Reports the flag set by ActivateAll; it says nothing about whether any panel is active.
        /// </summary>
        internal bool CheckActive()
        {
            return activated;
        }

        /// <summary>
        /// Get the title
        /// </summary>
        internal string GetTitle()
        {
            return Title;
        }

        /// <summary>
        /// Returns the parent host
        /// </summary>
        internal PanelHost GetHost()
        {
            return Host;
        }

        internal void SetDimming(bool value = true)
        {
            this.dimming = value;
        }

        /// <summary>
        /// Replacing an existing filter logs a warning unless warn is false; passing null clears
        /// the filter without a warning.
        /// </summary>
        internal void SetInputFilter(Workspace.InputFilter filter, bool warn = true)
        {
            if(warn && inputFilter != null)
                Log.Warning(null);

            this.inputFilter = filter;
        }

        internal void SetPinnedPanel(Panel panel)
        {
            this.PinnedPanel = panel;
        }

        public void SetCloseCallback(Workspace.CloseCallback callback)
        {
            this.closeCallback = callback;
        }

        public override string ToString()
        {
            return Title;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        internal Workspace(GuiManager context, string title, PanelHost host)
        {
            // A missing context is reported through Log.Fatal before any other setup.
            if(context == null)
                Log.Fatal(StringTable.ContextMissing());
            Context = context;

            //Create the containers
            Layers = new List<Panel>[5];
            // One empty list for each of the five layout indices.
            for(int X = 0; X < 5; X++)
            {
                Layers[X] = new List<Panel>();
            }

            // Desktop is only a placeholder: with currentLayoutSet false, GetLayout defers to the
            // context until SetLayout is called.
            currentLayout = Core.DeviceProfile.Layout.Desktop;
            currentLayoutSet = false;

            // Viewport
            ScreenViewport = new Microsoft.Xna.Framework.Graphics.Viewport(0, 0, Context.Game.Scaler.GetTargetSize().W, Context.Game.Scaler.GetTargetSize().H, 0, 1);
            // Both viewports and Bounds start at the full target size, while HasBounds stays false
            // so HandleNavigation does not test the pointer yet.
            CameraViewport = new Microsoft.Xna.Framework.Graphics.Viewport(0, 0, Context.Game.Scaler.GetTargetSize().W, Context.Game.Scaler.GetTargetSize().H, 0, 1);
            Bounds = new Engine.Dimension(0f, 0f, (float)Context.Game.Scaler.GetTargetSize().W, (float)Context.Game.Scaler.GetTargetSize().H);
            IsShown = true;

            Title = title;
            Host = host;

            // Runs over the still empty Desktop list, so it only leaves activated false.
            Deactivate();

            // Input is enabled only after Deactivate so a new workspace starts inactive but able
            // to receive input.
            inputEnabled = true;
        }

        /// <summary>
        /// Destructor
        /// </summary>
        ~Workspace()
        {
            // Panels of the current layout are cleared first, then Release closes the opening
            // animation.
            ClearPanels();
            Release();
        }

        /// <summary>
        /// Deactivates every other workspace of the host and marks this one active
        /// </summary>
        internal void ActivateAll()
        {
            // Only the other workspaces in the host are deactivated; this one's panels are not
            // activated here, it just becomes the active workspace.
            foreach(Workspace workspace in Host.Workspaces)
            {
                if(workspace != this)
                    workspace.Deactivate();
            }
            activated = true;
        }

        internal void Deactivate()
        {
            // Only panels of the current layout are deactivated; panels kept for other layouts
            // keep their state.
            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                panel.Deactivate();
            }
            activated = false;
        }

        /// <summary>
        /// Takes the bounds of the first panel
        /// </summary>
        public bool SelectFirst()
        {
            // Cleared first so an empty layout leaves pointer checks in HandleNavigation turned
            // off.
            HasBounds = false;

            if(Layers[(byte)currentLayout].Count == 0)
                return false;

            // Index 0 is the bottom panel of the current layout.
            Panel panel = Layers[(byte)currentLayout][0];

            Bounds.A(ref panel.Bounds);

            HasBounds = true;
            return true;
        }

        /// <summary>
        /// Set up a custom viewport
        /// </summary>
        public void SetViewport(int x, int y, int width, int height, bool autoMargin)
        {
            // Without a renderer nothing changes, including ViewportOverridden and HasBounds.
            if(Context.Renderer == null)
                return;

            // The margin shifts the area down and shortens it by the same amount; with y 0, height
            // 720 and margin 40 the viewport becomes y 40, height 680.
            if(autoMargin && Context.Scaler.Options != null && Context.Scaler.Options.HasMargin()) {
                int margin = Context.Scaler.Options.GetMargin();
                y += margin;
                height -= margin;
            }
            
            // A size that is zero or negative after the margin leaves the previous viewport and
            // bounds in place.
            if(width <= 0 || height  <= 0)
                return;

            ViewportOverridden = true;

            // The renderer builds the viewport used for drawing, and the same rectangle is kept as
            // ScreenViewport and as Bounds.
            CameraViewport = Context.Renderer.CreateViewport(x, y, width, height);

            ScreenViewport = Animator.ToViewport(x, y, width, height);

            //As Dimension
            Bounds = new Engine.Dimension(x, y, width, height);

            // Pointer clipping in HandleNavigation now uses the new rectangle.
            HasBounds = true;
        }

        /// <summary>
        /// A null rect means the full target size; otherwise the rectangle is truncated to integers
        /// before SetViewport applies the margin.
        /// </summary>
        public void ResetViewport(Engine.Dimension? rect, bool autoMargin)
        {
            if(rect == null)
                SetViewport(0, 0, Context.Game.Scaler.GetTargetSize().W, Context.Game.Scaler.GetTargetSize().H, autoMargin);
            else
                SetViewport((int)rect.Value.X, (int)rect.Value.Y, (int)rect.Value.W, (int)rect.Value.H, autoMargin);
        }

        /// <summary>
        /// Set as visible/invisible
        /// </summary>
        internal void SetVisible(bool value)
        {
            // Unlike most methods, every layout's panels get their buttons updated, but only
            // panels of the current layout lose their highlight.
            IsShown = value;

            for(int L = 0; L < 5; L++) {
                foreach(Panel panel in Layers[L]) {
                    panel.UpdateButtons();
                    if((int)currentLayout == L)
                        panel.SetHighlighted(false);
                }
            }
        }

        internal bool IsVisible()
        {
            return IsShown;
        }

        /// <summary>
        /// Refreshes the panels of all five layouts, not only the current one.
        /// </summary>
        internal void RefreshAll()
        {
            for(int L = 0; L < 5; L++) {
                foreach(Panel panel in Layers[L]) {
                    panel.Refresh();
                }
            }
        }

        /// <summary>
        /// Load an opening animation file
        /// </summary>
        internal bool LoadPage(string opening, bool opening_fade, CardPile.LoadMode opening_transition = CardPile.LoadMode.None, sbyte opening_transition_duration = 0)
        {
            //Save current data
            string oldOpening = _opening;
            // The previous values are kept to recognise a request identical to the current one.
            var oldFade = this.opening_fade;
            var oldTransition = _openingTransition;

            // Cleared first so the empty-path and missing-file exits leave no opening stored; only
            // the identical case restores it.
            _opening = null;

            // An empty path is a request to remove the opening and counts as success.
            if(string.IsNullOrEmpty(opening)) {
                ClosePage();
                return true;
            }

            // A missing file is logged, any loaded opening is disposed, and false is returned.
            if(!StorageFile.FileExists(opening, false)) {
                Log.Error(StringTable.FileNotFound() + opening);

                ClosePage();

                return false;
            }

            //Abort if loading the same
            if(oldOpening != null && oldOpening.Equals(opening) && oldFade == opening_fade && oldTransition == opening_transition) {
                // Restores the cleared path and returns without reloading; the duration is not
                // part of the comparison.
                _opening = oldOpening;
                return true;
            }

            //Store the values
            _opening = opening;
            // The new values are stored even when the context is not loaded yet; a later OpenPage,
            // for example through ValidateAll, uses them.
            this.opening_fade = opening_fade;
            _openingTransition = opening_transition;
            this._openingTransition2 = opening_transition_duration;

            if(Context.IsLoaded()) {
                OpenPage();
            }

            return true;
        }

        internal bool OpenPage()
        {
            // Any previous animation is disposed before loading, so at most one CardPile is held.
            if(cutscene != null) {
                cutscene.Dispose();
                cutscene = null;
            }

            // No stored path means no animation, which is still a success.
            if(StringUtil.HasText(_opening) == false) {
                return true;
            }

            cutscene = new CardPile(Context.Game, null, false);

            // On failure the path is cleared, so later OpenPage calls return true without retrying
            // until LoadPage sets a new path.
            if(cutscene.Load(_opening, opening_fade, _openingTransition) == false) {
                Log.Error(StringTable.PageLoadFailed() + _opening);
                _opening = null;
                cutscene = null;
                return false;
            }

            // A freshly loaded animation starts from its beginning.
            cutscene.Rewind();

            return true;
        }

        /// <summary>
        /// Unload opening
        /// </summary>
        internal void ClosePage()
        {
            if(cutscene != null) {
                cutscene.Dispose();
                cutscene = null;
            }
        }

        /// <summary>
        /// Reload the opening and the panels
        /// </summary>
        internal bool ValidateAll()
        {
            // Every step runs even after a failure, so all panels get their Reload call; the
            // result is false if any step failed.
            bool result = true;

            if(OpenPage() == false) {
                result = false;
            }

            foreach(Panel panel in Layers[(byte)currentLayout]) {

                if(panel.Reload() == false) {
                    result = false;
                }

            }

            return result;
        }

        /// <summary>
        /// Unload the opening and the panels
        /// </summary>
        internal void Release()
        {
            // Only the current layout's panels are unloaded; the opening is closed first.
            ClosePage();

            foreach(Panel panel in Layers[(byte)currentLayout]) {
                panel.Unload();
            }
        }

        /// <summary>
        /// Create a new panel
        /// </summary>
        public Panel AddPanel(string name, in Panel.PageOptions info)
        {
            // A duplicate name is only logged; the panel is still created and added.
            if(FindPanel(name, false) != null)
            {
                Log.Error(StringTable.DuplicatePanelPrefix() + name + StringTable.DuplicatePanelSuffix());
            }

            // The new panel is built for the current layout and this workspace.
            Panel newPanel = new Panel(Context, name, this, currentLayout, info);

            // Rearranging before the add resets states of the existing panels without the new one.
            Rearrange();

            // All existing panels lose focus so the new panel can take it.
            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                panel.Deactivate();
            }

            // Appended at the end, which makes it the top panel of the layout.
            Layers[(byte)currentLayout].Add(newPanel);

            newPanel.Deactivate();

            // Rearrange now sees the new panel, for example to set hasModal if it is a visible
            // modal panel.
            Rearrange();

            // Activated last so the Rearrange calls above cannot deactivate it.
            newPanel.Activate();

            return newPanel;
        }
        
        /// <summary>
        /// Remove a panel from the current layout
        /// </summary>
        public bool RemovePanel(Panel panel)
        {
            // A null panel is rejected with an error and false.
            if(panel == null || Layers[(byte)currentLayout] == null)
            {
                Log.Error(StringTable.PanelIsNull());
                return false;
            }
            
            try
            {
                // A panel that is not in the list is not treated as an error: Remove leaves the
                // list unchanged and the method still rearranges and returns true.
                Layers[(byte)currentLayout].Remove(panel);
            }

            catch(Exception exception)
            {
                Log.LogException(exception, null);
                return false;
            }

            Rearrange();

            return true;
        }

        /// <summary>
        /// Close and remove every panel above the given one
        /// </summary>
        internal bool RemoveAbove(Panel panel)
        {
            if(panel == null || Layers[(byte)currentLayout] == null) {
                Log.Error(StringTable.PanelIsNull());
                return false;
            }

            // Find
            int index = -1;
            // The loop does not stop at a match, so if the panel appears more than once the last
            // index wins.
            for(int i = 0; i < Layers[(byte)currentLayout].Count; i++) {
                if(panel == Layers[(byte)currentLayout][i]) {
                    index = i;
                }
            }

            if(index < 0) {
                Log.Error(StringTable.PanelNotInLayer());
                return false;
            }

            // Number of panels above the found one; with 5 panels and index 1, 3 panels are
            // removed.
            int count = Layers[(byte)currentLayout].Count() - 1 - index;

            if(count == 0) {
                return true;
            }

            if(count < 0) {
                Log.Failure(null);
                return false;
            }

            // Panels are taken from the end, each made non-interactive before it leaves the list,
            // so the given panel becomes the top one.
            for(; count > 0; count--) {
                int inn = Layers[(byte)currentLayout].Count() - 1;
                Layers[(byte)currentLayout][inn].SetNotInteractive();
                Layers[(byte)currentLayout].RemoveAt(inn);
            }

            // Focus and modal state are recomputed once, after all removals.
            Rearrange();

            return true;
        }

        /// <summary>
        /// Remove all panels
        /// </summary>
        internal void ClearPanels()
        {
            // Each panel is made non-interactive before the list is emptied; other layouts keep
            // their panels.
            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                panel.SetNotInteractive();
            }
            
            Layers[(byte)currentLayout].Clear();
            
            Rearrange();
        }

        /// <summary>
        /// Refresh panel states and the modal panel
        /// </summary>
        internal void Rearrange()
        {
            // Any change to the panel set restarts keyboard focus cycling from the first panel.
            focusTimer = 0;
            focusCycled = null;

            // The focused panel is captured before states change, so the no-modal branch can tell
            // whether a modal panel had focus.
            Panel panelTop = GetFocusedPanel();
            hasModal = false;

            // Every panel is reset to unhighlighted and enabled while the loop looks for a visible
            // modal panel.
            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                panel.SetHighlighted(false);
                panel.SetEnabled(true, true, false);

                if(panel.GetKind() == Panel.PageKind.Modal && panel.IsVisible())
                    hasModal = true;
                    
                panel.SortButtons();
            }

            if(hasModal)
            {
                // Becomes true when a focused visible non-modal panel is deactivated or nothing
                // has focus; then exactly one modal panel is activated. With panels [normal
                // active, modal, modal], the normal one is deactivated and only the first inactive
                // visible modal is activated.
                bool stop = false;

                // Deactivate the non-modal panels
                foreach(Panel panel in Layers[(byte)currentLayout])
                {
                    if(panel.GetKind() != Panel.PageKind.Modal && panel.IsActive() && panel.IsVisible())
                    {
                        panel.Deactivate();
                        stop = true;
                    }
                }

                if(GetFocusedPanel() == null)
                    stop = true;

                // Activate the first modal panel
                foreach(Panel panel in Layers[(byte)currentLayout])
                {
                    if(stop && panel.GetKind() == Panel.PageKind.Modal && !panel.IsActive() && panel.IsVisible())
                    {
                        panel.Activate();
                        stop = false;
                    }
                }
            }

            else if(GetFocusedPanel() == null || (panelTop != null && panelTop.GetKind() == Panel.PageKind.Modal && Context != null))
            {
                // Without a modal panel, focus is chosen again when nothing has focus or the
                // previously focused panel was modal.
                UpdateLayout();
            }
        }

        /// <summary>
        /// Resets the buttons of each panel in the current layout.
        /// </summary>
        internal void RefreshPanels()
        {
            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                panel.ResetButtons();
            }
        }

        internal void UpdateLayout()
        {
            if(Context == null)
                return;

            // AutoFocus is forced on so ProcessFocus picks a candidate, then the caller's setting
            // is restored.
            bool autoFocus = Context.Input.AutoFocus;
            Context.Input.AutoFocus = true;
            ProcessFocus();
            Context.Input.AutoFocus = autoFocus;

            // Fallback for AutoFocus off: an active workspace with exactly one panel and nothing
            // focused activates that panel.
            if(GetFocusedPanel() == null && activated && !Context.Input.AutoFocus && PanelCount() == 1 && GetFirstPanel() != null)
            {
                GetFirstPanel().Activate();
            }
        }

        public void ReloadLayout()
        {
            // Takes the layout the context reports and applies it through SetLayout.
            SetLayout(Context.GetLayout());
        }

        public void SetLayout(Core.DeviceProfile.Layout layout)
        {
            // Panels of the old layout are deactivated before switching; afterwards only the
            // workspace flag is restored, so panels of the new layout keep whatever state they
            // had.
            bool wasActive = activated;
            if(activated)
                Deactivate();

            currentLayout = layout;
            currentLayoutSet = true;

            if(wasActive)
                ActivateAll();
        }

        /// <summary>
        /// The layout whose panels are in use
        /// </summary>
        public Core.DeviceProfile.Layout GetLayout()
        {
            // An explicitly set layout wins, then the context's layout, then Desktop.
            if(currentLayoutSet)
                return currentLayout;
            if(Context != null)
                return Context.GetLayout();
            return Core.DeviceProfile.Layout.Desktop;
        }

        internal bool UpdateHover()
        {
            // True when any active panel's Update returned true; Update is evaluated before the
            // step check, so every active panel is updated.
            bool step = false;
            
            if(Context.UsesKeyboard())
            {
                // Keyboard cycling starts at the bottom panel.
                if(focusCycled == null)
                {
                    focusCycled = GetFirstPanel();
                }

                // The timer advances by the frame's elapsed time only while the keyboard is in
                // use.
                focusTimer += 1 * Context.Game.Elapsed;
            }

            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                if(panel.IsActive())
                {
                    if(panel.Update() && !step)
                        step = true;
                }
                else
                    panel.EmptyButtons();

                if(Context.UsesKeyboard() && panel == focusCycled && focusTimer >= 0)
                {
                    // The cycled panel is stepped past when it is hidden or HasMoreScrolled
                    // reports true. The next one comes from FindNext, and when that returns null
                    // the cycle wraps to the first panel with the timer at -2, so with an elapsed
                    // value of 1 per frame the wrap pauses for two frames.
                    if(!panel.IsVisible() || panel.HasMoreScrolled())
                    {
                        focusTimer = 0;

                        focusCycled = panel.FindNext();

                        if(focusCycled == null)
                        {
                            focusCycled = GetFirstPanel();
                            focusTimer = -2;
                        }
                    }
                }
            }

            return step;
        }

        internal void UpdatePanels()
        {
            // Empties the buttons of every panel in the current layout, active or not.
            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                panel.EmptyButtons();
            }
        }

        /// <summary>
        /// Draw the opening and the panels, modal ones last
        /// </summary>
        internal void DrawPanels()
        {
            // An empty layout draws nothing, not even the opening animation, and leaves the
            // viewport untouched.
            if(Layers[(byte)currentLayout].Count == 0)
                return;

            Microsoft.Xna.Framework.Graphics.Viewport? previousViewport = null;
            if(ViewportOverridden)
            {
                // A non-default viewport is remembered so it can be restored after drawing.
                if(!Context.Renderer.IsDefaultViewport())
                    previousViewport = Context.Renderer.GetViewport();
                Context.Renderer.SetViewport(ref CameraViewport);
            }

            // The opening is prepared before any panel so panels are drawn over it.
            if(cutscene != null && cutscene.IsReady())
                cutscene.Prepare();

            // Inactive non-modal panels are drawn first so the active ones cover them.
            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                if(panel.GetKind() != Panel.PageKind.Modal && !panel.IsActive() && panel.IsVisible())
                    panel.Draw();
            }

            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                if(panel.GetKind() != Panel.PageKind.Modal && panel.IsActive() && panel.IsVisible())
                    panel.Draw();
            }

            // Modal panels are drawn only when Rearrange found a visible modal panel, always after
            // every non-modal panel.
            if(hasModal)
            {
                if(dimming) {
                    Context.Dimmer.Fade(0.5f);
                }

                foreach(Panel panel in Layers[(byte)currentLayout])
                {
                    if(panel.GetKind() == Panel.PageKind.Modal && !panel.IsActive() && panel.IsVisible())
                        panel.Draw();
                }

                // The active modal panel is drawn last, without a visibility check, so it is on
                // top.
                foreach(Panel panel in Layers[(byte)currentLayout])
                {
                    if(panel.GetKind() == Panel.PageKind.Modal && panel.IsActive())
                        panel.Draw();
                }
            }

            // The saved viewport is restored if there was one; otherwise the renderer is reset to
            // its default.
            if(ViewportOverridden && Context != null && Context.IsLoaded())
            {
                if(previousViewport.HasValue)
                {
                    Microsoft.Xna.Framework.Graphics.Viewport viewport = previousViewport.Value;
                    Context.Renderer.SetViewport(ref viewport);
                    return;
                }
                Context.Renderer.ResetViewport();
            }
        }

        /// <summary>
        /// Draw the panels (the name the HUD calls it under)
        /// </summary>
        internal void k() { DrawPanels(); }

        /// <summary>
        /// Drop the hover and press marks of the panels (a widget starts editing)
        /// </summary>
        internal void C() { UpdatePanels(); }

        /// <summary>
        /// Returns the first panel of the given layout through GetFirstPanelIn.
        /// </summary>
        internal Panel a(Core.DeviceProfile.Layout layout) { return GetFirstPanelIn(layout); }

        /// <summary>
        /// Exposes the context set in the constructor.
        /// </summary>
        public GuiManager vH { get { return Context; } }

        /// <summary>
        /// Every Handle method and ProcessFocus return false until EnableInput is called.
        /// </summary>
        internal void DisableInput()
        {
            inputEnabled = false;
        }

        internal void EnableInput()
        {
            inputEnabled = true;
        }

        /// <summary>
        /// Choose the focused panel
        /// </summary>
        internal bool ProcessFocus()
        {
            // With input disabled no focus change happens and false is returned.
            if(!inputEnabled)
                return false;

            bool result = false;
            Panel focused = GetFocusedPanel();
            Panel previous = focused;

            // A busy focused panel keeps focus and the call reports success without any change.
            if(focused != null && focused.IsBusy())
                return true;

            if(Context.Input.AutoFocus)
            {
                if(focused == null || !focused.IsLocked())
                {
                    if(focused == null || !focused.SkipInput)
                    {
                        Panel candidate = null;
                        // The loop keeps the last match, so the topmost visible focusable panel
                        // wins; while a modal panel exists only modal panels qualify.
                        foreach(Panel panel in Layers[(byte)currentLayout])
                        {
                            if(panel.IsVisible() && (!hasModal || panel.GetKind() == Panel.PageKind.Modal) && panel.CanFocus())
                                candidate = panel;
                        }

                        // For any layout other than index 0, a second pass drops the CanFocus
                        // requirement and takes the topmost visible allowed panel.
                        if(candidate == null && currentLayout != 0)
                        {
                            foreach(Panel panel in Layers[(byte)currentLayout])
                            {
                                if(panel.IsVisible() && (!hasModal || panel.GetKind() == Panel.PageKind.Modal))
                                    candidate = panel;
                            }
                        }

                        // The candidate becomes the only active panel; if no candidate was found
                        // every panel is deactivated.
                        foreach(Panel panel in Layers[(byte)currentLayout])
                        {
                            if(panel == candidate)
                            {
                                if(!panel.IsActive())
                                    panel.Activate();
                            }
                            else if(panel.IsActive())
                                panel.Deactivate();
                        }
                    }
                }
            }

            focused = GetFocusedPanel();
            // When focus moved away from a panel, its widgets lose pending changes and any edit in
            // progress is cancelled.
            if(previous != null && focused != previous)
            {
                foreach(WidgetGroup group in previous.Groups)
                {
                    foreach(Widget widget in group.Widgets)
                    {
                        if(widget.HasPendingChange)
                            widget.HasPendingChange = false;
                        if(widget.IsEditingActive())
                            widget.CancelEdit();
                    }
                }
            }

            // While a modal panel exists, a non-modal focused panel loses focus and the first
            // modal panel in the list is activated, whether visible or not.
            if(hasModal)
            {
                if(focused != null && focused.GetKind() != Panel.PageKind.Modal)
                {
                    focused.Deactivate();
                    focused = null;
                }

                if(focused == null)
                {
                    foreach(Panel panel in Layers[(byte)currentLayout])
                    {
                        if(focused == null && panel.GetKind() == Panel.PageKind.Modal)
                        {
                            panel.Activate();
                            focused = panel;
                        }
                    }
                }
            }

            // The final result comes from the focused panel's HandleFocus, or false when nothing
            // has focus.
            if(focused == null)
                result = false;
            else
                result = focused.HandleFocus();

            return result;
        }

        /// <summary>
        /// isDownPressed carries a direction whose sign is passed on to the panel; zero means no
        /// direction.
        /// </summary>
        internal bool HandleNavigation(sbyte isDownPressed, bool isReturnPressed, byte isNumberPressed, bool alsoCursor)
        {
            if(!inputEnabled)
                return false;

            if(Layers[(byte)currentLayout].Count == 0)
                return false;

            if(HasBounds)
            {
                // A pointer outside the bounds closes the workspace when a close callback exists;
                // otherwise the navigation is not handled.
                if(!Context.ContainsPointer(ref Bounds, null))
                {
                    if(closeCallback != null) {
                        closeCallback();
                        return true;
                    }
                    return false;
                }
            }

            Panel panelTop = GetFocusedPanel();
            if(panelTop != null) 
            {
                // A focusable focused panel that is allowed under the modal rule handles the
                // navigation itself, with 0 as the last argument.
                if(panelTop.CanFocus() && (!hasModal || panelTop.GetKind() == Panel.PageKind.Modal))
                {
                    return panelTop.Navigate(isDownPressed, isReturnPressed, isNumberPressed, alsoCursor, 0);
                }

                // SkipInput swallows one navigation and is then cleared.
                if(panelTop.SkipInput)
                {
                    panelTop.SkipInput = false;
                    return true;
                }

                // A focused panel that cannot navigate drops its pending changes and edits.
                foreach(WidgetGroup group in panelTop.Groups)
                {
                    foreach(Widget widget in group.Widgets)
                    {
                        if(widget.HasPendingChange)
                            widget.HasPendingChange = false;
                        if(widget.IsEditingActive())
                            widget.CancelEdit();
                    }
                }
            }

            // Any direction, or no return press, goes to the close callback: with callback set it
            // is consumed, but the callback runs only when there is no direction, so isDownPressed
            // 1 returns true without calling it.
            if(isDownPressed != 0 || !isReturnPressed)
            {
                if(closeCallback != null)
                {
                    if(isDownPressed == 0)
                        closeCallback();
                    return true;
                }
                return false;
            }

            // Return was pressed with no usable focus: a non-modal focused panel is dropped and
            // the lowest focusable allowed panel is activated.
            if(panelTop != null && panelTop.GetKind() != Panel.PageKind.Modal)
                panelTop.Deactivate();

            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                if(Context != null && Context.IsLoaded() && panel.CanFocus() && (!hasModal || panel.GetKind() == Panel.PageKind.Modal))
                {
                    if(panel != panelTop && panelTop != null && panelTop.IsActive())
                        panelTop.Deactivate();

                    panel.Activate();
                    return true;
                }
            }

            // Nothing could take focus; having a close callback still counts as handled, although
            // it is not called here.
            if(closeCallback != null)
                return true;

            return false;
        }

        internal bool HandleZoom(float amount)
        {
            if(!inputEnabled)
                return false;

            // Only the focused panel can zoom; with none, nothing is zoomed.
            if(GetFocusedPanel() == null)
                return false;

            if(GetFocusedPanel().Zoom(amount))
                return true;

            return false;
        }

        /// <summary>
        /// Send a command to the focused panel
        /// </summary>
        internal bool HandleInput(GameCommand command)
        {
            if(Context == null)
            {
                Log.Report(Log.LogMessageKind.MissingContext);
                return false;
            }

            if(!inputEnabled)
                return false;

            // The filter sees the command before the pinned panel and all panels.
            if(inputFilter != null && inputFilter(command))
                return true;

            // Back follows the pinned panel's own link when that link is allowed, the user is not
            // typing, and the focused panel has no focused selector.
            if(PinnedPanel != null && command == GameCommand.Back && PinnedPanel.ownLink != null && PinnedPanel.ownLink.Allowed() && !Context.IsTyping()) {
                if(GetFocusedPanel() == null || GetFocusedPanel().SelectorFocused(false) == null || !GetFocusedPanel().SelectorFocused(false).IsSelector())
                {
                    PinnedPanel.Link(PinnedPanel.ownLink, true);
                    return true;
                }
            }

            // Only the first active panel belonging to this context receives the command and its
            // answer is final. An unhandled Back counts as handled when a close callback exists,
            // but the callback is not called here.
            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                if(panel.Manager == Context && Context != null && Context.IsLoaded() && panel.IsActive())
                {
                    if(panel.HandleInput(command))
                        return true;

                    if(closeCallback != null && command == GameCommand.Back)
                        return true;

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// Same routing as HandleInput without the filter and pinned panel, except that an
        /// unhandled Back invokes the close callback.
        /// </summary>
        internal bool HandleAction(GameCommand command)
        {
            if(!inputEnabled)
                return false;

            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                if(panel.Manager == Context && Context != null && Context.IsLoaded() && panel.IsActive())
                {
                    if(panel.HandleAction(command))
                        return true;

                    if(closeCallback != null && command == GameCommand.Back)
                    {
                        closeCallback();
                        return true;
                    }

                    return false;
                }
            }

            return false;
        }

        /// <summary>
        /// An active panel of this context takes the pointer event; only when none exists are
        /// pointer kinds turned into cursor moves.
        /// </summary>
        internal bool HandleCommand(GuiManager.PointerEvent ev)
        {
            if(!inputEnabled)
                return false;

            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                if(panel.Manager == Context && Context != null && Context.IsLoaded() && panel.IsActive())
                {
                    return panel.HandleCommand(ev);
                }
            }
            
            if(Layers[(byte)currentLayout].Count == 0)
                return false;

            // Spatial move
            switch(ev.Kind)
            {
                // DragStart moves left, Drag right, Hover up and Leave down, and only when ev.Flag
                // is set; these kinds return true either way.
                case GuiManager.PointerAction.DragStart:
                    if(ev.Flag) MoveCursor(-1, 0);
                    return true;

                case GuiManager.PointerAction.Drag:
                    if(ev.Flag) MoveCursor(1, 0);
                    return true;

                case GuiManager.PointerAction.Hover:
                    if(ev.Flag) MoveCursor(0, -1);
                    return true;

                case GuiManager.PointerAction.Leave:
                    if(ev.Flag) MoveCursor(0, 1);
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Move the cursor to the closest panel in the given direction
        /// </summary>
        private bool MoveCursor(sbyte x, sbyte y)
        {
            // A zero direction is traced and moves nothing.
            if(x == 0 && y == 0)
            {
                Log.Trace(null);
                return false;
            }

            // The reference point is the cursor shifted one unit in the requested direction.
            float newX = Context.CursorPosition.X;
            float newY = Context.CursorPosition.Y;

            if(x < 0)
            {
                newX -= 1;
            }
            else if(x > 0)
            {
                newX += 1;
            }

            if(y < 0)
            {
                newY -= 1;
            }
            else if(y > 0)
            {
                newY += 1;
            }
            

            #region Candidates

            // Panels lying in the given direction
            List<Panel> candidates = new List<Panel>();
            // A panel is dropped when it lies wholly on the other side of the reference point, for
            // example a left move drops panels whose left edge is right of it.
            foreach(Panel panel in Layers[(byte)currentLayout])
            {
                Engine.Dimension size = panel.Size();
                bool ok = true;

                if(x < 0 && size.Left > newX) {
                    ok = false;
                } else

                if(x > 0 && size.Right < newX) {
                    ok = false;
                } else

                if(y < 0 && size.Top > newY) {
                    ok = false;
                } else

                if(y > 0 && size.Bottom < newY) {
                    ok = false;
                }

                if(ok) {
                    candidates.Add(panel);
                }
            }

            // If none, take all
            if(candidates.Count == 0)
            {
                // When no panel lies in that direction, every panel of the layout becomes a
                // candidate.
                foreach(Panel panel in Layers[(byte)currentLayout])
                {
                    candidates.Add(panel);
                }
            }

            // Only an empty layout leaves no candidates.
            if(candidates.Count == 0)
            {
                return false;
            }

            #endregion
            
            #region Closest

            // Squared distances are compared, so no square root is needed.
            float? distance = null;
            Panel closest = null;

            foreach(Panel panel in candidates)
            {
                Engine.Dimension size = panel.Size();

                // The moving axis weighs more
                float deltaX = ColourBlender.Abs(size.CenterX - newX);
                // The distance along the moving axis is scaled by 1.2. Moving right, a panel 10
                // units right and level scores 12 squared, 144, while one level horizontally and
                // 11 units below scores 121 and wins.
                if(x != 0)
                    deltaX *= 1.2f;

                float deltaY = ColourBlender.Abs(size.CenterY - newY);
                if(y != 0)
                    deltaY *= 1.2f;

                float dist = (deltaX * deltaX) + (deltaY * deltaY);

                // Only a strictly smaller distance replaces the best one, so ties keep the earlier
                // panel in the list.
                if(distance != null && !(dist < distance))
                {
                    continue;
                }

                distance = dist;
                closest = panel;
            }

            if(closest == null)
            {
                return false;
            }

            #endregion

            // The cursor is centred on the chosen panel; the method then reports success even if
            // centring is skipped.
            CenterCursorOn(closest);

            return true;
        }

        /// <summary>
        /// Move cursor to the panel centre
        /// </summary>
        private void CenterCursorOn(Panel panel)
        {
            // Without a loaded context or a scaler the cursor stays where it is.
            if(Context == null || !Context.IsLoaded() || Context.Scaler == null)
                return;

            DisplayScaler scaler = Context.Scaler;
            // Centre of the panel's Bounds, which may differ from the Size used when choosing the
            // panel.
            Microsoft.Xna.Framework.Vector2 middle = new Microsoft.Xna.Framework.Vector2(panel.Bounds.CenterX, panel.Bounds.CenterY);
            scaler.SetMouseScaled(ref middle);
        }

        /// <summary>
        /// The first active panel, or null
        /// </summary>
        internal Panel GetFocusedPanel()
        {
            // List order decides, so with several active panels the bottom-most one counts as
            // focused.
            return Layers[(byte)currentLayout].Where(x => x.IsActive()).FirstOrDefault();
        }

        /// <summary>
        /// The focused panel, or the only panel, otherwise null
        /// </summary>
        internal Panel GetActivePanel()
        {
            // Falls back to the only panel of the layout even when it is inactive; with two or
            // more inactive panels the result is null.
            Panel panel = GetFocusedPanel();

            if(panel != null)
                return panel;

            if(Layers[(byte)currentLayout].Count == 1)
                return Layers[(byte)currentLayout][0];

            return null;
        }

        /// <summary>
        /// Get the first panel with this name, otherwise null
        /// </summary>
        internal Panel FindPanel(string name, bool throwError = true)
        {
            // An empty or null name returns null, with an error logged unless throwError is false.
            if(string.IsNullOrEmpty(name))
            {
                if(throwError)
                    Log.Error(StringTable.PanelNameEmpty());
                return null;
            }

            // Names are compared with string.Equals, which is ordinal and case-sensitive; the
            // first match from the bottom wins.
            Panel panel = Layers[(byte)currentLayout].Where(x => x.Name.Equals(name)).FirstOrDefault();
            if(panel == null) {
                if(throwError)
                    Log.Error(StringTable.PanelNotFoundPrefix() + name + StringTable.PanelNotFoundInfix() + Title);
                return null;
            }
            
            return panel;
        }

        /// <summary>
        /// Find a widget or null
        /// </summary>
        public Widget FindWidget(string panelName, string widgetName, bool throwError = true)
        {
            // throwError applies to both lookups; a missing panel stops before the widget search.
            Panel panel = FindPanel(panelName, throwError);
            if(panel == null)
                return null;

            return panel.FindWidget(widgetName, throwError);
        }

        /// <summary>
        /// Returns the count of panels in the current layout
        /// </summary>
        public int PanelCount() { return Layers[(byte)currentLayout].Count; }

        /// <summary>
        /// First panel, null if there are no panels
        /// </summary>
        public Panel GetFirstPanel() {
            // An empty current layout yields null rather than an error.
            if(Layers[(byte)currentLayout].Count < 1)
                return null;

            return Layers[(byte)currentLayout][0];
        }

        /// <summary>
        /// First panel of a layout, null if there are no panels
        /// </summary>
        public Panel GetFirstPanelIn(Core.DeviceProfile.Layout layout) {
            // Reads the given layout's list directly, regardless of the current layout.
            if(Layers[(byte)layout].Count < 1)
                return null;

            return Layers[(byte)layout][0];
        }

        /// <summary>
        /// First panel of a layer, null if there are no panels
        /// </summary>
        public Panel GetLayerPanel(int layer) {
            // Valid layers are 0 to 4; anything else logs an error and returns null.
            if(layer < 0 || layer >= 5) {
                Log.Error(StringTable.LayerOutOfRange());
                return null;
            } else if(Layers[layer].Count < 1)
                return null;

            return Layers[layer][0];
        }

        /// <summary>
        /// Panel at id, null if error
        /// </summary>
        public Panel GetPanel(int id)
        {
            // Out-of-range ids log an error naming the id and return null.
            if(id < 0 || id >= Layers[(byte)currentLayout].Count) {
                Log.Error(StringTable.IndexOutOfRangePrefix() + id.ToString() + StringTable.IndexOutOfRangeSuffix());
                return null;
            }

            return Layers[(byte)currentLayout][id];
        }

        /// <summary>
        /// Next or null
        /// </summary>
        public Workspace GetNext()
        {
            // With 3 workspaces, index 2 is last and yields null; index 0 yields the workspace at
            // index 1.
            int index = GetIndex();
            if(index < 0)
                return null;

            if(index >= Host.Workspaces.Count-1)
                return null;

            return Host.Workspaces[index+1];
        }

        /// <summary>
        /// Prev or null
        /// </summary>
        public Workspace GetPrevious()
        {
            int index = GetIndex();
            if(index < 0)
                return null;

            // The first workspace has no previous one.
            if(index == 0)
                return null;

            return Host.Workspaces[index-1];
        }

        /// <summary>
        /// This index
        /// </summary>
        public int GetIndex()
        {
            if(Host == null)
            {
                Log.Error(StringTable.HostMissing());
                return -1;
            }

            // Reference comparison, so the first entry that is this very instance gives the index;
            // not being in the host logs an error and gives -1.
            for(int i = 0; i < Host.Workspaces.Count; i++)
            {
                if(Host.Workspaces[i] == this)
                    return i;
            }

            Log.Error(StringTable.WorkspaceNotInHost());
            return -1;
        }

        #endregion

        /// <summary>
        /// Returning true consumes the command in HandleInput.
        /// </summary>
        public delegate bool InputFilter(GameCommand command);

        /// <summary>
        /// Takes no arguments and returns nothing; see closeCallback for when it runs.
        /// </summary>
        public delegate void CloseCallback();
    }
}
