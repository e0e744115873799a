/*
 * Lets the user publish the selected deck in three request rounds. On activation it selects the
 * deck by its stored name and fills a default publish name and country from the supplied
 * delegates. It then binds the name, the country and two confirmation widgets. Once both
 * confirmations are set, PublishDeck packs the deck's description, info, stats and up to eleven
 * compressed files into a payload. It then calls CheckVersion, UploadPayload and SendEmailCheck in
 * that order, stopping at the first that fails. Each round updates NoteLabel and the host first,
 * gets its reply through TaskRunner.Run, and parses a short status reply, showing problems through
 * Gui.
 */
using System;
using System.Globalization;
using System.Threading.Tasks;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using Newtonsoft.Json;
using Resources;
using DeviceProfile = App.Toolkit.DeviceProfile;

namespace App.Options
{
    public class PublishDeckCommand : DetailsView
    {
        /// <summary>
        /// Length limit passed to the name text widget in A(object).
        /// </summary>
        private const int MaxNameLength = 64;
        /// <summary>
        /// Sent in both query strings and compared with the two numbers of a 'V' reply in
        /// CheckVersion.
        /// </summary>
        private const int ProtocolVersion = 500;
        private const string PublishVersion = "PUBLISH_V5";
        private const string UploadDeckUrl = "http://www.deckhost.example/cgi-bin/common/decks/UploadDeck.cgi";
        private const string UploadTestUrl = "http://www.deckhost.example/cgi-bin/common/decks/UploadTest.cgi";
        private const string CheckOrSendEmailUrl = "http://www.deckhost.example/cgi-bin/common/decks/CheckOrSendEmail.cgi";
        /// <summary>
        /// Source of the stage's app id and version and of the country list. A(object) reports a
        /// failure and stops when it is null, and both request builders also check its Stage.
        /// </summary>
        private ScreenController adac;
        private DeckController.GetCardsDelegate getCards;
        private DeckController.GetDeckDelegate getDeck;
        /// <summary>
        /// Delegates that supply a default publish name and country code when the deck settings
        /// hold none.
        /// </summary>
        private PublishDeckCommand.PublishNameGetter inName;
        private PublishDeckCommand.CountryCodeGetter inCountry;

        public PublishDeckCommand(ScreenContext context, ScreenController screens, DeckController.GetCardsDelegate cards, DeckController.GetDeckDelegate deck, PublishDeckCommand.PublishNameGetter name, PublishDeckCommand.CountryCodeGetter country)
          : base(context)
        {
            this.adac = screens;
            this.getCards = cards;
            this.getDeck = deck;
            this.inName = name;
            this.inCountry = country;
        }

        /// <summary>
        /// Guarded getters for cards, deck, publish name and country code. A null delegate goes to
        /// ReportNull, a null result (or, for the two strings, an empty one) is logged, and null is
        /// returned for the caller to stop on or store.
        /// </summary>
        private CardsCore.Cards GetCards()
        {
            if (this.getCards == null)
            {
                Log.ReportNull(null);
                return (CardsCore.Cards) null;
            }
            CardsCore.Cards cards = this.getCards();
            if (cards == null)
            {
                Log.LogError(StringTable.GetString3179());
                return (CardsCore.Cards) null;
            }
            return cards;
        }

        private DeckManager GetDeck()
        {
            if (this.getDeck == null)
            {
                Log.ReportNull(null);
                return (DeckManager) null;
            }
            DeckManager deck = this.getDeck();
            if (deck == null)
            {
                Log.LogError(StringTable.Text1136());
                return (DeckManager) null;
            }
            return deck;
        }

        private string GetPublishName()
        {
            if (this.inName == null)
            {
                Log.ReportNull(null);
                return (string) null;
            }
            string str = this.inName();
            if (StringUtil.IsEmpty(str))
            {
                Log.LogError(StringTable.GetString6309());
                return (string) null;
            }
            return str;
        }

        private string GetCountryCode()
        {
            if (this.inCountry == null)
            {
                Log.ReportNull(null);
                return (string) null;
            }
            string str = this.inCountry();
            if (StringUtil.IsEmpty(str))
            {
                Log.LogError(StringTable.GetString6310());
                return (string) null;
            }
            return str;
        }

