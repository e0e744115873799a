/*
 * Keeps an in-memory list of contacts. The constructor loads it from a per-device file, and Save
 * writes it back, either as JSON or through a CryptoStore when one is given. AddContact validates
 * and appends one entry, AddEntry filters the entries read from the file, and the index-based
 * getters, RemoveContact and CountVerified all work on that same list. A flag recording that Start
 * has run is stored in the same file, so it survives only when a non-empty list has been saved.
 * Start reports through the caller's StatusCallback.
 */
namespace App.Sessions {
	using System;
	using System.Linq;
	using System.Collections.Generic;

	using Engine;

	//========
	public class ContactBook {
		private global::Core.DeviceProfile device;
		private global::App.Toolkit.CryptoStore cryptoStore;

		/// <summary>
		/// Insertion order; the indices returned by AddContact and taken by the getters are
		/// positions in this list, and they shift after RemoveContact.
		/// </summary>
		private List<ContactBook.Contact> contacts;
		/// <summary>
		/// Set by Start and by Load from the file; Save writes it back together with the contacts.
		/// </summary>
		private bool systemContactsRetrieved;

		/// <summary>
		/// Compared against the trimmed address, so surrounding spaces do not count toward the 254.
		/// </summary>
		public const int MaxEmailLength = 254;
		private bool noInternetSearch;

		private ContactBook.StatusCallback statusCallback;

		//========
		public ContactBook(global::Core.DeviceProfile c, global::App.Toolkit.CryptoStore r) {
			device = c;
			cryptoStore = r;

			contacts = new List<ContactBook.Contact>();

			// Loading here fills the list before any caller can add, so file entries come first
			// and later additions are checked against them.
			Load();
		}

		//========
		public void Start(bool hasInternetConnectivity, bool attemptRetrieveDeviceContacts, bool forceNoInternetSearch, ContactBook.StatusCallback callback) {
			//If we searched before, don't search again
			if (hasInternetConnectivity && systemContactsRetrieved == true) {
				// The callback passed in now is stored and reported here.
				statusCallback = callback;
				if (statusCallback != null)
					statusCallback(false);
				return;
			}

			// Both paths of Start report false to the callback, since searchSucceded is not
			// changed before this call.
			bool searchSucceded = false;
			noInternetSearch = forceNoInternetSearch;
			statusCallback = callback;

			// The flag reaches disk only on the next Save.
			systemContactsRetrieved = true;

			if (statusCallback != null)
				statusCallback(searchSucceded);
		}

		//========
		public int GetCount() {
			return contacts.Count;
		}

		//========
		public ContactBook.Contact GetContact(int index) {
			// An out-of-range index is logged and gives null, which GetContactLabel passes on.
			if (index < 0 || index >= contacts.Count) {
				global::Core.Log.e(global::Resources.StringTable.jw() + index.ToString());

				return null;
			}

			return contacts[index];
		}

		//========
		public string GetContactLabel(int index, bool addEmail) {
			ContactBook.Contact c = GetContact(index);

			if (c == null)
				return null;

			return c.GetLabel(addEmail);
		}

		//========
		public int AddContact(string firstName, string lastName, string email, bool verified, bool storeInFile, out string errorMessage) {
			// Each validation failure returns -1 with errorMessage set from a localized phrase,
			// which is null if the lookup gives none; on success errorMessage stays null.
			errorMessage = null;

			if (global::App.Toolkit.StringUtil.A(email)) {
				errorMessage = global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(global::Resources.StringTable.jX(), global::Resources.StringTable.jx(), false)?.A();

				return -1;
			}

			//Trim it
			email = email.Trim();

			//Check length of email address
			//Max Email Length http://www.rfc-editor.org/errata_search.php?rfc=3696&eid=1690
			if (email.Length > MaxEmailLength) {
				errorMessage = global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(global::Resources.StringTable.jY(), global::Resources.StringTable.jy(), false)?.A();

				return -1;
			}

			// After the length check, CursorTools.A must also accept the trimmed address.
			if (global::Core.CursorTools.A(email, -1) == false) {
				errorMessage = global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(global::Resources.StringTable.jZ(), global::Resources.StringTable.jz(), false)?.A();

				return -1;
			}

			// The first name is trimmed before the StringUtil.A test. lastName is optional and is
			// trimmed only when it has content.
			firstName = firstName.Trim();

			if (global::App.Toolkit.StringUtil.A(firstName)) {
				errorMessage = global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(global::Resources.StringTable.KA(), global::Resources.StringTable.Ka(), false)?.A();

				return -1;
			}

			if (global::App.Toolkit.StringUtil.a(lastName))
				lastName = lastName.Trim();

			// Duplicates are checked here against emails only. AddEntry also tests labels, so an
			// entry accepted here can be dropped on the next Load.
			if (contacts.Where(c => global::App.Toolkit.StringUtil.A(c.Email, email)).FirstOrDefault() != null) {
				errorMessage = global::App.Toolkit.LanguageManager.GetPhraseOrDefaultAlias(global::Resources.StringTable.KB(), global::Resources.StringTable.Kb(), false)?.A();

				return -1;
			}

			contacts.Add(new ContactBook.Contact() {
				FirstName = firstName,
				LastName = lastName,
				Email = email,

				Verified = verified
			});

			if (storeInFile)
				Save();

			// The contact is appended at the end, so its index is Count - 1. With storeInFile
			// false it exists only in memory until some later Save.
			return contacts.Count - 1;
		}

