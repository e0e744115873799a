/*
 * Classifies the running device from a set of detector methods with fixed results. FindProfile
 * tests the detectors in a set priority order and picks one entry of the Profiles table, whose
 * kind, one-character code or name is then handed out. A separate mode switch keeps a process-wide
 * ActiveMode, starting at Detect, which GetMode and the Is...Mode queries read and only SetMode
 * may change. Single characters map to ProfileKind values whose numbers equal their character
 * codes. Helpers build prefixed storage keys and a device version string from its Major, Minor and
 * Build parts.
 */
using System;
using Resources;
using Core;
using App.Toolkit;
using Plugin.DeviceInfo;

namespace App.Toolkit
{
	public static class DeviceProfile
	{
		/// <summary>
		/// Must equal the length of Profiles: HasProfileCode loops to this bound and indexes
		/// Profiles[i] directly, so a smaller value skips entries and a larger one runs past the
		/// array.
		/// </summary>
		public const int ProfileCount = 10;

		/// <summary>
		/// Shared start of every key GetKey and GetPairKey build; IconSheet and SelectionCursor
		/// also put it in front of their texture paths.
		/// </summary>
		public static readonly string KeyPrefix = StringTable.aAP();

		#region Detectors
		/// <summary>
		/// Each detector returns a constant, so FindProfile's outcome follows from these values and
		/// its check order. With IsStandardScreen true and every detector checked before it false,
		/// the result is Profiles[0].
		/// </summary>
		public static bool HasHighDensity() { return false; }
		public static bool IsStandardScreen() { return true; }
		public static bool IsSmallScreen() { return false; }
		public static bool IsLargeTablet() { return false; }
		public static bool IsTabletWide() { return false; }
		public static bool IsCompactPhone() { return false; }
		public static bool IsNarrowPhone() { return false; }
		public static bool IsRetina() { return false; }
		public static bool IsDense() { return false; }
		public static bool IsOutdoorDisplay() { return false; }
		public static bool IsAlternate() { return false; }
		public static bool IsLowContrast() { return false; }
		public static bool IsWidescreenPhone() { return false; }
		public static bool IsTouchOnly() { return true; }
		public static bool HasGamepad() { return true; }
		public static bool HasMouse() { return false; }
		public static bool IsKiosk() { return false; }
		public static bool IsNotAlternate() { return !IsAlternate(); }
		public static bool IsDebugBuild() { return false; }
		public static bool IsSupported() { return true; }
		public static bool HasAudio() { return true; }
		public static bool HasSaveData() { return true; }
		public static bool IsOnline() { return true; }
		public static bool HasNetwork() { return true; }
		public static bool HasStorage() { return true; }
		/// <summary>
		/// With IsRetina and IsDebugBuild both false this yields false; it turns true as soon as
		/// either detector does.
		/// </summary>
		public static bool NeedsScaling() { return IsRetina() || IsDebugBuild(); }
		#endregion

		#region Keys
		/// <summary>
		/// Joins KeyPrefix, the StringTable separator and name in that order; an empty name still
		/// leaves the trailing separator in the key.
		/// </summary>
		public static string GetKey(string name)
		{
			return DeviceProfile.KeyPrefix + StringTable.Text196() + name;
		}
		/// <summary>
		/// Same layout as GetKey with one more segment: the path goes through PathUtil.B and gets
		/// its own separator, giving prefix, separator, path part, separator, name.
		/// </summary>
		public static string GetPairKey(string path, string name)
		{
			return DeviceProfile.KeyPrefix + StringTable.Text196() + PathUtil.B(path) + StringTable.Text196() + name;
		}
		#endregion