        /// <summary>
        /// Prepares the screen. Phone-family devices are logged and sent back. Otherwise cards and
        /// deck must be available, and the deck named by CurDeckNameDesktop must be selectable, or
        /// the screen goes back. The two confirmation widgets are put back to index 0 on each
        /// activation, so each visit requires them to be set again before OnPublishClicked will
        /// publish.
        /// </summary>
        public override void A(object data)
        {
            PublishDeckCommand.PublishBinder binder = new PublishDeckCommand.PublishBinder();
            binder.owner = this;
            if (DeviceProfile.IsPhoneFamily())
            {
                Log.LogError(StringTable.Text197());
                Gui.GoBack();
            }
            else
            {
                if (this.adac == null)
                {
                    Log.ReportFailure((Log.LogEntry) null);
                    return;
                }
                CardsCore.Cards cards = this.GetCards();
                if (cards == null)
                    return;
                binder.deck = this.GetDeck();
                if (binder.deck == null)
                    return;
                if (!cards.SelectDeck(binder.deck.Settings.CurDeckNameDesktop, true))
                {
                    Gui.GoBack();
                }
                else
                {
                    this.ResetState();
                    // Defaults only fill empty settings, so a name or country the user already
                    // chose is kept; if the getter fails, the setting becomes null.
                    if (StringUtil.IsEmpty(binder.deck.Settings.PublishName))
                        binder.deck.Settings.PublishName = this.GetPublishName();
                    if (StringUtil.IsEmpty(binder.deck.Settings.PublishCountryCode))
                        binder.deck.Settings.PublishCountryCode = this.GetCountryCode();
                    this.FirstItemLabel.BindText(binder.deck.Settings.PublishName, new Widget.ControlEventHandler(binder.SetName), new int?(PublishDeckCommand.MaxNameLength));
                    // The stored code becomes a list index for the first selection. The widget
                    // then formats items through binder.LookupCountryName and writes changes back
                    // through binder.SetCountryCode.
                    int num = this.adac.Background.FindCountryIndex(binder.deck.Settings.PublishCountryCode, true);
                    this.SecondItemLabel.SetItems(this.adac.Background.GetCountries(), new GuiManager.ItemFormatter(binder.LookupCountryName));
                    this.SecondItemLabel.BindSelection<int>(num, new Widget.ControlEventHandler(binder.SetCountryCode), false);
                    this.ThirdItemLabel.SetupOptions(2, StringTable.GetString6197());
                    this.FourthItemLabel.SetupOptions(2, StringTable.GetString6197());
                    this.ThirdItemLabel.SetSelectedIndex(0);
                    this.FourthItemLabel.SetSelectedIndex(0);
                    this.NoteLabel.SetCaption(StringTable.Text29());
                    this.NoteLabel.Refresh();
                }
            }
        }

        public override void a()
        {
        }

        public override void A(Message message)
        {
        }

        /// <summary>
        /// A close control leaves through ShowError and FooterLabel starts publishing; returns true
        /// only for these two.
        /// </summary>
        public override bool A(Widget control, Widget.PendingRequest request)
        {
            if (control != null && control.GetOwner() != null && control.GetOwner().IsCloseControl(control))
                this.ShowError();
            else if ((object) control == (object) this.FooterLabel)
                this.OnPublishClicked();
            else
                return false;
            return true;
        }

        public void ResetState()
        {
        }

        /// <summary>
        /// Publishes only when both confirmation widgets report state 1, showing a different
        /// message for whichever one is not set first. FooterLabel and the window's OK button are
        /// disabled for the synchronous PublishDeck call and enabled again after it returns,
        /// whatever the result.
        /// </summary>
        public void OnPublishClicked()
        {
            if (this.ThirdItemLabel.GetState() != 1)
            {
                Gui.ShowMessage((TextSetting) null, LanguageManager.GetPhraseAlias(StringTable.GetString6311()));
            }
            else if (this.FourthItemLabel.GetState() != 1)
            {
                Gui.ShowMessage((TextSetting) null, LanguageManager.GetPhraseAlias(StringTable.GetString6312()));
            }
            else
            {
                this.FooterLabel.Disable();
                if (this.Window != null && this.Window.GetOkButton() != null)
                    this.Window.GetOkButton().Disable();
                this.PublishDeck();
                this.FooterLabel.Enable();
                if (this.Window != null && this.Window.GetOkButton() != null)
                    this.Window.GetOkButton().Enable();
            }
        }

