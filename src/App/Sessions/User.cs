using System;
using App.Toolkit;
using Core;
using Resources;

namespace App.Sessions
{
	/// <summary>
	/// A user profile.
	/// </summary>
	public class UserProfile
	{
		public const ushort MinUserId = 1;

		public const ushort MaxUserId = 30000;

		private Core.DeviceProfile deviceProfile;

		private ScreenController screenController;

		private string name;

		private string displayName;

		public ProfileStorage Store;

		public float GameVersion;

		public float FileVersion;

		private ushort userId;

		public string CountryCode;

		public uint RunCount;

		public UserContext Context;

		public object ExtraData;

		public bool IsInitialized;

		public bool Ko => IsInitialized;

		public bool SupportsBrightness => IsInitialized;

		public string Km => CountryCode;

		public ProfileStorage Kk => Store;

		public string DisplayName => GetDisplayName(false);

		/// <summary>
		/// Get the user ID.
		/// </summary>
		public ushort GetUserId()
		{
			return userId;
		}

		public ushort A() => GetUserId();

		public ushort GetId() => GetUserId();

		public string A(bool PreferDisplayName) => GetDisplayName(PreferDisplayName);

		public string GetTitle(bool PreferDisplayName) => GetDisplayName(PreferDisplayName);

		public string B() => GetName();

