/*
 * Shows a table of saved friend contacts and lets the user send each one a recommendation, remove
 * it, or confirm it with a four-digit code. The constructor stores its collaborators and passes
 * the item kind and the float to RecommendSender. A(Object) then picks or creates the contact
 * book, starts it and builds the table, and each data change (contact load, removal, verification)
 * rebuilds the whole table. Per-row widgets are registered with their row, which the handlers use
 * as the contact index, and prompts keep that index in a field until their result arrives. Close
 * drops a self-created contact book and reports RecommendSender.WasSent() to the callback once.
 */
using System;
using App.Toolkit;
using Engine;

namespace App.Options
{
    /// <summary>
    /// UI for asking a user to input a friends email address to recommend the game to
    /// </summary>
    public class RecommendPage: App.Screens2.AdaptiveScreen
    {
        
        /// <summary>
        /// Data used to create this object
        /// </summary>
        public class RecommendInput
        {
            public String recipientNote;
            /// <summary>
            /// Passed to RecommendSender.SetSender as its first argument; when SetSender rejects
            /// it, nothing is stored and any earlier sender stays in place.
            /// </summary>
            public String recipientName;
            /// <summary>
            /// Passed to SetSender as its third argument.
            /// </summary>
            public Boolean sendCopy;
            
            /// <summary>
            /// Adopted only when the page has no contact book yet; a different book arriving while
            /// one is already held is logged and ignored.
            /// </summary>
            public App.Sessions.ContactBook recipient;
            /// <summary>
            /// Selects the four-column layout with verify buttons, and lets UpdateButtons set up
            /// the footer buttons.
            /// </summary>
            public Boolean showDetails;
            /// <summary>
            /// Nullable: PreviewEmail prints it as empty text when unset and compares it with 1.
            /// </summary>
            public Int32? presetIndex;
            /// <summary>
            /// Checked in UpdateButtons for the dismiss button and inserted into the preview text.
            /// </summary>
            public String presetName;
        }

        #region Implementation of AdaptiveScreen
    
        #region Events
        
        /// <summary>
        /// Supplies the message text handed to SendRecommendation, evaluated again on each send.
        /// </summary>
        public delegate String StringSource();
        /// <summary>
        /// Receives RecommendSender.WasSent() when the page closes.
        /// </summary>
        public delegate void ResultCallback(Boolean p0);
    
        #endregion
        
        #region Constructor and Init / Shutdown / Start
        
        /// <param name="p0">UI engine</param>
        public RecommendPage(App.Screens2.ScreenContext p0, App.Sessions.SessionManager p1, StringSource p2, App.Sessions.LoadoutManager.ItemKind p3, Single p4, CryptoStore p5, App.Sessions.ContactBook p6): base(p0)
        {
            this.sessionManager = p1;
            this.messageSource = p2;
            // A book supplied here takes precedence over one in RecommendInput and is never
            // released by Close, because ownsContacts stays false for it.
            this.contacts = p6;
            this.cryptoStore = p5;
            // Stored in RecommendSender's static fields, so the most recently constructed page
            // decides the kind and number sent with every recommendation.
            global::App.Sessions.RecommendSender.Configure(p3, p4);
        }
        
