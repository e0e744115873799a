using System;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using App.Toolkit;
using App.Screens;
using Microsoft.Xna.Framework;
using Engine;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace App.Sessions
{
    /// <summary>
    /// Front-end UI that allows a user to recommend the game via email
    /// </summary>
    public class RecommendWrapper
    {
        #region Allocation management
        
        /// <summary>
        /// Create the UI
        /// </summary>
        /// <param name="p0">UI engine</param>
        public RecommendWrapper(App.Screens2.ScreenContext p0, SessionManager p1, App.Options.RecommendPage.StringSource p2, LoadoutManager.ItemKind p3, Single p4, App.Toolkit.CryptoStore p5, ContactBook p6)
        {
            this.screenContext = p0;
            // The page is created once here and reused by every OpenWithInput call on this
            // wrapper.
            this.recommendPage = new App.Options.RecommendPage(p0, p1, p2, p3, p4, p5, p6);
        }
        
        /// <summary>
        /// Register the UI with the screen context
        /// </summary>
        /// <returns>True if successful, else False</returns>
        public bool Open()
        {
            if(this.screenContext == null || this.recommendPage == null) {global::Core.Log.h(); return false;}
            // If registration fails the page is dropped, so later OpenWithInput calls fail their
            // null check until a new wrapper is created.
            if(!this.screenContext.A(recommendService, this.recommendPage))
            {
                this.recommendPage = null;
                return false;
            }
            return true;
        }
        #endregion
        
        #region Other functions

        /// <summary>
        /// Open the recommend UI
        /// </summary>
        /// <param name="p0">Starting internal data (leave null to start from scratch)</param>
        /// <param name="p1">A callback function that is called when the UI closes</param>
        /// <returns>True if successful, else False</returns>
        public bool OpenWithInput(App.Options.RecommendPage.RecommendInput p0, App.Options.RecommendPage.ResultCallback p1 = null)
        {
            if(this.recommendPage == null || this.screenContext == null) {global::Core.Log.h(); return false;}
            if(!this.screenContext.h()) {global::Core.Log.e(Resources.StringTable.Ls()); return false;}
            // A null callback leaves any earlier callback in place.
            if(p1 != null) this.recommendPage.SetClosedCallback(p1);
            // The input goes to the page's HandleData through the registered service key.
            this.screenContext.A(recommendService, p0);
            return true;
        }
        #endregion
 
        /// <summary>
        /// A single static key is shared by all wrappers.
        /// </summary>
        public static readonly global::App.Toolkit.InputEvent recommendService = new InputEvent(Resources.StringTable.LU());
        private App.Options.RecommendPage recommendPage;
        private App.Screens2.ScreenContext screenContext;
    }
}