		//========
		public bool RemoveContact(int index) {
			if (index < 0 || index >= contacts.Count) {
				global::Core.Log.e(global::Resources.StringTable.hk() + index.ToString());

				return false;
			}

			// If Save throws after RemoveAt, the contact is already gone from memory even though
			// false is returned.
			try {
				contacts.RemoveAt(index);

				Save();
			} catch (Exception e) {
				global::Core.Log.A(e, null);

				return false;
			}
			
			return true;
		}

		//========
		public int CountVerified() {
			int c = 0;

			// This counts Verified. AddContact stores its verified argument in Verified.
			for (int i=0; i < GetCount(); i++) {
				if (GetContact(i).Verified)
					c++;
			}

			return c;
		}

		//========
		private bool Load() {
			// Load asks for the path with false and Save asks with true; the flag is passed on to
			// device.C, so the two paths can differ.
			string filename = GetFilePath(false);

			if (global::App.Toolkit.StorageFile.FileExists(filename, false) == false)
				return false;

			ContactBook.ContactFile cc;

			// With a CryptoStore the file is read through LoadSerialized and its loaded flag;
			// otherwise it is read as JSON.
			if (cryptoStore != null) {
				bool loaded;
				cc = cryptoStore.LoadSerialized<ContactBook.ContactFile>(filename, out loaded);

				if (!loaded)
					return false;
			} else
				cc = global::App.Toolkit.StorageFile.ReadJsonSafe<ContactBook.ContactFile>(filename, false);

			if (cc == null)
				return false;

			// Restored before the entries are read, so it is set even when the file holds no
			// contact list.
			systemContactsRetrieved = cc.SystemContactsRetreived;

			//Load contacts from cached file
			if (cc.Contacts != null) {
				foreach (ContactBook.Contact jr in cc.Contacts) {
					// Entries from the file go through AddEntry's filters, so blank or duplicate
					// entries in the file are dropped.
					AddEntry(jr);
				}
			}

			return true;
		}

		//========
		private void AddEntry(ContactBook.Contact newEntry) {
			if (newEntry == null) {
				// Null entries are logged and skipped.
				global::Core.Log.B((global::Core.Log.LogEntry)null);

				return;
			}

			string label = newEntry.GetLabel(false);

			//Skip the entry if either the display name or the email is null or whitespace
			if (!global::App.Toolkit.StringUtil.a(label) || !global::App.Toolkit.StringUtil.a(newEntry.Email))
				return;

			//Check if the entry already exists via its label or a loose email address test
			if (contacts.Where(c => global::App.Toolkit.StringUtil.A(c.GetLabel(false), label) || global::App.Toolkit.StringUtil.B(c.Email, newEntry.Email)).FirstOrDefault() != null)
				return;

			contacts.Add(newEntry);
		}

		//========
		public bool Save() {
			string filename = GetFilePath(true);

			// An empty list deletes the file instead of writing one, which also discards the
			// stored retrieved flag; the next Load then finds no file.
			if (contacts.Count == 0) {
				if (global::App.Toolkit.StorageFile.FileExists(filename, false))
					global::App.Toolkit.StorageFile.DeleteFile(filename, true);

				return true;
			}

			// The file object holds the live list itself, not a copy.
			ContactBook.ContactFile cc = new ContactBook.ContactFile() {
				Contacts = contacts,
				SystemContactsRetreived = systemContactsRetrieved
			};

			if (cryptoStore == null)
				return global::App.Toolkit.StorageFile.WriteJson<ContactBook.ContactFile>(filename, cc);

			return cryptoStore.SaveSerialized<ContactBook.ContactFile>(filename, cc);
		}