        /// <summary>
        /// Builds the payload and runs the three rounds in order. It returns true only if all three
        /// succeed, and in that case shows a completion message whose handler leaves the screen.
        /// ResetState runs on both outcomes.
        /// </summary>
        public bool PublishDeck()
        {
            CardsCore.Cards cards = this.GetCards();
            if (cards == null)
                return false;
            DeckManager deck = this.GetDeck();
            if (deck == null)
                return false;
            // Page 0 is selected before the description and files are read.
            deck.SelectPage((sbyte) 0);
            PublishDeckCommand.PublishPayload payload = new PublishDeckCommand.PublishPayload();
            payload.Name = deck.Settings.PublishName;
            payload.CountryCode = deck.Settings.PublishCountryCode;
            payload.Description = deck.GetDescription();
            payload.CardsInfo = cards.CardsInfo;
            payload.Stats = cards.Stats;
            // Eleven file slots by index. A slot stays null when GetFilePath gives no text or the
            // file reads as null or empty, so each file keeps its index in the serialized array.
            payload.Files = new PublishDeckCommand.PublishFile[11];
            for (int index = 0; index < 11; ++index)
            {
                string Key = cards.GetFilePath(index, false);
                if (StringUtil.HasText(Key))
                {
                    byte[] Data = StorageFile.ReadAllBytesFromFile(Key);
                    if (Data != null && Data.Length != 0)
                        payload.Files[index] = new PublishDeckCommand.PublishFile()
                        {
                            Data = Compression.Pack(Data, false),
                            FileName = PathUtil.GetFileName(Key, true)
                        };
                }
            }
            bool flag = false;
            // The upload runs only after CheckVersion accepts, and SendEmailCheck only after a
            // successful upload; any false leaves flag false.
            if (this.CheckVersion())
            {
                flag = this.UploadPayload(payload);
                if (flag && !this.SendEmailCheck())
                    flag = false;
            }
            payload = (PublishDeckCommand.PublishPayload) null;
            this.NoteLabel.Refresh();
            if (!flag)
            {
                this.ResetState();
                return false;
            }
            Gui.ShowMessage((string) null, LanguageManager.GetPhraseAlias(StringTable.GetString6313())?.Value(), new GuiManager.ResultHandler(this.OnPublishDone));
            this.ResetState();
            return true;
        }

        /// <summary>
        /// Encodes a name by turning each UTF-16 code unit into its numeric value, formatting it
        /// with a format string from the string table, and joining the results with no separator. A
        /// null or empty name yields StringTable.Text29().
        /// </summary>
        private string EncodeName(string g)
        {
            if (StringUtil.IsEmpty(g))
                return StringTable.Text29();
            string str = StringTable.Text29();
            for (int index = 0; index < g.Length; ++index)
            {
                string local2 = str;
                int local1 = (int) g[index];
                string local3 = local1.ToString(StringTable.GetString6314());
                str = local2 + local3;
            }
            return str;
        }