        /// <summary>
        /// Starts or refreshes the page. Handlers call it with null after changing contacts, so
        /// only the book restart and table rebuild run, and the input-driven settings from the last
        /// non-null call are kept.
        /// </summary>
        public override void A(Object p0)
        {
            if(this.sessionManager == null)
            {
                // An absent session manager ends setup here, before any contact or table work;
                // OpenVerifier later relies on it.
                global::Core.Log.h();
                this.xA.A();
                return;
            }
            if(p0 != null)
            {
                try
                {
                    // If p0 is not a RecommendInput, data is null and the next line throws; the
                    // catch below logs it and setup continues with the previous settings.
                    var data = p0 as RecommendInput;
                    global::App.Sessions.RecommendSender.SetSender(data.recipientName, null, data.sendCopy);
                    if(this.contacts == null && data.recipient != null) this.contacts = data.recipient;
                    else if(this.contacts != null && data.recipient != null && data.recipient != this.contacts) global::Core.Log.e(Resources.StringTable.GetString6363());
                    this.showDetails = data.showDetails;
                    this.presetIndex = data.presetIndex;
                    this.presetName = data.presetName;
                }
                catch(Exception ex)
                {
                    global::Core.Log.A(ex, null);
                }
            }
            // Reached when neither the constructor nor the input supplied a book. ownsContacts
            // marks it for release in Close, after which the next start builds a new one.
            if(this.contacts == null)
            {
                this.contacts = new App.Sessions.ContactBook(this.deviceInfo, this.cryptoStore);
                this.ownsContacts = true;
            }
            // The table and buttons are built straight away from whatever the book holds, then
            // rebuilt by OnContactsLoaded once loading reports success.
            this.contacts.Start(true, true, true, this.OnContactsLoaded);
            this.BuildTable();
            this.UpdateButtons();
        }
        
        private void OnContactsLoaded(Boolean p0)
        {
            // A failed load keeps the table built during A(Object); without a backdrop there is
            // nothing to rebuild.
            if(!p0) return;
            if((Object)this.backdrop == null) return;
            this.BuildTable();
            this.UpdateButtons();
        }
        
