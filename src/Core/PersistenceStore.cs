using System;
using System.Collections.Generic;
using System.IO;
using App.Toolkit;
using Resources;

namespace Core
{
	/// <summary>
	/// The table background: a plain colour (mode 0) or a picture from the numbered sets (the
	/// pictures in the store's content folder, then the user's photos when a custom photo is
	/// used). The chosen set and mode per device kind live in SetsOptions, which the user options
	/// file keeps.
	/// </summary>
	public class PersistenceStore
	{
		public class SetsOptions
		{
			public bool Setup;
			public sbyte CurSetDesktop;
			public sbyte WhichDesktop;
			public sbyte CurSetPhone;
			public sbyte CurSetTablet;
			public sbyte WhichMobile;
			public bool UsingCustomPhoto;
			public string ImageSearchPath;

			/// <summary>
			/// Negative indices fall back to the first set and an unset store is marked set up.
			/// </summary>
			public void EnsureValid()
			{
				if (CurSetDesktop < 0) CurSetDesktop = 0;
				if (CurSetPhone < 0) CurSetPhone = 0;
				if (CurSetTablet < 0) CurSetTablet = 0;
				if (WhichDesktop < 0) WhichDesktop = 0;
				if (WhichMobile < 0) WhichMobile = 0;
				Setup = true;
			}
		}

		public class BackgroundSettings
		{
			public sbyte Mode;
			/// <summary>
			/// Starts as the table colour GameSession clears to.
			/// </summary>
			public Engine.ColourRGB Colour = new Engine.ColourRGB(0.23538f, 0.344663f, 0.319444f);

			/// <summary>
			/// The clear colour has no alpha, so a is not kept.
			/// </summary>
			public void SetRgba(float r, float g, float b, float a)
			{
				Colour = new Engine.ColourRGB(r, g, b);
			}
		}

		/// <summary>
		/// Deck pictures picked per set; emptied when old options are upgraded.
		/// </summary>
		public class DeckChoices
		{
			public Dictionary<int, string> BySet = new Dictionary<int, string>();

			public void Reset()
			{
				BySet.Clear();
			}
		}

		private DeviceProfile host;
		private string name;
		private Engine.Dimension[] areas = new Engine.Dimension[(int)DeviceProfile.Layout.Unset + 1];

		public SetsOptions CurrentSets = CreateDefaultSetsOptions();
		public BackgroundSettings Background = new BackgroundSettings();
		public CardPile BackgroundImage;
		public DeckChoices Decks = new DeckChoices();
		public List<string> Sets = new List<string>();

		public SetsOptions Options { get { return CurrentSets; } }

		public int SetCount { get { return Sets.Count; } }

		public PersistenceStore(DeviceProfile host, string name)
		{
			this.host = host;
			this.name = name;
		}

		public static SetsOptions CreateDefaultSetsOptions()
		{
			SetsOptions options = new SetsOptions();
			options.EnsureValid();
			return options;
		}

		/// <summary>
		/// Lists the sets: the pictures of the content folder, then the user's photos.
		/// </summary>
		private void FindSets()
		{
			Sets.Clear();
			string folder = App.Toolkit.DeviceProfile.GetKey(name);
			if (Directory.Exists(folder))
			{
				string[] files = Directory.GetFiles(folder);
				Array.Sort(files, StringComparer.Ordinal);
				Sets.AddRange(files);
			}
			if (CurrentSets != null && CurrentSets.UsingCustomPhoto && StringUtil.a(CurrentSets.ImageSearchPath) && Directory.Exists(CurrentSets.ImageSearchPath))
			{
				string[] photos = Directory.GetFiles(CurrentSets.ImageSearchPath);
				Array.Sort(photos, StringComparer.Ordinal);
				Sets.AddRange(photos);
			}
		}

		/// <summary>
		/// Loads the picture of a set, keeps it as the current set of this device kind and
		/// switches the background to the picture.
		/// </summary>
		public bool LoadSet(int index)
		{
			if (index < 0 || index >= Sets.Count)
			{
				Log.e(StringTable.LoadingSet() + index.ToString());
				return false;
			}
			Clear();
			CardPile image = new CardPile(host, null, false);
			if (!image.Load(Sets[index], false, CardPile.LoadMode.Normal))
			{
				image.Unload();
				return false;
			}
			BackgroundImage = image;
			if (App.Toolkit.DeviceProfile.IsTabletExplicit())
			{
				CurrentSets.CurSetTablet = (sbyte)index;
				CurrentSets.WhichMobile = 1;
			}
			else if (App.Toolkit.DeviceProfile.IsPhoneFamily())
			{
				CurrentSets.CurSetPhone = (sbyte)index;
				CurrentSets.WhichMobile = 1;
			}
			else
			{
				CurrentSets.CurSetDesktop = (sbyte)index;
				CurrentSets.WhichDesktop = 1;
			}
			Background.Mode = 1;
			G();
			return true;
		}

		public bool SelectSet(int index)
		{
			FindSets();
			return LoadSet(index);
		}

		/// <summary>
		/// Keeps the table area of a layout; the picture is drawn over it.
		/// </summary>
		public void A(DeviceProfile.Layout layout, float x, float y, float width, float height, bool centreX, bool centreY)
		{
			areas[(int)host.GetLayout(layout)] = new Engine.Dimension(centreX ? x - width / 2f : x, centreY ? y - height / 2f : y, width, height);
		}

		/// <summary>
		/// Loads the current set again after the board texture quality changed.
		/// </summary>
		public void A(int quality)
		{
			a();
		}

		/// <summary>
		/// Loads this device kind's current set, or keeps the plain colour when that is chosen.
		/// </summary>
		public void a()
		{
			FindSets();
			bool mobile = App.Toolkit.DeviceProfile.IsPhoneFamily();
			sbyte which = mobile ? CurrentSets.WhichMobile : CurrentSets.WhichDesktop;
			sbyte current = App.Toolkit.DeviceProfile.IsTabletExplicit() ? CurrentSets.CurSetTablet : (mobile ? CurrentSets.CurSetPhone : CurrentSets.CurSetDesktop);
			Background.Mode = which;
			if (which != 0 && !LoadSet(current))
			{
				Background.Mode = 0;
			}
		}

		/// <summary>
		/// Places the picture on the table area of the current layout.
		/// </summary>
		public void G()
		{
			if (BackgroundImage == null || !BackgroundImage.IsLoaded())
			{
				return;
			}
			Engine.Dimension area = areas[(int)host.GetLayout(DeviceProfile.Layout.Unset)];
			BackgroundImage.SetDestination(in area);
		}

		/// <summary>
		/// Draws the picture when the background is one.
		/// </summary>
		public void h()
		{
			if (Background.Mode != 0 && BackgroundImage != null && BackgroundImage.IsLoaded())
			{
				BackgroundImage.Draw();
			}
		}

		/// <summary>
		/// Writes the live background mode into the options of this device kind.
		/// </summary>
		public void Save()
		{
			if (App.Toolkit.DeviceProfile.IsPhoneFamily())
			{
				CurrentSets.WhichMobile = Background.Mode;
			}
			else
			{
				CurrentSets.WhichDesktop = Background.Mode;
			}
			CurrentSets.Setup = true;
		}

		public void Clear()
		{
			if (BackgroundImage != null)
			{
				BackgroundImage.Unload();
				BackgroundImage = null;
			}
		}
	}
}