		private void SetUserId(ushort value)
		{
			userId = value;
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public UserProfile(Core.DeviceProfile Layout, ScreenController Program, ProfileStorage UserDatabase, string UserFileName, string UserName, string UserCountryCode, uint UserRunCounter, object UserExtraData)
		{
			deviceProfile = Layout;
			screenController = Program;
			Store = UserDatabase;
			Context = null;
			name = UserFileName;
			displayName = UserName;
			// Every new profile starts with a random ID. A loaded profile replaces it later
			// through LoadFrom.
			this.SetUserId(UserProfile.CreateRandomUserId());
			CountryCode = UserCountryCode;
			RunCount = UserRunCounter;
			ExtraData = UserExtraData;
			// Context is built from the screen controller's name, so a null screenController
			// throws here.
			Context = new UserContext(deviceProfile, screenController.Name);
			// SaveProfile refuses any profile that does not have this flag set.
			IsInitialized = true;
		}

		/// <summary>
		/// Reads the stored profile data.
		/// </summary>
		internal void LoadFrom(ProfileStorage.UserFileData UserData, bool StoreFileNameAndUserName)
		{
			// File and game versions are always copied. Names and country code are copied only
			// when StoreFileNameAndUserName is set.
			GameVersion = UserData.GameVersion;

			FileVersion = UserData.FileVersion;

			if (StoreFileNameAndUserName)
			{
				name = UserData.GetName();
				displayName = UserData.GetDisplayName();
				CountryCode = UserData.GetCountryCode();
			}

			RunCount = UserData.RunCounter;

			ExtraData = UserData.ExtraData;

			// If the stored ID is out of range, it is reported and the ID already held stays in
			// place.
			this.TrySetLargeUserId(UserData.UserIdLarge);
		}

		/// <summary>
		/// Get a random value for the user ID (inclusive 1 to 30000).
		/// </summary>
		public static ushort CreateRandomUserId()
		{
			// Both bounds are passed as 1 and 30000 to match the inclusive range in the summary.
			return (ushort)BinaryHelper.B(1, 30000);
		}

		/// <summary>
		/// Assign a value to the user ID (small).
		/// </summary>
		public bool TrySetUserId(ushort value)
		{
			if (!UserProfile.IsValidUserId((uint)value, true))
			{
				return false;
			}

			this.SetUserId(value);

			return true;
		}

		/// <summary>
		/// Assign a value to the user ID (large).
		/// </summary>
		public bool TrySetLargeUserId(uint UserIdLarge)
		{
			if (!UserProfile.IsValidUserId(UserIdLarge, true))
			{
				return false;
			}

			// The cast cannot truncate, because the range check has already capped the value at
			// 30000.
			this.SetUserId((ushort)UserIdLarge);

			return true;
		}

		/// <summary>
		/// Test a valid user ID value. 
		/// If ShowError is true, it reports an error when the value is out of range.
		/// </summary>
		public static bool IsValidUserId(uint UserIdLarge, bool ShowError = true)
		{
			// Zero is the only uint value that fails this check.
			if (UserIdLarge < 1u)
			{
				if (ShowError)
				{
					Log.e(string.Format(StringTable.ry(), UserIdLarge, (ushort)1));
				}

				return false;
			}

			if (UserIdLarge > 30000u)
			{
				if (ShowError)
				{
					Log.e(string.Format(StringTable.rZ(), UserIdLarge, (ushort)30000));
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Assign a value to the file name.
		/// </summary>
		public void SetName(string Value)
		{
			name = Value;
		}

		/// <summary>
		/// Assign a value to the display name.
		/// </summary>
		public void SetDisplayName(string Value)
		{
			displayName = Value;
		}

		/// <summary>
		/// Get the user name. 
		/// If PreferDisplayName is true and the display name is empty, the file name is returned.
		/// </summary>
		public string GetDisplayName(bool PreferDisplayName = true)
		{
			// The file name is returned when the display name is empty and PreferDisplayName is
			// set. Otherwise displayName is returned even if it is empty.
			if (PreferDisplayName && !StringUtil.a(displayName))
			{
				return name;
			}

			return displayName;
		}

		/// <summary>
		/// Get the file name.
		/// </summary>
		public string GetName()
		{
			return name;
		}

		/// <summary>
		/// Get the device profile. 
		/// Unless AntiNull is set, a null value is reported.
		/// </summary>
		public Core.DeviceProfile GetGame(bool AntiNull = false)
		{
			Log.B(AntiNull || (object)deviceProfile != null, StringTable.Text29());

			return deviceProfile;
		}

		/// <summary>
		/// Get the context. 
		/// Unless AntiNull is set, a null value is reported.
		/// </summary>
		public UserContext GetContext(bool AntiNull = false)
		{
			Log.B(AntiNull || Context != null, StringTable.Text29());

			return Context;
		}
	}

	/// <summary>
	/// User context.
	/// </summary>
	public class UserContext
	{
		public const int MaxCount = 20;

		public UserContext(Core.DeviceProfile Layout, string Name)
		{
		}
	}

	/// <summary>
	/// Stores the user profiles.
	/// </summary>
	public class ProfileStorage
	{
		public const string UserFileExtension = ".usn";

		public const string BackupFileExtension = ".usr";

		public const string TempMarker = "_ST_";

		/// <summary>
		/// DefaultPrefix is a null constant, not an empty string.
		/// </summary>
		public const string DefaultPrefix = null;

		private Core.DeviceProfile deviceProfile;

		private ScreenController screenController;

		private float fileVersion;

		private sbyte storeMode;

		internal CryptoStore fileStore;

		internal StorageChangedHandler changedHandler;

		private Type extraDataType;

		private bool autoCreate;

		private ProfileRemovedHandler removedHandler;

		public ProfileFactory profileFactory;

		public string folderName;

		public string backupFolder;

		/// <summary>
		/// Data of a user file.
		/// </summary>
		internal class UserFileData
		{
			public float FileVersion;

			public float GameVersion;

			public uint UserIdLarge;

			public uint RunCounter;

			public string Name;

			public string DisplayName;

			public string CountryCode;

			public object ExtraData;

			/// <summary>
			/// Get the name.
			/// </summary>
			public string GetName()
			{
				return Name;
			}

			/// <summary>
			/// Assign a value to the name. 
			/// If the name is longer than 20 characters it is cut to this length.
			/// </summary>
			public void SetName(string Value)
			{
				if (StringUtil.A(Value))
				{
					// Empty or null names are kept as given after the diagnostic call. Only names
					// longer than 20 characters are cut.
					Log.B((Log.LogEntry)null);
					Name = Value;

					return;
				}

				// A 25-character name is stored as its first 20 characters.
				if (Value.Length > 20)
				{
					Log.e(StringTable.avK());
					Name = Value.Substring(0, 20);

					return;
				}

				Name = Value;
			}

			/// <summary>
			/// Get the display name.
			/// </summary>
			public string GetDisplayName()
			{
				return DisplayName;
			}

			/// <summary>
			/// Assign a value to the display name. 
			/// If the name is longer than 20 characters it is cut to this length.
			/// </summary>
			public void SetDisplayName(string Value)
			{
				// The display name keeps an empty value without logging, unlike Name and
				// CountryCode.
				if (StringUtil.A(Value))
				{
					DisplayName = Value;

					return;
				}

				if (Value.Length > 20)
				{
					Log.e(StringTable.avk());
					DisplayName = Value.Substring(0, 20);

					return;
				}

				DisplayName = Value;
			}

			/// <summary>
			/// Get the country code.
			/// </summary>
			public string GetCountryCode()
			{
				return CountryCode;
			}

			/// <summary>
			/// Assign a value to the country code. 
			/// If the country code is longer than 3 characters it is cut to this length.
			/// </summary>
			public void SetCountryCode(string Value)
			{
				if (StringUtil.A(Value))
				{
					Log.B((Log.LogEntry)null);
					CountryCode = Value;

					return;
				}

				// A 5-character code such as "ABCDE" is stored as "ABC".
				if (Value.Length > 3)
				{
					Log.e(StringTable.avL());
					CountryCode = Value.Substring(0, 3);

					return;
				}

				CountryCode = Value;
			}
		}

		/// <summary>
		/// Delegate to handle a change of the storage.
		/// </summary>
		public delegate void StorageChangedHandler();

		/// <summary>
		/// Delegate to handle the removal of a user.
		/// </summary>
		public delegate void ProfileRemovedHandler(string UserFileName, bool DeleteAllData);

		/// <summary>
		/// Delegate to create a profile.
		/// </summary>
		public delegate bool ProfileFactory(Core.DeviceProfile Layout, ScreenController Program, ProfileStorage UserDatabase, CryptoStore BinaryStorage, string UserName, string UserCountryCode);

		public ProfileStorage(Core.DeviceProfile Layout, ScreenController Program, float FileVersion, sbyte DataStoreIdentifier, CryptoStore BinaryStorage, StorageChangedHandler OnStorageChanged, Type ExtraDataType, ProfileRemovedHandler OnUserRemoved, ProfileFactory CreateListMemberDelegate, string MainDirectory, string DataStoreApp)
		{
			deviceProfile = Layout;

			screenController = Program;

			fileVersion = FileVersion;

			storeMode = DataStoreIdentifier;
			fileStore = BinaryStorage;

			changedHandler = OnStorageChanged;

			extraDataType = ExtraDataType;
				
			removedHandler = OnUserRemoved;

			profileFactory = CreateListMemberDelegate;
			
			folderName = MainDirectory;
			backupFolder = DataStoreApp;

			// Any positive storeMode needs a fileStore that holds a key. Construction throws
			// otherwise, so the load and save paths can use fileStore without a null check.
			if (storeMode > 0)
			{
				if (fileStore == null || !fileStore.HasKey())
				{
					throw new Exception(StringTable.rz());
				}
			}
		}

		/// <summary>
		/// Create a new user and save it.
		/// </summary>
		public UserProfile CreateProfile(string userName, string userDisplayName, string userCountryCode)
		{
			// The limits here (20 for the name, 3 for the country code) match the truncation in
			// UserFileData, so accepted values reach the file unchanged.
			if (userName == null || userName.Length > 20 || userCountryCode == null || userCountryCode.Length > 3)
			{
				Log.e(StringTable.SA());
				return null;
			}

			UserProfile newUser = new UserProfile(deviceProfile, screenController, this, userName, userDisplayName, userCountryCode, 0u, null);

			if (newUser == null)
			{
				return null;
			}

			// A profile that cannot be saved is discarded. The caller gets null rather than an
			// unsaved profile.
			if (!this.SaveProfile(newUser, true, true))
			{
				Log.e(StringTable.Sa());
				return null;
			}

			return newUser;
		}

		/// <summary>
		/// Check whether a user file exists.
		/// </summary>
		public bool ProfileExists(string UserFileName)
		{
			if (StringUtil.A(UserFileName))
			{
				Log.e(StringTable.SB());

				return false;
			}

			string profilePath = this.GetProfilePath(UserFileName, null, false, false);

			if (StringUtil.A(profilePath))
			{
				return false;
			}

			return StorageFile.FileExistsAt(null, profilePath, false);
		}

		/// <summary>
		/// Load a user by name.
		/// </summary>
		public bool TryLoadProfile(string UserNameToFind, string UserDisplayName, bool LoadNullIfNotFound, out string OutputCountryCode, out bool ErrorMessageShown, out bool IsTemplateFile, out UserProfile UserToLoad)
		{
			OutputCountryCode = null;
			ErrorMessageShown = false;
			IsTemplateFile = false;
			UserToLoad = null;

			// The null check runs before StringUtil.A so that helper never sees a null name.
			if (UserNameToFind == null || StringUtil.A(UserNameToFind))
			{
				Log.e(StringTable.SB());

				return false;
			}

			if (!this.ProfileExists(UserNameToFind))
			{
				if (!LoadNullIfNotFound)
				{
					Log.e(StringTable.Sb() + UserNameToFind + StringTable.Text174());
				}

				return false;
			}

			string profilePath = this.GetProfilePath(UserNameToFind, null, false, false);

			if (StringUtil.A(profilePath))
			{
				return false;
			}

			bool dataFromTemplateFile = false;

			UserFileData loadedData = null;
			bool dataFailedToLoad = false;

			// storeMode 2 falls back to plain JSON when the CryptoStore read fails. Other positive
			// modes treat that failure as final.
			if (storeMode > 0)
			{
				bool readOperationSuccess;

				loadedData = fileStore.LoadSerializedNamed<UserFileData>(null, profilePath, out readOperationSuccess);

				if (loadedData == null || !readOperationSuccess)
				{
					if (storeMode == 2)
					{
						// Fallback on a regular load.
						loadedData = StorageFile.ReadJsonChecked<UserFileData>(profilePath, out readOperationSuccess);

						if (loadedData == null || !readOperationSuccess)
						{
							dataFailedToLoad = true;
						}
					}
					else
					{
						dataFailedToLoad = true;
					}
				}
			}
			else
			{
				bool readOperationSuccess;

				loadedData = StorageFile.ReadJsonAt<UserFileData>(null, profilePath, out readOperationSuccess);

				if (loadedData == null || !readOperationSuccess)
				{
					dataFailedToLoad = true;
				}
			}

			// Any file version other than this storage's own, older or newer, counts as a failed
			// load.
			if (!dataFailedToLoad && loadedData.FileVersion != fileVersion)
			{ // Check if the file version is not up-to-date.
				Log.C(StringTable.SC() + loadedData.FileVersion.ToString() + StringTable.gz() + fileVersion.ToString() + StringTable.Sc() + UserNameToFind + StringTable.Text32());

				dataFailedToLoad = true;
			}

			if (!dataFailedToLoad && !UserProfile.IsValidUserId(loadedData.UserIdLarge, true))
			{ // Check if user ID is not valid.
				Log.C(StringTable.SD() + loadedData.UserIdLarge.ToString() + StringTable.Sc() + UserNameToFind + StringTable.Text32());

				dataFailedToLoad = true;
			}

			if (!dataFailedToLoad)
			{
				if (!CursorTools.A(loadedData.GameVersion, screenController.BaseScale))
				{
				}
			}
			else
			{
				// Without autoCreate, a broken file ends the load and sets ErrorMessageShown so
				// the caller does not report it again.
				if (!autoCreate)
				{
					Log.e(StringTable.Sd() + UserNameToFind + StringTable.Text34());

					ErrorMessageShown = true;

					return false;
				}
				
				Log.C(StringTable.SE() + UserNameToFind + StringTable.Se());

				dataFromTemplateFile = true;

				IsTemplateFile = true;
			}

			if (dataFromTemplateFile)
			{
				// Template data gets a fresh random ID and zero runs. The name requested becomes
				// the file name.
				loadedData = new UserFileData();

				loadedData.FileVersion = fileVersion;
				loadedData.UserIdLarge = UserProfile.CreateRandomUserId();
				loadedData.RunCounter = 0u;
				loadedData.ExtraData = null;

				loadedData.SetName(UserNameToFind);
				loadedData.SetDisplayName(UserDisplayName);
				// The country code comes from the screen controller's background, not from the
				// damaged file.
				loadedData.SetCountryCode(screenController.Background.c());

				Log.d(StringTable.SF());
			}
			else
			{
				if (loadedData.ExtraData != null)
				{
					try
					{
						// ExtraData is assumed to arrive from JSON as a JObject. A failed
						// conversion is logged and the raw value is kept.
						loadedData.ExtraData = ((Newtonsoft.Json.Linq.JObject)loadedData.ExtraData).ToObject(extraDataType);
					}
					catch (Exception ex)
					{
						Log.A(ex, null);
					}
				}
			}

			OutputCountryCode = loadedData.GetCountryCode();

			// With LoadNullIfNotFound set, a successful call returns only the country code. No
			// profile is built or saved.
			if (LoadNullIfNotFound)
			{
				return true;
			}

			UserToLoad = new UserProfile(deviceProfile, screenController, this, loadedData.GetName(), loadedData.GetDisplayName(), loadedData.GetCountryCode(), loadedData.RunCounter, loadedData.ExtraData);
			// Names were already passed to the constructor, so this copies the versions, run count
			// and ID without overwriting them.
			UserToLoad.LoadFrom(loadedData, false);

			// Loading always rewrites the file. A rebuilt template profile is stored at once, and
			// a failed write drops the profile.
			if (!this.SaveProfile(UserToLoad, false, false))
			{
				UserToLoad = null;

				return false;
			}

			return true;
		}

		/// <summary>
		/// Save a user.
		/// </summary>
		public bool SaveProfile(UserProfile UserToSave, bool UpdateGameVersion, bool SaveToDisk)
		{
			if (UserToSave == null)
			{
				Log.e(StringTable.qQ());

				return false;
			}

			if (!UserToSave.IsInitialized)
			{
				Log.e(StringTable.Sf());

				return false;
			}

			bool failedValue;

			// The length limit is 20 and the check uses >=, so saved file names hold at most 19
			// characters.
			if (!ProfileStorage.IsValidProfileName(UserToSave.GetName(), 20, deviceProfile.NN, out failedValue, false))
			{
				Log.e(StringTable.SG() + failedValue.ToString() + StringTable.Text32());

				return false;
			}

			// A null result here comes from an empty or over-long name, or from how the folder is
			// resolved.
			string profilePath = this.GetProfilePath(UserToSave.GetName(), null, true, false);

			if (profilePath == null)
			{
				Log.e(StringTable.Sg() + UserToSave.GetName() + StringTable.Text34());

				return false;
			}

			if (UpdateGameVersion)
			{
				UserToSave.GameVersion = screenController.BaseScale;
			}

			// FileVersion is always stamped with the storage's version. The next load then passes
			// the version check.
			UserToSave.FileVersion = fileVersion;

			UserFileData data = new UserFileData();

			data.FileVersion = UserToSave.FileVersion;

			data.GameVersion = UserToSave.GameVersion;

			data.UserIdLarge = UserToSave.GetUserId();

			data.RunCounter = UserToSave.RunCount;

			data.SetName(UserToSave.GetName());
			data.SetDisplayName(UserToSave.GetDisplayName(false));
			data.SetCountryCode(UserToSave.CountryCode);

			data.ExtraData = UserToSave.ExtraData;

			bool existedBefore = StorageFile.FileExistsAt(null, profilePath, false);

			bool saved = true;

			if (storeMode > 0)
			{
				if (!fileStore.SaveSerializedNamed<UserFileData>(null, profilePath, data))
				{
					saved = false;
				}
			}
			else
			{
				if (!StorageFile.WriteJsonAt<UserFileData>(null, profilePath, data))
				{
					saved = false;
				}
			}

			if (!saved)
			{
				// The target path is deleted after a failed write of a new file, so no partly
				// written file is left for the next load. An existing file is kept.
				if (!existedBefore)
				{
					StorageFile.DeleteFile(profilePath, true);
				}

				return false;
			}

			return true;
		}

		/// <summary>
		/// Get a user profile file path. 
		/// DataStoreTemplate is passed on when the users folder is resolved.
		/// </summary>
		public string GetProfilePath(string UserToFind, string FileExtension = null, bool DataStoreTemplate = false, bool OverrideToLocal = false)
		{
			if (UserToFind == null || StringUtil.A(UserToFind))
			{
				Log.e(StringTable.SB());

				return null;
			}

			// The empty test repeats the check above. Only the over-20 test can still trigger
			// here.
			if (StringUtil.A(UserToFind) || UserToFind.Length > 20)
			{
				Log.e(StringTable.SH());

				return null;
			}

			// An extension without the leading separator gets it added. For example, "bak" becomes
			// the separator followed by "bak".
			if (StringUtil.a(FileExtension) && !FileExtension.StartsWith(StringTable.Text34()))
			{
				FileExtension = StringTable.Text34() + FileExtension;
			}

			// Create the full path to the user.
			if (StringUtil.a(FileExtension))
			{
				return this.GetUsersFolder(DataStoreTemplate, OverrideToLocal) + StringTable.Text196() + UserToFind + FileExtension;
			}
			else
			{
				return this.GetUsersFolder(DataStoreTemplate, OverrideToLocal) + StringTable.Text196() + UserToFind + StringTable.Sh();
			}
		}

		public string A(string UserToFind, string FileExtension, bool DataStoreTemplate, bool OverrideToLocal) => GetProfilePath(UserToFind, FileExtension, DataStoreTemplate, OverrideToLocal);

		public string BuildFilePath(string UserToFind, string FileExtension, bool DataStoreTemplate, bool OverrideToLocal) => GetProfilePath(UserToFind, FileExtension, DataStoreTemplate, OverrideToLocal);

		public bool SaveUser(UserProfile UserToSave, bool UpdateGameVersion, bool SaveToDisk) => SaveProfile(UserToSave, UpdateGameVersion, SaveToDisk);

		private string GetUsersFolder(bool DataStoreTemplate, bool OverrideToLocal = false)
		{
			// OverrideToLocal is accepted but has no effect on the folder returned.
			return deviceProfile.a(StringTable.SI(), DataStoreTemplate);
		}

		/// <summary>
		/// Removes a user profile.
		/// </summary>
		public bool DeleteProfile(string UserFileName, bool DeleteAllData)
		{
			if (StringUtil.A(UserFileName))
			{
				Log.e(StringTable.SB());

				return false;
			}

			string profilePath = this.GetProfilePath(UserFileName, null, false, false);

			if (StringUtil.A(profilePath))
			{
				return false;
			}

			if (!StorageFile.FileExistsAt(null, profilePath, false))
			{
				Log.e(StringTable.Si() + UserFileName + StringTable.SJ());

				return false;
			}

			// Remove the current user.

			if (App.Toolkit.DeviceProfile.IsLowContrast())
			{
				if (DeleteAllData)
				{
					Log.c(StringTable.Sj() + UserFileName);

					StorageFile.DeleteFileAt(null, profilePath, true);
				}
				else
				{
					Log.c(StringTable.SK() + UserFileName);

					StorageFile.MoveUnsupported(null, profilePath, true);
				}
			}
			else
			{
				if (DeleteAllData)
				{
					Log.c(StringTable.Sk() + UserFileName);

					StorageFile.DeleteFile(profilePath, true);
				}
				else
				{
					Log.c(StringTable.SL() + UserFileName);

					string usersFolder = this.GetUsersFolder(false, false);

					if (StringUtil.A(usersFolder))
					{
						return false;
					}

					DirectoryScanner folder = new DirectoryScanner();

					if (!folder.A(usersFolder, (DirectoryScanner.EntryFilter)null, true))
					{
						return false;
					}

					if (!folder.B())
					{
						folder.c();

						return false;
					}

					int substringLength = UserFileName.Length;

					string fileName = folder.b();

					// Only files named exactly UserFileName followed by '.' and any suffix are
					// deleted. For user "Ann", "Ann.x" matches but "Anna.x" does not.
					while (fileName != null && StringUtil.a(fileName))
					{
						if (fileName.Length > substringLength)
						{
							// Both substrings have the same length, so this compares the name
							// prefix of each file against the whole user name.
							if (StringUtil.A(fileName.Substring(0, substringLength), UserFileName.Substring(0, substringLength)))
							{
								if (fileName[substringLength] == '.')
								{
									StorageFile.DeleteFile(usersFolder + StringTable.Text196() + fileName, true);
								}
							}
						}
						
						// Search for next file.
						fileName = folder.b();
					}

					// The folder is closed on every path after it was opened successfully.
					folder.C();
			
					folder.c();
				}
			}

			// Call on user remove event listener.
			removedHandler?.Invoke(UserFileName, DeleteAllData);

			return true;
		}

		/// <summary>
		/// Sets whether a profile that fails to load is rebuilt from template data.
		/// </summary>
		public void SetAutoCreate(bool MarkProfileAsTemplateIfFailure = true)
		{
			autoCreate = MarkProfileAsTemplateIfFailure;
		}

		/// <summary>
		/// Test a valid user name value. 
		/// FailedValueIsLongToRead is set when the name is too long.
		/// </summary>
		public static bool IsValidProfileName(string UserName, int LengthLimitToTestAgainst, TextBlock NullCheck, out bool FailedValueIsLongToRead, bool nameCanBeEmptyString = false)
		{
			FailedValueIsLongToRead = false;

			if (UserName == null)
			{
				return false;
			}

			int valLen = UserName.Length;

			if (valLen == 0)
			{
				if (nameCanBeEmptyString)
				{
					return true;
				}

				return false;
			}

			// The limit is exclusive. With a limit of 20, a 20-character name fails and sets the
			// length flag.
			if (valLen >= LengthLimitToTestAgainst)
			{ // Quick length check. (inclusive)
				FailedValueIsLongToRead = true;
				return false;
			}

			for (int i = 0; i < valLen; ++i)
			{
				if (!char.IsLetterOrDigit(UserName[i]) && UserName[i] != ' ' && UserName[i] != '-')
				{
					return false;
				}
			}

			// The first letter can not be a space or -.

			if (UserName[0] == ' ' || UserName[0] == '-')
			{
				return false;
			}

			// The rule against a trailing space or hyphen applies only when empty names are not
			// allowed.
			if (!nameCanBeEmptyString)
			{ // The last letter can not be a space or -.

				if (UserName[valLen - 1] == ' ' || UserName[valLen - 1] == '-')
				{
					return false;
				}
			}

			if (valLen >= 2)
			{
				// Two separators in a row, such as "a -b", are rejected.
				for (int i = 0; i < valLen - 1; ++i)
				{
					if (UserName[i] == ' ' || UserName[i] == '-')
					{
						if (UserName[i + 1] == ' ' || UserName[i + 1] == '-')
						{
							return false;
						}
					}
				}
			}

			string[] nameNotAllowed = new string[13];

			nameNotAllowed[0] = StringTable.Sl();
			nameNotAllowed[1] = StringTable.SM();
			nameNotAllowed[2] = StringTable.Sm();
			nameNotAllowed[3] = StringTable.SN();
			nameNotAllowed[4] = StringTable.Sn();
			nameNotAllowed[5] = StringTable.SO();
			nameNotAllowed[6] = StringTable.So();
			nameNotAllowed[7] = StringTable.SP();
			nameNotAllowed[8] = StringTable.Sp();
			nameNotAllowed[9] = StringTable.SQ();
			nameNotAllowed[10] = StringTable.Sq();
			nameNotAllowed[11] = StringTable.SR();
			nameNotAllowed[12] = StringTable.Sr();

			for (int i = 0; i < 13; ++i)
			{
				// The blocked terms match anywhere in the name, ignoring case.
				if (UserName.IndexOf(nameNotAllowed[i], StringComparison.OrdinalIgnoreCase) >= 0)
				{
					return false;
				}
			}

			// No more than two spaces and no more than two hyphens.

			int numberOfSpaceBarsInName = 0;

			for (int i = 0; i < valLen; ++i)
			{
				if (UserName[i] == ' ')
				{
					numberOfSpaceBarsInName++;
				}
			}

			if (numberOfSpaceBarsInName > 2)
			{
				return false;
			}

			int numberOfMinusInName = 0;

			for (int i = 0; i < valLen; ++i)
			{
				if (UserName[i] == '-')
				{
					numberOfMinusInName++;
				}
			}

			if (numberOfMinusInName > 2)
			{
				return false;
			}

			// Check the value against the supplied text block.

			if (NullCheck != null && (object)NullCheck.GetFont(true) != null && NullCheck.NeedsSubstitution(UserName))
			{
				Log.B(StringTable.SS() + UserName);

				return false;
			}

			return true;
		}
	}
}