		#region Kinds
		/// <summary>
		/// Each case returns the kind whose number equals the character's code, e.g. 'W' (87) gives
		/// Wide, and case matters, so 'm', 'r' and 'b' differ from 'M', 'R' and 'B'. Only these
		/// fifteen characters are accepted: '&amp;', '#', '*' and '%' have enum members but still
		/// fall to default. The default returns Unknown and logs the character when report is true,
		/// while '?' returns Unknown without a log.
		/// </summary>
		public static DeviceProfile.ProfileKind ParseKind(char character, bool report = true)
		{
			switch (character)
			{
				case '?':
					return DeviceProfile.ProfileKind.Unknown;
				case 'W':
					return DeviceProfile.ProfileKind.Wide;
				case 'R':
					return DeviceProfile.ProfileKind.Rounded;
				case 'X':
					return DeviceProfile.ProfileKind.Cross;
				case 'M':
					return DeviceProfile.ProfileKind.Medium;
				case 'm':
					return DeviceProfile.ProfileKind.Mini;
				case 'L':
					return DeviceProfile.ProfileKind.Large;
				case 'P':
					return DeviceProfile.ProfileKind.Plain;
				case 'I':
					return DeviceProfile.ProfileKind.Image;
				case 'A':
					return DeviceProfile.ProfileKind.Alpha;
				case 'S':
					return DeviceProfile.ProfileKind.Square;
				case 'F':
					return DeviceProfile.ProfileKind.Fancy;
				case 'r':
					return DeviceProfile.ProfileKind.Raw;
				case 'B':
					return DeviceProfile.ProfileKind.Bold;
				case 'b':
					return DeviceProfile.ProfileKind.Binary;
				default:
					if (report)
					{
						Log.e(StringTable.uh() + character.ToString());
					}
					return DeviceProfile.ProfileKind.Unknown;
			}
		}
		/// <summary>
		/// True for five kinds: Wide, Rounded, Medium, Mini and Large. IsRoundKind and IsMiniKind
		/// each test a two-kind subset of this set, so any kind they accept is also special here.
		/// </summary>
		public static bool IsSpecialKind(DeviceProfile.ProfileKind kind)
		{
			switch (kind)
			{
				case DeviceProfile.ProfileKind.Wide:
				case DeviceProfile.ProfileKind.Rounded:
				case DeviceProfile.ProfileKind.Medium:
				case DeviceProfile.ProfileKind.Mini:
				case DeviceProfile.ProfileKind.Large:
					return true;
				default:
					return false;
			}
		}
		public static bool IsCrossKind(DeviceProfile.ProfileKind kind)
		{
			return kind == DeviceProfile.ProfileKind.Cross;
		}
		public static bool IsRoundKind(DeviceProfile.ProfileKind kind)
		{
			switch (kind)
			{
				case DeviceProfile.ProfileKind.Rounded:
				case DeviceProfile.ProfileKind.Wide:
					return true;
				default:
					return false;
			}
		}
		public static bool IsMiniKind(DeviceProfile.ProfileKind kind)
		{
			switch (kind)
			{
				case DeviceProfile.ProfileKind.Medium:
				case DeviceProfile.ProfileKind.Mini:
					return true;
				default:
					return false;
			}
		}
		#endregion

