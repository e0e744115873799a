/*
 * Drives a print-sheet screen for the selected deck. It binds three print settings of the deck to
 * widgets. On submit it renders a back sheet and six front pages of card images into image files
 * under a desktop base path. The cards, deck and dealer objects come from delegates given at
 * construction and are fetched again by each step through guarded getters that log and return
 * null. Submit only records a request; a later message marks it ready, and the periodic step a()
 * then calls RunPrint. RunPrint switches off the cards' auto-update, calls CreatePrintPdf, then
 * deletes temporary images, restores auto-update and resets the dealer however CreatePrintPdf
 * ends.
 */
using System;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;
using CardPile = Core.CardPile;

namespace App.Options
{
    public class PrintCardsCommand : DashboardView
    {
        /// <summary>
        /// The delegates are stored rather than their results, so every GetCards, GetDeck and
        /// GetDealer call reads the current object; a null delegate is reported through
        /// Log.ReportNull only when it is used.
        /// </summary>
        private DeckController.GetCardsDelegate getCards;
        private DeckController.GetDeckDelegate getDeck;
        private DeckController.GetPrintOptionsDelegate getDealer;
        /// <summary>
        /// printDueTime and printPending together form the deferred-print handshake: both null
        /// means idle, a due time with pending false means requested, and pending true means a
        /// message has arrived since the request.
        /// </summary>
        private DateTime? printDueTime;
        /// <summary>
        /// Public, so other code can read or change the handshake; A(Message) only sets it to true
        /// when it already has a value, so a message arriving while idle does nothing.
        /// </summary>
        public bool? printPending;
        /// <summary>
        /// Set through CreatePrintPdf's out parameter during RunPrint and read again by
        /// OnOpenAnswer when the user answers; it holds the desktop base path that CreatePrintPdf
        /// builds, not a single page file.
        /// </summary>
        private string outputPath;

        public PrintCardsCommand(ScreenContext context, DeckController.GetCardsDelegate cards, DeckController.GetDeckDelegate deck, DeckController.GetPrintOptionsDelegate dealer)
          : base(context)
        {
            this.getCards = cards;
            this.getDeck = deck;
            this.getDealer = dealer;
        }

        /// <summary>
        /// Returns the cards object from the delegate. A null delegate goes to ReportNull and a
        /// null result to LogError, and callers treat null as a reason to stop. GetDeck and
        /// GetDealer follow the same pattern with their own error strings.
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

        private Dealer GetDealer()
        {
            if (this.getDealer == null)
            {
                Log.ReportNull(null);
                return (Dealer) null;
            }
            Dealer dealer = this.getDealer();
            if (dealer == null)
            {
                Log.LogError(StringTable.GetString3913());
                return (Dealer) null;
            }
            return dealer;
        }

        /// <summary>
        /// Prepares the screen. It returns without changes when cards or deck are missing. It goes
        /// back when the deck's selected index is outside [0, deck count); for example, with 3
        /// decks, index 2 is shown and index 3 or -1 goes back. Otherwise it shows the title and
        /// binds each option widget to its deck setting.
        /// </summary>
        public override void A(object data)
        {
            // A fresh binder per call captures the deck read here, so the widget handlers write
            // straight into that deck's Settings.
            PrintCardsCommand.PrintCardsBinder binder = new PrintCardsCommand.PrintCardsBinder();
            CardsCore.Cards cards = this.GetCards();
            if (cards == null)
                return;
            binder.deck = this.GetDeck();
            if (binder.deck == null)
                return;
            if (binder.deck.GetSelectedIndex() < 0 || binder.deck.GetSelectedIndex() >= cards.GetDeckCount())
            {
                Gui.GoBack();
            }
            else
            {
                this.TitleLabel.SetText(LanguageManager.GetPhraseAlias(StringTable.GetString6274()));
                this.TitleLabel.SetVisible(true);
                // Each widget is set up with a count and a table string and then bound to the
                // current setting value and its handler: the shape widget gets 3 choices, and the
                // size and blur widgets get 2 options each.
                this.FirstNameLabel.SetupChoices(3, StringTable.GetString6275());
                this.FirstNameLabel.BindSelection<sbyte>(binder.deck.Settings.PrintCardsCardsShape, new Widget.ControlEventHandler(binder.ApplyCardsShape), false);
                this.SecondNameLabel.SetupOptions(2, StringTable.GetString6276());
                this.SecondNameLabel.BindValue<sbyte>(binder.deck.Settings.PrintCardsImagesSize, new Widget.ControlEventHandler(binder.ApplyImagesSize), false);
                this.ThirdNameLabel.SetupOptions(2, StringTable.GetString6197());
                this.ThirdNameLabel.BindValue<bool>(binder.deck.Settings.PrintCardsBlurCards, new Widget.ControlEventHandler(binder.ApplyBlurCards), false);
            }
        }

