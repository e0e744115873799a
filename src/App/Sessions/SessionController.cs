/*
 * Runs a file-browser dialog session on a GuiManager. Open builds a workspace through a
 * ConnectionBinding, creates a FileBrowser configured with the caller's path, name, mode and
 * filters, and then disables GUI input while the dialog is up. The browser reports user actions
 * through a static callback. That callback recovers this controller from the browser's user data
 * and forwards Cancel, Refresh and Activate to the caller's StatusHandler. Close undoes Open: it
 * removes the workspace, deactivates the GUI only if Open activated it, restores the saved input
 * flag and resets the browser. A repeated Close finds nothing left to undo.
 */
namespace App.Sessions {
    using Core;
    using App.Toolkit;
    using App.Screens2;
    using Resources;
    using DeviceProfile = Core.DeviceProfile;
    
    
    public class SessionController {
        
        private DeviceProfile profile;
        
        private GuiManager gui;
        
        private bool isOpen;
        
        private FileBrowser browser;
        
        /// <summary>
        /// True only when Open found the GUI inactive and activated it itself; Detach deactivates
        /// the GUI only in that case, so a GUI the caller already had running stays active.
        /// </summary>
        private bool activatedGui;
        
        private Workspace workspace;
        
        private StatusHandler statusHandler;
        
        /// <summary>
        /// -1 means no input state is held; 0 or 1 records whether GUI input was enabled before
        /// Open turned it off, so Close restores exactly that value and then sets it back to -1.
        /// </summary>
        private sbyte savedInputState;
        
        private ConnectionBinding binding;
        
        /// <summary>
        /// Returns null and logs an error when no browser exists, as before Open or after Close.
        /// </summary>
        public string GetFullPath() {
            if (browser == null) {
                Log.Error(StringTable.BrowserMissing());
                return null;
            }
            return browser.GetFullPath();
        }
        
        public string GetCurrentPath() {
            if (browser == null) {
                Log.Error(StringTable.BrowserMissing());
                return null;
            }
            return browser.GetCurrentPath();
        }
        
        public SessionController(DeviceProfile deviceProfile) {
            profile = deviceProfile;
            gui = null;
            binding = null;
            // Passing true also clears the browser, so path queries return null until Open
            // succeeds.
            ResetState(true);
        }
        
        /// <summary>
        /// Close passes false because it has already reset and dropped the browser through
        /// DestroyBrowser.
        /// </summary>
        private void ResetState(bool clearBrowser) {
            isOpen = false;
            activatedGui = false;
            workspace = null;
            statusHandler = null;
            savedInputState = -1;
            if (clearBrowser) {
                browser = null;
            }
        }
        
        public bool Open(GuiManager guiManager, string initialPath, string fileName, bool saveMode, bool folderMode, StatusHandler handler, string[] filters) {
            if (guiManager == null) {
                Log.Error(StringTable.GuiManagerMissing());
                return false;
            }
            gui = guiManager;
            // Tears down any session still open from an earlier call before building the new one.
            Close();
            if (!gui.IsActive()) {
                gui.Activate(true);
                activatedGui = true;
            }
            else {
                activatedGui = false;
            }
            isOpen = true;
            binding = new ConnectionBinding(gui, null);
            workspace = binding.BuildLayout(gui, gui.GetDesktop());
            if (workspace == null) {
                Log.Error(StringTable.WorkspaceFailed());
                Close();
                return false;
            }
            workspace.Title = StringTable.BrowserTitle();
            if (!CreateBrowser()) {
                return false;
            }
            if (!browser.SetWidgets(binding.confirmButton, binding.headerLabel, binding.leftPanel, binding.rightPanel, binding.cancelButton, binding.backButton, binding.sideButton, null)) {
                Close();
                return false;
            }
            statusHandler = handler;
            browser.SetPath(initialPath);
            browser.SetTitle(fileName);
            browser.SetMultiSelect(!saveMode);
            browser.SetSelectDirectories(folderMode);
            // The browser hands this object back as userData to OnBrowserAction, which is how the
            // static callback reaches this controller.
            browser.SetUserData(this);
            browser.SetActionHandler(new FileBrowser.ActionHandler(OnBrowserAction));
            browser.SetExtensions(filters);
            if (!browser.Open()) {
                Close();
                return false;
            }
            // Saved only after every setup step has succeeded, so the failure paths above call
            // Close with -1 and leave the input flag alone; e.g. enabled input is saved as 1, and
            // Close later re-enables it.
            savedInputState = (sbyte)(gui.IsInputEnabled() ? 1 : 0);
            gui.SetInputEnabled(false);
            var firstPanel = workspace.GetFirstPanel();
            if (firstPanel != null) {
                firstPanel.Focus();
            }
            return true;
        }
        