		#region Determine Mode
		/// <summary>
		/// Gate for SetMode: ActiveMode is written only while this returns true, and it returns
		/// false.
		/// </summary>
		public static bool IsOverridden()
		{
			return false;
		}
		/// <summary>
		/// Returns whether the request was accepted. When overriding is allowed the mode is stored
		/// and true returned; otherwise Detect is accepted without storing anything, and every
		/// other mode is logged and refused with false.
		/// </summary>
		public static bool SetMode(DeviceProfile.HybridMode mode)
		{
			if (IsOverridden())
			{
				ActiveMode = mode;
				return true;
			}
			if (mode == DeviceProfile.HybridMode.Detect)
			{
				return true;
			}
			Log.e(StringTable.aAm());
			return false;
		}
		/// <summary>
		/// An explicit ActiveMode is logged and returned as is. In Detect mode the checks run from
		/// most to least specific: HD tablet, then any tablet, then phone, then the phone family.
		/// Desktop is the fallback when none of them holds.
		/// </summary>
		public static DeviceProfile.HybridMode GetMode()
		{
			if (!IsDetectMode())
			{
				Log.e(StringTable.aAN() + ActiveMode.ToString());
				return ActiveMode;
			}
			if (IsHdTabletExplicit())
			{
				return DeviceProfile.HybridMode.TabletHD;
			}
			if (IsTabletExplicit())
			{
				return DeviceProfile.HybridMode.TabletLQ;
			}
			if (IsPhoneExplicit())
			{
				return DeviceProfile.HybridMode.Phone;
			}
			if (IsPhoneFamily())
			{
				Log.c(null);
				return DeviceProfile.HybridMode.Phone;
			}
			return DeviceProfile.HybridMode.Desktop;
		}
		/// <summary>
		/// Detect counts as no choice and every other mode as explicit; the ...Explicit helpers and
		/// IsPhoneFamily below all require this.
		/// </summary>
		public static bool HasExplicitMode()
		{
			return ActiveMode != DeviceProfile.HybridMode.Detect;
		}
		public static DeviceProfile.HybridMode CurrentMode()
		{
			return ActiveMode;
		}
		/// <summary>
		/// The Use... wrappers ignore SetMode's result; read CurrentMode afterwards to see which
		/// mode is in effect.
		/// </summary>
		public static void UseDetectMode()
		{
			SetMode(DeviceProfile.HybridMode.Detect);
		}
		public static void UseDesktopMode()
		{
			SetMode(DeviceProfile.HybridMode.Desktop);
		}
		public static void UsePhoneMode()
		{
			SetMode(DeviceProfile.HybridMode.Phone);
		}
		public static void UseTabletLQMode()
		{
			SetMode(DeviceProfile.HybridMode.TabletLQ);
		}
		public static void UseTabletHDMode()
		{
			SetMode(DeviceProfile.HybridMode.TabletHD);
		}
		public static bool IsDetectMode()
		{
			return ActiveMode == DeviceProfile.HybridMode.Detect;
		}
		public static bool IsDesktopMode()
		{
			return ActiveMode == DeviceProfile.HybridMode.Desktop;
		}
		public static bool IsPhoneMode()
		{
			return ActiveMode == DeviceProfile.HybridMode.Phone;
		}
		/// <summary>
		/// Covers both tablet modes; IsTabletLQ and IsTabletHD tell them apart.
		/// </summary>
		public static bool IsTabletMode()
		{
			return ActiveMode == DeviceProfile.HybridMode.TabletLQ || ActiveMode == DeviceProfile.HybridMode.TabletHD;
		}
		public static bool IsTabletLQ()
		{
			return ActiveMode == DeviceProfile.HybridMode.TabletLQ;
		}
		public static bool IsTabletHD()
		{
			return ActiveMode == DeviceProfile.HybridMode.TabletHD;
		}
		/// <summary>
		/// True in Detect or Desktop, false for Phone and both tablet modes.
		/// </summary>
		public static bool IsDefaultMode()
		{
			return !HasExplicitMode() || IsDesktopMode();
		}
		/// <summary>
		/// Phone or either tablet, and only when the mode was chosen explicitly.
		/// </summary>
		public static bool IsPhoneFamily()
		{
			return HasExplicitMode() && (IsPhoneMode() || IsTabletMode());
		}
		public static bool IsHdTabletExplicit()
		{
			return HasExplicitMode() && IsTabletHD();
		}
		public static bool IsLQTabletExplicit()
		{
			return HasExplicitMode() && IsTabletLQ();
		}
		public static bool IsTabletExplicit()
		{
			return HasExplicitMode() && IsTabletMode();
		}
		public static bool IsPhoneExplicit()
		{
			return HasExplicitMode() && IsPhoneMode();
		}
		/// <summary>
		/// Checks run in priority order and the first match wins, returning the entry at a fixed
		/// index, so the array order of Profiles must stay as it is. The four skip flags disable
		/// only the dense, outdoor, widescreen and narrow checks, letting callers fall through to a
		/// later profile. When nothing matches, an error is logged and null returned.
		/// </summary>
		private static DeviceProfile.ProfileEntry FindProfile(bool skipDense = false, bool skipOutdoor = false, bool skipWidescreen = false, bool skipNarrow = false)
		{
			if (IsLargeTablet())
			{
				return DeviceProfile.Profiles[7];
			}
			if (IsTabletWide())
			{
				return DeviceProfile.Profiles[6];
			}
			if (IsNarrowPhone() && !skipNarrow)
			{
				return DeviceProfile.Profiles[9];
			}
			if (IsCompactPhone())
			{
				return DeviceProfile.Profiles[8];
			}
			if (IsDense() && !skipDense)
			{
				return DeviceProfile.Profiles[1];
			}
			if (IsOutdoorDisplay() && !skipOutdoor)
			{
				return DeviceProfile.Profiles[2];
			}
			if (IsStandardScreen())
			{
				return DeviceProfile.Profiles[0];
			}
			if (IsWidescreenPhone() && !skipWidescreen)
			{
				return DeviceProfile.Profiles[4];
			}
			if (HasHighDensity())
			{
				return DeviceProfile.Profiles[3];
			}
			if (IsSmallScreen())
			{
				return DeviceProfile.Profiles[5];
			}
			Log.e(StringTable.aAn());
			return null;
		}
		/// <summary>
		/// A null result from FindProfile maps to Unknown, so callers always get a kind.
		/// </summary>
		public static DeviceProfile.ProfileKind GetProfileKind(bool skipDense = false, bool skipOutdoor = false, bool skipWidescreen = false, bool skipNarrow = false)
		{
			DeviceProfile.ProfileEntry entry = DeviceProfile.FindProfile(skipDense, skipOutdoor, skipWidescreen, skipNarrow);
			if (entry == null)
			{
				return DeviceProfile.ProfileKind.Unknown;
			}
			return entry.Mode;
		}
		/// <summary>
		/// Casts the kind to its character. With the current detectors the entry is Profiles[0],
		/// whose kind is Wide (87), giving "W"; a failed lookup gives "?".
		/// </summary>
		public static string GetProfileCode(bool skipDense = false, bool skipOutdoor = false, bool skipWidescreen = false, bool skipNarrow = false)
		{
			return ((char)DeviceProfile.GetProfileKind(skipDense, skipOutdoor, skipWidescreen, skipNarrow)).ToString();
		}
		/// <summary>
		/// Returns the entry's Name, or a StringTable fallback text when no profile matches.
		/// </summary>
		public static string GetProfileName(bool skipDense = false, bool skipOutdoor = false, bool skipWidescreen = false, bool skipNarrow = false)
		{
			DeviceProfile.ProfileEntry entry = DeviceProfile.FindProfile(skipDense, skipOutdoor, skipWidescreen, skipNarrow);
			if (entry == null)
			{
				return StringTable.iC();
			}
			return entry.Name;
		}
		#endregion

