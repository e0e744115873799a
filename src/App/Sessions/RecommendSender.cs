/*
 * Sends a recommendation request using static state. Configure stores the item kind and a float,
 * SetSender stores the sender, and SendRecommendation joins these with the recipient details into
 * one delimited string, encodes it into a request and checks the reply. A success sets a static
 * flag that WasSent reports; nothing here clears it, so it stays true for the rest of the process.
 * SetSender must run first, because without a stored sender every send fails.
 */
using System;
using App.Toolkit;
using Engine;

namespace App.Sessions
{
    public static class RecommendSender
    {
        #region IG functions
        
        /// <summary>
        /// Setup
        /// </summary>
        public static void Configure(LoadoutManager.ItemKind p0, Single p1)
        {
            RecommendSender.kind = p0;
            RecommendSender.version = p1;
        }
        
        /// <summary>
        /// Set the email the IG comes from
        /// </summary>
        /// <param name="p0">Email</param>
        /// <param name="p1">Email display name (first name)</param>
        /// <param name="p2">Should the email be in HTML format?</param>
        /// <returns>True if ok, else False</returns>
        public static Boolean SetSender(String p0, String p1, Boolean p2)
        {
            // A rejected sender leaves the earlier stored values in place.
            if(global::App.Toolkit.StringUtil.A(p0)){global::Core.Log.e(Resources.StringTable.Lu()); return false;}
            RecommendSender.senderEmail = p0;
            RecommendSender.senderName = p1;
            RecommendSender.useHtml = p2;
            return true;
        }
        
        /// <summary>
        /// Send a recommendation email
        /// </summary>
        /// <param name="p0">Message</param>
        /// <param name="p1">Name</param>
        /// <param name="p2">To: email</param>
        /// <param name="p3">First name</param>
        /// <param name="p4">Display name</param>
        /// <param name="p5">Verify code</param>
        /// <returns>True on success, else False</returns>
        public static Boolean SendRecommendation(String p0, String p1, String p2, String p3, String p4, String p5)
        {
            // Fails before building anything when SetSender never stored an email.
            if(global::App.Toolkit.StringUtil.A(RecommendSender.senderEmail)) {global::Core.Log.h(); return false;}
            if(!global::Core.CursorTools.A(p2, -1)) {global::Core.Log.e(Resources.StringTable.LV()); return false;}
            // A p1 that fails the check is dropped to null and logged, and the send goes on.
            if(global::App.Toolkit.StringUtil.a(p1) && !global::Core.CursorTools.A(p1, -1)){global::Core.Log.d(Resources.StringTable.Lv()); p1 = null;}
            var message = Resources.StringTable.Text29();
            if(p0 != null) message = p0;
            var displayName = Resources.StringTable.Text29();
            if(p4 != null) displayName = p4;
            var server1Success = false;
            
            #region Server 1
            if(!server1Success)
            {
                String msg1;
                // Eight fields follow in fixed order, each ended by the LW separator: sender
                // email, kind, version, device profile code, message, p1, display name, and p2
                // joined to p5 by et(). A null p1 or p5 adds nothing at its place.
                msg1 = RecommendSender.senderEmail + Resources.StringTable.LW();
                msg1 += (RecommendSender.kind.ToString() + Resources.StringTable.LW());
                msg1 += (RecommendSender.version.ToString(Resources.StringTable.Lw()) + Resources.StringTable.LW());
                msg1 += (global::App.Toolkit.DeviceProfile.GetProfileCode(false, false, false, false) + Resources.StringTable.LW());
                msg1 += (message + Resources.StringTable.LW());
                msg1 += (p1 + Resources.StringTable.LW());
                msg1 += (displayName + Resources.StringTable.LW());
                msg1 += (p2 + Resources.StringTable.et() + p5 + Resources.StringTable.LW());
                // An empty encoded result aborts before any request is made.
                var msg2 = global::App.Toolkit.RequestEncoder.A(Resources.StringTable.LX(), global::App.Toolkit.BinaryHelper.A(msg1, true), false);
                if(global::App.Toolkit.StringUtil.A(msg2)) return false;
                msg1 = Resources.StringTable.Lx() + msg2; 
                // The result of TaskRunner.A is used as the reply text. An empty reply, or one
                // that does not match Ly, counts as failure, and the second case logs the reply
                // itself.
                var response = TaskRunner.A(async delegate()
                {
                    return await Downloader.A(msg1, 20);
                }
                    );
                if(global::App.Toolkit.StringUtil.A(response))
                {
                    global::Core.Log.e(Resources.StringTable.LY());
                    return false;
                }
                if(!global::App.Toolkit.StringUtil.A(response, Resources.StringTable.Ly()))
                {
                    global::Core.Log.e(Resources.StringTable.LZ());
                    global::Core.Log.e(Resources.StringTable.Lz() + response);
                    return false;
                }
                server1Success = true;
            }
            #endregion

            #region Return success or failure
            if(!server1Success)
            {
                global::Core.Log.e(Resources.StringTable.lA());
                return false;
            }
            // Set only after a matching reply.
            RecommendSender.sent = true;
            return true;
            #endregion
        }
        
        public static Boolean WasSent()
        {
            return RecommendSender.sent;
        }
        
        public static void Reset()
        {
            
        }
        
        #endregion

        private static LoadoutManager.ItemKind kind;
        private static Single version;
        private static String senderEmail;
        private static String senderName;
        private static Boolean useHtml;
        /// <summary>
        /// Static, so it is shared by every page in the process.
        /// </summary>
        private static Boolean sent;
    }
}
