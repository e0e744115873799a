/*
 * Reads three text inputs and adds them as one entry to the ContactBook passed into A(object).
 * A(object) first sets each of four labels from a localized phrase plus fixed pieces, but only
 * when the label does not already carry that prefix or suffix, so repeated calls do not stack
 * them. When a book is present, it also sets filters and length values on the three inputs. Widget
 * events route to pasting into the third input, Verify, or Cancel.
 */
using System;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;

namespace App.Options {
	public class PasswordPrompt : App.Screens2.ResponsivePage {
		private ContactBook contactBook;

		public PasswordPrompt(ScreenContext d) : base(d) { }

		public override void A(object d) {
			if (d != null) {
				try {
					contactBook = d as ContactBook;
				} catch (Exception e) {
					Log.A(e);
				}
			}
			if (!FirstLabel.q().StartsWith(StringTable.aCd())) {
				var f = LanguageManager.GetPhraseOrDefaultAlias(StringTable.aVA(), StringTable.auz(), false);
				FirstLabel.A(StringTable.GetString6355() + f + StringTable.EO());
			}
			if (!SecondLabel.q().EndsWith(StringTable.EO())) {
				var f = LanguageManager.GetPhraseOrDefaultAlias(StringTable.aVC(), StringTable.aVb(), false);
				SecondLabel.A(f + StringTable.EO());
			}
			if (!ThirdLabel.q().StartsWith(StringTable.aCd())) {
				var f = LanguageManager.GetPhraseOrDefaultAlias(StringTable.aVE(), StringTable.GetString6356(), false);
				ThirdLabel.A(StringTable.GetString6355() + f + StringTable.EO());
			}
			if (!FourthLabel.q().StartsWith(StringTable.aCd())) {
				var f = LanguageManager.GetPhraseOrDefaultAlias(StringTable.aVG(), StringTable.aVf(), false);
				FourthLabel.A(StringTable.GetString6355() + f);
			}
			// Without a book, the inputs are left unconfigured; Verify then logs and returns.
			if (contactBook == null) {
				Log.h();
				return;
			}
			ThirdValue.A(Widget.InputFilter.Restricted);
			ThirdValue.b(254);
			FirstValue.A(Widget.InputFilter.Any);
			FirstValue.CO();
			FirstValue.b(40);
			SecondValue.A(Widget.InputFilter.Any);
			SecondValue.CO();
			SecondValue.b(50);
		}

		public override void a() { }

		public override bool A(Widget d, Widget.PendingRequest e) {
			if (d == ActionButton) {
				PasteText();
			} else if (d == TitleLabel) {
				Verify();
			} else if (d.aT()) {
				Cancel();
			} else {
				return false;
			}
			return true;
		}

		private void PasteText() {
			string d = TextHelper.GetText(254);
			// Text that CursorTools.A rejects produces a message and leaves ThirdValue unchanged.
			if (!CursorTools.A(d, -1)) {
				xA.A(StringTable.GetString6357(), 2, false);
				return;
			}

			ThirdValue?.a(d, false);
		}

		public void Verify() {
			if (contactBook == null) {
				Log.c();
				return;
			}

			string d;
			// A negative AddContact result is a failure: d carries the text passed to xA.b, and
			// xA.A() is skipped.
			if (contactBook.AddContact(FirstValue.CP(), SecondValue.CP(), ThirdValue.CP(), false, true, out d) < 0) {
				xA.b(d);
				return;
			}
			xA.A();
		}

		public void Cancel() {
			xA.A();
		}
	}
}