        /// <summary>
        /// Starts the deferred print only when the due time has passed and printPending is true.
        /// Both fields are cleared before RunPrint, so a later step cannot start a second print for
        /// the same request.
        /// </summary>
        public override void a()
        {
            if (!this.printDueTime.HasValue)
                return;
            DateTime now = DateTime.Now;
            if (now < this.printDueTime.Value || !this.printPending.HasValue || !this.printPending.Value)
                return;
            this.printDueTime = new DateTime?();
            this.printPending = new bool?();
            this.RunPrint();
        }

        /// <summary>
        /// Marks a requested print as ready; a null (idle) state is left untouched.
        /// </summary>
        public override void A(Message message)
        {
            if (this.printPending.HasValue)
                this.printPending = new bool?(true);
        }

        /// <summary>
        /// Routes widget events. The three name buttons show help messages, the submit button
        /// requests a print, and a close control of the owning window leaves the screen. Returns
        /// true when one of these matched and false otherwise. The object casts force a reference
        /// comparison even if Widget defines an == operator.
        /// </summary>
        public override bool A(Widget control, Widget.PendingRequest request)
        {
            if ((object) control == (object) this.FirstNameButton)
                this.ShowPrintNotice();
            else if ((object) control == (object) this.SecondNameButton)
                this.ShowLayoutNotice();
            else if ((object) control == (object) this.ThirdNameButton)
                this.ShowSizeNotice();
            else if ((object) control == (object) this.SubmitButton)
                this.RequestPrint();
            else if (control != null && control.GetOwner() != null && control.GetOwner().IsCloseControl(control))
                this.ShowPrintError();
            else
                return false;
            return true;
        }