        private void BuildTable()
        {
            if((Object)this.backdrop == null) return;
            this.backdrop.A(true, false, true, true, 2, false, 0);
            // A non-empty book gets one row per contact; otherwise the else branch shows a single
            // cell of text and clears the send and verify arrays.
            if(this.contacts != null && this.contacts.GetCount() > 0)
            {
                this.backdrop.A(false);
                if(this.showDetails)
                {
                    this.backdrop.A(4);
                    // Each four-entry set sums to 100, as does the three-entry set {8, 70, 22}
                    // below. Which set applies depends on the phone check combined with the
                    // deviceInfo checks, tested in that order.
                    if(global::App.Toolkit.DeviceProfile.IsPhoneExplicit() && this.deviceInfo.al()) this.backdrop.A(new Int32[] {10, 50, 24, 16});
                    else if(global::App.Toolkit.DeviceProfile.IsPhoneExplicit() && this.deviceInfo.aM()) this.backdrop.A(new Int32[] {12, 55, 18, 15});
                    else this.backdrop.A(new Int32[] {5, 68, 15, 12});
                    // Column 1 holds the email text and is the only left-aligned column.
                    this.backdrop.A(new global::App.Sessions.TextBlock.HorizontalAlign[] {
                        global::App.Sessions.TextBlock.HorizontalAlign.Center, 
                        global::App.Sessions.TextBlock.HorizontalAlign.Left, 
                        global::App.Sessions.TextBlock.HorizontalAlign.Center, 
                        global::App.Sessions.TextBlock.HorizontalAlign.Center
                    });
                }
                else
                {
                    this.backdrop.A(3);
                    this.backdrop.A(new Int32[] {8, 70, 22});
                    this.backdrop.A(new global::App.Sessions.TextBlock.HorizontalAlign[] {
                        global::App.Sessions.TextBlock.HorizontalAlign.Center, 
                        global::App.Sessions.TextBlock.HorizontalAlign.Left, 
                        global::App.Sessions.TextBlock.HorizontalAlign.Center
                    });
                }
                this.backdrop.A(global::App.Screens.Backdrop.SizeKey.BYB);
                var cnt = this.contacts.GetCount();
                // The button arrays are reallocated on every rebuild, so their indexes match the
                // current contact order; verifyButtons exists only when details are shown.
                this.sendButtons = new Widget[cnt];
                this.removeButtons = new Widget[cnt];
                if(this.showDetails)
                {
                    this.verifyButtons = new Widget[cnt];
                }
                else this.verifyButtons = null;
                for(var row = 0; row < cnt; row++)
                {
                    var email = this.contacts.GetContact(row).GetLabel(true);
                    // The label is shortened only on phone profiles, to the limit 20 or 28 passed
                    // with it by reference; other devices show it as returned by GetLabel.
                    if(global::App.Toolkit.StringUtil.a(email))
                    {
                        if(global::App.Toolkit.DeviceProfile.IsPhoneExplicit() && this.deviceInfo.al()) global::App.Toolkit.NameText.A(ref email, 20, true);
                        else if(global::App.Toolkit.DeviceProfile.IsPhoneExplicit() && this.deviceInfo.aM()) global::App.Toolkit.NameText.A(ref email, 28, true);
                    }
                    // Column 1 carries the email. Columns 0, 2 and 3 get the same table string and
                    // receive buttons in the loop below.
                    this.backdrop.A(new String[] {
                        Resources.StringTable.Text29(), 
                        email, 
                        Resources.StringTable.Text29(), 
                        Resources.StringTable.Text29() // Placeholder for the verify box
                        
                    });
                    
                    #region Email
                    
                    var nameClean = global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.GetString6364(), Resources.StringTable.aVj(), false)?.A();
                    // Each widget name gets the row number appended, for example a name ending in
                    // 3 for row 3, so names differ between rows.
                    this.sendButtons[row] = new Widget(this.xA, Resources.StringTable.GetString6365() + row.ToString(), null, Widget.CommandCode.One, Resources.StringTable.FF(), nameClean, 0f, 0f, 1f, 1f);
                    // row is registered with the handler; SubmitRecommendation, ConfirmRemove and
                    // ForceVerify read it back as p2 and use it as the contact index.
                    this.sendButtons[row].A(this.SubmitRecommendation, row, 0, false);
                    
                    this.removeButtons[row] = new Widget(this.xA, Resources.StringTable.GetString6366() + row.ToString(), null, Widget.CommandCode.One, Resources.StringTable.FF(), Resources.StringTable.Text2(), 0f, 0f, 1f, 1f);
                    this.removeButtons[row].A(this.ConfirmRemove, row, 0, false);
                    
                    if(this.showDetails)
                    {
                        var lbl2 = global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.GetString6368(), Resources.StringTable.GetString6369(), false);
                        this.verifyButtons[row] = new Widget(this.xA, Resources.StringTable.GetString6367() + row.ToString(), null, Widget.CommandCode.One, Resources.StringTable.FF(), lbl2?.A(), 0f, 0f, 1f, 1f);
                        this.verifyButtons[row].A(this.ForceVerify, row, 0, false);
                    }
                    
                    // Places send, remove and, with details, verify: k = 0 puts the send button in
                    // column 2, k = 1 the remove button in column 0, and k = 2 the verify button
                    // in column 3.
                    var cnt2 = 3;
                    if(!this.showDetails) cnt2 = 2;
                    for(var k = 0; k < cnt2; k++)
                    {
                        var btn = this.sendButtons[row];
                        var col = 2;
                        if(k == 2) // verify button
                        {
                            btn = this.verifyButtons[row];
                            col = 3;
                        }
                        if(k == 1) // remove
                        {
                            btn = this.removeButtons[row];
                            col = 0;
                        }
                        btn.B(0.5f, 0.7f);
                        btn.i(0.7f);
                        var size = new Microsoft.Xna.Framework.Vector2(5, 2);
                        this.backdrop.A(row, col, btn, size);
                        if(k == 2)
                        {
                            // A verified contact gets different text and the DimGreen colour on
                            // its verify button; an unverified one keeps the prompt label.
                            if(this.contacts.GetContact(row).Verified)
                            {
                                btn.A(global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.GetString6370(), Resources.StringTable.GetString6371(), false));
                                btn.Cg();
                                ColourRGBA? col2 = global::App.Sessions.ColourPalette.DimGreen;
                                btn.A(ref col2);
                                btn.Bz();
                            }
                        }
                    }
                    
