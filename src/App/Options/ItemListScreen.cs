/*
 * Shows the entries of a ContactBook in a list, lets the user delete entries or pick some, and
 * hands copies of the picked entries to a callback that runs once. A(object) takes the book from a
 * VerifierState argument or builds its own, starts it with OnContactsUpdated as its update
 * callback, then fills the list and sets the buttons. Contact updates and list clicks repeat that
 * fill and button pass. The ownsContactBook flag marks a self-built book, so Confirm and Cancel
 * clear and drop only that one.
 */
using System;
using System.Collections.Generic;
using App.Screens;
using App.Screens2;
using App.Sessions;
using App.Toolkit;
using Core;
using Resources;

namespace App.Options {
	public class ItemListScreen : App.Screens2.ItemListScreenLayout {
		private CryptoStore cryptoStore;
		private ContactBook contactBook;
		/// <summary>
		/// True only when A(object) built contactBook itself; a book passed in is never cleared
		/// here.
		/// </summary>
		private bool ownsContactBook;
		private SelectionCallback selectionCallback;
		private List<ContactBook.Contact> selectedContacts;
		/// <summary>
		/// Set by RequestRefresh and consumed by the next A(object) call, which then calls
		/// xA.GoBack instead of reloading.
		/// </summary>
		private bool refreshPending;

		public ItemListScreen(ScreenContext e, ContactBook f, CryptoStore g) : base(e) {
			cryptoStore = g;
			contactBook = f;
			selectedContacts = new List<ContactBook.Contact>();
		}

		public void RequestRefresh() {
			refreshPending = true;
			OpenEditor();
		}

		public override void A(object e) {
			if (refreshPending) {
				refreshPending = false;
				xA.GoBack();
				return;
			}

			if (e != null) {
				try {
					// An argument of another type makes f null, so f.Verifier throws; the catch
					// logs it and the current book stays.
					VerifierState f = e as VerifierState;
					contactBook = f.Verifier;
				} catch (Exception g) {
					Log.A(g);
				}
			}
			// When no book was given or kept, one is built from layoutSet and cryptoStore and
			// marked as owned.
			if (contactBook == null) {
				contactBook = new ContactBook(layoutSet, cryptoStore);
				ownsContactBook = true;
			}

			contactBook.Start(true, true, true, OnContactsUpdated);
			PopulateList();
			UpdateButtons();
		}

		private void OnContactsUpdated(bool e) {
			// Refills only when the book reports true and the list exists; listBox stays null
			// until a layout build has run.
			if (!e) {
				return;
			}

			if (listBox == null) {
				return;
			}

			PopulateList();
			UpdateButtons();
		}

		private void PopulateList() {
			if (listBox == null) {
				return;
			}

			listBox.A(true, false, true, true, 2, false, 0);
			// A non-empty book gets two columns sized 85 and 15 with a header row, then one row
			// per entry holding its label and its Verified flag as text (null when the entry is
			// null); an empty book gets one column with a single message row.
			if (contactBook.GetCount() > 0) {
				listBox.A(2);
				listBox.A(new[] { 85, 15 });
				listBox.A(new[] { TextBlock.HorizontalAlign.Left, TextBlock.HorizontalAlign.Center });
				listBox.a(new[] { StringTable.GetString6358(), StringTable.GetString6359() });
				listBox.A(Backdrop.SizeKey.BYA);
				for (var f = 0; f < contactBook.GetCount(); f++) {
					var label = contactBook.GetContactLabel(f, true);
					var contact = contactBook.GetContact(f);
					listBox.A(new[] { label, contact == null ? null : BoolConverter.a(contact.Verified) });
				}
			} else {
				listBox.A(1);
				listBox.A(false);
				listBox.A(Backdrop.SizeKey.BYA);
				listBox.A(new[] { StringTable.GetString6360() });
			}

			((Widget)listBox).A(contactBook.GetCount() > 0);
		}