        public void ShowPrintNotice()
        {
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.GetString6277()), LanguageManager.GetPhraseAlias(StringTable.GetString6278()));
        }

        public void ShowLayoutNotice()
        {
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.GetString4847()), LanguageManager.GetPhraseAlias(StringTable.GetString6279()));
        }

        public void ShowSizeNotice()
        {
            Gui.ShowMessage(LanguageManager.GetPhraseAlias(StringTable.GetString6280()), LanguageManager.GetPhraseAlias(StringTable.GetString6281()));
        }

        /// <summary>
        /// Asks for the print: the next message arms it, and the next step after the due time
        /// runs it.
        /// </summary>
        public void RequestPrint()
        {
            this.printDueTime = DateTime.Now;
            this.printPending = false;
        }

        /// <summary>
        /// Performs the print once a request is ready. The base file name comes from the string
        /// table, and an empty one aborts with an error before any state is changed. After
        /// CreatePrintPdf, both the failure and the success path hide progress, delete the
        /// temporary images, restore auto-update and reset the dealer, and only then report to the
        /// user.
        /// </summary>
        public void RunPrint()
        {
            CardsCore.Cards cards = this.GetCards();
            if (cards == null)
                return;
            if (this.GetDeck() == null)
                return;
            string name = StringTable.GetString6282();
            if (StringUtil.IsEmpty(name))
            {
                Gui.HideProgress();
                Gui.ShowError(StringTable.GetString6283());
                return;
            }
            // The original value is saved so that it is restored afterwards, rather than a fixed
            // value.
            bool autoUpdate = cards.IsAutoUpdate();
            cards.SetAutoUpdate(false);
            if (!this.CreatePrintPdf(name, out this.outputPath))
            {
                Gui.HideProgress();
                this.DeleteTempFiles();
                cards.SetAutoUpdate(autoUpdate);
                this.ResetPrintState();
                Gui.ShowError(StringTable.GetString6284());
                return;
            }
            Gui.HideProgress();
            Gui.SetStatus((string) null, LanguageManager.GetPhraseAlias(StringTable.GetString6285())?.Value());
            this.DeleteTempFiles();
            cards.SetAutoUpdate(autoUpdate);
            this.ResetPrintState();
            // If FormatPhrase gives null, nothing more is shown, though the files are already
            // written.
            string question = LanguageManager.FormatPhrase(StringTable.GetString6286(), name);
            if (question == null)
                return;
            // When outputPath has text the user gets a message and then a question whose answer
            // goes to OnOpenAnswer; otherwise the same text is shown only as information.
            if (StringUtil.HasText(this.outputPath))
            {
                Gui.ShowMessage(StringTable.Text528(), StringTable.GetString6287());
                Gui.AskQuestion((string) null, question, new GuiManager.ResultHandler(this.OnOpenAnswer));
                return;
            }
            Gui.ShowInfo((string) null, question);
        }

        /// <summary>
        /// Opens the file at outputPath only on a Confirm answer; an empty path at that point is
        /// reported as a failure instead.
        /// </summary>
        private void OnOpenAnswer(GuiManager.PromptResult result)
        {
            if (result != GuiManager.PromptResult.Confirm)
                return;
            if (StringUtil.IsEmpty(this.outputPath))
                Log.ReportFailure((Log.LogEntry) null);
            else
                CursorTools.OpenFile(this.outputPath);
        }

        /// <summary>
        /// Renders the print images and returns false at the first step that fails. filePath is set
        /// to the desktop base path once the temp folder exists, so a later failure still leaves it
        /// set. The steps run in this order: deck print mode and card shape; card images exported
        /// into a temp folder; dealer blur mode set and cards rebuilt; a back sheet of nine copies
        /// of one image; then six front pages of up to nine named images, each encoded and saved as
        /// its own file.
        /// </summary>
        public bool CreatePrintPdf(string name, out string filePath)
        {
            filePath = (string) null;
            CardsCore.Cards cards = this.GetCards();
            if (cards == null)
                return false;
            DeckManager deck = this.GetDeck();
            if (deck == null)
                return false;
            Dealer dealer = this.GetDealer();
            if (dealer == null)
                return false;
            // Slot positions of a 3×3 grid in row-major order. X steps one card width (732) per
            // column and Y one card height (1039) per row, so slot 5 is column 2, row 1, at (1464,
            // 1039).
            int[] offsetsX = new int[9]
            {
                0,
                732,
                1464,
                0,
                732,
                1464,
                0,
                732,
                1464
            };
            int[] offsetsY = new int[9]
            {
                0,
                0,
                0,
                1039,
                1039,
                1039,
                2078,
                2078,
                2078
            };
            int cardWidth = 732;
            int cardHeight = 1039;
            deck.SetPrintMode(true);
            if (!deck.PrepareShape(deck.Settings.PrintCardsCardsShape))
                return false;
            string tempFolder = this.Host.GetTempFolder(StringTable.GetString6288(), true);
            if (StringUtil.IsEmpty(tempFolder))
                return false;
            string basePath = SystemPaths.GetDesktopPath(name, true);
            filePath = basePath;
            if (!cards.ExportImages(tempFolder, StringTable.GetString6289(), true, true))
                return false;
            // The blur setting maps to dealer mode 2 when on and 1 when off; ResetPrintState later
            // sets mode 0.
            if (!dealer.SetBlurMode((sbyte) (deck.Settings.PrintCardsBlurCards ? 2 : 1)))
                return false;
            cards.Rebuild();
            Gui.SetStatus((string) null, LanguageManager.GetPhraseAlias(StringTable.GetString6290())?.Value());
            // Both checks read the image folder filled after the rebuild; a negative count or an
            // empty folder path aborts before any page is drawn.
            if (cards.GetImageCount() < 0)
                return false;
            if (StringUtil.IsEmpty(cards.GetImageFolder()))
                return false;
            int pageWidth;
            int pageHeight;
            // Size option 0 picks the larger page and gives it margins. Any other value picks a
            // page exactly three cards wide and tall (3 × 732 = 2196, 3 × 1039 = 3117) with zero
            // margins.
            if (deck.Settings.PrintCardsImagesSize == 0)
            {
                pageWidth = 2480;
                pageHeight = 3508;
            }
            else
            {
                pageWidth = 2196;
                pageHeight = 3117;
            }
            int marginX = 0;
            int marginY = 0;
            // The margins centre the grid on the larger page: (2480 − 2196) / 2 = 142 and (3508 −
            // 3117) / 2 = 195.5, taken as 195.
            if (deck.Settings.PrintCardsImagesSize == 0)
            {
                marginX = 142;
                marginY = 195;
            }
            Gui.SetStatus((string) null, LanguageManager.GetPhraseAlias(StringTable.GetString6291())?.Value());
            // One 32-bit canvas, created white, is reused for the back sheet and all six front
            // pages and cleared with Fill between them.
            Canvas page = new Canvas();
            if (!page.Create(pageWidth, pageHeight, 32, Engine.Colour.White))
                return false;
            Canvas card = new Canvas();
            string path = cards.GetImageFolder() + StringTable.Text369();
            if (!card.Load(path, true))
                return false;
            // The back sheet draws the same loaded image into all nine slots. For example, slot 4
            // on the larger page lands at (142 + 732, 195 + 1039) = (874, 1234).
            for (int index = 0; index < 9; ++index)
            {
                if (!page.Draw(0, 0, -1, -1, card, marginX + offsetsX[index], marginY + offsetsY[index], cardWidth, cardHeight, false, false, Canvas.DrawMode.Copy, false, 1f, false))
                    return false;
            }
            card.Unload();
            path = basePath + StringTable.GetString6292();
            // Encode turns the canvas into a CardPile, which is saved under basePath plus a suffix
            // and then released; the canvas is cleared before the front pages are drawn.
            CardPile backFile = page.Encode(this.Host);
            if (backFile == null)
                return false;
            if (!backFile.SaveTo(path))
                return false;
            backFile.Release();
            if (!page.Fill(0, 0, -1, -1, 1f, 1f, 1f, 1f))
                return false;
            // Six pages of nine slots. Each array lists image names slot by slot in the same
            // row-major order as the offsets, so a name's index decides where on the sheet it
            // lands.
            int pageCount = 6;
            string[] page1 = new string[9]
            {
                StringTable.GetString6242(),
                StringTable.GetString6231(),
                StringTable.GetString6226(),
                StringTable.GetString6293(),
                StringTable.GetString6215(),
                StringTable.GetString6236(),
                StringTable.GetString6294(),
                StringTable.GetString6295(),
                StringTable.GetString6219()
            };
            string[] page2 = new string[9]
            {
                StringTable.GetString6239(),
                StringTable.GetString6247(),
                StringTable.GetString6225(),
                StringTable.GetString6223(),
                StringTable.Text29(),
                StringTable.GetString6230(),
                StringTable.GetString6212(),
                StringTable.GetString6296(),
                StringTable.GetString6297()
            };
            string[] page3 = new string[9]
            {
                StringTable.GetString6227(),
                StringTable.GetString6216(),
                StringTable.GetString6232(),
                StringTable.GetString6298(),
                StringTable.GetString6238(),
                StringTable.GetString6220(),
                StringTable.GetString6248(),
                StringTable.GetString6246(),
                StringTable.GetString6241()
            };
            string[] page4 = new string[9]
            {
                StringTable.GetString6244(),
                StringTable.GetString6299(),
                StringTable.GetString6213(),
                StringTable.GetString6235(),
                StringTable.GetString6300(),
                StringTable.GetString6301(),
                StringTable.GetString6217(),
                StringTable.GetString6228(),
                StringTable.GetString6302()
            };
            string[] page5 = new string[9]
            {
                StringTable.GetString6303(),
                StringTable.GetString6221(),
                StringTable.GetString6240(),
                StringTable.GetString6245(),
                StringTable.Text29(),
                StringTable.GetString6243(),
                StringTable.GetString6224(),
                StringTable.GetString6234(),
                StringTable.GetString6214()
            };
            string[] page6 = new string[9]
            {
                StringTable.GetString6304(),
                StringTable.GetString6305(),
                StringTable.GetString6237(),
                StringTable.GetString6218(),
                StringTable.GetString6306(),
                StringTable.GetString6251(),
                StringTable.GetString6229(),
                StringTable.GetString6222(),
                StringTable.GetString6233()
            };
            // For each page: report progress with its 1-based number, pick that page's name array,
            // clear, draw each named slot, then encode and save to basePath + suffix + number +
            // extension. For example, pageIndex 2 is reported and saved as page 3.
            for (int pageIndex = 0; pageIndex < pageCount; ++pageIndex)
            {
                int pageNumber = pageIndex + 1;
                string status = LanguageManager.FormatPhrase(StringTable.GetString6307(), pageNumber.ToString());
                Gui.SetStatus((string) null, status);
                string[] names;
                // Any index past 4 selects page6; with pageCount 6, only index 5 reaches it.
                if (pageIndex == 0)
                    names = page1;
                else if (pageIndex == 1)
                    names = page2;
                else if (pageIndex == 2)
                    names = page3;
                else if (pageIndex == 3)
                    names = page4;
                else if (pageIndex == 4)
                    names = page5;
                else
                    names = page6;
                if (!page.Fill(0, 0, -1, -1, 1f, 1f, 1f, 1f))
                    return false;
                for (int index = 0; index < 9; ++index)
                {
                    // A slot whose name has no text is skipped and keeps the cleared background.
                    // Each named image is loaded from the image folder, drawn, and unloaded before
                    // the next one, so only one card image is held at a time.
                    if (StringUtil.HasText(names[index]))
                    {
                        path = cards.GetImageFolder() + StringTable.Text196() + names[index] + StringTable.Text189();
                        if (!card.Load(path, true))
                            return false;
                        if (!page.Draw(0, 0, -1, -1, card, marginX + offsetsX[index], marginY + offsetsY[index], cardWidth, cardHeight, false, false, Canvas.DrawMode.Copy, false, 1f, false))
                            return false;
                        card.Unload();
                    }
                }
                path = basePath + StringTable.GetString6308() + pageNumber.ToString() + StringTable.Text188();
                CardPile pageFile = page.Encode(this.Host);
                if (pageFile == null)
                    return false;
                if (!pageFile.SaveTo(path))
                    return false;
                pageFile.Release();
                // Cleared again after saving; the next iteration also clears before drawing.
                if (!page.Fill(0, 0, -1, -1, 1f, 1f, 1f, 1f))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Undoes the dealer state set for printing: blur mode back to 0, cards rebuilt, then the
        /// dealer reset. It needs both cards and dealer and does nothing if either is missing.
        /// </summary>
        public void ResetPrintState()
        {
            CardsCore.Cards cards = this.GetCards();
            if (cards == null)
                return;
            Dealer dealer = this.GetDealer();
            if (dealer == null)
                return;
            dealer.SetBlurMode((sbyte) 0);
            cards.Rebuild();
            dealer.Reset(false, (sbyte) 0, true);
        }

        /// <summary>
        /// Removes the exported images by walking the cards' image folder and deleting each entry,
        /// then deleting the folder itself. If the folder cannot be opened, nothing happens. If the
        /// walk cannot start, only the walker is reset and the folder stays.
        /// </summary>
        public void DeleteTempFiles()
        {
            CardsCore.Cards cards = this.GetCards();
            if (cards == null)
                return;
            if (StringUtil.IsEmpty(cards.GetImageFolder()))
                return;
            LineReader walker = new LineReader();
            if (!walker.Open(cards.GetImageFolder(), (LineReader.LineHandler) null, true))
                return;
            if (!walker.StartIteration())
            {
                walker.Reset();
            }
            else
            {
                string entry;
                // The exit test repeats the HasText check, so the first null or blank entry ends
                // the walk, even if more entries would follow.
                do
                {
                    entry = walker.NextEntry();
                    if (StringUtil.HasText(entry))
                        StorageFile.DeleteFile(walker.GetChildPath(entry), true);
                } while (entry != null && StringUtil.HasText(entry));
                walker.EndIteration();
                walker.Reset();
                StorageFile.DeleteDirectory(cards.GetImageFolder());
            }
        }

        /// <summary>
        /// Handler for the close control: it leaves the screen.
        /// </summary>
        public void ShowPrintError()
        {
            Gui.GoBack();
        }

        /// <summary>
        /// Holds the deck for the widget callbacks bound in A(object). Each callback copies the
        /// widget's current choice, option or check state into the matching print setting, which
        /// CreatePrintPdf reads on the next print.
        /// </summary>
        private sealed class PrintCardsBinder
        {
            public DeckManager deck;

            internal void ApplyCardsShape(Widget control)
            {
                this.deck.Settings.PrintCardsCardsShape = control.GetChoice();
            }

            internal void ApplyImagesSize(Widget control)
            {
                this.deck.Settings.PrintCardsImagesSize = control.GetOption();
            }

            internal void ApplyBlurCards(Widget control)
            {
                this.deck.Settings.PrintCardsBlurCards = control.GetChecked();
            }
        }
    }
}