		//========
		private string GetFilePath(bool forceOverride = false) {
			string folderUrl;

			// device.Y decides whether device.C supplies the folder. A null or missing folder
			// falls back to device.b(false), and the file name from the string table is appended.
			if (device.Y() == true) {
				folderUrl = device.C(forceOverride);

				if (folderUrl == null || global::App.Toolkit.StorageFile.DirectoryExists(folderUrl, false) == false) {
					global::Core.Log.d(global::Resources.StringTable.KC());

					folderUrl = device.b(false);
				}
			} else {
				global::Core.Log.d(global::Resources.StringTable.Kc());

				folderUrl = device.b(false);
			}

			return folderUrl + global::Resources.StringTable.KD();
		}

		//========
		public void Clear() {
			// Empties memory only; the file keeps its contents until the next Save, which then
			// deletes it.
			contacts.Clear();
		}

		//========
		public class Contact {
			public string Email;
			public string FirstName;
			public string LastName;
			public string DisplayName;

			public bool SystemEntry = false;
			public bool Verified = false;

			public Contact() { }

			//Copy constructor
			public Contact(Contact entry) {
				// Copies every field, so later changes to either object leave the other alone.
				this.Email = entry.Email;
				this.FirstName = entry.FirstName;
				this.LastName = entry.LastName;
				this.DisplayName = entry.DisplayName;
				this.SystemEntry = entry.SystemEntry;
				this.Verified = entry.Verified;
			}

			//========
			public string GetLabel(bool includeEmailInResult) {
				// The suffix defaults to the Text29 string and becomes Text27 + Email + Text28
				// when the email is wanted. Names are tried in order: DisplayName, first and last
				// joined by Text26, first name alone, and otherwise LastName, which adds nothing
				// if null.
				string email = global::Resources.StringTable.Text29();

				if (includeEmailInResult)
					email = global::Resources.StringTable.Text27() + Email + global::Resources.StringTable.Text28();

				//Some contacts only have a "display name" as their contact info
				if (global::App.Toolkit.StringUtil.a(DisplayName))
					return DisplayName + email;

				//Concat display name
				if (global::App.Toolkit.StringUtil.a(FirstName) && global::App.Toolkit.StringUtil.a(LastName))
					return FirstName + global::Resources.StringTable.Text26() + LastName + email;
				else if (global::App.Toolkit.StringUtil.a(FirstName))
					return FirstName + email;
				
				return LastName + email;
			}

			//========
			public string GetSortCode() {
				// Each slot starts at 1 and ends as '1' unless a character replaces it.
				int[] d = new int[4] { 1, 1, 1, 1 };
					
				//Find 4 letters between email, first name, last name
				//Prioritize email
				for (int i=0; i < 4; i++) {
					// Each position i takes the first of Email, FirstName and LastName that has
					// content and is longer than i, so the sources can mix: Email "ab" with
					// FirstName "Carl" gives a, b, r, l.
					if (global::App.Toolkit.StringUtil.a(Email) && Email.Length > i)
						d[i] = (int)Email[i];
					else if (global::App.Toolkit.StringUtil.a(FirstName) && FirstName.Length > i)
						d[i] = (int)FirstName[i];
					else if (global::App.Toolkit.StringUtil.a(LastName) && LastName.Length > i)
						d[i] = (int)LastName[i];
				}

				//Normalize to number between 1-9
				for (int i=0; i < 4; i++) {
					//a-z (97-122) in groups of 3 letters
					if (d[i] >= 97 && d[i] <= 122)
						d[i] = ((d[i] - 97) / 3) + 1;

					//A-Z (65-90) in groups of 3 letters
					else if (d[i] >= 65 && d[i] <= 90)
						d[i] = ((d[i] - 65) / 3) + 1;
				}

				// Letters become 1 to 9 in groups of three, and any other code stays above 9, so
				// its slot keeps '1'. Example: Email "bob@x" gives codes 98, 111, 98, 64, then 1,
				// 5, 1, 64, and the result "1511". Digit characters are codes 48 to 57, so they
				// also end as '1'.
				char[] pin = new char[] { '1', '1', '1', '1' };
				for (int i=0; i < 4; i++) {
					if (d[i] >= 0 && d[i] <= 9)
						pin[i] = (char)('0' + d[i]);
				}

				return new string(pin);
			}

			//========
			public override string ToString() {
				// Includes the email, so printing a contact shows both name and address.
				return GetLabel(true);
			}
		}

		//========
		private class ContactFile {
			/// <summary>
			/// The saved file is built from this type, so its field names, including the spelling
			/// SystemContactsRetreived, are part of what Load reads back.
			/// </summary>
			public List<ContactBook.Contact> Contacts;
			public bool SystemContactsRetreived;
		}

		//========
		public delegate void StatusCallback(bool searchSucceded);
	}
}
