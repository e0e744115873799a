/*
 * Owns an item list screen and a password prompt for one context and registers them with it on two
 * static channels. Start registers them in that order, and a failed registration nulls the screen
 * it was for, which makes later Send or Submit calls return false.
 */
namespace App.Sessions
{
	using Core;
	using App.Screens2;
	using App.Options;
	using App.Toolkit;

	public class SessionManager
	{

		private ScreenContext context = null;

		private ItemListScreen itemListScreen = null;

		private PasswordPrompt passwordPrompt = null;

		public SessionManager(ScreenContext context, ContactBook contacts, CryptoStore store)
		{
			this.context = context;
			itemListScreen = new ItemListScreen(context, contacts, store);
			passwordPrompt = new PasswordPrompt(context);
		}

		public bool Start()
		{
			if (context == null || itemListScreen == null)
			{
				Log.h(null);
				return false;
			}
			// If the list screen cannot be registered, the prompt is never registered.
			if (!context.A(PrimaryChannel, itemListScreen))
			{
				itemListScreen = null;
				return false;
			}
			if (!context.A(SecondaryChannel, passwordPrompt))
			{
				passwordPrompt = null;
				return false;
			}
			return true;
		}

		/// <summary>
		/// The callback is set before the state is posted on the primary channel, so the screen
		/// already holds it when the state arrives.
		/// </summary>
		public bool Send(ItemListScreen.VerifierState state, ItemListScreen.SelectionCallback callback = null)
		{
			if (itemListScreen == null || context == null)
			{
				Log.h(null);
				return false;
			}
			if (!context.h())
			{
				Log.e(Resources.StringTable.Ls());
				return false;
			}
			itemListScreen.SetSelectionCallback(callback);
			context.A(PrimaryChannel, (object)state);
			return true;
		}

		/// <summary>
		/// Same as Send followed by RequestRefresh, but it also fails when the prompt is null, as
		/// happens after its registration fails in Start.
		/// </summary>
		public bool Submit(ItemListScreen.VerifierState state, ItemListScreen.SelectionCallback callback = null)
		{
			if (passwordPrompt == null)
			{
				Log.h(null);
				return false;
			}
			if (!Send(state, callback))
			{
				return false;
			}
			itemListScreen.RequestRefresh();
			return true;
		}

		public static readonly InputEvent PrimaryChannel = new InputEvent(Resources.StringTable.LT());

		public static readonly InputEvent SecondaryChannel = new InputEvent(Resources.StringTable.Lt());

	}

}