		private void UpdateButtons() {
			if (listBox == null) {
				return;
			}

			// Delete and confirm are enabled only when listBox.L() returns a non-empty list; a
			// null list counts as zero.
			var e = listBox.L();
			var f = 0;
			if (e != null) {
				f = e.Count;
			}

			deleteButton?.A(f > 0);
			confirmButton?.A(f > 0);
		}

		public override void a() {
		}

		public override bool A(Widget e, Widget.PendingRequest f) {
			// confirmButton is tested before e.aT(), so a confirm button whose aT() is true still
			// confirms; false means the widget was not handled.
			if (e == confirmButton) {
				Confirm();
			} else if (e.aT()) {
				Cancel();
			} else if (e == cancelButton) {
				OpenEditor();
			} else if (e == deleteButton) {
				ConfirmDelete();
			} else if (e == listBox) {
				UpdateButtons();
			} else {
				return false;
			}
			return true;
		}

		public void SetSelectionCallback(SelectionCallback e) {
			selectionCallback = e;
		}

		private void OpenEditor() {
			xA.A(SessionManager.SecondaryChannel, contactBook);
		}

		private void ConfirmDelete() {
			var e = new DeleteConfirmation();
			e.owner = this;
			e.selectedIndices = listBox.L();
			if (e.selectedIndices.Count <= 0) {
				return;
			}

			// The returned list is reversed in place; if it is ascending, removal then runs from
			// the highest index down, so earlier indices still point at the same entries.
			e.selectedIndices.Reverse();
			// With exactly one index, the prompt names that entry's label; otherwise it uses a
			// fixed text.
			xA.B(null, StringTable.GetString6361() + (e.selectedIndices.Count != 1 ? StringTable.Text22() : StringTable.GetString6362() + contactBook.GetContact(e.selectedIndices[0]).GetLabel(false) + StringTable.tL()) + StringTable.Text20(), e.OnDialogResult);
		}

		public void Confirm() {
			// Copies each non-null entry at the listed indices, drops an owned book, and clears
			// selectionCallback before invoking it, so it fires once per set; the callback
			// receives the selectedContacts field itself, which the next Confirm or Cancel
			// empties.
			selectedContacts.Clear();
			if (contactBook != null) {
				foreach (var f in listBox.L()) {
					var g = contactBook.GetContact(f);
					if (g != null) {
						selectedContacts.Add(new ContactBook.Contact(g));
					}
				}
			}
			if (ownsContactBook) {
				contactBook?.Clear();
				contactBook = null;
				ownsContactBook = false;
			}
			xA.A();
			if (selectionCallback != null) {
				SelectionCallback i = selectionCallback;
				selectionCallback = null;
				i?.Invoke(selectedContacts);
			}
		}

		/// <summary>
		/// Like Confirm, but without collecting entries or calling the callback.
		/// </summary>
		public void Cancel() {
			selectedContacts.Clear();
			if (ownsContactBook) {
				contactBook?.Clear();
				contactBook = null;
				ownsContactBook = false;
			}
			xA.A();
		}

		/// <summary>
		/// Carrier for a ContactBook passed into A(object); the copy constructor copies the
		/// reference, and a null source leaves Verifier null.
		/// </summary>
		public class VerifierState {
			public ContactBook Verifier;

			public VerifierState() { }

			public VerifierState(VerifierState e) {
				if (e != null) {
					Verifier = e.Verifier;
				}
			}
		}

		private sealed class DeleteConfirmation {
			public List<int> selectedIndices;
			public ItemListScreen owner;

			public DeleteConfirmation() { }

			/// <summary>
			/// Acts only on a Confirm result; if at least one RemoveContact returns true,
			/// owner.A(null) keeps the current book, starts it again and refills the list.
			/// </summary>
			internal void OnDialogResult(GuiManager.PromptResult e) {
				if (e == GuiManager.PromptResult.Confirm) {
					var f = false;
					foreach (var h in selectedIndices) {
						if (owner.contactBook.RemoveContact(h)) {
							f = true;
						}
					}

					if (f) {
						owner.A((object)null);
					}
				}
			}
		}

		public delegate void SelectionCallback(List<ContactBook.Contact> contacts);
	}
}
