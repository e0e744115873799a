/*
 * Builds and owns a set of channels for one screen context: four channels that share the GUI, the
 * context and a back-reference to this host, plus a page channel and a loading screen. After
 * construction, RegisterChannels adds them to the context under static keys, and IsKeyActive
 * reports whether the context's current key is one of those keys. GetCurrentKey picks the input or
 * output key by device family, and the key checks and state setting use it. HandleRequest checks
 * its arguments and then forwards requests to the handler supplied at construction.
 */
namespace App.Sessions {
    using Microsoft.Xna.Framework;

    using App.Options;
    using App.Screens2;
    using App.Toolkit;
    using Core;

    public class ChannelHost {
        /// <summary>
        /// These keys are static, so every host registers its channels under the same key objects,
        /// and IsKeyActive compares against them with ==.
        /// </summary>
        public static readonly InputEvent InputKey = new InputEvent(Resources.StringTable.InputKeyName());
        public static readonly InputEvent OutputKey = new InputEvent(Resources.StringTable.OutputKeyName());
        public static readonly InputEvent ErrorKey = new InputEvent(Resources.StringTable.ErrorKeyName());
        public static readonly InputEvent ControlKey = new InputEvent(Resources.StringTable.ControlKeyName());
        /// <summary>
        /// Signature of the handler that HandleRequest forwards to; its return value is passed back
        /// unchanged.
        /// </summary>
        public delegate bool RequestHandler(UserProfile user, bool bool1, bool bool2);
        public delegate void StatusCallback(string message, bool bool1);
        
        private Core.DeviceProfile deviceProfile; 
        private ScreenController controller;
        private ScreenContext context;
        public InputChannel Inbound;
        public OutputChannel Outbound;
        public ErrorChannel Errors;
        public ControlChannel Control;
        public PageChannel Pages;
        public LoadingScreen navigator;
        private RequestHandler requestHandler;
        internal StatusCallback onStatus;

        //////////////////////////////////////////

        public ScreenController RequireSessionState() {
            // Each Require accessor asserts that its field is set before returning it, since the
            // channel fields are public and can be reassigned after construction.
            Log.Assert(this.controller != null, Resources.StringTable.Text29());
            return this.controller;
        }

        public InputChannel RequireInbound() {
            Log.Assert(this.Inbound != null, Resources.StringTable.Text29());
            return this.Inbound;
        }

        public OutputChannel RequireOutbound() {
            Log.Assert(this.Outbound != null, Resources.StringTable.Text29());
            return this.Outbound;
        }

        public ErrorChannel RequireErrors() {
            Log.Assert(this.Errors != null, Resources.StringTable.Text29());
            return this.Errors;
        }

        public ControlChannel RequireControl() {
            Log.Assert(this.Control != null, Resources.StringTable.Text29());
            return this.Control;
        }

        public PageChannel RequirePages() {
            Log.Assert(this.Pages != null, Resources.StringTable.Text29());
            return this.Pages;
        }

        //////////////////////////////////////////

        public ChannelHost(Core.DeviceProfile profile, ScreenController screenController, ScreenContext screenContext, GuiManager gui, RequestHandler handler, StatusCallback status, string pageName, bool pageFlag ) {
            this.deviceProfile = profile;
            this.controller = screenController;
            // The context is asserted here because every channel below is built with it, and
            // RegisterChannels and the key methods use it later.
            Log.Assert(screenContext != null, Resources.StringTable.ContextNullText());
            this.context = screenContext;
            this.requestHandler = handler;
            this.onStatus = status;
            // The first four channels receive this host as a back-reference, so they are built
            // only once the handler and status callback fields above are set.
            this.Inbound = new InputChannel(gui, screenContext, this);
            this.Outbound = new OutputChannel(gui, screenContext, this);
            this.Errors = new ErrorChannel(gui, screenContext, this);
            this.Control = new ControlChannel(gui, screenContext, this);
            // The page channel takes the controller's Background instead of the host, so a null
            // screenController throws here.
            this.Pages = new PageChannel(gui, screenContext, this.controller.Background, pageName, pageFlag);
            this.navigator = new LoadingScreen(this.deviceProfile, this.controller);
        }

        //////////////////////////////////////////

        ~ChannelHost() {
        }

        //////////////////////////////////////////
        //////////////////////////////////////////

        public bool RegisterChannels(bool includePages) {
            // Result starts true and any failed Register clears it, but every registration is
            // still attempted. For example, if only the output key fails, the input, error and
            // control channels are still registered and the method returns false.
            bool result = true;

            if (!this.context.Register(ChannelHost.InputKey, this.Inbound)) {
                result = false;
            }

            if (!this.context.Register(ChannelHost.OutputKey, this.Outbound)) {
                result = false;
            }

            if (!this.context.Register(ChannelHost.ErrorKey, this.Errors)) {
                result = false;
            }

            if (!this.context.Register(ChannelHost.ControlKey, this.Control)) {
                result = false;
            }

            // Pages go under CountryFlagSet's key rather than a ChannelHost key, and when
            // includePages is false the && skips the Register call entirely.
            if (includePages && !this.context.Register(CountryFlagSet.CountryKey, this.Pages)) {
                result = false;
            }

            return result;
        }

        public bool CanStart() {
            return true;
        }

        //////////////////////////////////////////
        //////////////////////////////////////////

        public void Shutdown() {
        }

        public InputEvent GetCurrentKey() {
            // The choice depends only on the device family: phone-family devices use InputKey and
            // all others use OutputKey.
            if (App.Toolkit.DeviceProfile.IsPhoneFamily()) {
                return ChannelHost.InputKey;
            }

            return ChannelHost.OutputKey;
        }

        public bool IsKeyRegistered() {
            return this.context.HasKey(this.GetCurrentKey());
        }

        public void SetKeyState() {
            // Sets the state of the device-dependent key to -1. Reset calls this and nothing else.
            this.context.SetState(this.GetCurrentKey(), -1);
        }

        public void Reset() { SetKeyState(); }

        //////////////////////////////////////////
        //////////////////////////////////////////

        public bool IsKeyActive() {
            // Both guards come before any CurrentKey call, so a missing context or an absent
            // current key returns false.
            if ((this.context == null) || !this.context.HasCurrent()) {
                return false;
            }

            // Checks the current key against the four host keys and the page key; CurrentKey is
            // called again for each comparison until one matches.
            if (this.context.CurrentKey() == ChannelHost.InputKey) {
                return true;
            }
            if (this.context.CurrentKey() == ChannelHost.OutputKey) {
                return true;
            }
            if (this.context.CurrentKey() == ChannelHost.ErrorKey) {
                return true;
            }
            if (this.context.CurrentKey() == ChannelHost.ControlKey) {
                return true;
            }
            if (this.context.CurrentKey() == CountryFlagSet.CountryKey) {
                return true;
            }

            return false;
        }

        //////////////////////////////////////////

        internal bool HandleRequest(UserProfile user, bool bool1, bool bool2) {
            // A null user or a missing handler is logged and returns false, so a false result may
            // mean the handler was never called.
            if (user == null) {
                Log.Error(Resources.StringTable.NullUserText());
                return false;
            }

            if (this.requestHandler == null) {
                Log.Error(Resources.StringTable.NoHandlerText());
                return false;
            }

            return this.requestHandler(user, bool1, bool2);
        }
    }
}