                    #endregion
                    
                }
            }
            else
            {
                this.backdrop.A(1);
                this.backdrop.A(false);
                this.backdrop.A(global::App.Screens.Backdrop.SizeKey.BYA);
                this.backdrop.A(new String[] {global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.BJO(), Resources.StringTable.BJo(), false)?.A()});
                this.sendButtons = null;
                this.verifyButtons = null;
            }
            ((Widget)this.backdrop).A(this.contacts != null && this.contacts.GetCount() > 0);
            this.backdrop.a();
        }
        
        private void UpdateButtons()
        {
            // The footer buttons are set up only in detail mode with at least one contact;
            // otherwise both get ap() calls instead.
            if(this.showDetails && this.contacts.GetCount() > 0)
            {
                if(this.dismissButton != null) this.dismissButton.B(global::App.Toolkit.StringUtil.a(this.presetName));

                if(this.actionButton != null) this.actionButton.L();
                // The phrase is formatted with the number of verified contacts, so 2 verified out
                // of 5 gives "2". If StringUtil.A flags the result, BJP is formatted with the same
                // count instead.
                string sendtxt = global::App.Toolkit.LanguageManager.FormatPhrase(Resources.StringTable.aVN(), this.contacts.CountVerified().ToString());
                if (global::App.Toolkit.StringUtil.A(sendtxt))
                {
                    sendtxt = string.Format(Resources.StringTable.BJP(), this.contacts.CountVerified());
                }

                if(this.actionButton != null) this.actionButton.B(sendtxt);
            }
            else
            {
                if(this.dismissButton != null) this.dismissButton.ap();
                if(this.actionButton != null) this.actionButton.ap();
            }
        }
        
        #endregion
        
        #region UI events
        
        public override void a()
        {
        }
        
        /// <summary>
        /// Returns true after handling one of three widgets and false for any other, so the caller
        /// learns the press was not consumed here.
        /// </summary>
        public override Boolean A(Widget p0, Widget.PendingRequest p1)
        {
            if(p0.aT())
            {
                this.Close();
            }
            else if(p0 == this.contentBox)
            {
                // contentBox opens the verifier screen; dismissButton shows the preview text.
                this.OpenVerifier();
            }
            else if(p0 == this.dismissButton)
            {
                this.PreviewEmail();
            }
            else return false;
            return true;
        }
        
        #endregion

        #endregion
        
        /// <summary>
        /// Set the callback function
        /// </summary>
        /// <param name="p0">The function</param>
        public void SetClosedCallback(ResultCallback p0)
        {
            this.closedCallback = p0;
        }

        private void OpenVerifier()
        {
            // The page's current contact book is handed to the session manager inside a
            // VerifierState, so the verifier works on the same book.
            var ARGS = new ItemListScreen.VerifierState();
            ARGS.Verifier = this.contacts;
            this.sessionManager.Submit(ARGS, null);
        }



        /// <summary>
        /// Resend an email
        /// </summary>
        /// <param name="p0">UI button</param>
        /// <param name="p1">Press type</param>
        /// <param name="p2">UI index 1</param>
        /// <param name="p3">UI index 2</param>
        public void SubmitRecommendation(GuiManager p0, Widget.PendingRequest p1, Int32 p2, Int32 p3)
        {
            // Checks run before any request, and the first failing one ends the method: no book,
            // too many sends, too soon after the last send, or a contact without a usable email.
            if(this.contacts == null) {global::Core.Log.c(); return;}
            // sendCount counts successful sends on this page, so six succeed and the seventh press
            // is refused; Close does not reset it.
            if(this.sendCount > 5)
            {
                this.xA.B(Resources.StringTable.BJp());
                return;
            }
            if(this.lastSent != null)
            {
                // A press less than 10 seconds after the last success is refused: after a send at
                // t, a press at t+9 s fails and one at t+10 s passes.
                if(DateTime.Now < this.lastSent.Value.AddSeconds(10d))
                {
                    this.xA.B(Resources.StringTable.BJQ());
                    return;
                }
            }
            this.xA.C(null, global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.BJq(), Resources.StringTable.amJ(), false)?.A());
            // A null delegate gives a null message, which RecommendSender replaces with a table
            // string.
            var getServerEmail = this.messageSource?.Invoke();
            var rec = this.contacts.GetContact(p2);
            if(rec == null) return;
            string from = null;
            if(!global::App.Toolkit.StringUtil.a(rec.Email))
            {
                this.xA.B(Resources.StringTable.BJR());
                return;
            }
            // A code is sent only for unverified contacts in detail mode and is null otherwise.
            // The confirmation text below adds its extra phrase depending on the StringUtil.a
            // check of verifyCode.
            var verifyCode = this.showDetails && !rec.Verified ? rec.GetSortCode() : null;
            if(!global::App.Sessions.RecommendSender.SendRecommendation(getServerEmail, from, rec.Email, rec.FirstName, rec.DisplayName, verifyCode))
            {
                // Reset is called on both outcomes.
                global::App.Sessions.RecommendSender.Reset();
                this.xA.B(Resources.StringTable.BJr());
            }
            else
            {
                global::App.Sessions.RecommendSender.Reset();
                string body = global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.BJS(), Resources.StringTable.BJs(), false)?.A();
                if(global::App.Toolkit.StringUtil.a(verifyCode))
                    body += Resources.StringTable.et() + global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.BJT(), Resources.StringTable.BJt(), false)?.A();
                this.xA.a(global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.BJU(), Resources.StringTable.BJu(), false)?.A(), body);
                // Only a successful send starts the 10-second wait and adds to sendCount.
                this.lastSent = DateTime.Now;
                this.sendCount++;
            }
        }
        

        
        /// <summary>
        /// Force verify a friends email
        /// </summary>
        /// <param name="p0">UI button</param>
        /// <param name="p1">Press type</param>
        /// <param name="p2">UI index 1</param>
        /// <param name="p3">UI index 2</param>
        private void ForceVerify(GuiManager p0, Widget.PendingRequest p1, Int32 p2, Int32 p3)
        {
            if(this.contacts == null) {global::Core.Log.c(); return;}
            // A fresh holder each time keeps an earlier entry from carrying over. verifyIndex
            // carries the row to OnVerifyCodeEntered, which only receives the prompt result.
            this.codeInput = new StringHolder();
            this.verifyIndex = p2;
            this.xA.A(global::App.Toolkit.Widget.InputFilter.SignedInteger, false);
            // The 4 passed here matches IsValidCode's four-digit limit.
            this.xA.A(null, global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.BJV(), Resources.StringTable.BJv(), false)?.A()+Resources.StringTable.EO(), this.codeInput, this.OnVerifyCodeEntered, 4, this.IsValidCode, default(Nullable<Widget.InputFilter>), default(Nullable<Int32>));
        }
        private void OnVerifyCodeEntered(GuiManager.PromptResult p0)
        {
            // The prompt result p0 is not examined; the entered text alone decides the outcome.
            if(global::App.Toolkit.StringUtil.A(this.codeInput.A())) return;
            var rec = this.contacts.GetContact(this.verifyIndex);
            if(rec == null) return;
            // The entry must match the contact's sort code, the same value SubmitRecommendation
            // sends as the verify code.
            if(!global::App.Toolkit.StringUtil.A(this.codeInput.A(), rec.GetSortCode()))
            {
                this.xA.A(global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.IB(), Resources.StringTable.Ib(), false), global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.BJW(), Resources.StringTable.BJw(), false));
                return;
            }
            // The flag is saved at once, and A(null) rebuilds the table so the row shows as
            // verified.
            rec.Verified = true;
            this.contacts.Save();
            this.A((object)null);
            this.xA.A(global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(Resources.StringTable.BJX(), Resources.StringTable.BJx(), false));
        }
        
        /// <summary>
        /// Check if the code is in valid format
        /// </summary>
        /// <param name="p0">Number to check</param>
        /// <returns>True if all numbers, else false</returns>
        /// <remarks>Note: Only accepts up to four numbers, no spaces or other characters</remarks>
        private Boolean IsValidCode(String p0)
        {
            // Only digits, at most four of them: "0123" passes, "12a" and "12345" fail, and an
            // empty string passes because the loop never runs.
            if(p0.Length > 4) return false;
            for(var i = 0; i < p0.Length; i++)
            {
                if(p0[i] < '0' || p0[i] > '9') return false;
            }
            return true;
        }
        
        /// <summary>
        /// Preview the email
        /// </summary>
        private void PreviewEmail()
        {
            // When presetIndex is null it prints as empty text and the comparison with 1 is false,
            // so the Text22 string is used.
            this.xA.B(Resources.StringTable.BJY() + this.presetIndex.ToString() + Resources.StringTable.BJy() + (this.presetIndex == 1 ? Resources.StringTable.Text29() : Resources.StringTable.Text22()) + Resources.StringTable.ZV() + this.presetName + Resources.StringTable.BJZ());
        }


        
        /// <summary>
        /// Ask to remove a friend
        /// </summary>
        /// <param name="p0">UI button</param>
        /// <param name="p1">Press type</param>
        /// <param name="p2">UI index 1</param>
        /// <param name="p3">UI index 2</param>
        private void ConfirmRemove(GuiManager p0, Widget.PendingRequest p1, Int32 p2, Int32 p3)
        {
            // Stored because OnRemoveConfirmed only receives the prompt result.
            this.removeIndex = p2;
            this.xA.b(null, Resources.StringTable.BJz(), this.OnRemoveConfirmed);
        }
        private void OnRemoveConfirmed(GuiManager.PromptResult p0)
        {
            // Any result other than Confirm leaves the book untouched.
            if(p0 != GuiManager.PromptResult.Confirm) return;
            if(this.contacts == null) {global::Core.Log.c(); return;}
            // A null contact at the stored index ends the handler without removing or saving
            // anything.
            if(this.contacts.GetContact(this.removeIndex) == null)
            {
                return;
            }
            
            // The book is saved before A(null) restarts it and redraws the rows.
            this.contacts.RemoveContact(this.removeIndex);
            this.contacts.Save();
            
            
            this.A((object)null);
        }

        /// <summary>
        /// UI event for completing
        /// </summary>
        public void Close()
        {
            if(this.ownsContacts) //  If we created the contact book ourselves, release it now
            {
                this.contacts = null;
                this.ownsContacts = false;
            }
            
            this.xA.A();
            // The callback runs at most once per registration. It gets the static WasSent flag,
            // which reflects any successful send in the process, not only sends from this page.
            if(this.closedCallback != null)
            {
                this.closedCallback(global::App.Sessions.RecommendSender.WasSent());
                this.closedCallback = null;
            }
        }


        
        private App.Sessions.SessionManager sessionManager;
        private StringSource messageSource;
        private ResultCallback closedCallback;
        private CryptoStore cryptoStore;

        private App.Sessions.ContactBook contacts;
        /// <summary>
        /// True only for a book this page created; Close then drops it.
        /// </summary>
        private Boolean ownsContacts;
        private Boolean showDetails;
        private Int32? presetIndex;
        private String presetName;

        private Widget[] sendButtons, verifyButtons, removeButtons;
        /// <summary>
        /// Null until the first successful send; together with sendCount it limits sends from this
        /// page.
        /// </summary>
        private DateTime? lastSent;
        private Int32 sendCount;

        /// <summary>
        /// Filled by the code prompt and read in OnVerifyCodeEntered.
        /// </summary>
        private StringHolder codeInput;
        /// <summary>
        /// Row saved for the verify prompt; removeIndex below does the same for the remove prompt.
        /// </summary>
        private Int32 verifyIndex;
        private Int32 removeIndex;
    }
}