        public bool IsOpen() {
            return isOpen;
        }
        
        /// <summary>
        /// False when closed or without a browser; otherwise the browser's UpdateEditState decides.
        /// </summary>
        public bool IsEditing() {
            if (!isOpen || browser == null) {
                return false;
            }
            return browser.UpdateEditState();
        }
        
        public void Close() {
            Detach();
            if (gui != null && savedInputState >= 0) {
                gui.SetInputEnabled(savedInputState == 1);
            }
            savedInputState = -1;
            DestroyBrowser();
            ResetState(false);
        }
        
        /// <summary>
        /// Removes the dialog UI but leaves the browser and input state alone; when the GUI is no
        /// longer active the GUI calls are skipped, yet the flags are still cleared.
        /// </summary>
        private void Detach() {
            if (isOpen) {
                if (gui != null && gui.IsActive()) {
                    if (workspace != null) {
                        gui.GetDesktop().RemoveWorkspace(StringTable.BrowserTitle());
                        workspace = null;
                    }
                    if (activatedGui) {
                        gui.Deactivate();
                    }
                    gui.Refresh();
                }
                workspace = null;
                activatedGui = false;
                isOpen = false;
            }
            binding = null;
        }
        
        private static void OnBrowserAction(FileBrowser.ActionKind action, object userData) {
            if (userData == null) {
                Log.Error(StringTable.SessionMissing());
                return;
            }
            ((SessionController)userData).HandleAction(action);
        }
        
        private void HandleAction(FileBrowser.ActionKind action) {
            // Detach removes the dialog before the handler runs and Close comes after it, so the
            // handler still receives the browser before it is reset and dropped. Actions other
            // than the three handled here are ignored.
            if (action == FileBrowser.ActionKind.Cancel) {
                Detach();
                statusHandler?.Invoke(browser, FileBrowser.ActionKind.Cancel);
                Close();
                return;
            }
            // Refresh keeps the session open and only notifies the handler.
            if (action == FileBrowser.ActionKind.Refresh) {
                statusHandler?.Invoke(browser, FileBrowser.ActionKind.Refresh);
                return;
            }
            if (action == FileBrowser.ActionKind.Activate) {
                Detach();
                statusHandler?.Invoke(browser, FileBrowser.ActionKind.Activate);
                Close();
                return;
            }
        }
        
        /// <summary>
        /// Any existing browser is reset and dropped before a new one is built from the device
        /// profile.
        /// </summary>
        private bool CreateBrowser() {
            DestroyBrowser();
            browser = new FileBrowser(profile);
            return true;
        }
        
        private void DestroyBrowser() {
            if (browser != null) {
                browser.Reset();
                browser = null;
            }
        }
        
        /// <summary>
        /// Open uses it to build the workspace and to supply the widgets handed to the browser; its
        /// overrides here have empty bodies, and the bool one returns false.
        /// </summary>
        private class ConnectionBinding : MenuScreen {
            
            public ConnectionBinding(GuiManager guiManager, ScreenContext context) : 
                    base(guiManager, context) {
            }
            
            ~ConnectionBinding() {
            }
            
            public override void A(Message message) {
            }
            
            public override void A(object data) {
            }
            
            public override void a() {
            }
            
            public override bool A(Widget textBox, Widget.PendingRequest request) {
                return false;
            }
        }
        
        /// <summary>
        /// Invoked with the controller's browser and the action kind for Cancel, Refresh and
        /// Activate.
        /// </summary>
        public delegate void StatusHandler(FileBrowser browser, FileBrowser.ActionKind action);
    }
}