		#region utilities
		/// <summary>
		/// Compares the byte with each table entry's Mode, so only the ten kinds present in
		/// Profiles pass. For example 'S' (83) is a valid ProfileKind yet absent from the table, so
		/// it returns false and, with report set, logs the character.
		/// </summary>
		public static bool HasProfileCode(byte code, bool report = false)
		{
			for (int i = 0; i < DeviceProfile.ProfileCount; i++)
			{
				if ((ushort)code == (ushort)DeviceProfile.Profiles[i].Mode)
				{
					return true;
				}
			}
			if (report)
			{
				Log.e(StringTable.aAO() + ((char)code).ToString());
			}
			return false;
		}
		/// <summary>
		/// Returns null after logging when no device info is available or reading it throws.
		/// Otherwise Major, Minor and Build are joined with the StringTable separator; a Version
		/// with fewer than three parts reports Build as -1, which goes into the string as is.
		/// </summary>
		public static string GetDeviceVersion()
		{
			try
			{
				if (CrossDeviceInfo.Current == null)
				{
					Log.e(StringTable.aAo());
					return null;
				}
				Version versionNumber = CrossDeviceInfo.Current.VersionNumber;
				return versionNumber.Major.ToString() + StringTable.gr() + versionNumber.Minor.ToString() + StringTable.gr() + versionNumber.Build.ToString();
			}
			catch (Exception ex)
			{
				Log.A(ex, null);
			}
			return null;
		}
		#endregion

