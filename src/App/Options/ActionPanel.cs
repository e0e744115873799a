using App.Screens2;
using App.Toolkit;
using Core;
using Resources;

namespace App.Options
{
	/// <summary>
	/// The screen shown while a game is played: the table takes the input while it shows. Its
	/// workspace holds the action bar, a panel that Back and the menu gesture toggle and that the
	/// pointer at the table's edge shows. The bar is the menu bar view ResponsiveLayoutPresenter:
	/// a hidden workspace with a column of buttons at the right edge on the desktop and a bar of
	/// the phone menu's heights across the top on phones and tablets.
	/// </summary>
	public class ActionPanel : App.Screens.ResponsiveLayoutPresenter
	{
		private GameController controller;

		/// <summary>
		/// The workspace of the bar, drawn by the controller apart from the other workspaces.
		/// </summary>
		public Workspace Panel;

		/// <summary>
		/// The bar; null until the screen is built.
		/// </summary>
		public App.Screens2.Panel Bry;

		private bool open;

		public ActionPanel(GameController controller, ScreenContext context) : base(context)
		{
			this.controller = controller;
		}

		public override bool A(GuiManager gui)
		{
			if (!base.A(gui))
			{
				return false;
			}
			Panel = CurrentPanel;
			Bry = CurrentPage;
			if (Bry == null)
			{
				return false;
			}
			D();
			return true;
		}

		public override void A()
		{
			base.A();
			Panel = null;
			Bry = null;
		}

		/// <summary>
		/// Shows or hides the bar as it is open or closed.
		/// </summary>
		public void D()
		{
			if (Bry != null)
			{
				Bry.SetVisible(open);
			}
		}

		/// <summary>
		/// Draws the bar at the given opacity.
		/// </summary>
		public void A(float alpha)
		{
			if (Bry == null || !Bry.IsVisible())
			{
				return;
			}
			Bry.SetColour(1f, 1f, 1f, alpha);
			Bry.Draw();
		}

		/// <summary>
		/// Opens the bar, showing the game screen first.
		/// </summary>
		public void Open()
		{
			if (xA != null && xA.GetCurrentScreen() != Id)
			{
				Show();
			}
			open = true;
			D();
		}

		public void Close()
		{
			open = false;
			D();
		}

		public void Toggle()
		{
			if (open)
			{
				Close();
			}
			else
			{
				Open();
			}
		}

		public void Focus()
		{
			if (Bry != null && open)
			{
				Bry.Focus();
			}
		}

		public void Dismiss()
		{
			Close();
		}

		/// <summary>
		/// Closes the bar when a new game starts.
		/// </summary>
		public void Reset()
		{
			Close();
		}

		/// <summary>
		/// Lays the bar out again; open sets it open or closed first.
		/// </summary>
		public void Refresh(bool relayout, bool? open, bool focus)
		{
			if (open.HasValue)
			{
				this.open = open.Value;
			}
			if (relayout)
			{
				D();
			}
			if (focus)
			{
				Focus();
			}
		}
	}
}