        /// <summary>
        /// First round. Builds the query text from eleven pieces: table strings alternating with
        /// the app id, the app version, ProtocolVersion, the device profile code and the encoded
        /// publish name. It sends the text through UploadDeckRequest and checks the reply. The
        /// reply must be 2 to 511 characters long and begin with a space. Its second character
        /// selects the outcome, and text from index 3 onward carries the detail.
        /// </summary>
        private bool CheckVersion()
        {
            PublishDeckCommand.UploadDeckRequest request = new PublishDeckCommand.UploadDeckRequest();
            DeckManager deck = this.GetDeck();
            if (deck == null)
                return false;
            if (this.adac == null || this.adac.Stage == null)
            {
                Log.LogError(StringTable.Text1150());
                return false;
            }
            string[] w = new string[11];
            w[0] = StringTable.GetString6315();
            w[1] = this.adac.Stage.GetViewConfig().AppId.ToString();
            w[2] = StringTable.GetString6316();
            w[3] = this.adac.Stage.GetViewConfig().AppVersion.ToString();
            w[4] = StringTable.GetString6317();
            w[5] = PublishDeckCommand.ProtocolVersion.ToString();
            w[6] = StringTable.GetString6318();
            w[7] = DeviceProfile.GetProfileCode(false, false, false, false);
            w[8] = StringTable.GetString6319();
            w[9] = this.EncodeName(deck.Settings.PublishName);
            w[10] = StringTable.GetString6320();
            request.Text = String.Concat(w);
            // The note text is changed and the host updated before the send, so the new status is
            // in place while the reply is awaited.
            this.NoteLabel.Invalidate();
            this.NoteLabel.SetRawText(StringTable.GetString6321());
            this.NoteLabel.Invalidate();
            this.Host.Update();
            this.NoteLabel.Refresh();
            string str = TaskRunner.Run<string>(new Func<Task<string>>(request.SendText));
            if (StringUtil.IsEmpty(str))
            {
                Gui.ShowInfo(LanguageManager.GetPhraseAlias(StringTable.GetString6322()));
                return false;
            }
            if (str.Length < 2 || 512 <= str.Length)
            {
                Gui.ShowInfo(LanguageManager.GetPhraseAlias(StringTable.GetString6323()));
                return false;
            }
            if (str[0] != ' ')
            {
                Gui.ShowInfo(LanguageManager.GetPhraseAlias(StringTable.GetString6323()));
                return false;
            }
            // 'Y' accepts. 'N', 'V' and 'X' also need at least four characters, so that
            // Substring(3) is not empty; index 2 is skipped.
            if (str[1] == 'Y')
                return true;
            if (str[1] == 'N' && 3 < str.Length)
            {
                Gui.ShowError(str.Substring(3));
                return false;
            }
            // A 'V' reply carries two space-separated unsigned numbers. If the first differs from
            // ProtocolVersion, the mismatch branch is taken; otherwise the second is compared with
            // ProtocolVersion. For example, " V 400 600" takes the mismatch branch, " V 500 500"
            // the equality branch, and " V 500 450" the branch for ProtocolVersion above the
            // second number. " V 500 600" gets the generic phrase. Each of these ends in an error
            // and false.
            if (str[1] == 'V' && 3 < str.Length)
            {
                string[] strArray = str.Substring(3).Split(new char[1] {' '});
                // A reply that does not split into exactly two parseable numbers falls through to
                // the 'X' check and then to the generic error.
                if (strArray != null && strArray.Length == 2)
                {
                    uint? nullable1 = new uint?();
                    uint? nullable2 = new uint?();
                    uint result1;
                    if (uint.TryParse(strArray[0], NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, (IFormatProvider) CultureInfo.InvariantCulture, out result1))
                        nullable1 = new uint?(result1);
                    uint result2;
                    if (uint.TryParse(strArray[1], NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite, (IFormatProvider) CultureInfo.InvariantCulture, out result2))
                        nullable2 = new uint?(result2);
                    if (nullable1.HasValue && nullable2.HasValue)
                    {
                        string message = (string) null;
                        if (nullable1.Value != PublishDeckCommand.ProtocolVersion)
                        {
                            Log.LogError(StringTable.GetString6324() + PublishDeckCommand.ProtocolVersion.ToString() + StringTable.GetString6325() + nullable1.Value.ToString() + StringTable.Text38());
                            message = StringTable.GetString6326() + PublishDeckCommand.ProtocolVersion.ToString() + StringTable.GetString6327() + nullable1.Value.ToString() + StringTable.Text38();
                        }
                        else if (nullable2.Value == PublishDeckCommand.ProtocolVersion)
                        {
                            Log.LogError(StringTable.GetString6328());
                            message = StringTable.GetString6329() + nullable2.Value.ToString() + StringTable.Text38();
                        }
                        else if (PublishDeckCommand.ProtocolVersion > nullable2.Value)
                        {
                            Log.LogError(StringTable.GetString6324() + PublishDeckCommand.ProtocolVersion.ToString() + StringTable.GetString6330() + nullable2.Value.ToString() + StringTable.Text38());
                            message = StringTable.GetString6331() + PublishDeckCommand.ProtocolVersion.ToString() + StringTable.GetString6332() + nullable2.Value.ToString() + StringTable.Text38();
                        }
                        else
                        {
                            message = LanguageManager.GetPhraseAlias(StringTable.GetString6333())?.Value();
                        }
                        Gui.ShowError(message);
                        return false;
                    }
                }
            }
            if (str[1] == 'X' && 3 < str.Length)
            {
                string quest = str.Substring(3);
                Log.LogError(StringTable.GetString6334() + quest);
                Gui.ShowError(StringTable.GetString6335() + quest + StringTable.Text38());
                return false;
            }
            // Any reply not handled above, such as an 'N' or 'X' of only three characters, is
            // logged in full and reported generically.
            Log.LogError(StringTable.GetString6336() + str + StringTable.Text38());
            Gui.ShowError(StringTable.GetString6337());
            return false;
        }

