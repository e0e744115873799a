using App.Screens;
using App.Screens2;
using App.Toolkit;
using Engine;

namespace App.Sessions
{
	/// <summary>
	/// The profile page of the profile channels on desktops: its name field is typed into, and
	/// Enter in it or the next button takes the name; the profile of that name is loaded, or made
	/// when there is none, and handed to the host's request handler (the game loads it). A refused
	/// name goes to the error page.
	/// </summary>
	public class OutputChannel : ResponsiveScreen
	{
		private const int NameLength = 20;

		private ChannelHost host;
		private StringHolder name;

		public OutputChannel(GuiManager gui, ScreenContext context, ChannelHost host) : base(gui, context)
		{
			this.host = host;
			this.name = new StringHolder(string.Empty);
		}

		public override bool A(GuiManager manager)
		{
			if (!base.A(manager))
				return false;
			if (NameField != null)
				NameField.Bind(name, NameLength);
			return true;
		}

		public override bool A(Widget control, Widget.PendingRequest request)
		{
			// The name field ends its typing with a commit: 1 is Enter, other ends only keep the text.
			if ((object)control == (object)NameField && request.CommitReason == 1 || (object)control == (object)NextButton)
			{
				LoadNamedProfile();
				return true;
			}
			return false;
		}

		private void LoadNamedProfile()
		{
			string profileName = name.Get();
			bool tooLong;
			ProfileStorage profiles = host.RequireSessionState().Overlay;
			if (profiles == null || !ProfileStorage.IsValidProfileName(profileName, NameLength, null, out tooLong))
			{
				ShowError(profileName);
				return;
			}
			string countryCode;
			bool messageShown;
			bool template;
			UserProfile profile;
			profiles.TryLoadProfile(profileName, profileName, true, out countryCode, out messageShown, out template, out profile);
			if (profile == null)
				profile = profiles.CreateProfile(profileName, profileName, string.Empty);
			if (profile == null)
			{
				ShowError(profileName);
				return;
			}
			host.HandleRequest(profile, false, false);
		}

		private void ShowError(string text)
		{
			if (xA != null)
				xA.ShowScreen(ChannelHost.ErrorKey, text);
		}
	}

	/// <summary>
	/// The profile page on phones: the same page under the phones' key.
	/// </summary>
	public class InputChannel : OutputChannel
	{
		public InputChannel(GuiManager gui, ScreenContext context, ChannelHost host) : base(gui, context, host)
		{
		}
	}

	/// <summary>
	/// The message page of the profile channels: it shows the text it is given, and its button
	/// goes back to the profile page.
	/// </summary>
	public class ErrorChannel : App.Screens.ResponsivePage
	{
		private ChannelHost host;

		public ErrorChannel(GuiManager gui, ScreenContext context, ChannelHost host) : base(gui, context)
		{
			this.host = host;
		}

		public override void A(object value)
		{
			if (ContentPanel != null && value is string)
				ContentPanel.SetText((string)value);
		}

		public override bool A(Widget control, Widget.PendingRequest request)
		{
			if ((object)control != (object)ActionButton)
				return false;
			host.SetKeyState();
			return true;
		}
	}

	/// <summary>
	/// The notice page of the profile channels, shown and left like the message page.
	/// </summary>
	public class ControlChannel : ErrorChannel
	{
		public ControlChannel(GuiManager gui, ScreenContext context, ChannelHost host) : base(gui, context, host)
		{
		}
	}
}