		#region Embedded types
		/// <summary>
		/// Each value is the code of its character, which lets GetProfileCode cast a kind to char
		/// and HasProfileCode compare a kind with a raw byte.
		/// </summary>
		public enum ProfileKind
		{
			Unknown = 63, // use ?
			Wide = 87, // use W
			Rounded = 82, // use R
			Cross = 88, // use X
			Medium = 77, // use M
			Mini = 109, // use m
			Large = 76, // use L
			Plain = 80, // use P
			Image = 73, // use I
			Alpha = 65, // use A
			Square = 83, // use S
			Fancy = 70, // use F
			Raw = 114, // use r
			Bold = 66, // use B
			Binary = 98, // use b
			Ampersand = 38, // use &
			Hash = 35, // use #
			Star = 42, // use *
			Percent = 37 // use %
		}
		/// <summary>
		/// Detect is the initial value of ActiveMode and means no explicit choice; the others are
		/// the modes SetMode can request.
		/// </summary>
		public enum HybridMode
		{
			Detect,
			Desktop,
			Phone,
			TabletLQ,
			TabletHD
		}
		/// <summary>
		/// One row of Profiles: Mode is the kind FindProfile hands out and Name the text
		/// GetProfileName returns.
		/// </summary>
		private class ProfileEntry
		{
			public DeviceProfile.ProfileId Kind;
			public string Code;
			public string Name;
			public DeviceProfile.ProfileKind Mode;
			public ProfileEntry(DeviceProfile.ProfileId kind, string code, string name, DeviceProfile.ProfileKind mode)
			{
				Kind = kind;
				Code = code;
				Name = name;
				Mode = mode;
			}
		}
		/// <summary>
		/// Labels the table rows in the same order as their positions in Profiles.
		/// </summary>
		private enum ProfileId
		{
			Base,
			WideProfile,
			Tall,
			Square,
			Narrow,
			Long,
			Short,
			Small,
			Huge,
			Giant
		}
		#endregion

		/// <summary>
		/// Positions 0 to 9 are the indexes FindProfile uses, and the length must match
		/// ProfileCount. Some rows use the same StringTable text for both code and name.
		/// </summary>
		private static readonly DeviceProfile.ProfileEntry[] Profiles = new DeviceProfile.ProfileEntry[]
		{
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.Base, StringTable.FK(), StringTable.aAp(), DeviceProfile.ProfileKind.Wide),
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.WideProfile, StringTable.aAQ(), StringTable.aAq(), DeviceProfile.ProfileKind.Rounded),
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.Tall, StringTable.aAR(), StringTable.aAR(), DeviceProfile.ProfileKind.Cross),
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.Square, StringTable.aAr(), StringTable.aAr(), DeviceProfile.ProfileKind.Medium),
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.Narrow, StringTable.aAS(), StringTable.aAs(), DeviceProfile.ProfileKind.Mini),
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.Long, StringTable.aAT(), StringTable.aAT(), DeviceProfile.ProfileKind.Large),
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.Short, StringTable.aAt(), StringTable.aAt(), DeviceProfile.ProfileKind.Plain),
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.Small, StringTable.aAU(), StringTable.aAU(), DeviceProfile.ProfileKind.Image),
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.Huge, StringTable.aAu(), StringTable.aAu(), DeviceProfile.ProfileKind.Alpha),
			new DeviceProfile.ProfileEntry(DeviceProfile.ProfileId.Giant, StringTable.aAV(), StringTable.aAV(), DeviceProfile.ProfileKind.Fancy)
		};
		/// <summary>
		/// Process-wide state shared by every mode query; SetMode is the only writer.
		/// </summary>
		private static DeviceProfile.HybridMode ActiveMode = DeviceProfile.HybridMode.Detect;
	}
}