        /// <summary>
        /// Second round. Serializes the payload to JSON, packs it with a table-supplied name into
        /// the request body, and posts it through EmailRequest. The reply succeeds when it starts
        /// with one table prefix. With another table prefix and more than three characters, the
        /// text from index 3 is reported. Anything else is logged and reported generically.
        /// </summary>
        private bool UploadPayload(PublishDeckCommand.PublishPayload payload)
        {
            PublishDeckCommand.EmailRequest request = new PublishDeckCommand.EmailRequest();
            this.NoteLabel.Invalidate();
            this.NoteLabel.SetText(LanguageManager.GetPhraseAlias(StringTable.GetString6338()));
            this.NoteLabel.Invalidate();
            this.Host.Update();
            this.NoteLabel.Refresh();
            string data = (string) null;
            // A serialization exception is caught, logged and shown as an error, so this method
            // returns false instead of throwing.
            try
            {
                data = JsonConvert.SerializeObject((object) payload);
            }
            catch (Exception ex)
            {
                Log.LogException(ex, (string) null);
                Gui.ShowError(StringTable.GetString6339());
                return false;
            }
            if (data == null)
            {
                Gui.ShowError(StringTable.GetString6340());
                return false;
            }
            request.Body = Compression.Pack(StringTable.GetString6341(), data, false);
            // References to the large JSON string, and later to the body, are dropped once each
            // has been used.
            data = (string) null;
            if (request.Body == null)
            {
                Gui.ShowError(StringTable.GetString6342());
                return false;
            }
            string str = TaskRunner.Run<string>(new Func<Task<string>>(request.SendEmail));
            request.Body = (string) null;
            // Only a null reply counts as missing here; any other reply, empty or not, is checked
            // against the prefixes.
            if (str == null)
            {
                Gui.ShowError(StringTable.GetString6343());
                return false;
            }
            if (str.StartsWith(StringTable.GetString6344()))
                return true;
            if (3 < str.Length && str.StartsWith(StringTable.GetString6345()))
            {
                Gui.ShowError(StringTable.GetString6346() + str.Substring(3));
                return false;
            }
            Log.LogError(StringTable.GetString6347() + str);
            Gui.ShowError(StringTable.GetString6348());
            return false;
        }

        /// <summary>
        /// Third round. Sends the same query pieces as CheckVersion except the final one, through
        /// VersionCheckRequest, and applies the same length and leading-space checks. Only a 'Y'
        /// second character succeeds. The table error prefix with more than three characters
        /// reports the remainder, and anything else is logged and reported generically.
        /// </summary>
        private bool SendEmailCheck()
        {
            PublishDeckCommand.VersionCheckRequest request = new PublishDeckCommand.VersionCheckRequest();
            DeckManager deck = this.GetDeck();
            if (deck == null)
                return false;
            if (this.adac == null || this.adac.Stage == null)
            {
                Log.LogError(StringTable.Text1150());
                return false;
            }
            string[] w = new string[10];
            w[0] = StringTable.GetString6315();
            w[1] = this.adac.Stage.GetViewConfig().AppId.ToString();
            w[2] = StringTable.GetString6316();
            w[3] = this.adac.Stage.GetViewConfig().AppVersion.ToString();
            w[4] = StringTable.GetString6317();
            w[5] = PublishDeckCommand.ProtocolVersion.ToString();
            w[6] = StringTable.GetString6318();
            w[7] = DeviceProfile.GetProfileCode(false, false, false, false);
            w[8] = StringTable.GetString6319();
            w[9] = this.EncodeName(deck.Settings.PublishName);
            request.Text = String.Concat(w);
            this.NoteLabel.Invalidate();
            this.NoteLabel.SetText(LanguageManager.GetPhraseAlias(StringTable.GetString6349()));
            this.NoteLabel.Invalidate();
            this.Host.Update();
            this.NoteLabel.Refresh();
            string str = TaskRunner.Run<string>(new Func<Task<string>>(request.SendVersionCheck));
            if (StringUtil.IsEmpty(str))
            {
                Gui.ShowError(StringTable.GetString6350());
                return false;
            }
            if (str.Length < 2 || 512 <= str.Length)
            {
                Gui.ShowError(StringTable.GetString6351());
                return false;
            }
            if (str[0] != ' ')
            {
                Gui.ShowError(StringTable.GetString6352());
                return false;
            }
            if (str[1] == 'Y')
                return true;
            if (3 < str.Length && str.StartsWith(StringTable.GetString6345()))
            {
                Gui.ShowError(StringTable.GetString6353() + str.Substring(3));
                return false;
            }
            Log.LogError(StringTable.GetString6347() + str);
            Gui.ShowError(StringTable.GetString6354());
            return false;
        }

        public void ShowError()
        {
            Gui.GoBack();
        }

        /// <summary>
        /// Runs when the success message closes and leaves the screen whatever the result.
        /// </summary>
        private void OnPublishDone(GuiManager.PromptResult result)
        {
            Gui.GoBack();
        }

        /// <summary>
        /// Serialized by JsonConvert in UploadPayload; its public fields become the JSON keys.
        /// </summary>
        private class PublishPayload
        {
            public string Name;
            public string CountryCode;
            public string Description;
            public CardsCore.Cards.CardsInfoData CardsInfo;
            public CardsCore.Cards.StatsData Stats;
            public PublishDeckCommand.PublishFile[] Files;
        }

        private class PublishFile
        {
            public byte[] Data;
            public string FileName;
        }

        /// <summary>
        /// Callback holder for the widgets bound in A(object). owner gives access to adac's country
        /// list, so the country callbacks depend on adac being set.
        /// </summary>
        private sealed class PublishBinder
        {
            public DeckManager deck;
            public PublishDeckCommand owner;

            internal void SetName(Widget control)
            {
                this.deck.Settings.PublishName = control.GetText();
            }

            /// <summary>
            /// Ignores the widget and maps a list index to that country's name.
            /// </summary>
            internal string LookupCountryName(int index, Widget control)
            {
                return this.owner.adac.Background.GetCountryName(index, (Widget) null, (object) null);
            }

            /// <summary>
            /// Turns the selected list index back into a country code and stores it in the
            /// settings.
            /// </summary>
            internal void SetCountryCode(Widget control)
            {
                this.deck.Settings.PublishCountryCode = this.owner.adac.Background.GetCountryCode(control.GetSelectedIndex());
            }
        }

        /// <summary>
        /// Each request class keeps its input in a field, so that its send method can be passed to
        /// TaskRunner.Run as a parameterless Func&lt;Task&lt;string&gt;&gt;.
        /// </summary>
        private sealed class UploadDeckRequest
        {
            public string Text;

            internal Task<string> SendText()
            {
                return Downloader.GetString(this.Text, 10.0);
            }
        }

        private sealed class EmailRequest
        {
            public string Body;

            internal Task<string> SendEmail()
            {
                return Uploader.Post(StringTable.GetString6929(), this.Body);
            }
        }

        private sealed class VersionCheckRequest
        {
            public string Text;

            internal Task<string> SendVersionCheck()
            {
                return Downloader.GetString(this.Text, 10.0);
            }
        }

        /// <summary>
        /// Supply defaults for the publish name and country code; a null or empty result counts as
        /// missing.
        /// </summary>
        public delegate string PublishNameGetter();

        public delegate string CountryCodeGetter();
    }
}
